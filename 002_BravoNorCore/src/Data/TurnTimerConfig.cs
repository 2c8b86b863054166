/*
 * Holds turn-timer settings. Each phase gets a PhaseTime with separate values for the local player
 * and the opponent, and GetTime chooses between them with one flag.
 */
namespace BravoNor.Core.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    public class PhaseTime
    {
        public long LocalTime;
        public long OpponentTime;

        public long GetTime(bool isForLocalPlayer)
        {
            // true selects LocalTime and false selects OpponentTime; both are read unchanged.
            return isForLocalPlayer ? LocalTime : OpponentTime;
        }
    }

    [Serializable]
    [ExcludeFromCodeCoverage]
    public class TurnTimerConfig
    {
        public long TimeToWaitForOpponent;
        public long WaitForOpponentSpinnerDelay;
        public PhaseTime PlantMainPhaseTime;
        public PhaseTime ZombieMainPhaseTime;
        public PhaseTime ZombieSurprisePhaseTime;
        public PhaseTime SelectTargetTime;
        public PhaseTime SuperblockTime;
        public PhaseTime MulliganPhaseTime;
    }
}
