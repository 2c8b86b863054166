/*
 * Edits the ordered card id list of a pool entity, such as a deck, found by entity id through
 * EntityModel. Index 0 is the top: AddCardToTop inserts there and AddCard appends at the bottom.
 * Random placement and shuffling draw from the injected MtRandom.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class OrderedCardPoolUtils
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        public virtual bool IsCardInPool(int cardId, int poolId)
        {
            return GetCardPool(poolId).CardIds.Contains(cardId);
        }

        public virtual void AddCard(int cardId, int poolId)
        {
            GetCardPool(poolId).CardIds.Add(cardId);
        }

        public virtual void AddCardToTop(int cardId, int poolId)
        {
            GetCardPool(poolId).CardIds.Insert(0, cardId);
        }

        public virtual void AddCardToRandomPosition(int cardId, int poolId)
        {
            var pool = GetCardPool(poolId);
            // The bound is one more than the card count because Insert accepts every index from 0
            // to Count, where Count means the bottom.
            int position = Rng.Next(pool.CardIds.Count + 1);
            pool.CardIds.Insert(position, cardId);
        }

        public virtual void RemoveCard(int cardId, int deckId)
        {
            GetCardPool(deckId).CardIds.Remove(cardId);
        }

        public virtual void ShuffleCardPool(int poolEntityId)
        {
            ShuffleEntityList(GetCardPool(poolEntityId).CardIds, Rng);
        }

        public static void ShuffleEntityList(IList<int> list, MtRandom rng)
        {
            // Walks from the last index down to 1, swapping each slot with the one at Rng.Next(i +
            // 1). Example with three ids: i = 2 swaps with a draw from Next(3), then i = 1 with a
            // draw from Next(2). Lists of zero or one id are left unchanged.
            for (var i = list.Count - 1; i >= 1; i--)
            {
                var j = rng.Next(i + 1);
                var tmp = list[i];
                list[i] = list[j];
                list[j] = tmp;
            }
        }

        private OrderedCardPool GetCardPool(int poolId)
        {
            return EntityModel.GetComponentByEntityId<OrderedCardPool>(poolId);
        }
    }
}
