/*
 * Moves one card from a deck to a discard pile and records the move in History. The card and deck
 * are looked up by the effect's ids, and no validity checks are made before moving. The card is
 * removed from the deck first and then added to the discard pile.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DiscardFromDeckSystem : EffectSystem {
        [Inject] 
        public EntityModel Model { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        [Inject]
        public DiscardPileModifier DiscardPileModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<DiscardFromDeckEffect>(ProcessEffect);
        }

        public void ProcessEffect(DiscardFromDeckEffect effect) {
            DiscardCardFromEffect(effect);
            RecordCardDiscarded(effect);       
        }

        private void DiscardCardFromEffect(DiscardFromDeckEffect effect) {
            Entity card = Model.GetEntityById(effect.TargetId);
            Entity deck = Model.GetEntityById(effect.DeckId);
            DeckModifier.RemoveCard(card.Id, deck.Id);
            DiscardPileModifier.AddCard(card.Id, effect.DiscardPileId);
        }

        private void RecordCardDiscarded(DiscardFromDeckEffect effect) {
            DiscardFromDeckRecord record = History.AddRecord<DiscardFromDeckRecord>();
            // The record takes its fields directly from the effect.
            record.SetDataFromEffect(effect);
        }
    }
}
