/*
 * Builds compound entity filters. Composites hold child queries and combine their Matches results
 * with AND or OR, NotQuery inverts a single child, and NullQuery rejects every entity. Children
 * are evaluated in the order they were added, and each one gets the same entity and context. When
 * a composite or NotQuery goes back to the pool, it hands its children back too, so a whole tree
 * is released from its root.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Queries
{
    public abstract class CompositeQuery : EntityQuery
    {
        public List<EntityQuery> Queries = new List<EntityQuery>();

        public void AddQuery(EntityQuery query)
        {
            Queries.Add(query);
        }

        /// <summary>
        /// The composite owns its children: each one goes back to the pool along with it, so a
        /// single child instance should not be placed in two parents.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            foreach (EntityQuery query in Queries)
            {
                instanceManager.Return(query);
            }
            Queries.Clear();
        }
    }

    public class CompositeAllQuery : CompositeQuery
    {
        /// <summary>
        /// Stops at the first child that fails; an empty list matches every entity.
        /// </summary>
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            foreach (EntityQuery query in Queries)
            {
                if (!query.Matches(entity, context))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class CompositeAnyQuery : CompositeQuery
    {
        /// <summary>
        /// Stops at the first child that matches; an empty list matches no entity.
        /// </summary>
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            foreach (EntityQuery query in Queries)
            {
                if (query.Matches(entity, context))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class NotQuery : EntityQuery
    {
        public EntityQuery Query;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return !Query.Matches(entity, context);
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            if (Query != null)
            {
                instanceManager.Return(Query);
            }
            Query = null;
        }
    }

    public class NullQuery : EntityQuery
    {
        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            return false;
        }
    }
}
