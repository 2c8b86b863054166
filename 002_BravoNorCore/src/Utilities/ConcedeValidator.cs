/*
 * Refuses any play once GameStateUtils reports the game over, adding RoundAlreadyOver to the
 * errors. Otherwise the play passes without any check on the player or card.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class ConcedeValidator : Validator, Poolable
    {
        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            if (GameStateUtils.IsGameOver())
            {
                errors.Add(ServiceFailure.RoundAlreadyOver);
                return false;
            }

            return true;
        }

        public void HandleReturnToPool(InstanceManager instanceManager) { }
    }
}
