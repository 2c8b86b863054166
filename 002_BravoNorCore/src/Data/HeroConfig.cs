/*
 * Holds a hero's identifiers, faction, combinable color bits and description tag, plus a readonly
 * list of superpower card ids that is filled in place.
 */
using BravoNor.Engine.Components;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public class HeroConfig
    {
        public string Guid;
        public string AssetId;
        public FactionType Faction;
        public CardColor Colors;
        public string DescriptionLocTag;
        public readonly List<int> SuperpowerCardIds = new List<int>();
    }
}
