/*
 * At game start, queues a shuffle for each deck marked ShuffleAtStartOfGame. A pooled query finds
 * every entity with a Deck component, and each flagged deck gets its own effect group holding one
 * ShuffleCardPoolEffect. ShuffleCardPoolSystem then carries out those shuffles.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class ShuffleDecksAtStartOfGameSystem : EffectSystem
    {
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public EntityFinder EntityFinder { private get; set; }
        [Inject] public EffectCollection EffectCollection { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect)
        {
            var hasDeckQuery = HasComponentQuery.GetInstance<Deck>(InstanceManager);
            foreach (Entity deckEntity in EntityFinder.FindEntities(hasDeckQuery))
            {
                if (deckEntity.GetComponent<Deck>().ShuffleAtStartOfGame)
                {
                    AddShuffleDeckEffect(deckEntity);
                }
            }

            // The query was taken from InstanceManager and is handed back once the loop has
            // finished with it.
            InstanceManager.Return(hasDeckQuery);
        }

        private void AddShuffleDeckEffect(Entity deckEntity)
        {
            ShuffleCardPoolEffect shuffleEffect = InstanceManager.Acquire<ShuffleCardPoolEffect>();
            shuffleEffect.TargetId = deckEntity.Id;
            // Each deck gets its own single-effect group, instead of all shuffles sharing one
            // group.
            var effects = new Effect[] { shuffleEffect };
            EffectCollection.AddGroup(effects);
        }
    }
}
