/*
 * Returns the ids of the locations an entity sits in. These are its lane ids if it has a
 * LaneElement, otherwise its one-time effect zone ids, otherwise an empty list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class LocationFinder
    {
        public virtual IList<int> FindLocationIds(Entity entity)
		{
			LaneElement laneElement = entity.GetComponent<LaneElement>();

			if(laneElement != null)
			{
				return laneElement.LaneIds;
			}

			OneTimeEffectZoneElement oneTimeEffectZone =
				entity.GetComponent<OneTimeEffectZoneElement>();

			if (oneTimeEffectZone != null)
			{
				return oneTimeEffectZone.OneTimeEffectZoneIds;
			}

			// The same empty list instance is returned every time, so callers must not add to it.
			return EmptyLocationList;
		}

        private readonly List<int> EmptyLocationList = new List<int>();
    }
}
