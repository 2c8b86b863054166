/*
 * Supplies tuning numbers for scoring game states: additive and multiplicative per-guid terms for
 * fighters and cards in hand, stat and resource values, per-lane multipliers and index penalties,
 * team-up position bonuses, and mulligan thresholds and per-tag values.
 */
namespace BravoNor.Core.AI
{
    public interface AiGameStateScoringValues
    {
        float GetFighterValueAdd(int guid);

        float GetFighterValueMult(int guid);

        float GetHandValueAdd(int guid);

        float GetHandValueMult(int guid);

        float GetOpponentCardInHandValue();

        float GetFighterHealthValue(int health);

        float GetFighterAttackValue(int attack);

        float GetCardSunValue(int sunCount);

        float GetHeroLifeValue(int lifeLeft);

        float GetHighgroundLaneMultiplier();

        float GetHighgroundLaneIndexPenalty();

        float GetGrassLaneMultiplier();

        float GetGrassLaneIndexPenalty();

        float GetWaterLaneMultiplier();

        float GetWaterLaneIndexPenalty();

        float GetAttackBonusForTeamupPosition(int orderInLane);

        float GetHealthBonusForTeamupPosition(int orderInLane);

        float GetMulliganThresholdForKeepingHand();

        float FindMulliganValueForTag(string tag);

        /// <summary>
        /// Pairs with FindMulliganValueForTag, letting callers check for a tag before reading its
        /// value.
        /// </summary>
        bool HasMulliganValueForTag(string tag);

        int GetDummyGravestoneAttackHealthStat();
    }
}
