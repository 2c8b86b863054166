/*
 * Holds a board setup as plain fields: names for both sides, lane entries pairing a lane type with
 * card ids, and board ability ids.
 */
using BravoNor.Core.Annotations;
using BravoNor.Engine.Components;
using System.Collections.Generic;
using sys = System;

namespace BravoNor.Core.Data
{
    [sys.Serializable]
    [ExcludeFromCodeCoverage]
    public class LaneEntry
    {
        public LaneType LaneType;

        [UsedImplicitly]
        public List<int> Cards = new List<int>();
    }

    [ExcludeFromCodeCoverage]
    public class BoardConfig
    {
        public string PlantsBoardName;
        public string ZombiesBoardName;

        [UsedImplicitly]
        public readonly List<LaneEntry> LaneEntries = new List<LaneEntry>();

        [UsedImplicitly]
        public readonly List<int> BoardAbilities = new List<int>();
    }
}
