/*
 * Creates discard pile entities and appends card ids to a pile in the order given. Ids already in
 * the pile are not checked, so repeats are added again.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;

namespace BravoNor.Core.Utilities
{
    public static class DiscardPileUtils
	{
		public static Entity CreateDiscardPile(EntityModel model)
		{
			var e = model.CreateEntity();
			e.AddComponent<DiscardPile>();
            return e;
		}

        public static void AddCardsToDiscardPile(DiscardPile discardPile, IEnumerable<Entity> cards)
        {
            foreach (var card in cards)
            {
                discardPile.CardIds.Add(card.Id);
            }
        }
	}
}
