/*
 * Transforms a fighter in a lane into a card picked from a subset while reusing the same entity.
 * The lane slot is captured, the card is pulled from the lane, reset, has its effect entities
 * destroyed, goes through HandleReturnToPool, is reloaded from the chosen guid and is played back
 * into that slot. A TransformedCardEffect is then queued and a history record written.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class TransformIntoCardFromSubsetSystem : EffectSystem
    {
        [Inject] public CardEntityFactory CardFactory { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public CardFromSubsetFinder CardFromSubsetFinder { private get; set; }
        [Inject] public EntityDestroyer EntityDestroyer { private get; set; }
        [Inject] public LaneModifier LaneModifier { private get; set; }
        [Inject] public EntityUtils EntityUtils { private get; set; }
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EffectCollection EffectCollection { private get; set; }
        [Inject] public CardResetter CardResetter { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TransformIntoCardFromSubsetEffect>(ProcessEffect);
        }

        private void ProcessEffect(TransformIntoCardFromSubsetEffect effect)
        {
            int cardInSubsetGuid = CardFromSubsetFinder.FindCard(effect.Subset);
            // FindCard returns -1 when no card is found, and the target is then left unchanged.
            if (cardInSubsetGuid != -1)
            {
                CreateCard(effect, cardInSubsetGuid);
            }
        }

        private void CreateCard(TransformIntoCardFromSubsetEffect effect, int cardGuid)
        {
            int laneId = EntityUtils.GetLaneIdForFighter(effect.TargetId);
            // A target with no lane, signalled by -1, is not transformed at all, since there is no
            // slot to play the new card into.
            if (laneId == -1)
            {
                return;
            }

            // The lane, owner and order are read here because PlayOrDestroyCard removes the card
            // from its lane before the new card is played.
            Entity cardEntity = Entities.GetEntityById(effect.TargetId);
            int playerId = BravoNor.Core.Utilities.EntityUtils.GetOwnerId(cardEntity);
            LanePlacementData placement = new LanePlacementData
            {
                CardId = cardEntity.Id,
                LaneId = laneId,
                PlayerId = playerId,
                OrderInLane = EntityUtils.GetPositionInLane(effect.TargetId)
            };

            PlayOrDestroyCard(effect, cardEntity, placement, cardGuid);
        }

        private void PlayOrDestroyCard(TransformIntoCardFromSubsetEffect effect, Entity cardEntity,
            LanePlacementData placement, int cardGuid)
        {
            // The card leaves its lane and is reset before its effect entities are destroyed and
            // the entity is reloaded; the placement still carries the same entity id as CardId, so
            // the reloaded card is played into the old slot.
            LaneModifier.RemoveCardFromLane(effect.TargetId);
            CardResetter.ResetWithoutRecord(cardEntity);
            EntityDestroyer.DestroyEffectEntities(cardEntity);
            cardEntity.HandleReturnToPool(Instances);

            CardFactory.LoadCardEntityWithDefaultOwner(cardGuid, cardEntity);

            PlayCard(effect, cardEntity, placement);
        }

        private void PlayCard(TransformIntoCardFromSubsetEffect effect, Entity cardEntity,
            LanePlacementData placement)
        {
            LaneModifier.PlayCardInLane(placement);
            AddTransformedCardEffect(cardEntity);
            RecordCardWasTransformed(effect, cardEntity, placement);
        }

        private void AddTransformedCardEffect(Entity cardEntity)
        {
            TransformedCardEffect transformedCardEffect = Instances.Acquire<TransformedCardEffect>();
            transformedCardEffect.TargetId = cardEntity.Id;
            // Queued after the current group, so it is handled after the effects already in this
            // group.
            EffectCollection.AddAfterCurrentGroup(transformedCardEffect);
        }

        private void RecordCardWasTransformed(TransformIntoCardFromSubsetEffect effect,
            Entity cardEntity, LanePlacementData placement)
        {
            TransformIntoCardFromSubsetRecord transformRecord =
                History.AddRecord<TransformIntoCardFromSubsetRecord>();
            transformRecord.TargetId = effect.TargetId;
            transformRecord.SourceId = effect.SourceId;
            transformRecord.EffectEntityId = effect.EffectEntityId;
            transformRecord.LaneId = placement.LaneId;
            transformRecord.CardId = cardEntity.Id;
            // TargetId comes from the effect and CardId from the reloaded entity, which is the
            // same entity object the effect targeted.
            transformRecord.OrderInLane = placement.OrderInLane;
        }
    }
}
