/*
 * Entity filters about lanes, all of which resolve lane membership through QueryHelper. Some
 * select lane entities (those with a Lane component) relative to the context's self or target.
 * Others select cards (LaneElement) by shared or neighbouring lanes, order within a lane,
 * opposition, or fighter count. Adjacency compares the lanes' CombatOrderIndex values, and order
 * within a lane compares positions in the owner's fighter list.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    public class SameLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // Only lane entities pass. The self's lanes come from its LaneElement, or are the self
            // alone when the self is a lane.
            return entity.HasComponent<Lane>() && QueryHelper.GetLaneIdsOf(context.SelfId, context).Contains(entity.Id);
        }
    }

    public class SameLaneAsTargetQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Lane>() && QueryHelper.GetLaneIdsOf(context.TargetId, context).Contains(entity.Id);
        }
    }

    public class InSameLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // An entity without a LaneElement never matches, whatever lanes the self is in.
            return QueryHelper.SharesLane(entity, QueryHelper.GetLaneIdsOf(context.SelfId, context));
        }
    }

    public class InLaneSameAsLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.SharesLane(entity, QueryHelper.GetLaneIdsOf(context.TargetId, context));
        }
    }

    public class InAdjacentLaneQuery : EntityQuery
    {
        /// <summary>
        /// With a reference lane at CombatOrderIndex 2, Behind accepts a lane at index 1, Front a
        /// lane at index 3, and Both accepts either.
        /// </summary>
        public enum Direction
        {
            Behind,
            Front,
            Both
        }

        public Direction Side;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // The reference here is the context's self and the entity must be a card;
            // AdjacentLaneQuery below applies the same test to lane entities.
            return entity.HasComponent<LaneElement>() && QueryHelper.IsInLaneAdjacentTo(entity, context.SelfId, Side, context);
        }
    }

    public class AdjacentLaneQuery : EntityQuery
    {
        public InAdjacentLaneQuery.Direction Side;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Lane>() && QueryHelper.IsInLaneAdjacentTo(entity, context.SelfId, Side, context);
        }
    }

    public class InLaneAdjacentToLaneQuery : EntityQuery
    {
        public InAdjacentLaneQuery.Direction Side;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<LaneElement>() && QueryHelper.IsInLaneAdjacentTo(entity, context.TargetId, Side, context);
        }
    }

    public class InFrontSameLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // A negative result means the entity comes earlier than the self in its player's
            // fighter list for a shared lane. Different owners, or the self itself, give 0, which
            // fails both this query and BehindSameLaneQuery.
            return QueryHelper.CompareOrderWithSelf(entity, context) < 0;
        }
    }

    public class BehindSameLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.CompareOrderWithSelf(entity, context) > 0;
        }
    }

    public class InUnopposedLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var owner = entity.GetComponent<Owner>();
            if (owner == null || !entity.HasComponent<LaneElement>())
            {
                return false;
            }
            foreach (Entity laneEntity in QueryHelper.GetLanesOf(entity, context))
            {
                // Any active player other than the owner makes the lane opposed. A card in no
                // lanes, or in lanes whose only active player is its owner, matches.
                foreach (int playerId in laneEntity.GetComponent<Lane>().GetActivePlayers())
                {
                    if (playerId != owner.OwnerId)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    public class LaneOfIndexQuery : EntityQuery
    {
        public int LaneIndex;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var lane = entity.GetComponent<Lane>();
            // CombatOrderIndex is the same index that the adjacency tests compare.
            return lane != null && lane.CombatOrderIndex == LaneIndex;
        }
    }

    public class LaneWithoutFighterForPlayerQuery : EntityQuery
    {
        public int PlayerId;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var lane = entity.GetComponent<Lane>();
            return lane != null && lane.GetNumFightersForPlayer(PlayerId) == 0;
        }
    }

    public class OpenLaneQuery : EntityQuery
    {
        /// <summary>
        /// Identifies the player by a component type; the first player entity carrying that
        /// component, in GetAllEntities order, is used.
        /// </summary>
        public Type PlayerFactionType;
        public bool IsForTeamupCard;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var lane = entity.GetComponent<Lane>();
            Entity player = QueryHelper.FindPlayerWithComponent(PlayerFactionType, context);
            if (lane == null || player == null)
            {
                return false;
            }
            // No fighters means the lane is open. One fighter that is not the target means open
            // only for a team-up card, or when that fighter has Teamup. Two or more fighters, or
            // the target already there, means closed.
            List<int> fighters = QueryHelper.GetFighters(lane, player.Id);
            if (fighters.Count == 0)
            {
                return true;
            }
            if (fighters.Count >= 2 || fighters.Contains(context.TargetId))
            {
                return false;
            }
            return IsForTeamupCard || context.Model.GetEntityById(fighters[0]).HasComponent<Teamup>();
        }
    }
}
