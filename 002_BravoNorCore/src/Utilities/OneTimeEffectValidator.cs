/*
 * Checks the targets of a burst card play; any other card passes. If the card has an on-play
 * targeted effect, at least one target must be selected and each selected target must be among
 * that effect's valid targets. Otherwise the play passes as long as any of the card's effect
 * entities has a valid target. Target collections come from EffectEntityUtils and go back to the
 * InstanceManager pool once read.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class OneTimeEffectValidator : Validator, Poolable
    {
        [Inject]
        public EffectEntityUtils EffectEntityUtils { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            if (!CardTypeUtils.IsBurstCard(play.CardId))
            {
                return true;
            }

            var oneTimeEntity =
                EffectEntityUtils.GetFirstOnPlayTriggeredAndTargetedEffectEntity(play.CardId);
            
            if (oneTimeEntity == null)
            {
                return HasAnyTargets(play.CardId, errors);
            }

            var validTargets = EffectEntityUtils.GetValidTargetsForEffectEntity(oneTimeEntity.Id);
            var isTargetingValid = IsTargetingValid(validTargets, play.Targets, errors);

            // The target collection is pooled, so it is returned only after IsTargetingValid has
            // finished reading it.
            Instances.Return(validTargets);

            return isTargetingValid;
        }

        /// <summary>
        /// Fails with InvalidCard when the card has no EffectEntities component. Each target
        /// collection is returned to the pool on both branches, both before the early true and
        /// before moving on to the next effect.
        /// </summary>
        private bool HasAnyTargets(int cardId, ICollection<ServiceFailure> errors)
        {
            var component = EntityModel.GetEntityById(cardId).GetComponent<EffectEntities>();
            if (component == null)
            {
                errors.Add(ServiceFailure.InvalidCard);

                return false;
            }

            foreach (var entityId in component.EntityIds)
            {
                var targets = EffectEntityUtils.GetValidTargetsForEffectEntity(entityId);
                if (targets.Count > 0)
                {
                    Instances.Return(targets);
                    return true;
                }
                Instances.Return(targets);
            }

            errors.Add(ServiceFailure.NoTargets);
            return false;
        }

        private bool IsTargetingValid(ICollection<int> validTargets, IEnumerable<int> selectedTargets, ICollection<ServiceFailure> errors)
        {
            if (validTargets.Count == 0)
            {
                errors.Add(ServiceFailure.NoTargets);

                return false;
            }

            // The flag is set inside the loop because selectedTargets is only enumerable. Example:
            // with valid targets {4, 7}, the selection {7} passes. The selection {7, 9} fails on 9
            // with InvalidTargets, and an empty selection fails with NoTargets.
            var hasSelectedTargets = false;
            foreach (var selectedTargetId in selectedTargets)
            {
                hasSelectedTargets = true;
                if (!validTargets.Contains(selectedTargetId))
                {
                    errors.Add(ServiceFailure.InvalidTargets);

                    return false;
                }
            }
            if (!hasSelectedTargets)
            {
                errors.Add(ServiceFailure.NoTargets);
            }

            return hasSelectedTargets;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
