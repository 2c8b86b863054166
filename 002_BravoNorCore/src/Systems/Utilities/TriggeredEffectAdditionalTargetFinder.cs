/*
 * Finds the extra entities a triggered effect also hits around a given target. It runs the
 * filter's AdditionalTargetQuery with the target set as SelfId and collects the matching ids into
 * a pooled list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggeredEffectAdditionalTargetFinder
	{
		[Inject]
		public EntityFinder EntityFinder { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		public virtual PoolableList<int> GetAdditionalTargets(TargetEntityFilter targetFilter, int target)
		{
			// The list comes from the pool and is handed to the caller.
			PoolableList<int> allAdditionalTargets = Instances.Acquire<PoolableList<int>>(false);
			AddAdditionalTargets(targetFilter, target, allAdditionalTargets);

			return allAdditionalTargets;
		}

		private void AddAdditionalTargets(TargetEntityFilter targetFilter, int target, List<int> allAdditionalTargets)
		{
			EntityQueryContext queryContext = Instances.Acquire<EntityQueryContext>(true);
			// Setting SelfId makes the query run relative to the original target rather than to
			// the effect's owner.
			queryContext.SelfId = target;
			foreach (Entity additionalTarget in EntityFinder.FindEntities(targetFilter.AdditionalTargetQuery, queryContext))
			{
				allAdditionalTargets.Add(additionalTarget.Id);
			}
			// The context goes back to the pool only after every result has been copied out as an
			// id.
			Instances.Return(queryContext);
		}
	}
}
