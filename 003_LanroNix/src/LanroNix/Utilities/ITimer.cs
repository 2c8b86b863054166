/*
 * Timer contract: start with a timeout in whole seconds, then poll for expiry.
 */
namespace LanroNix.Utilities
{
    public interface ITimer
    {
        void Start(int timeoutSeconds);

        bool TimeoutExceeded();
    }
}
