/*
 * Sends a card back into its owner's deck at the position the effect gives. The owner comes from
 * the card's Owner component, and the deck and discard pile come from the player's DeckAssociation
 * and DiscardPileAssociation components. After insertion the card is taken out of lane, hand and
 * discard pile, and a CardReturnedToPlayersDeckRecord is written. The card is reset last.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ReturnCardToPlayersDeckSystem : EffectSystem
    {
        [Inject] public DeckModifier DeckModifier { private get; set; }
        [Inject] public DiscardPileModifier DiscardPileModifier { private get; set; }
        [Inject] public HandModifier HandModifier { private get; set; }
        [Inject] public LaneModifier LaneModifier { private get; set; }
        [Inject] public CardResetter CardResetter { private get; set; }
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ReturnCardToPlayersDeckEffect>(ProcessEffect);
        }

        public void ProcessEffect(ReturnCardToPlayersDeckEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);

            Entity player = GetPlayerForCard(card);
            Entity deck = GetDeckForPlayer(player);
            Entity discardPile = GetDiscardPileForPlayer(player);

            // The card goes into the deck first. The three removal calls are then made without
            // checking which of lane, hand or discard pile held the card.
            DeckModifier.AddCardToPosition(card.Id, deck.Id, effect.DeckPosition);
            LaneModifier.RemoveCardFromLane(card.Id);
            HandModifier.RemoveCardFromContainingHand(card.Id);
            DiscardPileModifier.RemoveCard(card.Id, discardPile.Id);

            RecordHistory(effect, deck.Id);

            // Reset runs after the record is written, so the record is filled from the effect and
            // deck ids before the card is reset.
            CardResetter.Reset(card);
        }

        private Entity GetPlayerForCard(Entity card)
        {
            Owner ownerComponent = card.GetComponent<Owner>();
            // Yields null when the card has no Owner component.
            return ownerComponent != null ? Model.GetEntityById(ownerComponent.OwnerId) : null;
        }

        /// <summary>
        /// Returns null when the player has no DeckAssociation component.
        /// </summary>
        private Entity GetDeckForPlayer(Entity player)
        {
            DeckAssociation deckAssociation = player.GetComponent<DeckAssociation>();
            if (deckAssociation != null)
            {
                return Model.GetEntityById(deckAssociation.DeckEntityId);
            }
            return null;
        }

        private Entity GetDiscardPileForPlayer(Entity player)
        {
            DiscardPileAssociation component = player.GetComponent<DiscardPileAssociation>();
            return Model.GetEntityById(component.DiscardPileId);
        }

        void RecordHistory(ReturnCardToPlayersDeckEffect effect, int deckId)
        {
            CardReturnedToPlayersDeckRecord record = History.AddRecord<CardReturnedToPlayersDeckRecord>();
            record.CardId = effect.TargetId;
            record.DeckId = deckId;
        }
    }
}
