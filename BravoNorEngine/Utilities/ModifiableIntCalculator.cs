/*
 * Computes a modifiable integer as its base plus every additive modifier in all groups, floored at
 * zero.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Utilities
{
    public static class ModifiableIntCalculator
    {
        public static int CalculateValue(ModifiableInt value)
        {
            int total = value.BaseValue;
            foreach (KeyValuePair<string, List<IntModifier>> group in value.ModifierGroups)
            {
                foreach (IntModifier modifier in group.Value)
                {
                    total += modifier.AdditiveAmount;
                }
            }
            // A base of 2 with modifiers -3 and +0 gives -1, which is returned as 0; the group
            // keys play no part.
            return Math.Max(0, total);
        }
    }
}
