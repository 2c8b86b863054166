/*
 * Declares a true-or-false test of a condition against an effect entity within a query context.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public interface ConditionEvaluator
	{
		bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context);
	}
}
