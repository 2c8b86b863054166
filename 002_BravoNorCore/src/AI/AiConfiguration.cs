using BravoNor.Engine;

namespace BravoNor.Core.AI
{
    public interface AiConfigurationFactory
    {
        AiConfiguration GetAiConfigurationForFaction(FactionType faction);
    }

    public interface AiConfiguration
    {
        /*
         * The number of moves that the AI looks ahead when it is scoring end turn states.
         */
        int GetMaxSimulationDepthForScoredPlays();
        /*
         * The number of moves that the AI looks ahead when it is scoring target selects in blocks.
         */
        int GetMaxSimulationDepthForScoredTargeting();
        /*
         * This value controls how many plays in a row it will evaluate.
         */
        int GetMaxPlaysToLookAhead();
        int GetNumberOfTurnsToFinishBeforeScoringPlays();
        int GetNumberOfTurnsToFinishBeforeScoringTargets();
        bool ReserveSurpriseCards();
        bool IsDeckStrippingEnabled();
    }
}
