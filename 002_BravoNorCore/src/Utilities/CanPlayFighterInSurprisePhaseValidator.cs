/*
 * Accepts a play only when the card is a fighter and the playing player's entity has
 * CanPlayFighterInSurprisePhase. Either failure adds InvalidFighterPlay to the errors and returns
 * false.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class CanPlayFighterInSurprisePhaseValidator : Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            if (!CardTypeUtils.IsFighterCard(play.CardId))
            {
                errors.Add(ServiceFailure.InvalidFighterPlay);
                return false;
            }

            var caster = EntityModel.GetEntityById(play.PlayerId);
            // A player id with no entity is treated as lacking the component, so the play is
            // refused with the same failure.
            bool canPlayPlant = (null != caster) && caster.HasComponent<CanPlayFighterInSurprisePhase>();
            if (!canPlayPlant)
            {
                errors.Add(ServiceFailure.InvalidFighterPlay);
            }

            return canPlayPlant;
        }

        public void HandleReturnToPool(InstanceManager instanceManager) { }
    }
}
