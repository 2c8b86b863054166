/*
 * Holds per-player setup: parameters, hero selection mode, hero and deck ids, and a superblock
 * multiplier.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public class PlayerConfig
    {
        public PlayerParameters Parameters;
        public HeroSelectionMode HeroSelection;
        public string HeroId;
        public string DeckId;
        public float SuperblockMultiplier;
    }
}
