/*
 * Turns card ids into newly created card entities through the injected CardEntityFactory, one per
 * id in input order. A repeated id yields separate entities, and an empty input yields an empty
 * list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class DeckFactory
    {
        [Inject]
        public CardEntityFactory CardEntityFactory { private get; set; }

        public virtual List<Entity> InitializeEntitiesFromDeckList(IEnumerable<int> cardIds)
        {
            var deck = new List<Entity>();
            foreach (var cardId in cardIds)
            {
                var entity = GenerateCard(cardId);
                deck.Add(entity);
            }
            return deck;
        }

        private Entity GenerateCard(int cardId)
        {
            return CardEntityFactory.CreateCardEntity(cardId);
        }
    }
}
