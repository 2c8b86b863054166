/*
 * Passes only while the effect entity lacks the TriggeredThisGame component; the condition and
 * query context are not consulted.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class OncePerGameConditionEvaluator : ConditionEvaluator
    {
        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            return !effectEntity.HasComponent<TriggeredThisGame>();
        }
    }
}
