/*
 * Values a card in the AI's own hand from per-card tables keyed by the card's Guid, combined with
 * the card's computed sun cost.
 */
using BravoNor.Engine;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;

namespace BravoNor.Core.AI {
    public class LocalCardInHandValueCalculator : CardInHandValueCalculator {
        [Inject]
        public AiGameStateScoringValues AiGameStateValues { private get; set; }
        [Inject]
        public SunCostCalculator SunCostCalculator { private get; set; }

        /// <summary>
        /// The cost goes through SunCostCalculator rather than being read raw. The value is the
        /// additive term plus the multiplier times the sun-cost value: add 2, mult 0.5 and a sun
        /// value of 4 give 2 + 0.5 × 4 = 4.
        /// </summary>
        public float GetValueForCardInHand(Entity cardEntity) {
            int cardGuid = cardEntity.GetComponent<Card>().Guid;
            SunCost costComponent = cardEntity.GetComponent<SunCost>();
            int cardSunValue = SunCostCalculator.CalculateSunCost(costComponent);

            return AiGameStateValues.GetHandValueAdd(cardGuid)
                   + AiGameStateValues.GetHandValueMult(cardGuid) * AiGameStateValues.GetCardSunValue(cardSunValue);
        }
    }
}
