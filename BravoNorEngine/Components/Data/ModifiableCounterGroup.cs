/*
 * Duration counters, plus a flag that keeps a GrantableAbility active even with none.
 */
using System.Collections.Generic;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components.Data
{
    public class ModifiableCounterGroup
    {
        public bool IsPersistent;
        public List<EffectDuration> Durations = new List<EffectDuration>();
    }
}
