namespace BravoNor.Engine
{
    // Holds the effect queue until resolved (a player's input); TargetId is the player who must act.
    public class BlockingEffect : Effect
    {
    }
}
