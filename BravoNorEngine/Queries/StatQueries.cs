/*
 * Stat filters that read a component's current value and pass it, together with the query's
 * threshold and operator, to StatComparisonEvaluator.CompareValue. An entity that lacks the
 * component never matches.
 */
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Queries
{
    public class AttackComparisonQuery : EntityQuery
    {
        /// <summary>
        /// The operator compares the actual value against the threshold: GreaterThanEqual with 3
        /// matches an attack of 3 or more.
        /// </summary>
        public StatComparisonOperator ComparisonOperator;
        public int AttackValue;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var attack = entity.GetComponent<Attack>();
            return attack != null && StatComparisonEvaluator.CompareValue(attack.CalculateAttack(), AttackValue, ComparisonOperator);
        }
    }

    public class HealthComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int HealthValue;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var health = entity.GetComponent<Health>();
            // Compares the result of CalculateHealth, the same figure IsAlive tests against 0.
            return health != null && StatComparisonEvaluator.CompareValue(health.CalculateHealth(), HealthValue, ComparisonOperator);
        }
    }

    public class DamageTakenComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int DamageTakenValue;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var health = entity.GetComponent<Health>();
            // Compares the damage taken so far (CurrentDamage), not the remaining health.
            return health != null && StatComparisonEvaluator.CompareValue(health.CurrentDamage, DamageTakenValue, ComparisonOperator);
        }
    }

    public class SunCounterComparisonQuery : EntityQuery
    {
        public StatComparisonOperator ComparisonOperator;
        public int SunCounterValue;

        public override bool Matches(Entity entity, EntityQueryContext context)
        {
            var sunCounter = entity.GetComponent<SunCounter>();
            // Available sun is the modified amount minus what was spent. A base of 5 with a +2
            // modifier and 3 used gives 4, so LessThan 5 matches.
            return sunCounter != null && StatComparisonEvaluator.CompareValue(
                ModifiableIntCalculator.CalculateValue(sunCounter.Amount) - sunCounter.AmountUsed, SunCounterValue, ComparisonOperator);
        }
    }
}
