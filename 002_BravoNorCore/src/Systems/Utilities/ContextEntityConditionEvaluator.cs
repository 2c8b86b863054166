/*
 * Tests a condition against an entity chosen from the query context rather than against the effect
 * entity. EntityProvider picks the entity, and the condition's query is matched against it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class ContextEntityConditionEvaluator : ConditionEvaluator
	{
		/// <summary>
		/// Must be assigned before Evaluate is called.
		/// </summary>
		public ContextEntityProvider EntityProvider;

		public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
		{
			Entity entity = EntityProvider.GetEntity(context);
			// A null entity yields false. A condition that is not an EntityFilter makes the cast
			// throw.
			return entity != null && ((EntityFilter)condition).Query.Matches(entity, context);
		}
	}
}
