/*
 * Holds two string constants naming matchmaking states by whether they can be cancelled.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingState
    {
        public const string UNCANCELLABLE_STATE = "uncancellable";
        public const string CANCELLABLE_STATE = "cancellable";
    }
}
