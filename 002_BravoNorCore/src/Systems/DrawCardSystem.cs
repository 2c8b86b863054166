/*
 * Resolves one card draw. It reads the deck entity's Deck and OrderedCardPool and the hand
 * entity's Hand. When the draw is allowed, it takes the pool's next card id and moves that card
 * from the deck to the hand. It then writes the drawn id into the effect and records it. A draw
 * that is not allowed changes nothing and writes no record.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DrawCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Entities { private get; set; }
        [Inject]
        public HandModifier HandModifier { private get; set; }
        [Inject]
        public DeckModifier DeckModifier { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DrawCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(DrawCardEffect effect)
        {
            Entity deckEntity = Entities.GetEntityById(effect.DeckId);
            var deck = deckEntity.GetComponent<Deck>();
            var pool = deckEntity.GetComponent<OrderedCardPool>();
            
            Entity handEntity = Entities.GetEntityById(effect.HandId);
            var hand = handEntity.GetComponent<Hand>();

            if (CanDraw(deck, pool, hand))
            {
                // GetNextCard is called only after CanDraw has confirmed the pool holds more cards
                // than the deck minimum.
                Entity card = Entities.GetEntityById(pool.GetNextCard());
                MoveCardFromDeckToHand(card, deckEntity, handEntity);
                RecordCardWasDrawn(card, effect);
            }
        }
        
        private bool CanDraw(Deck deck, OrderedCardPool pool, Hand hand)
        {
            // Strictly greater: with MinimumSize 0, a pool of 1 card may draw and an empty pool
            // may not; with MinimumSize 2, the last two cards are never drawn.
            return (pool.CardIds.Count > deck.MinimumSize) && (hand.ContainsLessThanMaximum());
        }
        
        private void MoveCardFromDeckToHand(Entity card, Entity deck, Entity hand)
        {
            DeckModifier.RemoveCard(card.Id, deck.Id);
            HandModifier.AddCard(hand, card);
        }
        
        private void RecordCardWasDrawn(Entity card, DrawCardEffect effect)
        {
            // The id is stored on the effect before SetDataFromEffect so the record can take it
            // from there.
            effect.DrawnCardId = card.Id;
            DrawCardRecord record = History.AddRecord<DrawCardRecord>();
            record.SetDataFromEffect(effect);
        }
    }
}
