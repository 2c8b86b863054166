/*
 * Holds the deck size cap as a compile-time constant of 40 cards.
 */
namespace BravoNor.Core.Data
{
    public class DeckMeta
    {
        public const int MAX_DECK_SIZE = 40;
    }
}
