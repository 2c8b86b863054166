/*
 * Routes each condition to the evaluator registered for its exact runtime type.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class MappedConditionEvaluator : ConditionEvaluator
	{
		/// <summary>
		/// Keys are exact types, so a subclass of a registered condition type finds no entry.
		/// </summary>
		private readonly Dictionary<Type, ConditionEvaluator> EvaluatorMap = new Dictionary<Type, ConditionEvaluator>();

		public void RegisterEvaluator<T>(ConditionEvaluator evaluator) where T : Condition
		{
			// Dictionary.Add throws if the same type is registered twice.
			EvaluatorMap.Add(typeof(T), evaluator);
		}

		public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
		{
			ConditionEvaluator evaluator;
			EvaluatorMap.TryGetValue(condition.GetType(), out evaluator);

			// A condition whose type has no evaluator evaluates to false.
			return evaluator != null && evaluator.Evaluate(condition, effectEntity, context);
		}
	}
}
