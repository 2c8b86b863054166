/*
 * Each enum gives several names to one underlying value, so aliases compare equal and behave the
 * same wherever the value is tested: UntilEndOfTurn == EndOfTurn, and Gold == Damage. A switch may
 * hold only one case label per value, and ToString on an aliased value yields just one of its
 * names.
 */
namespace BravoNor.Engine.Effects
{
    // One member per meaning; the other spellings the callers use are aliases of it.
    public enum EffectDuration
    {
        EndOfTurn = 0,
        UntilEndOfTurn = EndOfTurn,
        UNTIL_END_OF_TURN = EndOfTurn,
        Turn = EndOfTurn,
        Instant = EndOfTurn,
        Permanent = 1,
        CurrentGroup = Permanent
    }

    public enum DeckPosition
    {
        Top = 0,
        TOP = Top,
        TOP_OF_DECK = Top,
        Bottom = 1,
        BOTTOM = Bottom,
        Random = 2,
        RANDOM = Random
    }

    public enum EffectValue
    {
        None = 0,
        Damage = 1,
        Healing = 2,
        MaxHP = 3,
        Attack = 4,
        Lifespan = 5,
        Gold = Damage,
        Food = Healing,
        XP = MaxHP,
        OverrideCostPerFood = Attack,
        OverrideCostPerXP = Lifespan
    }

    public enum TargetingPhase
    {
        Primary = 0,
        PRIMARY = Primary,
        Secondary = 1
    }
}
