/*
 * Replays a play received from the server. The base64 play in Data is decoded into a
 * GameCommandDto, the matching local service is looked up by play type, and its success or failure
 * is reported to GameStateUpdateHandler. Parsing errors are logged and reported as
 * PvPPlayParseFailed instead of being thrown.
 */
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using System;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayExecutable : JsonExecutable, IExecutable
    {
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject]public ServiceFactory Services { private get; set; }
        [Inject] public GameStateUpdateHandler UpdateHandler { private get; set; }
        [Inject] public BravoNor.Core.Utilities.ServiceSubscription ServiceSubscription { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute() {

            GameCommandDto dto = ParseData();

            if(dto != null)
                SimulatePlay(dto);
            else
                UpdateHandler.HandleFailure(ServiceFailure.PvPPlayParseFailed);
        }

        void SimulatePlay(GameCommandDto dto)
        {
            var service = Services.GetService(dto.Play.Type);

            // Subscribing before Process ensures that callbacks fired during Process are caught.
            ServiceSubscription.Subscribe(service, HandleServiceSuccess, HandleServiceFailure);

            service.Process(dto.Play);
        }

        GameCommandDto ParseData()
        {
            try
            {
                // Any exception becomes null here, including a missing or non-string play entry or
                // invalid base64.
                return PlaySerializer.Deserialize<GameCommandDto>(Data);
            }
            catch(Exception e)
            {
                Logger.LogError("PVP", "Failed Parsing Play: \n" + e);
                return null;
            }
        }

        void HandleServiceFailure(ServiceFailure failure)
        {
            UpdateHandler.HandleFailure(failure);
        }

        void HandleServiceSuccess()
        {
            UpdateHandler.HandleGameStateUpdated();
        }
    }
}
