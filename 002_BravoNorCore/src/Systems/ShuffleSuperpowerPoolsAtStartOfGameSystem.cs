/*
 * At game start, queues one ShuffleCardPoolEffect group for each entity whose SuperpowerPool is
 * flagged ShuffleAtStartOfGame. It works like the deck shuffling in MulliganPhaseSystem, but does
 * not depend on any player having a mulligan.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class ShuffleSuperpowerPoolsAtStartOfGameSystem : EffectSystem
    {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public EntityFinder EntityFinder { private get; set; }
        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect)
        {
            // The pooled query is returned to InstanceManager after the loop has finished with the
            // results of FindEntities.
            HasComponentQuery hasComponentQuery = HasComponentQuery.GetInstance<SuperpowerPool>(InstanceManager);
            foreach (Entity entity in EntityFinder.FindEntities(hasComponentQuery))
            {
                if (entity.GetComponent<SuperpowerPool>().ShuffleAtStartOfGame)
                {
                    AddShuffleSuperpowerPoolEffect(entity);
                }
            }
            InstanceManager.Return(hasComponentQuery);
        }

        private void AddShuffleSuperpowerPoolEffect(Entity poolEntity)
        {
            ShuffleCardPoolEffect shuffleCardPoolEffect = InstanceManager.Acquire<ShuffleCardPoolEffect>();
            shuffleCardPoolEffect.TargetId = poolEntity.Id;
            // Each pool gets its own effect group, so its shuffle runs as a separate group instead
            // of one batch.
            EffectCollection.AddGroup(shuffleCardPoolEffect);
        }
    }
}
