/*
 * Keeps an entity's health as a modifiable maximum minus accumulated damage, recomputed on every
 * CalculateHealth call.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class Health : Component
    {
        public ModifiableInt MaxHealth = new ModifiableInt();
        public int CurrentDamage;

        public int CalculateHealth()
        {
            // E.g. a maximum of 5 with damage 7 returns -2; nothing clamps the result.
            return ModifiableIntCalculator.CalculateValue(MaxHealth) - CurrentDamage;
        }

        public void TakeDamage(int amount)
        {
            CurrentDamage += amount;
        }
    }
}
