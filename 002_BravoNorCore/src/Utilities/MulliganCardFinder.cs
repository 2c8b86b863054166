/*
 * Lists the entity ids of a player's initial-draw cards. A composite query, built once per
 * instance, selects entities that have both InitialDraw and Owner, and the results are then kept
 * only where the owner id equals the given player id.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class MulliganCardFinder
    {
        [Inject]
        public EntityFinder Finder { private get; set; }

        private readonly EntityQuery InitialDrawQuery = CreateQuery();

        private static EntityQuery CreateQuery()
        {
            var query = new CompositeAllQuery();
            query.AddQuery(new HasComponentQuery(typeof(InitialDraw)));
            // Requiring Owner in the query lets the filter read OwnerId without a null check.
            query.AddQuery(new HasComponentQuery(typeof(Owner)));
            return query;
        }

        public virtual List<int> FindMulliganCards(int playerId)
        {
            var entityList = Finder.FindEntities(InitialDrawQuery);
            // The ids follow the finder's result order, and the list is empty rather than null
            // when nothing matches.
            return FilterMulliganCardsByOwner(playerId, entityList);
        }

        private static List<int> FilterMulliganCardsByOwner(int playerId, IEnumerable<Entity> initialDrawEntities)
        {
            var entityIdList = new List<int>();
            foreach (var entity in initialDrawEntities)
            {
                var ownerComponent = entity.GetComponent<Owner>();
                if (playerId == ownerComponent.OwnerId)
                {
                    entityIdList.Add(entity.Id);
                }
            }

            return entityIdList;
        }
    }
}
