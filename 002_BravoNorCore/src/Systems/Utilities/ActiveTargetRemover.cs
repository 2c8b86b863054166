/*
 * Removes one card id from the ActiveTargets.TargetIds list of every entity that has an
 * ActiveTargets component.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class ActiveTargetRemover
	{
		/// <summary>
		/// Built once per instance and reused for every removal.
		/// </summary>
		private readonly EntityQuery ActiveTargetQuery = new HasComponentQuery(typeof(ActiveTargets));

		[Inject]
		public EntityFinder Finder
		{
			private get;
			set;
		}

		public virtual void RemoveFromActiveTargets(int cardId)
		{
			foreach (Entity entity in Finder.FindEntities(ActiveTargetQuery))
			{
				var activeTargets = entity.GetComponent<ActiveTargets>();
				activeTargets.TargetIds.Remove(cardId);
			}
		}
	}
}
