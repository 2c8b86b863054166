/*
 * Entity filters that compare an entity with the ids in the query context, or with values set on
 * the query itself. The self, source and target tests are plain id equalities. The effect-entity
 * tests use QueryHelper to find the entity an effect entity came from, then check that entity's
 * state. The terrain test looks at every lane the entity occupies.
 */
using System;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    public class SelfQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.SelfId;
        }
    }

    public class SourceQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.SourceId;
        }
    }

    public class TargetQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.TargetId;
        }
    }

    public class OpponentQuery : EntityQuery
    {
        /// <summary>
        /// Set on the query rather than read from the context; any entity that has a Player
        /// component and a different id matches.
        /// </summary>
        public int SourcePlayerId;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Player>() && entity.Id != SourcePlayerId;
        }
    }

    public class EffectSourceQuery : EntityQuery
    {
        /// <summary>
        /// Compared with EffectEntity.SourceId, so only effect entities created from this source
        /// match.
        /// </summary>
        public int SourceId;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var effectEntity = entity.GetComponent<EffectEntity>();
            return effectEntity != null && effectEntity.SourceId == SourceId;
        }
    }

    public class EffectEntityOwnerIsAliveQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // An entity without an EffectEntity component gets a null owner and never matches.
            Entity owner = QueryHelper.GetEffectEntityOwner(entity, context);
            return owner != null && QueryHelper.IsAlive(owner);
        }
    }

    public class EffectEntityOwnerWillTriggerEffectsQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            Entity owner = QueryHelper.GetEffectEntityOwner(entity, context);
            return owner != null && QueryHelper.WillTriggerEffects(owner);
        }
    }

    public class KilledByMeQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var lethalDamage = entity.GetComponent<LethalDamageList>();
            // Matches an entity whose lethal-damage list names the context's self among its
            // potential killers; an entity without the list never matches.
            return lethalDamage != null && lethalDamage.PotentialKillers.Contains(context.SelfId);
        }
    }

    public class OnTerrainQuery : EntityQuery
    {
        public Type TerrainType;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // A lane entity is checked against itself, because GetLanesOf returns the lane for a
            // lane; an entity in no lane never matches.
            foreach (Entity lane in QueryHelper.GetLanesOf(entity, context))
            {
                if (lane.GetComponent(TerrainType) != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
