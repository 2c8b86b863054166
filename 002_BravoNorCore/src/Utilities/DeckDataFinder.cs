/*
 * Rebuilds a player's deck description from live entities. It looks up the player, finds the deck
 * and superpower pool entities through PlayerUtils, and turns each card entity id in their
 * OrderedCardPool into an asset id via CardGuidFinder. Deck ids go into MainDeckCardIds and pool
 * ids into SuperpowerOverrideCardIds, each in pool order with repeats kept.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class DeckDataFinder
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public CardGuidFinder CardGuidFinder { private get; set; }

        public DeckData FindDeck(int playerId)
        {
            var player = Model.GetEntityById(playerId);
            var deckData = new DeckData();
            AddCardGuidsFromDeck(player, deckData);
            AddCardGuidsFromSuperpowerPool(player, deckData);
            return deckData;
        }

        private void AddCardGuidsFromDeck(Entity player, DeckData deckData)
        {
            var deckEntity = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            AddCardGuidsToList(deckEntity, deckData.MainDeckCardIds);
        }

        private void AddCardGuidsFromSuperpowerPool(Entity player, DeckData deckData)
        {
            var superpowerPoolEntity = PlayerUtils.GetSuperpowerPoolEntityFromPlayer(player, Model);
            AddCardGuidsToList(superpowerPoolEntity, deckData.SuperpowerOverrideCardIds);
        }

        private void AddCardGuidsToList(Entity poolEntity, System.Collections.Generic.ICollection<int> cardGuidList)
        {
            var cardPool = poolEntity.GetComponent<OrderedCardPool>();
            AddCardGuidsToList(cardPool, cardGuidList);
        }

        /// <summary>
        /// The indexed loop preserves pool order; for example, pool ids [12, 15, 12] append three
        /// asset ids in that same order.
        /// </summary>
        private void AddCardGuidsToList(OrderedCardPool cardPool, System.Collections.Generic.ICollection<int> cardGuidList)
        {
            for (int i = 0; i < cardPool.CardIds.Count; i++)
            {
                int id = cardPool.CardIds[i];
                int guid = CardGuidFinder.GetAssetId(id);
                cardGuidList.Add(guid);
            }
        }
    }
}
