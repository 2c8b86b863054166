/*
 * Handles one mulligan choice for each MulliganEffect. The effect's target is the chosen card, and
 * the card's Owner gives the player. The card loses its InitialDraw tag and the mulligan is
 * recorded in history. A draw for that player and a return of the card to the top of their deck
 * are then queued after the current effect group, with the draw queued first.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class MulliganSystem : EffectSystem
    {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public EffectCollection EffectCollection { private get; set; }
        [Inject]
        public EntityModel EntityModel { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<MulliganEffect>(ProcessEffect);
        }

        public void ProcessEffect(MulliganEffect effect)
        {
            int cardId = effect.TargetId;

            Entity cardEntity = EntityModel.GetEntityById(cardId);
            // The card needs an Owner component. The owner id is used as the record's player id
            // and to find that player's deck and hand.
            int playerEntityId = cardEntity.GetComponent<Owner>().OwnerId;

            // Removing InitialDraw marks that the card no longer counts as part of the opening
            // draw.
            cardEntity.RemoveComponent<InitialDraw>();    // Card was returned to deck during mulligan.

            RecordMulligan(cardId, playerEntityId);
            AddDrawCardEffect(playerEntityId);
            AddReturnCardEffect(cardId);
        }

        private void RecordMulligan(int cardId, int playerId)
        {
            MulliganCardRecord record = History.AddRecord<MulliganCardRecord>();
            record.SetValue(RecordKey.TargetId, cardId);
            record.SetValue(RecordKey.PlayerId, playerId);
        }

        /**
         * Effect that puts the chosen card back on top of the deck
         */
        private void AddReturnCardEffect(int cardId)
        {
            ReturnCardToPlayersDeckEffect returnCardToPlayersDeckEffect =
                InstanceManager.Acquire<ReturnCardToPlayersDeckEffect>();
            returnCardToPlayersDeckEffect.TargetId = cardId;
            returnCardToPlayersDeckEffect.DeckPosition = DeckPosition.TOP_OF_DECK;
            // Queued after the current group instead of applied here, so the card only moves back
            // once the current group has run.
            EffectCollection.AddAfterCurrentGroup(returnCardToPlayersDeckEffect);
        }

        /**
         * Effect that adds a new card to player hand
         */
        private void AddDrawCardEffect(int cardOwnerId)
        {
            Entity player = EntityModel.GetEntityById(cardOwnerId);
            // Deck and hand are resolved from the player entity here, because the DrawCardEffect
            // only carries their ids.
            int deckId = PlayerUtils.GetDeckEntityFromPlayer(player, EntityModel).Id;
            int handId = PlayerUtils.GetHandEntityFromPlayer(player, EntityModel).Id;
            DrawCardEffect drawCardEffect = InstanceManager.Acquire<DrawCardEffect>();
            drawCardEffect.DeckId = deckId;
            drawCardEffect.HandId = handId;
            EffectCollection.AddAfterCurrentGroup(drawCardEffect);
        }
    }
}
