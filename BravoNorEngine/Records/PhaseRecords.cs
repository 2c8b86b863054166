/*
 * Record types marking game start, combat phases, per-lane combat, turn, interrupt and mulligan
 * timers, lane creation, loss and concession. Most carry nothing beyond the base ids. The lane
 * records add LaneId, CreateLaneRecord adds an asset id, and ConcedeRecord names the player in its
 * own field.
 */
namespace BravoNor.Engine.Records
{
    // Game, phase and timer records; TargetId is the player concerned where there is one.
    public class StartGameRecord : Record
    {
    }

    public class CombatPhaseStartRecord : Record
    {
    }

    public class CombatPhaseEndRecord : Record
    {
    }

    public class LaneCombatStartRecord : Record
    {
        public int LaneId = -1;
    }

    public class LaneCombatEndRecord : Record
    {
        public int LaneId = -1;
    }

    public class StartTurnTimerRecord : Record
    {
    }

    public class EndTurnTimerRecord : Record
    {
    }

    public class StartInterruptTimerRecord : Record
    {
    }

    public class EndInterruptTimerRecord : Record
    {
    }

    public class StartMulliganTimerRecord : Record
    {
    }

    public class EndMulliganTimerRecord : Record
    {
    }

    public class CreateLaneRecord : Record
    {
        public int LaneId = -1;
        public string AssetId;
    }

    public class LoseRecord : Record
    {
    }

    public class ConcedeRecord : Record
    {
        public int PlayerId = -1;
    }
}
