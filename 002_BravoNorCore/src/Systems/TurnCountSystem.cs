/*
 * On every TurnEndEffect, increments Count on the TurnCounter component of each entity that has
 * one. The query is a pooled instance taken per call and returned after the loop.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class TurnCountSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnEndEffect effect)
        {
            EntityQuery turnQuery = CreateTurnQuery();

            foreach (Entity entity in Finder.FindEntities(turnQuery))
            {
                entity.GetComponent<TurnCounter>().Count++;
            }

            // Returned only after the loop has finished, because FindEntities used it to produce
            // the entities being counted.
            Instances.Return(turnQuery);
        }

        private EntityQuery CreateTurnQuery()
        {
            // Comes from the InstanceManager pool, which is why ProcessEffect returns it.
            return HasComponentQuery.GetInstance<TurnCounter>(Instances);
        }
    }
}
