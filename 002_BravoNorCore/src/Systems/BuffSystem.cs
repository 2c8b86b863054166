/*
 * Applies a buff effect to one card by adding duration-limited additive modifiers to its max
 * health and attack value, then records in History how much each stat actually changed.
 * ProcessEffect reads both stats through the injected calculators before and after the modifiers
 * are added, and the recorded deltas are those measured differences rather than the requested
 * amounts. Each modifier is filed under the effect's GroupId, which is the key RemoveBuffSystem
 * later uses to clear and report the same buffs. A card in the discard pile gets nothing, and its
 * effect is cancelled.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class BuffSystem : EffectSystem {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public HealthCalculator HealthCalc { private get; set; }

        [Inject]
        public AttackCalculator AttackCalc { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<BuffEffect>(ProcessEffect);
        }

        public void ProcessEffect(BuffEffect effect) {
            Entity target = Entities.GetEntityById(effect.TargetId);
            // A card in the discard pile cannot be buffed, so the effect is cancelled and no
            // modifier or record is created.
            if (target.HasComponent<DiscardPileElement>()) {
                effect.Cancel();
                return;
            }

            Health healthComponent = target.GetComponent<Health>();
            // Health may be null here; BuffHealth skips a missing component.
            Attack attackComponent = GetOrAddAttackComponent(target, effect);

            // Baselines are taken before any modifier is added, so the two deltas below show only
            // this buff's effect.
            int originalHealth = HealthCalc.CalculateHealth(healthComponent);
            int originalAttack = AttackCalc.CalculateAttack(attackComponent);

            BuffHealth(effect, originalHealth, healthComponent);
            BuffAttack(effect, originalAttack, attackComponent);

            // Once a buff leaves the card with positive health, any pending lethal-damage marking
            // is stripped so the card is not killed by damage it now survives.
            if (healthComponent != null && healthComponent.CalculateHealth() > 0) {
                LethalDamageList.StripLethality(target);
            }

            int newHealth = HealthCalc.CalculateHealth(healthComponent);
            int newAttack = AttackCalc.CalculateAttack(attackComponent);

            int healthDelta = newHealth - originalHealth;
            int attackDelta = newAttack - originalAttack;

            // For example, with attack 2 and AttackDelta -5, the added modifier is -2, and -2 is
            // recorded if the calculator counts the new modifier.
            RecordBuff(effect, healthDelta, attackDelta);
        }
        private void BuffHealth(BuffEffect buffEffect, int originalValue, Health healthComponent) {
            if (healthComponent == null) {
                return;
            }

            // Clamps the delta so calculated health stops at 0: with health 3 and HealthDelta -5
            // the modifier is -3.
            int floorDelta = FloorDeltaCalculator.FloorDelta(buffEffect.HealthDelta, originalValue, 0);
            // Modifiers come from the shared instance pool; RemoveBuffSystem passes that pool when
            // it clears a group.
            IntModifier healthModifier = Instances.Acquire<IntModifier>(true);

            healthModifier.AdditiveAmount = floorDelta;
            healthModifier.Duration = buffEffect.BuffDuration;
            healthComponent.MaxHealth.AddModifier(healthModifier, buffEffect.GroupId);
        }

        private void BuffAttack(BuffEffect buffEffect, int originalValue, Attack attackComponent) {
            if (attackComponent == null) {
                return;
            }
            
            int floorDelta = FloorDeltaCalculator.FloorDelta(buffEffect.AttackDelta, originalValue, 0);
            IntModifier attackModifier = Instances.Acquire<IntModifier>(true);

            attackModifier.AdditiveAmount = floorDelta;
            attackModifier.Duration = buffEffect.BuffDuration;
            attackComponent.AttackValue.AddModifier(attackModifier, buffEffect.GroupId);
        }

        private Attack GetOrAddAttackComponent(Entity targetEntity, BuffEffect buffEffect) {
            // A zero or negative attack change never creates an Attack component; the card only
            // gains one when the buff raises attack.
            if (buffEffect.AttackDelta <= 0) {
                return targetEntity.GetComponent<Attack>();
            }

            return targetEntity.GetOrAddComponent<Attack>();
        }

        private void RecordBuff(BuffEffect effect, int healthDelta, int attackDelta) {
            // The record keeps the measured deltas, which can be smaller than the effect's
            // requested deltas after clamping at zero.
            BuffRecord record = History.AddRecord<BuffRecord>(); 

            record.TargetId = effect.TargetId;
            record.SourceId = effect.SourceId;
            record.EffectEntityId = effect.EffectEntityId;
            record.HealthDelta = healthDelta;
            record.AttackDelta = attackDelta;
            record.BuffDuration = effect.BuffDuration;
        }
    }
}
