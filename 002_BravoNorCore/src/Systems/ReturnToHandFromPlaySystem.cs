/*
 * Moves a card from its lane back to its owner's hand. Cards without a LaneElement, or already
 * MarkedForDeath, cancel the effect instead. For a valid card, the lane id is read, the card is
 * added to the hand and removed from the lane, a record with hand, lane and the effect's default
 * ids is written, and the card is reset last.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ReturnToHandFromPlaySystem : EffectSystem
    {
        [Inject]
        public HandModifier HandModifier { private get; set; }
        [Inject]
        public LaneModifier LaneModifier { private get; set; }
        [Inject]
        public CardResetter CardResetter { private get; set; }
        [Inject]
        public EntityModel Model { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ReturnToHandFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(ReturnToHandFromPlayEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            if (IsValidTarget(card))
            {
                ReturnCardToHand(card, effect);
            }
            else
            {
                effect.Cancel();
            }
        }

        private void ReturnCardToHand(Entity card, Effect effect)
        {
            Entity handEntity = PlayerUtils.GetHandEntityFromPlayer(GetPlayerForCard(card), Model);
            // Only the first lane id is kept. It is read here, before the card leaves the lane,
            // because the record needs it.
            int laneId = card.GetComponent<LaneElement>().LaneIds[0];
            HandModifier.AddCard(handEntity, card);
            LaneModifier.RemoveCardFromLane(card.Id);
            AddRecord(handEntity.Id, laneId, effect);
            CardResetter.Reset(card);
        }

        private static bool IsValidTarget(Entity card)
        {
            return card.HasComponent<LaneElement>() &&
                   !card.HasComponent<MarkedForDeath>();
        }

        /// <summary>
        /// Looks up the owning player entity through the card's Owner component.
        /// </summary>
        private Entity GetPlayerForCard(Entity card)
        {
            Owner ownerComponent = card.GetComponent<Owner>();
            if (ownerComponent != null)
            {
                return Model.GetEntityById(ownerComponent.OwnerId);
            }
            // A card with no Owner gives null, and that null is passed on to
            // GetHandEntityFromPlayer.
            return null;
        }

        private void AddRecord(int handId, int laneId, Effect effect)
        {
            ReturnToHandFromPlayRecord record = History.AddRecord<ReturnToHandFromPlayRecord>();
            record.SetValue(RecordKey.HandId, handId);
            record.SetValue(RecordKey.LaneId, laneId);
            // Source, target and similar ids come from the effect itself. Hand and lane ids are
            // set explicitly above.
            record.SetDefaultIdsFromEffect(effect);
        }
    }
}
