/*
 * Moves a superpower card from a pool entity's OrderedCardPool into a hand and logs a
 * DrawCardFromSuperpowerPoolRecord in History. DrawSuperpower picks a card, removes it through
 * SuperpowerPoolModifier, adds it through HandModifier, and records the card, hand, pool and owner
 * ids. CanDrawFromPool and CanAcceptCardInHand are the checks for whether a draw can go ahead.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
    public class DrawSuperpowerHelper
    {
		[Inject] public EntityModel Entities {set; private get;}
        [Inject] public HandModifier HandModifier {set; private get;}
        [Inject] public SuperpowerPoolModifier SuperpowerPoolModifier {set; private get;}
        [Inject] public History History {set; private get;}

        /// <summary>
        /// A cardGuid of -1 means any card will do. The drawn card is expected to carry an Owner
        /// component, whose id is read for the history record.
        /// </summary>
        public virtual Entity DrawSuperpower(Entity poolEntity, Entity handEntity, int cardGuid = -1)
        {
            OrderedCardPool pool = poolEntity.GetComponent<OrderedCardPool>();
            int cardId = GetCardFromPool (pool, cardGuid);
            Entity card = Entities.GetEntityById(cardId);
            int playerId = card.GetComponent<Owner>().OwnerId;

            MoveCardFromPoolToHand(card, poolEntity, handEntity);
            RecordCardWasDrawn(card.Id, handEntity.Id, poolEntity.Id, playerId);

            return card;
        }

        private int GetCardFromPool(OrderedCardPool cardPool, int cardGuid = -1)
        {
            // Returns the first card in pool order whose Card Guid matches. If no card matches, or
            // cardGuid is -1, it falls back to the pool's GetNextCard.
            if (cardGuid != -1) {
                foreach (int id in cardPool.CardIds) {
                    if (Entities.GetEntityById (id).GetComponent <Card> ().Guid == cardGuid) {
                        return id;
                    }
                }
            } 

            return cardPool.GetNextCard();
        }

        public int GetNumCardsInPool(Entity poolEntity)
        {
            // A null entity, or one without an OrderedCardPool, counts as an empty pool, so
            // CanDrawFromPool returns false instead of throwing.
            if (poolEntity == null || !poolEntity.HasComponent<OrderedCardPool>()) {
                return 0;
            }

            return poolEntity.GetComponent<OrderedCardPool>().CardIds.Count;
        }

		public virtual bool CanDrawFromPool(Entity poolEntity)
		{
            return GetNumCardsInPool(poolEntity) > 0;
		}

        public virtual bool CanAcceptCardInHand(Entity handEntity)
		{
            // A null entity, or one without a Hand component, cannot accept a card.
            if (handEntity == null || !handEntity.HasComponent <Hand> ()) {
                return false;
            }
            Hand hand = handEntity.GetComponent<Hand>();

            // A hand that already holds any card with SuperBlockCard refuses another card, even
            // when it is below its maximum.
            if (AlreadyHasSuperBlockCard (hand)) {
                return false;
            }

            return hand.ContainsLessThanMaximum ();
		}

        private bool AlreadyHasSuperBlockCard (Hand hand)
        {
            foreach (int cardId in hand.CardIds) {
                Entity card = Entities.GetEntityById (cardId);
                if (card.HasComponent <SuperBlockCard> ()) {
                    return true;
                }
            }
            return false;
        }

		private void MoveCardFromPoolToHand(Entity card, Entity poolEntity, Entity hand)
        {
			// The card is removed from the pool first, then added to the hand.
			SuperpowerPoolModifier.RemoveCard(card.Id, poolEntity.Id);
			HandModifier.AddCard(hand, card);
		}

        private void RecordCardWasDrawn(int cardId, int handId, int poolId, int playerId)
		{
			// AddRecord places the record in History and returns it; its fields are filled in
			// afterwards.
			var record = History.AddRecord<DrawCardFromSuperpowerPoolRecord>();
			record.CardId = cardId;
			record.HandId = handId;
			record.PoolId = poolId;
			record.PlayerId = playerId;
		}
	}
}
