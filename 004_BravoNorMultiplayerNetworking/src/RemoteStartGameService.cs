/*
 * Starts a game by delegating to the injected local StartGameService, then begins polling for
 * messages once that succeeds. The handlers are attached for a single Process call. Both are
 * detached on whichever outcome arrives, so repeated calls neither stack handlers nor forward a
 * result twice.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteStartGameService : BaseService, StartGameService
    {
        [Inject(PvpContextKey.LocalService)]
        public StartGameService LocalStartGameService { private get; set; }

        [Inject]
        public PvpMessagePoller Poller { private get; set; }

        public override void Process(Play play)
        {
            LocalStartGameService.OnSuccess += HandleServiceSuccess;
            LocalStartGameService.OnFailure += HandleServiceFailure;
            LocalStartGameService.Process(play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemoveHandlers();
            OnFailure(serviceFailure);
        }

        private void HandleServiceSuccess()
        {
            // Handlers are removed before the result is forwarded, so any new Process call made
            // from a listener attaches a fresh pair.
            RemoveHandlers();
            OnSuccess();
            // Polling starts only after a success is reported; a failure never starts it.
            Poller.PollForMessages();
        }

        private void RemoveHandlers()
        {
            LocalStartGameService.OnFailure -= HandleServiceFailure;
            LocalStartGameService.OnSuccess -= HandleServiceSuccess;
        }
    }
}
