/*
 * Groups triggered effects under the TriggerData that caused them, keeping insertion order within
 * each group. Clear returns every key to the instance pool and empties the map; the effects in the
 * lists are not returned there.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggeredEffectCollection
	{
		readonly Dictionary<TriggerData, List<Effect>> TriggeredEffects = new Dictionary<TriggerData, List<Effect>>();

		public virtual void Add(TriggerData triggerData, Effect triggeredEffect)
		{
			var effectList = GetOrCreateEffectListForEffectEntity(triggerData);
			// Each effect's SortingIndex is its position within its own group: the first effect
			// added under a key gets 0, the next 1.
			triggeredEffect.SortingIndex = effectList.Count;
			effectList.Add(triggeredEffect);
		}

		public Dictionary<TriggerData, List<Effect>> GetTriggeredEffects()
		{
			// This hands out the live dictionary, so later Add or Clear calls change what callers
			// see.
			return TriggeredEffects;
		}

		public void Clear(InstanceManager instances)
		{
			foreach (var triggeredEffects in TriggeredEffects)
			{
				instances.Return(triggeredEffects.Key);
			}

			TriggeredEffects.Clear();
		}

		List<Effect> GetOrCreateEffectListForEffectEntity(TriggerData triggerData)
		{
			List<Effect> effectList;
			if (TriggeredEffects.TryGetValue(triggerData, out effectList)) return effectList;

			effectList = new List<Effect>();
			TriggeredEffects[triggerData] = effectList;
			return effectList;
		}
	}
}
