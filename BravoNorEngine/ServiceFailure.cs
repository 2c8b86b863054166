/*
 * Lists the reasons a service can give for rejecting a play.
 */
namespace BravoNor.Engine
{
    // Why a service refused a play. None, NONE and OkResponse all mean "no failure".
    public enum ServiceFailure
    {
        None = 0,
        NONE = None,
        OkResponse = None,
        /// <summary>
        /// Values are implicit. The three aliases share 0, so Unknown is 1 and NotEnoughSun is 2,
        /// and inserting a member mid-list renumbers every later one.
        /// </summary>
        Unknown,
        NotEnoughSun,
        Unplayable,
        RoundAlreadyOver,
        InvalidAquaticTargetInvalidFighter,
        /// <summary>
        /// NOT_IN_HAND and INVALID_CARD_FOR_THIS_PHASE are separate values, not aliases of other
        /// members.
        /// </summary>
        NOT_IN_HAND,
        IsNotPlayersTurn,
        IsNotTimedTurnPhase,
        INVALID_CARD_FOR_THIS_PHASE,
        InvalidFighterPlay,
        IsNotDrawnCard,
        InvalidMulliganCard,
        InvalidMulliganPlayer,
        InvalidCard,
        NoTargets,
        InvalidTargets,
        InvalidLane,
        ContainsMaximumFighters,
        CannotOccupyLane,
        NoValidPendingEffect,
        OpponentOfTargetPlayerCannotHijackTargeting,
        NotInSuperblockPhase,
        WrongEffect,
        PlayerMismatch,
        BlockingEffectCannotBeForcefullyAdvanced,
        WrongPhase,
        InvalidTarget,
        CouldNotFindValidTarget,
        PvPPlayParseFailed,
        MessagesAreMissing
    }
}
