/*
 * Copies an entity's current health, attack and special abilities into an EntityState record.
 * Health and attack pass through their calculators, so the record stores computed values rather
 * than raw components. When a component is missing, the record's field is left as it was.
 * Abilities are handed to SpecialAbilityChecker, which adds them into the record's Abilities
 * collection.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class RecordDataCopier
    {
        [Inject] public AttackCalculator AttackCalculator { private get; set; }
        [Inject] public HealthCalculator HealthCalculator { private get; set; }
        [Inject] public SpecialAbilityChecker SpecialAbilityChecker { private get; set; }

        public virtual void CopyEntityStateToRecord(Entity entity, EntityState record)
        {
            CopyHealth(entity, record);
            CopyAttack(entity, record);
            CopyAbilities(entity, record);
        }

        private void CopyHealth(Entity entity, EntityState record)
        {
            Health health = entity.GetComponent<Health>();
            if (health != null)
            {
                record.Health = HealthCalculator.CalculateHealth(health);
            }
        }

        private void CopyAttack(Entity entity, EntityState record)
        {
            Attack attack = entity.GetComponent<Attack>();
            if (attack != null)
            {
                record.Attack = AttackCalculator.CalculateAttack(attack);
            }
        }

        private void CopyAbilities(Entity entity, EntityState record)
        {
            SpecialAbilityChecker.AddSpecialAbilities(record.Abilities, entity);
        }
    }
}
