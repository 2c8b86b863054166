/*
 * Shared lookups for the query classes: life and activity checks, resolving an effect entity to
 * its source, turning an entity or id into lane ids or lane entities, and comparing lane positions
 * and fighter order. Most lane helpers start from GetLaneIdsOf, which treats a lane as standing
 * for itself and a card as the lanes listed on its LaneElement. Entities are looked up through the
 * context's model.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    internal static class QueryHelper
    {
        /// <summary>
        /// One empty list is handed out to every caller that has nothing to return, so callers must
        /// not add to a returned list.
        /// </summary>
        private static readonly List<int> NoIds = new List<int>();

        public static bool IsAlive(Entity entity)
        {
            var health = entity.GetComponent<Health>();
            // An entity with no Health component counts as alive unless it has Dead.
            return !entity.HasComponent<Dead>() && (health == null || health.CalculateHealth() > 0);
        }

        public static bool IsActive(Entity entity)
        {
            return !entity.HasComponent<FaceDown>();
        }

        public static bool WillTriggerEffects(Entity entity)
        {
            // Unlike IsAlive, health is not checked: a face-down card never qualifies, while one
            // at 0 health still does until it has Dead.
            return IsActive(entity) && !entity.HasComponent<Dead>();
        }

        public static Entity GetEffectEntityOwner(Entity entity, EntityQueryContext context)
        {
            var effectEntity = entity.GetComponent<EffectEntity>();
            return effectEntity == null ? null : context.Model.GetEntityById(effectEntity.SourceId);
        }

        // A lane stands for itself; a card for the lanes it is in.
        public static List<int> GetLaneIdsOf(Entity entity)
        {
            if (entity == null)
            {
                return NoIds;
            }
            if (entity.HasComponent<Lane>())
            {
                return new List<int> { entity.Id };
            }
            var laneElement = entity.GetComponent<LaneElement>();
            return laneElement == null ? NoIds : laneElement.LaneIds;
        }

        public static List<int> GetLaneIdsOf(int entityId, EntityQueryContext context)
        {
            return GetLaneIdsOf(context.Model.GetEntityById(entityId));
        }

        public static List<Entity> GetLanesOf(Entity entity, EntityQueryContext context)
        {
            var lanes = new List<Entity>();
            foreach (int laneId in GetLaneIdsOf(entity))
            {
                lanes.Add(context.Model.GetEntityById(laneId));
            }
            return lanes;
        }

        public static bool SharesLane(Entity entity, List<int> laneIds)
        {
            var laneElement = entity.GetComponent<LaneElement>();
            return laneElement != null && laneElement.LaneIds.Exists(laneIds.Contains);
        }

        public static bool IsInLaneAdjacentTo(Entity entity, int referenceId, InAdjacentLaneQuery.Direction side, EntityQueryContext context)
        {
            // If the reference entity is null or in no lane, there are no reference lanes and the
            // result is false.
            List<Entity> referenceLanes = GetLanesOf(context.Model.GetEntityById(referenceId), context);
            foreach (Entity lane in GetLanesOf(entity, context))
            {
                int index = lane.GetComponent<Lane>().CombatOrderIndex;
                foreach (Entity referenceLane in referenceLanes)
                {
                    // An entity lane at 1 and a reference lane at 2 give an offset of -1, accepted
                    // for Behind and Both. A lane at 3 gives +1, accepted for Front and Both. Any
                    // other offset is ignored.
                    int offset = index - referenceLane.GetComponent<Lane>().CombatOrderIndex;
                    if ((offset == -1 && side != InAdjacentLaneQuery.Direction.Front)
                        || (offset == 1 && side != InAdjacentLaneQuery.Direction.Behind))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static List<int> GetFighters(Lane lane, int playerId)
        {
            // A lane with no list for that player gives the shared empty list.
            return lane.GetFightersForPlayer(playerId) ?? NoIds;
        }

        // Negative when the entity stands in front of the context's self in the same lane and side, positive when behind, 0 otherwise.
        public static int CompareOrderWithSelf(Entity entity, EntityQueryContext context)
        {
            Entity self = context.Model.GetEntityById(context.SelfId);
            var owner = entity.GetComponent<Owner>();
            var selfOwner = self == null ? null : self.GetComponent<Owner>();
            // selfOwner is checked before self.Id is read, so a missing self returns 0 without
            // being dereferenced.
            if (owner == null || selfOwner == null || owner.OwnerId != selfOwner.OwnerId || entity.Id == self.Id)
            {
                return 0;
            }
            foreach (Entity laneEntity in GetLanesOf(self, context))
            {
                // Both entities have the same owner at this point, so a single player's fighter
                // list holds both when they stand in the same lane.
                List<int> fighters = GetFighters(laneEntity.GetComponent<Lane>(), owner.OwnerId);
                int entityIndex = fighters.IndexOf(entity.Id);
                int selfIndex = fighters.IndexOf(self.Id);
                if (entityIndex >= 0 && selfIndex >= 0)
                {
                    // With fighters [7, 4], entity 7 and self 4, this is 0.CompareTo(1) = -1; the
                    // first lane that holds both decides.
                    return entityIndex.CompareTo(selfIndex);
                }
            }
            return 0;
        }

        public static Entity FindPlayerWithComponent(Type componentType, EntityQueryContext context)
        {
            foreach (Entity entity in context.Model.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && entity.GetComponent(componentType) != null)
                {
                    return entity;
                }
            }
            return null;
        }
    }
}
