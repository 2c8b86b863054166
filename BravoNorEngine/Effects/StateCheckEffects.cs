namespace BravoNor.Engine.Effects
{
    // State checks and game end. LoseEffect and ConcedeEffect end the game: the queue holds on them.
    public class CheckDeathEffect : Effect
    {
    }

    public class CheckFrenzyEffect : Effect
    {
    }

    public class CheckSuperBlockEffect : Effect
    {
    }

    public class ResetLaneCombatHistoryEffect : Effect
    {
    }

    public class DeathByDeckEffect : Effect
    {
    }

    public class LoseEffect : Effect
    {
    }

    public class ConcedeEffect : Effect
    {
    }
}
