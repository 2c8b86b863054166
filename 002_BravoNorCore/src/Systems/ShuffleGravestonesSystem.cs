/*
 * Randomly reorders the board positions of all face-down cards, called gravestones here. Their
 * first lane ids are saved, a Fisher–Yates shuffle driven by MtRandom swaps pairs of gravestones
 * by moving them between lane slots through LaneModifier, and then each gravestone gets a
 * ShuffleGravestoneRecord with its old lane, new lane and order in lane. The pooled FaceDown query
 * is returned at the end.
 */
using System.Collections.Generic;

using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
    public class ShuffleGravestonesSystem : EffectSystem
    {
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public EntityFinder EntityFinder { private get; set; }
        [Inject] public MtRandom MtRandom { private get; set; }
        [Inject] public LaneModifier LaneModifier { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ShuffleGravestonesEffect>(ProcessEffect);
        }

        public void ProcessEffect(ShuffleGravestonesEffect effect)
        {
            HasComponentQuery query = HasComponentQuery.GetInstance<FaceDown>(InstanceManager);
            List<Entity> gravestoneEntities = EntityFinder.FindEntities(query);
            // Original lanes must be captured before any swap, because each swap changes the
            // gravestones' LaneElement lane ids.
            var originalLanes = StoreOriginalLanes(gravestoneEntities);
            ShufflePositions(gravestoneEntities);
            RecordNewPositions(gravestoneEntities, originalLanes, effect);

            InstanceManager.Return(query);
        }

        private void ShufflePositions(List<Entity> gravestoneEntities)
        {
            // i runs from the last index down to 1 and each step swaps entry i with entry j from
            // MtRandom.Next(i + 1); with three gravestones i is 2 then 1, and a list of zero or
            // one gravestones makes no swaps.
            for (int i = gravestoneEntities.Count - 1; i >= 1; i--)
            {
                int j = MtRandom.Next(i + 1);
                Entity temp = gravestoneEntities[j];
                Entity last = gravestoneEntities[i];

                gravestoneEntities[i] = temp;
                gravestoneEntities[j] = last;

                // The list swap and the board swap happen together; when j equals i the same
                // gravestone is passed twice, and it is removed and played back into its own slot.
                SwapGraveStonePositions(last, temp);
            }
        }

        private Dictionary<int, int> StoreOriginalLanes(IEnumerable<Entity> gravestoneEntities)
        {
            Dictionary<int, int> gravestoneToOriginalLaneMap = new Dictionary<int, int>();
            foreach (var gravestone in gravestoneEntities)
            {
                // Only the first lane id is kept, so a gravestone in several lanes is recorded by
                // its first one.
                int originalLane = gravestone.GetComponent<LaneElement>().LaneIds[0];
                gravestoneToOriginalLaneMap.Add(gravestone.Id, originalLane);
            }

            return gravestoneToOriginalLaneMap;
        }

        private void RecordNewPositions(IEnumerable<Entity> gravestoneEntities,
            Dictionary<int, int> originalLanes, Effect effect)
        {
            foreach(var gravestone in gravestoneEntities)
            {
                RecordNewPosition(gravestone, originalLanes[gravestone.Id], effect);
            }
        }

        private void SwapGraveStonePositions(Entity gravestone1, Entity gravestone2)
        {
            // Both placement sets are built before anything moves, because each reads the other
            // card's current lanes and order in lane.
            IEnumerable<LanePlacementData> lanePlacements1 = FindLanePlacements(gravestone1, gravestone2);
            IEnumerable<LanePlacementData> lanePlacements2 = FindLanePlacements(gravestone2, gravestone1);

            LaneModifier.RemoveCardFromLane(gravestone1.Id);
            AddTargetToLane(lanePlacements2);

            LaneModifier.RemoveCardFromLane(gravestone2.Id);
            AddTargetToLane(lanePlacements1);
        }

        /// <summary>
        /// Builds placements that put swapper where original sits now: one per lane original is in,
        /// keeping original's order in that lane but using swapper's owner as the player id.
        /// </summary>
        private IEnumerable<LanePlacementData> FindLanePlacements(Entity original, Entity swapper)
        {
            var lanePlacements = new List<LanePlacementData>();
            int ownerId = swapper.GetComponent<Owner>().OwnerId;

            var lanesEntityIsIn = original.GetComponent<LaneElement>().LaneIds;
            foreach (var laneId in lanesEntityIsIn)
            {
                int orderInLane = EntityModel.GetEntityById(laneId).
                                              GetComponent<Lane>().GetOrderInLane(original.Id);
                LanePlacementData placementData = new LanePlacementData(swapper.Id, laneId, ownerId, orderInLane);

                lanePlacements.Add(placementData);
            }
            return lanePlacements;
        }

        private void AddTargetToLane(IEnumerable<LanePlacementData> positions)
        {
            foreach (var position in positions)
            {
                LaneModifier.PlayCardInLane(position);
            }
        }

        private void RecordNewPosition(Entity gravestone, int laneIdBeforeSwap, Effect effect)
        {
            // Read after all swaps, so laneId and orderInLane give the final position, while
            // laneIdBeforeSwap comes from the map saved before shuffling.
            int laneId = gravestone.GetComponent<LaneElement>().LaneIds[0];
            int orderInLane = EntityModel.GetEntityById(laneId).GetComponent<Lane>().
                                          GetOrderInLane(gravestone.Id);
            var record = History.AddRecord<ShuffleGravestoneRecord>();
            record.TargetId = gravestone.Id;
            record.SourceId = effect.SourceId;
            record.EffectEntityId = effect.EffectEntityId;
            record.OldLaneId = laneIdBeforeSwap;
            record.LaneId = laneId;
            record.OrderInLane = orderInLane;
        }
    }
}
