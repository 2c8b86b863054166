/*
 * Enumerates what a node displays: nothing, a hero, a card, or one of three treasure chest
 * variants.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum NodeRepresentationType
    {
        None,
        Hero,
        Card,
        TreasureChest,
        SpecialTreasureChest,
        SpecialTreasureChestWithHero
    }
}
