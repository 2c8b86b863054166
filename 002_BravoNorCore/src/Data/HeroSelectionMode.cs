/*
 * Tells whether the hero is fixed in advance or picked by the player.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum HeroSelectionMode
    {
        PreSelected,
        PlayerChoice
    }
}
