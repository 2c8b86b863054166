/*
 * Creates a superpower pool entity that carries a SuperpowerPool component with its
 * shuffle-at-start flag, plus an OrderedCardPool component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public static class SuperpowerPoolUtils
    {
        public static Entity CreateSuperpowerPool(EntityModel model, bool shuffleAtStart)
        {
            var superpowerPoolEntity = model.CreateEntity();
            superpowerPoolEntity.AddComponent<SuperpowerPool>().ShuffleAtStartOfGame = shuffleAtStart;
            superpowerPoolEntity.AddComponent<OrderedCardPool>();

            return superpowerPoolEntity;
        }
    }
}
