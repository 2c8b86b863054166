/*
 * Supplies one fixed set of constants to the AI, where a single instance serves as the factory,
 * the configuration it hands out and the scoring values. GameSetup binds that one object under
 * both the factory and the scoring interfaces. Every answer ignores its argument except the
 * health, attack, sun, life and lane-order values, which are scaled by fixed factors.
 */
using BravoNor.Core.AI;
using BravoNor.Engine;

namespace BravoNor.Start
{
    // The AI's tuning, which the game's host supplied: one look-ahead play scored after the turn
    // ends, no peeking at hidden cards; a board is worth its heroes' health, its fighters' stats
    // and, less, the cards still in hand.
    public class AiTuning : AiConfigurationFactory, AiConfiguration, AiGameStateScoringValues
    {
        /// <summary>
        /// Returns this same instance whatever the faction, so every faction is tuned alike.
        /// </summary>
        public AiConfiguration GetAiConfigurationForFaction(FactionType faction)
        {
            return this;
        }

        public int GetMaxSimulationDepthForScoredPlays()
        {
            return 1;
        }

        public int GetMaxSimulationDepthForScoredTargeting()
        {
            return 1;
        }

        public int GetMaxPlaysToLookAhead()
        {
            return 2;
        }

        public int GetNumberOfTurnsToFinishBeforeScoringPlays()
        {
            return 1;
        }

        public int GetNumberOfTurnsToFinishBeforeScoringTargets()
        {
            return 1;
        }

        public bool ReserveSurpriseCards()
        {
            return true;
        }

        public bool IsDeckStrippingEnabled()
        {
            return true;
        }

        public float GetFighterValueAdd(int guid)
        {
            return 1f;
        }

        public float GetFighterValueMult(int guid)
        {
            return 1f;
        }

        public float GetHandValueAdd(int guid)
        {
            return 0.5f;
        }

        public float GetHandValueMult(int guid)
        {
            return 0.5f;
        }

        public float GetOpponentCardInHandValue()
        {
            return 1.5f;
        }

        public float GetFighterHealthValue(int health)
        {
            return health;
        }

        /// <summary>
        /// Attack counts a fifth more than health: an attack of 5 scores 6, while a health of 5
        /// scores 5.
        /// </summary>
        public float GetFighterAttackValue(int attack)
        {
            return attack * 1.2f;
        }

        public float GetCardSunValue(int sunCount)
        {
            return sunCount;
        }

        /// <summary>
        /// A hero at 0 life or below scores -1000, far under any living hero's value, while 12 life
        /// scores 24.
        /// </summary>
        public float GetHeroLifeValue(int lifeLeft)
        {
            return lifeLeft <= 0 ? -1000f : lifeLeft * 2f;
        }

        /// <summary>
        /// All three terrains take multiplier 1 and index penalty 0, so no lane kind is weighted
        /// above another.
        /// </summary>
        public float GetHighgroundLaneMultiplier()
        {
            return 1f;
        }

        public float GetHighgroundLaneIndexPenalty()
        {
            return 0f;
        }

        public float GetGrassLaneMultiplier()
        {
            return 1f;
        }

        public float GetGrassLaneIndexPenalty()
        {
            return 0f;
        }

        public float GetWaterLaneMultiplier()
        {
            return 1f;
        }

        public float GetWaterLaneIndexPenalty()
        {
            return 0f;
        }

        /// <summary>
        /// Order 0 gets 1 and every later position gets 0.8, and the health bonus below uses the
        /// same split.
        /// </summary>
        public float GetAttackBonusForTeamupPosition(int orderInLane)
        {
            return orderInLane == 0 ? 1f : 0.8f;
        }

        public float GetHealthBonusForTeamupPosition(int orderInLane)
        {
            return orderInLane == 0 ? 1f : 0.8f;
        }

        public float GetMulliganThresholdForKeepingHand()
        {
            return 2f;
        }

        /// <summary>
        /// No tag has a mulligan value: HasMulliganValueForTag is false for every tag, and the
        /// value asked for is 0.
        /// </summary>
        public float FindMulliganValueForTag(string tag)
        {
            return 0f;
        }

        public bool HasMulliganValueForTag(string tag)
        {
            return false;
        }

        public int GetDummyGravestoneAttackHealthStat()
        {
            return 2;
        }
    }
}
