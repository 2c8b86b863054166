/*
 * Declares the enums and one constant that components and targeting code read. In most of these
 * enums several names share one number, so any alias converts to, compares with and is stored as
 * the same value. RarityValue, SpecialAbilityType and NamedTriggeredAbility have no aliases.
 */
using System;

namespace BravoNor.Engine.Components
{
    // Aliases share a value: the serializer copies and the systems spell the same members differently.
    public enum AdditionalTargetType
    {
        None = 0,
        Max = 0,
        Neighbours = 0,
        Query = 1,
        Top = 1,
        Random = 1,
        All = 1
    }

    public enum GrantableAbilityType
    {
        /// <summary>
        /// None is -1, so default(GrantableAbilityType), which is 0, reads as Strikethrough; a
        /// field that was never set is not None.
        /// </summary>
        None = -1,
        Strikethrough = 0,
        Truestrike = 1,
        Deadly = 2,
        DamageImmunity = 3,
        Frenzy = 4,
        Afterlife = 5,
        DamageMinimum = 6,
        MinHealth = 6,
        MinHealthSource = 6,
        AlwaysSuccessful = 7
    }

    public enum LaneType
    {
        /// <summary>
        /// As above, an unset LaneType is 0, which is LaneTypeGround, not None.
        /// </summary>
        None = -1,
        LaneTypeGround = 0,
        Grass = 0,
        LaneTypeAir = 1,
        Highground = 1,
        LaneTypeUnderwater = 2,
        Water = 2,
        LaneTypeUnderground = 3,
        DEVLANE = 3
    }

    public enum QueryEntityConditionEvaluationType
    {
        And = 0,
        All = 0,
        AddConditionWhenComplete = 0,
        Or = 1,
        Any = 1,
        AddConditionWhenIncomplete = 1
    }

    public enum RarityValue
    {
        ChampionRarity = 0,
        OwnedRarity = 1,
        NewRarity = 2,
        TokenRarity = 3
    }

    /// <summary>
    /// A switch over these values cannot list two aliases such as Random and LowestToHighest as
    /// separate cases, since both are 0 and the compiler rejects duplicate case labels.
    /// </summary>
    public enum TargetScopeSortMethod
    {
        NONE = 0,
        Random = 0,
        LowestToHighest = 0,
        Max = 0,
        LowToHigh = 1,
        HighestToLowest = 1,
        Min = 1,
        HighToLow = 2,
        TargetMaybe = 2,
        All = 2
    }

    public enum TargetScopeSortValue
    {
        HEALTH = 0,
        Health = 0,
        SolBought = 0,
        ProtoId = 0,
        ATTACK = 1,
        Attack = 1,
        NewestSummon = 1,
        Sun = 2,
        CurrentHealth = 2
    }

    public enum TargetScopeType
    {
        NONE = 0,
        Self = 0,
        Random = 0,
        Entity = 0,
        OpponentSide = 1,
        All = 1,
        Zone = 1
    }

    public enum TargetSelectionType
    {
        Source = 0,
        Primary = 1,
        Secondary = 1,
        SelectedByClient = 1,
        CHOOSE = 1,
        AnyTarget = 2,
        Additional = 2,
        RANDOM = 2
    }

    [Flags]
    public enum CardColor
    {
        None = 0
    }

    public enum LaneOrder
    {
    }

    public enum NamedTriggeredAbility
    {
        HIGH_SCORE
    }

    public enum SpecialAbilityType
    {
        ARMOR,
        DAMAGE_IMMUNITY,
        TRUESTRIKE,
        DEADLY,
        FRENZY,
        STRIKETHROUGH,
        HIGH_SCORE
    }

    public static class AddToLaneOrderContext
    {
        /// <summary>
        /// Passed as OrderInLane, 0 makes Lane.AddFighterForPlayer insert the card at the front of
        /// that player's list.
        /// </summary>
        public const int FIRST = 0;
    }
}
