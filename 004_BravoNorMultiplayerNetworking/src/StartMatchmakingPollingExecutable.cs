/*
 * A command that, when executed, starts polling for a match through the injected matchmaking
 * client.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class StartMatchmakingPollingExecutable : IExecutable
    {
        [Inject]
        public IMatchmakingClient Poller { private get; set; }

        public void Execute()
        {
            Poller.PollForMatch();
        }
    }
}
