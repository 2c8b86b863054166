/*
 * Deals damage to one entity's health and records the damage in History. Entities without a Health
 * component are skipped silently. Negative amounts are clamped to zero, so damage never heals.
 * Health is measured before and after the damage so the killer recorder can judge whether this hit
 * was the lethal one.
 */
using System;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DamageSystem : EffectSystem {
        [Inject]
        public EntityModel Entities { private get; set; }
        [Inject]
        public History History { private get; set; }
        [Inject]
        public HealthCalculator HealthCalculator { private get; set; }
        [Inject]
        public KillerRecorder KillerRecorder { private get; set; }

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect (DamageEffect effect) {
            Entity target = Entities.GetEntityById(effect.TargetId);
            Health healthComponent = target.GetComponent<Health>();
            if (healthComponent == null) {
                return;
            }

            // Clamping means -3 deals 0, not +3 healing.
            int actualDamage = Clamp(effect.DamageAmount);

            DamageTarget(effect, healthComponent, actualDamage);
        }

        private void DamageTarget (DamageEffect effect, Health healthComponent, int damageAmount) {
            int oldHealth = HealthCalculator.CalculateHealth(healthComponent);
            healthComponent.TakeDamage(damageAmount);
            int newHealth  = HealthCalculator.CalculateHealth(healthComponent);

            // Receives both readings so the source can be credited when health falls across the
            // hit.
            KillerRecorder.MarkPotentialKiller(effect, oldHealth, newHealth);
            // Writes the clamped amount back so later readers of the effect see what was applied,
            // not the raw request.
            effect.DamageAmount = damageAmount;

            DamageRecorder.RecordDamage(History, effect, damageAmount, newHealth);
        }

        private int Clamp (int value) {
            return Math.Max(value, 0); 
        }
    }
}
