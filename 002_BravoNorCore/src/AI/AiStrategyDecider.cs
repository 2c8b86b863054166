namespace BravoNor.Core.AI
{
    public enum MainPhaseStrategyKeys
    {
        Main,
        Surprise,
    }

    /*
     * The AI Strategy Decider chooses the strategy the AI uses for a player in each phase of the game.
     */
    public interface AiStrategyDecider
    {
        AiMulliganPhaseStrategy ChooseMulliganPhaseStrategy(int playerId);
        AiMainPhaseStrategy ChooseMainPhaseStrategy(int playerId);
        AiMainPhaseStrategy ChooseSurprisePhaseStrategy(int playerId);
        AiSuperblockPhaseStrategy ChoosePlaySuperblockStrategy(int playerId);
        AiSelectTargetStrategy ChooseSelectTargetStrategy(int playerId);
    }
}
