/*
 * Handles the server's game-init payload. It wraps Data in a GameInitResponse and, if both encoded
 * fields are present, decodes the entity model into the injected EntityModel, restores the random
 * generator from a seed and call count, and then signals that the game is initialized. Missing
 * fields, or any exception while decoding, lead to the same PvpCrapped error with a locally built
 * server-error record.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Utilities;
using BravoNor.Core;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpInitResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public MtRandom Rng { private get; set; }
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public PvpModel PvpModel { private get; set; }
        [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public BravoNor.Engine.InstanceManager Instances { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        /// <summary>
        /// Validation only checks that both strings are non-empty; decoding failures are caught
        /// later in InitializeGame and reported the same way.
        /// </summary>
        public void Execute()
        {
            var responseData = CreateResponseData();
            if (responseData.IsValid())
            {
                InitializeGame(responseData);
                return;
            }

            // The error and record match those in InitializeGame's catch, so missing data and bad
            // data are reported identically.
            var err = new GameError(GameErrorCode.PvpCrapped);
            var dto = BuildServerErrorDto();

            GameStateUpdateHandler.HandleGameInitializationError(err, dto);
        }

        /// <summary>
        /// Builds a local error record, since no server error exists here; its code marks a failure
        /// to process the init payload.
        /// </summary>
        private static ServerErrorResponseDto BuildServerErrorDto()
        {
            return new ServerErrorResponseDto
            {
                ErrorDetail = "Recieved data but could not initialize.",
                ErrorCode = ServerErrorResponseDto.ErrorCodes.error_failed_to_process_pvp_init
            };
        }


        private GameInitResponse CreateResponseData()
        {
            var response = new GameInitResponse();
            response.SetData(Data);
            return response;
        }

        private void InitializeGame(GameInitResponse response)
        {
            // Every exception in the three steps is caught and turned into the init error.
            // Completed steps are not undone, so a failure in the seed step leaves the new entity
            // model in place.
            try
            {
                SetEntityModel(response);

                SetRngSeedData(response);

                GameStateUpdateHandler.HandleGameInitialized();
            }
            catch (Exception)
            {
                var err = new GameError(GameErrorCode.PvpCrapped);
                var dto = BuildServerErrorDto();

                GameStateUpdateHandler.HandleGameInitializationError(err, dto);
            }
        }

        private void SetEntityModel(GameInitResponse response)
        {
            // The bytes are deserialized into the injected EntityModel instance rather than a new
            // object, so every holder of that instance sees the loaded entities.
            var serializedModel = Convert.FromBase64String(response.SerializedEntityModel);
            SerializationPlatform.Deserialize(serializedModel, EntityModel);

            // Must follow deserialization, since it walks the entities just loaded and gives each
            // one Instances.
            SetInstanceManagerOnAllTheEntities();
            
            // Runs after loading, so any lookup over EntityModel sees the new entities.
            SetGameModelData();
        }

        private void SetRngSeedData(GameInitResponse response)
        {
            var rawSeedData = Convert.FromBase64String(response.SerializedRngSeedData);
            // Unlike the entity step, this fills a fresh RngSeedData and uses the returned value.
            var seedData = SerializationPlatform.Deserialize(rawSeedData, new RngSeedData());
            Rng.SetFromSeedAndCallCount(seedData.Seed, seedData.Calls);
        }

        void SetInstanceManagerOnAllTheEntities()
        {
            foreach (var entity in EntityModel.GetAllEntities())
            {
                entity.SetInstanceManager(Instances);
            }
        }
        
        /// <summary>
        /// Turns the string player ids from both players' selection data into entity ids. If
        /// OpponentSelectionData is unset, this throws and the init fails through the catch.
        /// </summary>
        private void SetGameModelData()
        {
            var localPlayerId = PvpModel.PlayerSelectionData.PlayerId;
            var opponentPlayerId = PvpModel.OpponentSelectionData.PlayerId;
            GameModel.LocalPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(localPlayerId);
            GameModel.OpponentPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(opponentPlayerId);
        }
    }
}
