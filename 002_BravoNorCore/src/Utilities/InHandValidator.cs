/*
 * Accepts a play only if its card id is in the acting player's hand, and otherwise adds
 * NOT_IN_HAND to the errors.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class InHandValidator : Validator, Poolable
    {
        [Inject] public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// Holds no per-use state, so nothing needs resetting when pooled.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            Entity player = EntityModel.GetEntityById(play.PlayerId);
            Hand hand = PlayerUtils.GetHandFromPlayer(player, EntityModel);
            bool isInHand = hand.CardIds.Contains(play.CardId);
            if (!isInHand)
            {
                errors.Add(ServiceFailure.NOT_IN_HAND);
            }
            return isInHand;
        }
    }
}
