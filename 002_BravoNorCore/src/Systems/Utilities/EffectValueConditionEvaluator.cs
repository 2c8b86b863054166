/*
 * Checks a condition by comparing one value from the context's effect data against the condition's
 * ValueAmount. The value is picked by the condition's EffectValue key, and the comparison uses its
 * StatComparisonOperator.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectValueConditionEvaluator : ConditionEvaluator
    {
        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            // The cast throws InvalidCastException if this evaluator is given any other condition
            // type.
            var valueCondition = (EffectValueCondition) condition;
            int actualValue = context.EffectData.GetValue((int) valueCondition.EffectValue);
            int desiredValue = valueCondition.ValueAmount;
            StatComparisonOperator comparisonOperator = valueCondition.ComparisonOperator;
            
            return StatComparisonEvaluator.CompareValue(actualValue, desiredValue, comparisonOperator);
        }
    }
}
