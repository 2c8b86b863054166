/*
 * Checks a condition over the entities found by the condition's Finder. With And, every found
 * entity must match Query. With Or, at least one must. The check stops at the first entity that
 * decides the result.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class QueryEntityConditionEvaluator : ConditionEvaluator
    {
        [Inject]
        public EntityFinder EntityFinder { private get; set; }

        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            var queryCondition = (QueryEntityCondition) condition;
            var type = queryCondition.ConditionEvaluationType;

            foreach (Entity entity in EntityFinder.FindEntities(queryCondition.Finder, context))
            {
                bool matches = queryCondition.Query.Matches(entity, context);

                switch (queryCondition.ConditionEvaluationType)
                {
                    case QueryEntityConditionEvaluationType.And:
                        if (!matches)
                        {
                            return false;
                        }
                        break;
                    case QueryEntityConditionEvaluationType.Or:
                        if (matches)
                        {
                            return true;
                        }
                        break;
                }
            }

            // Reached when nothing decided the result during the loop. And gives true, including
            // when no entity was found. Or gives false, and so does any other evaluation type.
            return type == QueryEntityConditionEvaluationType.And;
        }
    }
}
