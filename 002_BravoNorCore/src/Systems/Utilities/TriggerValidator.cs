/*
 * Decides whether an effect entity triggers by evaluating every Condition component on it with
 * ConditionEvaluator, and all of them must hold.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggerValidator
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public ConditionEvaluator ConditionEvaluator { private get; set; }
		
		
		public virtual bool ShouldTriggerEffect(Entity effectEntity, EntityQueryContext context)
		{
			// The component list comes from the pool and goes back to it after evaluation.
			PoolableList<Component> conditions = effectEntity.GetComponents<Condition>();
			
			bool conditionsAreTrue = ConditionsAreTrue(conditions, effectEntity, context);
			
			Instances.Return(conditions);
			
			return conditionsAreTrue;
		}

		
		private bool ConditionsAreTrue(System.Collections.Generic.IEnumerable<Component> conditions,  Entity effectEntity, EntityQueryContext context)
		{
			// Evaluation stops at the first false condition, and an entity with no conditions
			// triggers.
			foreach (Condition condition in conditions)
			{
				if (!ConditionEvaluator.Evaluate(condition, effectEntity, context))
					return false;
			}
			
			return true;
		}
	}
}
