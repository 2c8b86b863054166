/*
 * Base for the remote services. Process serializes the play into a GameCommandDto and runs it
 * through the local service for its type. Only if that succeeds are the bytes sent to the server
 * as a "Play" message and success reported; a local failure is passed on and nothing is sent.
 */
using strange.extensions.injector.api;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using System;

namespace BravoNor.Multiplayer.Networking
{

    public class RemotePlayService : BaseService
    {
        [Inject] public ServiceFactory ServiceFactory { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }

        /// <summary>
        /// Bytes from the latest Process call, read when the local service reports success.
        /// </summary>
        private byte[] SerializedDto;
        /// <summary>
        /// Sealed, so subclasses only add a service interface. Serializing first fixes the bytes
        /// before the local service handles the play object.
        /// </summary>
        public sealed override void Process(Play play)
        {
            SerializePlay(play);
            SimulatePlay(play);
        }

        void SerializePlay(Play play)
        {
            var dto = new GameCommandDto { Play = play };
            SerializedDto = Serializer.Serialize(dto);
        }

        void SimulatePlay(Play play)
        {
            var service = this.ServiceFactory.GetService(play.Type);

            // A new subscription per call, made before Process, so callbacks fired during Process
            // are caught.
            new ServiceSubscription().Subscribe(service, HandleServiceSuccess, HandleServiceFailure);

            service.Process(play);
        }

        void HandleServiceFailure(ServiceFailure failure)
        {
            this.DispatchFailureDelegate(failure);
        }

        void HandleServiceSuccess()
        {
            GameConnector.Send("Play", SerializedDto);
            this.DispatchSuccessDelegate();
        }

    }
}
