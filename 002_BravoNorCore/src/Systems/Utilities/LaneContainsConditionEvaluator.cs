/*
 * Condition evaluators that pass when any fighter in an entity's first lane matches the
 * condition's entity query. The entity comes from GetLaneOwnerEntity, which the subclasses point
 * at the context's self or target. Evaluate returns false if any link is missing: the entity, its
 * LaneElement, a lane id, the lane entity, or the Lane component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public abstract class LaneContainsConditionEvaluator : ConditionEvaluator
    {
        protected virtual Entity GetLaneOwnerEntity(EntityQueryContext context)
        {
            return context.Model.GetEntityById(context.SelfId);
        }

        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            var laneOwnerEntity = GetLaneOwnerEntity(context);
            if (null == laneOwnerEntity)
            {
                return false;
            }

            var laneElement = laneOwnerEntity.GetComponent<LaneElement>();
            if (null == laneElement || laneElement.LaneIds.Count == 0)
            {
                return false;
            }

            // Only the first lane id is checked, so an entity listed in several lanes is judged by
            // its first lane alone.
            var laneEntity = context.Model.GetEntityById(laneElement.LaneIds[0]);
            if (null == laneEntity)
            {
                return false;
            }

            var lane = laneEntity.GetComponent<Lane>();
            if (null == lane)
            {
                return false;
            }

            // The condition must be an EntityFilter; any other condition type makes this cast
            // throw InvalidCastException.
            var queryCondition = (EntityFilter)condition;

            // Fighters of every active player are scanned, so friendly and enemy fighters both
            // count; the first match returns true.
            foreach (var activePlayerId in lane.GetActivePlayers())
            {
                foreach (var fighterId in lane.GetFightersForPlayer(activePlayerId))
                {
                    var fighterEntity = context.Model.GetEntityById(fighterId);
                    if (queryCondition.Query.Matches(fighterEntity, context))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    public class SelfLaneContainsConditionEvaluator : LaneContainsConditionEvaluator
    {
        /// <summary>
        /// Returns the same entity as the base implementation: the context's SelfId.
        /// </summary>
        protected override Entity GetLaneOwnerEntity(EntityQueryContext context)
        {
            return context.Model.GetEntityById(context.SelfId);
        }
    }

    public class TargetLaneContainsConditionEvaluator : LaneContainsConditionEvaluator
    {
        protected override Entity GetLaneOwnerEntity(EntityQueryContext context)
        {
            return context.Model.GetEntityById(context.TargetId);
        }
    }
}
