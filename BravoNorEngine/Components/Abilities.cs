/*
 * Components for granted abilities, multipliers and target lists. A GrantableAbility holds one
 * counter per granting EffectDuration and is active while it is persistent or has any counter. So
 * an ability granted by several effects stays until its last counter goes.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public abstract class GrantableAbility : Component
    {
        public ModifiableCounterGroup Counters = new ModifiableCounterGroup();

        public bool IsActive()
        {
            return Counters.IsPersistent || Counters.Durations.Count > 0;
        }

        public void AddCounter(EffectDuration duration)
        {
            Counters.Durations.Add(duration);
        }

        /// <summary>
        /// Removes only one matching counter. Example: [X, X, Y] becomes [X, Y] and stays active,
        /// whereas RemoveAllCountersForDuration(X) would leave [Y].
        /// </summary>
        public void RemoveCounter(EffectDuration duration)
        {
            Counters.Durations.Remove(duration);
        }

        public void RemoveAllCountersForDuration(EffectDuration duration)
        {
            Counters.Durations.RemoveAll(d => d == duration);
        }

        /// <summary>
        /// Clears the counters but not IsPersistent, so a persistent ability stays active after
        /// Reset.
        /// </summary>
        public void Reset()
        {
            Counters.Durations.Clear();
        }
    }

    /// <summary>
    /// Each of these adds only its own component type on top of the shared counter logic.
    /// </summary>
    public class DamageImmunity : GrantableAbility { }
    public class Deadly : GrantableAbility { }
    public class Frenzy : GrantableAbility { }
    public class Truestrike : GrantableAbility { }
    public class Strikethrough : GrantableAbility { }
    public class Afterlife : GrantableAbility { }
    public class MinHealth : GrantableAbility { }

    public class EntityState
    {
        public int Health;
        public int Attack;
        public List<SpecialAbilityType> Abilities = new List<SpecialAbilityType>();
    }

    /// <summary>
    /// Divider is the only field shared by all multipliers; subclasses add a faction or a query.
    /// </summary>
    public abstract class Multiplier : Component
    {
        public int Divider;
    }

    public class HeroHealthMultiplier : Multiplier
    {
        public FactionType Faction;
    }

    public class SunGainedMultiplier : Multiplier
    {
        public FactionType Faction;
    }

    public class QueryMultiplier : Multiplier
    {
        public EntityQuery Query;
    }

    public class TargetAttackMultiplier : Multiplier { }
    public class TargetHealthMultiplier : Multiplier { }
    public class TargetAttackOrHealthMultiplier : Multiplier { }

    public class Targets : Component
    {
        public List<int> TargetEntityIds = new List<int>();
        public int OrderInLane;

        public void AddTargets(IEnumerable<int> ids)
        {
            TargetEntityIds.AddRange(ids);
        }

        public int GetFirstTarget()
        {
            // -1 stands for an empty target list.
            return TargetEntityIds.Count > 0 ? TargetEntityIds[0] : -1;
        }
    }

    public class PrimaryTargets : Targets { }
    public class SecondaryTargets : Targets { }
}
