/*
 * Applies a heal by lowering the accumulated damage on the target's Health, never below zero. If
 * health is then positive, the target's lethal status is stripped. The amount actually healed is
 * written back into the effect and recorded.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class HealSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<HealEffect>(ProcessEffect);
        }

        public void ProcessEffect(HealEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            Health health = target.GetComponent<Health>();

            // A target without Health is left unchanged and no record is written.
            if (health != null)
            {
                int originalDamage = health.CurrentDamage;
                // For example, damage 3 with HealAmount 5 becomes 0, so 3 is healed; damage 7 with
                // HealAmount 5 becomes 2.
                health.CurrentDamage = Math.Max(health.CurrentDamage - effect.HealAmount, 0);
                
                // Lethality is stripped only if the healed target has health left.
                if (health.CalculateHealth() > 0)
                    LethalDamageList.StripLethality(target);
                
                int amountHealed = originalDamage - health.CurrentDamage;
                // Overwrites the requested amount with the actual one, so later readers of the
                // effect see 3 rather than 5 in the example above.
                effect.HealAmount = amountHealed;
                RecordTargetHealed(effect, amountHealed);
            }
        }

        private void RecordTargetHealed(HealEffect effect, int amountHealed)
        {
            HealRecord record = History.AddRecord<HealRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.HealAmount = amountHealed;
        }
    }
}
