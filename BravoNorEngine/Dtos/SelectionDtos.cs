/*
 * Data carriers for deck and hero selection, RNG seeding and PvP matchmaking, with no behavior.
 * PvpConfig pairs the local PlayerParameters with the opponent's PlayerSelectionData.
 * JoinResponseDto returns a ticket, two wait estimates in seconds and the opponent's selection.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Dtos
{
    public class PlayerSelectionData
    {
        public string PlayerId;
        public string DeckId;
        public string DeckName;
        public string HeroId;
        public FactionType Faction;
        public string HeroAssetId;
        /// <summary>
        /// A nested string-keyed map of int-to-int entries, created empty so that a new instance
        /// starts with a map rather than null.
        /// </summary>
        public Dictionary<string, Dictionary<int, int>> Deck = new Dictionary<string, Dictionary<int, int>>();
        /// <summary>
        /// Defaults to true when the sender leaves it unset.
        /// </summary>
        public bool CanMulligan = true;
    }

    public class RngSeedData
    {
        public ulong Seed;
        public ulong Calls;
    }

    public class PvpConfig
    {
        public PlayerParameters PlayerParameters;
        public PlayerSelectionData OpponentSelectionData;
        public string NodeId;
    }

    public class PvpData
    {
        public int stars;
        public int rank;
        public int streakBonus;
    }

    public class JoinRequestDto
    {
        public PlayerSelectionData SelectionData;
    }

    public class JoinResponseDto
    {
        public string Ticket;
        public long EstimatedWaitTimeInSeconds;
        public long OtherEstimatedWaitTimeInSeconds;
        public PlayerSelectionData OpponentSelectionData;
    }

    // No file serializes or reads these two; the serializer only lists them.
    public class CommitGemsPurchaseRequestDto
    {
    }

    public struct DeckResponseDto
    {
    }
}
