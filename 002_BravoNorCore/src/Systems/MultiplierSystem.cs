/*
 * Scales buff, damage and heal amounts in place by a factor from MultiplierCalculator. Buffs ask
 * for separate attack and health factors, while damage and heal use the default context. A factor
 * of 1 leaves a value unchanged, 0 zeroes it, and damage 3 with factor 2 becomes 6.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class MultiplierSystem : EffectSystem
    {
        [Inject] public MultiplierCalculator MultiplierCalculator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<BuffEffect>(ProcessEffect);
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
            router.RegisterForEffect<HealEffect>(ProcessEffect);
        }

        private void ProcessEffect(BuffEffect effect)
        {
            effect.AttackDelta *= GetMultiplier(effect, MultiplierContext.Attack);
            effect.HealthDelta *= GetMultiplier(effect, MultiplierContext.Health);
        }

        private void ProcessEffect(DamageEffect effect)
        {
            effect.DamageAmount *= GetMultiplier(effect, MultiplierContext.Default);
        }

        private void ProcessEffect(HealEffect effect)
        {
            effect.HealAmount *= GetMultiplier(effect, MultiplierContext.Default);
        }

        private int GetMultiplier(Effect effect, MultiplierContext context)
        {
            return MultiplierCalculator.CalculateMultiplier(effect, context);
        }
    }
}
