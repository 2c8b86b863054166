/*
 * Maps each grantable ability enum value to the component class that implements it, and maps a
 * component instance back to its enum value.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class GrantableAbilityTypeUtils
    {
        /// <summary>
        /// Seven entries. GetComponentType indexes the dictionary directly, so any value not
        /// listed, including None, throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<GrantableAbilityType, Type> TypeToComponent = new Dictionary<GrantableAbilityType, Type>
        {
            { GrantableAbilityType.DamageImmunity, typeof(DamageImmunity) },
            { GrantableAbilityType.Deadly, typeof(Deadly) },
            { GrantableAbilityType.Frenzy, typeof(Frenzy) },
            { GrantableAbilityType.Truestrike, typeof(Truestrike) },
            { GrantableAbilityType.Strikethrough, typeof(Strikethrough) },
            { GrantableAbilityType.Afterlife, typeof(Afterlife) },
            { GrantableAbilityType.MinHealth, typeof(MinHealth) }
        };

        public static Type GetComponentType(GrantableAbilityType type)
        {
            return TypeToComponent[type];
        }

        /// <summary>
        /// The reverse lookup compares exact runtime types, so a subclass of a listed component
        /// matches no entry and yields None.
        /// </summary>
        public static GrantableAbilityType GetTypeFromComponent(GrantableAbility component)
        {
            foreach (var keyPair in TypeToComponent)
            {
                if (keyPair.Value == component.GetType())
                {
                    return keyPair.Key;
                }
            }

            return GrantableAbilityType.None;
        }
    }
}
