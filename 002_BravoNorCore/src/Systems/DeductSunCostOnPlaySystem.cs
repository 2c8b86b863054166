/*
 * Charges a player for a played card by adding the card's calculated sun cost to the player's
 * SunCounter.AmountUsed and recording the amount in History. A FreeSunCost component waives the
 * charge once: it is removed, and nothing is deducted or recorded. If the card has no SunCost or
 * the player has no SunCounter, the play is also free and nothing is recorded.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DeductSunCostOnPlaySystem : EffectSystem {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public SunCostCalculator SunCostCalculator { private get; set; }


        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<PlayCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(PlayCardEffect effect) {
            Entity player = Model.GetEntityById(effect.PlayerId);
            Entity card = Model.GetEntityById(effect.TargetId);
            DeductSunCost(player, card);
        }

        private void DeductSunCost(Entity player, Entity card) {
            var freeSunCost = card.GetComponent<FreeSunCost>();
            // FreeSunCost covers one play only; removing it makes the card's next play cost sun
            // again.
            if (freeSunCost != null) {
                card.RemoveComponent<FreeSunCost>();
                return;
            }

            var sunCostComponent = card.GetComponent<SunCost>();
            var sunCounter = player.GetComponent<SunCounter>();
            if (sunCostComponent == null || sunCounter == null) {
                return;
            }

            int sunAmountDeducted = SunCostCalculator.CalculateSunCost(sunCostComponent);
            // Spending is tracked as a running used total rather than by lowering a stored
            // balance.
            sunCounter.AmountUsed += sunAmountDeducted;
            RecordSunCostDeducted(player.Id, sunAmountDeducted);
        }

        private void RecordSunCostDeducted(int playerId, int sunAmountDeducted) {
            SunCostDeductedRecord record = History.AddRecord<SunCostDeductedRecord>();
            record.PlayerId = playerId;
            record.SunAmountDeducted = sunAmountDeducted;
        }
    }
}
