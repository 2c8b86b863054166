/*
 * Handles for pending work that can be cancelled or asked whether it is retrying, plus a
 * delayed-callback scheduler that returns one.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface Cancelable
    {
        void Cancel();
        bool IsRetrying { get; }
    }

    public interface CancelableDelayHandler
    {
        Cancelable Delay(float seconds, System.Action onCompletion);
    }
}
