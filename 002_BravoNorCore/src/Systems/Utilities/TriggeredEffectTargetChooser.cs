/*
 * Trims a target list to the filter's NumTargets by removing randomly chosen entries, and only
 * when the selection type is RANDOM. Any other selection type leaves the list untouched.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggeredEffectTargetChooser
	{
		[Inject]
		public MtRandom Rng { private get; set; }

		public virtual void ChooseTargets(TargetEntityFilter targetFilter, IList<int> targets)
		{
			if (targetFilter.SelectionType == TargetSelectionType.RANDOM)
			{
				ChooseRandomTargets(targets, targetFilter.NumTargets);
			}
		}

		private void ChooseRandomTargets(IList<int> targets, int numTargets)
		{
			// Removes one random index at a time. For example, 5 targets with NumTargets 2 take
			// three removals. A list already at or below the limit is left as is.
			while (targets.Count > numTargets)
			{
				int index = Rng.Next(targets.Count);
				targets.RemoveAt(index);
			}
		}
	}
}
