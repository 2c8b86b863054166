/*
 * Lowers incoming damage by the target's armor and cancels damage that would do nothing, but only
 * for targets that have a Health component. The armor reduction is written onto the DamageEffect
 * itself, so the amount stays lowered whether or not the effect is canceled afterwards. If the
 * reduced amount is zero or less, or the target has an active DamageImmunity or is FaceDown, the
 * effect is canceled and a damage record of 0 is written with the target's current health.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DamageImmunitySystem : EffectSystem
    {
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public HealthCalculator HealthCalculator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            var target = Entities.GetEntityById(effect.TargetId);
            var health = target.GetComponent<Health>();
            if (health == null)
            {
                return;
            }

            var armor = target.GetComponent<Armor>();
            // A target without Armor counts as zero armor; for example, damage 3 against armor 4
            // becomes -1, and the check below cancels it.
            var armorValue = (armor == null)? 0 : armor.CalculateArmor();
            effect.DamageAmount -= armorValue;

            if (WillNotDealDamage(effect, target))
            {
                effect.Cancel();

                var healthValue = HealthCalculator.CalculateHealth(health);
                DamageRecorder.RecordDamage(History, effect, 0, healthValue);
            }
        }

        private bool WillNotDealDamage(DamageEffect effect, Entity target)
        {
            var noAttackValue = effect.DamageAmount <= 0;

            var hasDamageImmunity = target.HasComponent<DamageImmunity>()
                && target.GetComponent<DamageImmunity>().IsActive();

            var isFacedown = target.HasComponent<FaceDown>();

            return noAttackValue || hasDamageImmunity || isFacedown;
        }
    }
}
