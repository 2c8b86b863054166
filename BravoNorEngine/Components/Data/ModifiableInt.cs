/*
 * A base value with additive modifiers grouped by string id. Each removal path hands the removed
 * modifiers back to the given InstanceManager.
 */
using System.Collections.Generic;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components.Data
{
    public class ModifiableInt
    {
        public int BaseValue;
        public Dictionary<string, List<IntModifier>> ModifierGroups = new Dictionary<string, List<IntModifier>>();

        /// <summary>
        /// Creates the group on first use; the same modifier added twice appears in it twice.
        /// </summary>
        public void AddModifier(IntModifier modifier, string groupId)
        {
            List<IntModifier> group;
            if (!ModifierGroups.TryGetValue(groupId, out group))
            {
                group = new List<IntModifier>();
                ModifierGroups[groupId] = group;
            }
            group.Add(modifier);
        }

        public void RemoveModifier(IntModifier modifier, InstanceManager instances)
        {
            // Stops at the first group that holds the modifier. The return also ends the foreach
            // right after the dictionary changed, which would otherwise break the enumeration.
            foreach (KeyValuePair<string, List<IntModifier>> pair in ModifierGroups)
            {
                if (pair.Value.Remove(modifier))
                {
                    if (pair.Value.Count == 0)
                    {
                        ModifierGroups.Remove(pair.Key);
                    }
                    instances.Return(modifier);
                    return;
                }
            }
        }

        /// <summary>
        /// Sums one group only, without BaseValue, and an unknown group gives 0. Example: modifiers
        /// of +2 and -1 give 1.
        /// </summary>
        public int GetTotalForGroup(string groupId)
        {
            int total = 0;
            List<IntModifier> group;
            if (ModifierGroups.TryGetValue(groupId, out group))
            {
                foreach (IntModifier modifier in group)
                {
                    total += modifier.AdditiveAmount;
                }
            }
            return total;
        }

        public void ClearModifierGroup(string groupId, InstanceManager instances)
        {
            List<IntModifier> group;
            if (ModifierGroups.TryGetValue(groupId, out group))
            {
                // The group leaves the dictionary before its modifiers are returned to the pool.
                ModifierGroups.Remove(groupId);
                foreach (IntModifier modifier in group)
                {
                    instances.Return(modifier);
                }
            }
        }

        public void ReturnModifiersToPool(InstanceManager instances)
        {
            foreach (List<IntModifier> group in ModifierGroups.Values)
            {
                foreach (IntModifier modifier in group)
                {
                    instances.Return(modifier);
                }
            }
            // After every modifier has been returned, no group is left, not even an empty one.
            ModifierGroups.Clear();
        }

        /// <summary>
        /// Only collects matches and leaves their removal to the caller. Removing inside these
        /// loops would change the collections being enumerated.
        /// </summary>
        public void FindExpiredModifiers(ICollection<IntModifier> expired, EffectDuration duration)
        {
            foreach (List<IntModifier> group in ModifierGroups.Values)
            {
                foreach (IntModifier modifier in group)
                {
                    if (modifier.Duration == duration)
                    {
                        expired.Add(modifier);
                    }
                }
            }
        }
    }
}
