/*
 * Orders effects by their targets. Effects on the same target keep their SortingIndex order,
 * effects whose target entity is missing sort first, and all others follow LocationSorter applied
 * to the target entities.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectByTargetSorter : Comparer<Effect>
    {
        [Inject] public LocationSorter LocationSorter { private get; set; }
        [Inject] public EntityModel Model { private get; set; }

        public override int Compare(Effect effect1, Effect effect2)
        {
            if (effect1.TargetId == effect2.TargetId) 
            {
                // For example, two effects on one target with SortingIndex 3 and 1 put the index-1
                // effect first.
                return effect1.SortingIndex.CompareTo(effect2.SortingIndex);
            }

            Entity target1 = Model.GetEntityById(effect1.TargetId);
            Entity target2 = Model.GetEntityById(effect2.TargetId);
            if (target1 == null)
            {
                return target2 == null ? 0 : -1;
            }

            if (target2 == null)
            {
                return 1;
            }

            return LocationSorter.Compare(target1, target2);
        }
    }
}
