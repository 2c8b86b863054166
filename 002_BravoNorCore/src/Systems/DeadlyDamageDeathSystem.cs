/*
 * Turns pending deadly hits into deaths when a death check runs. Every entity that carries
 * DeadlyDamage and matches InLaneQuery gets MarkedForDeath. Its DeadlyDamage flag is then cleared,
 * so the same hit is not counted again at the next check.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class DeadlyDamageDeathSystem : EffectSystem
    {
        private readonly EntityQuery CardQuery = CreateCardQuery();

        [Inject] public EntityFinder Finder { private get; set; }

        private static EntityQuery CreateCardQuery()
        {
            var hasDeadlyDamage = new HasComponentQuery(typeof(DeadlyDamage));
            var inLane = new InLaneQuery();

            var cardQuery = new CompositeAllQuery();
            cardQuery.AddQuery(hasDeadlyDamage);
            cardQuery.AddQuery(inLane);
            return cardQuery;
        }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CheckDeathEffect>(ProcessEffect);
        }

        public void ProcessEffect(CheckDeathEffect effect)
        {
            foreach (var entity in Finder.FindEntities(CardQuery))
            {
                // GetOrAddComponent keeps an entity that is already marked from getting a second
                // marker.
                entity.GetOrAddComponent<MarkedForDeath>();
                entity.RemoveComponent<DeadlyDamage>();
            }
        }
    }
}
