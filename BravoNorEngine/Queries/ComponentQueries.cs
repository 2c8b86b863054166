/*
 * Query classes that test one entity, mostly by whether it has certain components. Some read a
 * field, such as a component type, a subtype or a tag; others delegate to QueryHelper. None
 * changes the entity or the model. PlayerWithEmptyDeckQuery is the only one that uses the context,
 * looking up the player's deck through context.Model.
 */
using System;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    public class HasComponentQuery : EntityQuery
    {
        public Type ComponentType;

        /// <summary>
        /// InstanceManager creates pooled instances with Activator.CreateInstance, which needs this
        /// parameterless constructor.
        /// </summary>
        public HasComponentQuery()
        {
        }

        public HasComponentQuery(Type componentType)
        {
            ComponentType = componentType;
        }

        /// <summary>
        /// Sets ComponentType on an instance taken from the pool.
        /// </summary>
        public static HasComponentQuery GetInstance<T>(InstanceManager instances) where T : class, Component
        {
            var query = instances.Acquire<HasComponentQuery>();
            query.ComponentType = typeof(T);
            return query;
        }

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // Exact-type lookup, so a component stored under a subclass key does not match. A null
            // ComponentType makes the dictionary throw ArgumentNullException.
            return entity.GetComponent(ComponentType) != null;
        }
    }

    public class LacksComponentQuery : EntityQuery
    {
        public Type ComponentType;

        public LacksComponentQuery()
        {
        }

        public LacksComponentQuery(Type componentType)
        {
            ComponentType = componentType;
        }

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // The exact inverse of HasComponentQuery, so for a set ComponentType every entity
            // matches exactly one of the two.
            return entity.GetComponent(ComponentType) == null;
        }
    }

    public class SubtypeQuery : EntityQuery
    {
        public int Subtype;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var subtypes = entity.GetComponent<Subtypes>();
            // An entity without Subtypes never matches.
            return subtypes != null && subtypes.SubtypeList.Contains(Subtype);
        }
    }

    public class CustomTagQuery : EntityQuery
    {
        public string Tag;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var tags = entity.GetComponent<Tags>();
            // Without Tags, false; with Tags, matches only when TagList contains this exact Tag.
            return tags != null && tags.TagList.Contains(Tag);
        }
    }

    public class FighterQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // Among entities with a Card, Health splits fighters from tricks. An entity without a
            // Card matches neither query.
            return entity.HasComponent<Card>() && entity.HasComponent<Health>();
        }
    }

    public class TrickQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Card>() && !entity.HasComponent<Health>();
        }
    }

    public class InHandQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<HandElement>();
        }
    }

    public class InLaneQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<LaneElement>();
        }
    }

    public class ZeroHealthQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var health = entity.GetComponent<Health>();
            // Matches at or below zero, so health -2 matches and 1 does not. An entity without
            // Health never matches.
            return health != null && health.CalculateHealth() <= 0;
        }
    }

    public class IsAliveQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.IsAlive(entity);
        }
    }

    public class IsActiveQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.IsActive(entity);
        }
    }

    public class WillTriggerEffectsQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.WillTriggerEffects(entity);
        }
    }

    public class WillTriggerOnDeathEffectsQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.IsActive(entity);
        }
    }

    public class IsTargetableInFieldOfPlayQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            // Checks run left to right and stop early, so QueryHelper is called only for entities
            // in a lane.
            return entity.HasComponent<LaneElement>() && QueryHelper.IsActive(entity) && QueryHelper.IsAlive(entity);
        }
    }

    public class PlayerWithEmptyDeckQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var association = entity.GetComponent<DeckAssociation>();
            // Only an entity with both Player and DeckAssociation can match.
            if (!entity.HasComponent<Player>() || association == null)
            {
                return false;
            }
            Entity deckEntity = context.Model.GetEntityById(association.DeckEntityId);
            var pool = deckEntity.GetComponent<OrderedCardPool>();
            // A deck counts as empty once its card count is at or below MinimumSize. With
            // MinimumSize 0, a deck of 0 cards matches and one of 1 card does not.
            return pool.CardIds.Count <= deckEntity.GetComponent<Deck>().MinimumSize;
        }
    }
}
