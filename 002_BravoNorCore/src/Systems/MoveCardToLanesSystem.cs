using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    /// <summary>
    /// Moves a card that is already in a lane into the lane named by the effect's
    /// SecondaryTargetId, then records the old lane, the new lane and the final position in
    /// History. The move happens only if the card has a LaneElement and the target lane passes the
    /// open-lane check for this card's faction and team-up status. Otherwise the effect is ignored
    /// without being cancelled or recorded. The card is taken out of its current lane before it is
    /// placed, and the lane modifier decides the final order in the new lane.
    /// </summary>
    public class MoveCardToLanesSystem : EffectSystem {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        /// <summary>
        /// The validator is a single injected object whose faction and team-up properties are set
        /// before each check, so every call must set both.
        /// </summary>
        [Inject]
        public OpenLaneQuery OpenLaneValidator { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<MoveCardToLanesEffect>(ProcessEffect);
        }

        public void ProcessEffect(MoveCardToLanesEffect effect) {
            Entity card = Entities.GetEntityById(effect.TargetId);
            // An invalid move is dropped silently; unlike DestroyCardSystem, the effect is not
            // cancelled.
            if (IsValidTarget(card, effect)) {
                MoveCard(effect, card);
            }
        }

        private bool IsValidTarget(Entity card, Effect effect) {
            return card.HasComponent<LaneElement>() && LaneIsOpenForCard(card, effect);
        }

        private bool LaneIsOpenForCard(Entity card, Effect effect) {
            Entity lane = Entities.GetEntityById(effect.SecondaryTargetId);
            // The pooled context is returned right after matching, so it must not be used past
            // this method.
            EntityQueryContext queryContext = effect.ToEntityQueryContext(Instances);
            // These settings stay on the shared validator after the call and are overwritten by
            // the next check.
            OpenLaneValidator.PlayerFactionType = FactionUtils.GetFactionClassType(card);
            OpenLaneValidator.IsForTeamupCard = CardTypeUtils.IsTeamup(card);
            bool isOpenForCard = OpenLaneValidator.Matches(lane, queryContext);
            Instances.Return(queryContext);
            return isOpenForCard;
        }

        private void MoveCard(MoveCardToLanesEffect effect, Entity card) {
            // The old lane id is read before the card is removed from its lane; the first entry of
            // LaneIds is taken as the old lane.
            int oldLaneId = card.GetComponent<LaneElement>().LaneIds[0];
            LaneModifier.RemoveCardFromLane(card.Id);
            // Placement goes through the same lane-play path as a normal card play, using the card
            // owner's id as the player.
            int orderInLane = PlayCard(card, effect);
            RecordCardMove(effect, oldLaneId, orderInLane);
        }

        private int PlayCard(Entity card, MoveCardToLanesEffect effect) {
            int playerId = card.GetComponent<Owner>().OwnerId;
            LanePlacementData placementData = new LanePlacementData {
                CardId = effect.TargetId,
                LaneId = effect.SecondaryTargetId,
                PlayerId = playerId,
                OrderInLane = effect.OrderInLane
            };
            // The returned order can differ from the requested effect.OrderInLane, and the record
            // uses this returned value.
            return LaneModifier.PlayCardInLane(placementData);
        }

        private void RecordCardMove(Effect effect, int oldLaneId, int orderInNewLane) {
            CardMoveRecord record = History.AddRecord<CardMoveRecord>(); 
            record.SourceId = effect.SourceId;
            record.TargetId = effect.TargetId;
            record.EffectEntityId = effect.EffectEntityId;
            record.LaneId = effect.SecondaryTargetId;
            record.OldLaneId = oldLaneId;
            record.OrderInLane = orderInNewLane;
        }
    }
}
