/*
 * Marks damage effects cancelled when their amount is zero or below, and buff effects cancelled
 * when both attack and health deltas are zero; a buff that changes only one stat, or lowers one,
 * is left alone.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class EffectValueValidationSystem : EffectSystem
    {
        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
            router.RegisterForEffect<BuffEffect>(ProcessEffect);
        }

        private void ProcessEffect(DamageEffect effect)
        {
            if (effect.DamageAmount <= 0)
            {
                effect.Cancel();
            }
        }

        private void ProcessEffect(BuffEffect effect)
        {
            if (effect.AttackDelta == 0 && effect.HealthDelta == 0)
            {
                effect.Cancel();
            }
        }
    }
}
