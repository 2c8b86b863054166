/*
 * Creates a deck entity carrying a Deck component with its minimum size and shuffle flag, plus an
 * OrderedCardPool that holds the deck's card order.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;

namespace BravoNor.Core.Utilities
{
	public static class DeckUtils
	{
		public static Entity CreateDeck(EntityModel model, int minimumSize, bool shuffleAtStart)
		{
			var deck = model.CreateEntity();
			var deckComponent = deck.AddComponent<Deck>();
			deckComponent.MinimumSize = minimumSize;
			deckComponent.ShuffleAtStartOfGame = shuffleAtStart;
			deck.AddComponent<OrderedCardPool>();
            return deck;
		}
	}
}
