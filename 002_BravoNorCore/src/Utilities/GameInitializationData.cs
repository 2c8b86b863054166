/*
 * Plain data holders. PlayerInitializationData gathers one player's ids, faction, parameters, deck
 * and superpower card ids, and GameInitializationData lists the players' id records. The lists are
 * readonly fields, so they are filled in place.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Utilities
{
    public class PlayerInitializationData
    {
		public string PlayerId;
		public string HeroId;
		public string HeroAssetId;
		public FactionType Faction;
        public PlayerParameters Parameters;
		public readonly List<int> DeckList = new List<int>();
		public readonly List<int> SuperpowerCardList = new List<int>();
    }

    public class GameInitializationData
    {
		public readonly List<PlayerIdData> PlayerIds = new List<PlayerIdData>();
    }
}
