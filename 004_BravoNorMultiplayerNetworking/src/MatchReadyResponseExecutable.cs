/*
 * Handles a MatchReady server response. It reads the matchmaking ticket from "gi" and the
 * opponent's selection data from "sd", where "sd" is a Base64 string of serialized bytes. If both
 * are present and valid, it stores them on PvpModel and signals that a match was made. Otherwise
 * it reports PVP_RECONNECT_FAILED and leaves the model unchanged. Deserialization failures are
 * logged and treated as missing data.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchReadyResponseExecutable : JsonExecutable, IExecutable
    {
        public const string OPPONENT_SELECTION_DATA_KEY = "sd";

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var jsonValueProvider = new JsonValueProvider(Data);
            var opponentSelectionData = GetPlayerSelectionData(jsonValueProvider);
            var ticket = jsonValueProvider.GetValue<string>("gi");

            // The ticket is checked before the selection data, but both failures report the same
            // error code.
            if (IsInvalidTicket(ticket))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.PVP_RECONNECT_FAILED));
                return;
            }
            if (IsInvalidPlayerSelectionData(opponentSelectionData))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.PVP_RECONNECT_FAILED));
                return;
            }
            // Both values are written to the model before HandleMatchMade runs, so that handler
            // can read them.
            HandleValidData(opponentSelectionData, ticket);
        }

        static bool IsInvalidPlayerSelectionData(PlayerSelectionData opponentSelectionData)
        {
            return opponentSelectionData == null;
        }

        static bool IsInvalidTicket(string ticket)
        {
            return string.IsNullOrEmpty(ticket);
        }

        void HandleValidData(PlayerSelectionData opponentSelectionData, string ticket)
        {
            PvpModel.OpponentSelectionData = opponentSelectionData;
            PvpModel.MatchmakingTicket = ticket;
            StateUpdateHandler.HandleMatchMade();
        }

        PlayerSelectionData GetPlayerSelectionData(JsonValueProvider valueProvider)
        {
            var serializedData = valueProvider.GetValue<string>(OPPONENT_SELECTION_DATA_KEY);

            // An "sd" value that is missing, null or empty gives null without an attempt to decode
            // it.
            if (!string.IsNullOrEmpty(serializedData))
            {
                return DeserializePlayerSelectionData(serializedData);
            }

            return null;
        }

        PlayerSelectionData DeserializePlayerSelectionData(string serializedPlayerSelectionData)
        {
            try
            {
                var playerSelectionBytes = Convert.FromBase64String(serializedPlayerSelectionData);
                var playerSelectionData = new PlayerSelectionData();
                // The return value is ignored. The code relies on the serializer filling the
                // passed instance in place.
                Serializer.Deserialize(playerSelectionBytes, playerSelectionData);
                return playerSelectionData;
            }
            catch (Exception e)
            {
                Logger.LogError("PVP", "Error deserializing opponent selection data: " + e);
                return null;
            }
        }
    }
}
