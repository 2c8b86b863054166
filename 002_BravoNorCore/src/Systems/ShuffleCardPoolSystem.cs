/*
 * Shuffles a card pool when a ShuffleCardPoolEffect arrives, passing the effect's TargetId to
 * OrderedCardPoolUtils as the pool entity id; ShuffleDecksAtStartOfGameSystem queues such effects
 * for decks.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class ShuffleCardPoolSystem : EffectSystem
    {
        [Inject] public OrderedCardPoolUtils OrderedCardPoolUtils { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ShuffleCardPoolEffect>(ProcessEffect);
        }

        public void ProcessEffect(ShuffleCardPoolEffect effect)
        {
            int cardPoolEntityId = effect.TargetId;
            OrderedCardPoolUtils.ShuffleCardPool(cardPoolEntityId);
        }
    }
}
