/*
 * Checks that a player can afford a card's sun cost. Validate fails with Unknown when the card
 * lacks SunCost or the player lacks SunCounter, and passes immediately for cards marked
 * FreeSunCost. Otherwise it compares the calculated cost with the player's available sun and
 * reports NotEnoughSun on a shortfall.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Utilities
{
    public class SunValidator : Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public SunCountCalculator SunCountCalculator { private get; set; }

        [Inject]
        public SunCostCalculator SunCostCalculator { private get; set; }

        public bool Validate(Play play, PoolableList<BravoNor.Engine.ServiceFailure> errors)
        {
            var cardEntity = EntityModel.GetEntityById(play.CardId);
            var playerEntity = EntityModel.GetEntityById(play.PlayerId);

            // Card or player ids that resolve to no entity also fail here, which lets the later
            // steps read components without null checks.
            if (!ValidateComponents(cardEntity, playerEntity))
            {
                errors.Add(ServiceFailure.Unknown);
                return false;
            }

            // The free check comes after the component check, so a free card still needs a SunCost
            // component and a player with a SunCounter.
            if (CardIsMarkedIsFree(cardEntity))
            {
                return true;
            }

            if (!CheckSunCostWithBalance(cardEntity, playerEntity))
            {
                errors.Add(ServiceFailure.NotEnoughSun);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Left empty because the validator keeps no per-call state, only injected services.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        private bool CardIsMarkedIsFree(Entity cardEntity)
        {
            return cardEntity != null && cardEntity.HasComponent<FreeSunCost>();
        }

        private bool ValidateComponents(Entity cardEntity, Entity playerEntity)
        {
            var cardIsValid = cardEntity != null && cardEntity.HasComponent<SunCost>();
            var playerIsValid = playerEntity != null && playerEntity.HasComponent<SunCounter>();
            return cardIsValid && playerIsValid;
        }

        private bool CheckSunCostWithBalance(Entity cardEntity, Entity playerEntity)
        {
            var totalResourceCost = SunCostCalculator.CalculateSunCost(cardEntity.GetComponent<SunCost>());
            var currentTotalSun = GetSunAvailable(playerEntity);

            // An equal cost and balance passes: a cost of 3 with 3 sun available is allowed, but a
            // cost of 4 is not.
            return totalResourceCost <= currentTotalSun;
        }

        private int GetSunAvailable(Entity playerEntity)
        {
            var playerSun = playerEntity.GetComponent<SunCounter>();
            return SunCountCalculator.GetAvailableSun(playerSun);
        }
    }
}
