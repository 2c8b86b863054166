/*
 * Rejects a play that puts a fighter lacking the Aquatic component onto any target entity that has
 * WaterTerrain, adding one failure to the caller's error list. Plays of non-fighter cards pass
 * without any check. The validator keeps no per-call state, so HandleReturnToPool has nothing to
 * reset.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class AquaticValidator : Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            if (!CardTypeUtils.IsFighterCard(play.CardId))
            {
                return true;
            }

            var fighter = EntityModel.GetEntityById(play.CardId);
            // A fighter id with no entity counts as not aquatic, so water targets are refused for
            // it.
            bool isAquatic = null != fighter && fighter.HasComponent<Aquatic>();

            // Validate that non-aquatic cards cannot be played onto a water terrain
            foreach (int terrainId in play.Targets)
            {
                var terrain = EntityModel.GetEntityById(terrainId);
                if (null != terrain && terrain.HasComponent<WaterTerrain>() && !isAquatic)
                {
                    errors.Add(ServiceFailure.InvalidAquaticTargetInvalidFighter);
                    // Stops at the first water target, so at most one error is added per play.
                    return false;
                }
            }

            return true;
        }

        public void HandleReturnToPool(InstanceManager instanceManager) { }
    }
}
