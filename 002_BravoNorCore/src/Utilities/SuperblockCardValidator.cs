/*
 * Restricts plays while a superblock is being resolved. When the effect at the top of the
 * EffectCollection is a SuperblockPhaseBlockingEffect, only the card whose id equals its
 * DrawnCardId may be played; in any other state every play passes.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class SuperblockCardValidator : Validator, Poolable
    {
        [Inject]
        public EffectCollection Effects { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            var blockingEffect = Effects.Peek() as SuperblockPhaseBlockingEffect;

            if (blockingEffect == null)
            {
                //Not currently resolving a Superblock
                return true;
            }

            // Any other card id adds IsNotDrawnCard and fails the play.
            var matchesDrawnCard = blockingEffect.DrawnCardId == play.CardId;

            if (!matchesDrawnCard)
            {
                errors.Add(ServiceFailure.IsNotDrawnCard);
            }

            return matchesDrawnCard;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
