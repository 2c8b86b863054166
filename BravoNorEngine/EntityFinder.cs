/*
 * Finds entities by scanning every entity in the model and keeping those the query matches. The
 * cost grows linearly with the entity count on each call.
 */
using System.Collections.Generic;

namespace BravoNor.Engine
{
    public class EntityFinder
    {
        [Inject] public EntityModel Model { private get; set; }

        public List<Entity> FindEntities(EntityQuery query)
        {
            // This context has SelfId -1 and an empty EffectContext. It is made with new rather
            // than injected, so Model is set here by hand.
            EntityQueryContext context = new EntityQueryContext();
            context.Model = Model;
            return FindEntities(query, context);
        }

        // A new list each call, in model order.
        public List<Entity> FindEntities(EntityQuery query, EntityQueryContext context)
        {
            List<Entity> result = new List<Entity>();
            // This is the model's live list, so a Matches that added or removed entities would
            // make the enumeration throw.
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (query.Matches(entity, context))
                {
                    result.Add(entity);
                }
            }
            return result;
        }
    }
}
