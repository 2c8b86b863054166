/*
 * Shared matchmaking and match state. Mode defaults to Casual, the ticket serves as the game id in
 * game messages, and both players' selection data supply the player ids used at init.
 */
using BravoNor.Engine.Dtos;
using BravoNor.Core.Serialization;
using BravoNor.Engine;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpModel
    {
        public PvpMode Mode = PvpMode.Casual;
        public string MatchmakingTicket;
        public PlayerSelectionData PlayerSelectionData;
        public PlayerSelectionData OpponentSelectionData;
        public string NodeId;
        public Connectivity PlayerConnectivity;
        public Connectivity OpponentConnectivity;
    }
}
