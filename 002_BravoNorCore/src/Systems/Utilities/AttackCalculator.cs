/*
 * Computes an attack value by running the Attack component's modifiable value through
 * ModifiableIntCalculator, giving 0 when the component is missing.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class AttackCalculator
    {
        public virtual int CalculateAttack(Attack attackComponent)
        {
            if (attackComponent == null)
                return 0;

            return BravoNor.Engine.Utilities.ModifiableIntCalculator.CalculateValue(attackComponent.AttackValue);
        }
    }
}
