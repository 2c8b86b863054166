/*
 * At game start, queues the opening superpower draws for every hand. Each entity that has a Hand,
 * a SuperpowerPoolAssociation and a DrawConfig gets InitialDrawsFromSuperpowerPool separate
 * DrawCardFromSuperpowerPoolEffect instances. Each one points at that hand and its pool entity.
 * The cards are actually drawn later, when those queued effects are processed, not in this system.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class DrawInitialSuperpowerSystem : EffectSystem
    {
        private readonly EntityQuery HandQuery = CreateHandQuery();

        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect)
        {
            foreach (var handEntity in Finder.FindEntities(HandQuery))
            {
                DrawCardsFromSuperpowerPool(handEntity);
            }
        }

        /// <summary>
        /// All three components are required because DrawCardsFromSuperpowerPool reads
        /// SuperpowerPoolAssociation and DrawConfig without null checks.
        /// </summary>
        private static EntityQuery CreateHandQuery()
        {
            var hasHand = new HasComponentQuery(typeof(Hand));
            var hasSuperPool = new HasComponentQuery(typeof(SuperpowerPoolAssociation));
            var hasDrawConfig = new HasComponentQuery(typeof(DrawConfig));

            var query = new CompositeAllQuery();
            query.AddQuery(hasHand);
            query.AddQuery(hasSuperPool);
            query.AddQuery(hasDrawConfig);
            return query;
        }

        private void DrawCardsFromSuperpowerPool(Entity handEntity)
        {
            var superPoolRef = handEntity.GetComponent<SuperpowerPoolAssociation>();
            var drawConfig = handEntity.GetComponent<DrawConfig>();
            var drawsFromSuperpowerPool = drawConfig.InitialDrawsFromSuperpowerPool;

            // A count of 2 queues two effects; a count of zero or less queues none.
            for (var n = 0; n < drawsFromSuperpowerPool; n++)
            {
                AddDrawCardFromSuperpowerPoolEffect(handEntity, superPoolRef);
            }
        }

        private void AddDrawCardFromSuperpowerPoolEffect(Entity handEntity, SuperpowerPoolAssociation poolRef)
        {
            // Each effect is taken from InstanceManager instead of being constructed, and each
            // draw is added as its own group rather than all draws sharing one group.
            var drawEffect = InstanceManager.Acquire<DrawCardFromSuperpowerPoolEffect>(true);
            drawEffect.SuperpowerPoolId = poolRef.SuperpowerPoolEntityId;
            drawEffect.HandId = handEntity.Id;
            Effects.AddGroup(drawEffect);
        }
    }
}
