/*
 * Enumerates conditions that can trigger a game event, such as a played card, a turn or a card
 * draw.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum GameEventTriggerType
    {
        PlayedCard,
        Turn,
        FirstBlock,
        BeforeCombatWithBlock,
        PlayedAllCards,
        AllInstancesOfRecord,
        DrawCard
    }
}
