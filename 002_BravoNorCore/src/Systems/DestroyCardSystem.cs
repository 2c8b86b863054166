/*
 * Marks a card in a lane for death and records the destruction; the card is not removed here.
 * CardDeathSystem's query picks up MarkedForDeath cards and discards them. Targets that are
 * missing, not in a lane, or already marked cause the effect to be cancelled, so repeated destroy
 * effects on one card produce only one record.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DestroyCardSystem : EffectSystem {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<DestroyCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(DestroyCardEffect effect) {
            Entity targetEntity = Entities.GetEntityById(effect.TargetId);
            if (IsValidTarget(targetEntity)) {
                targetEntity.AddComponent<MarkedForDeath>();
                AddHistory(effect);
            } else {
                effect.Cancel();
            }
        }

        private static bool IsValidTarget(Entity targetEntity) {
            if (targetEntity == null) {
                return false;
            }

            if (!targetEntity.HasComponent<LaneElement>()) {
                return false;
            }

            // Already-marked cards are rejected so a second destroy effect is cancelled instead of
            // recording a duplicate destruction.
            if (targetEntity.HasComponent<MarkedForDeath>()) {
                return false;
            }

            return true;
        }

        private void AddHistory (DestroyCardEffect effect) {
            var record = History.AddRecord<DestroyCardRecord>();

            record.TargetId = effect.TargetId;
            record.SourceId = effect.SourceId;
            record.EffectEntityId = effect.EffectEntityId;
            record.EffectGroupId = effect.EffectGroupId;
        }
    }
}
