/*
 * Builds hand entities with a card limit, a turn counter and a draw configuration. It also finds
 * which hand a card belongs to through the card's HandElement.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;

namespace BravoNor.Core.Utilities
{
    public static class HandUtils
	{
		public static Entity CreateHand(EntityModel model, int initialDrawsFromDeck, int initialDrawsFromSuperpowerPool,int numToDrawFromDeckPerTurn, int maxHandSize)
		{
			var hand = model.CreateEntity();
			var container = hand.AddComponent<Hand>();
			container.MaxCards = maxHandSize;
			hand.AddComponent<TurnCounter>();
		    var config = hand.AddComponent<DrawConfig>();
		    config.InitialDrawsFromDeck = initialDrawsFromDeck;
		    config.InitialDrawsFromSuperpowerPool = initialDrawsFromSuperpowerPool;
		    config.NumToDrawFromDeckPerTurn = numToDrawFromDeckPerTurn;
			return hand;
		}

        /// <summary>
        /// Returns -1 for a card without a HandElement, meaning it is in no hand. Callers must test
        /// for -1 before using the id.
        /// </summary>
        public static int GetContainingHandId(this Entity card)
        {
            var element = card.GetComponent<HandElement>();
            if (element == null)
            {
                return -1;
            }
            return element.HandEntityId;
        }
	}
}
