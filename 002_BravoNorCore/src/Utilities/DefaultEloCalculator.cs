/*
 * Computes a player's new Elo rating from both players' ratings, a K factor and the match result,
 * clamping it to the range 100 to 2100 and truncating the fractional part.
 */
using System;

namespace BravoNor.Core.Utilities
{
    public class DefaultEloCalculator : EloCalculator
    {
        public const float WIN_SCORING_POINTS = 1f;
        public const float LOSS_SCORING_PONTS = 0f;
        public const float TIE_SCORING_POINTS = 0.5f;
        public const int MIN_ELO = 100;
        public const int MAX_ELO = 2100;

        public int CalculatePlayerElo(int playerElo, int opponentElo, int kValue, MatchResult result)
        {
            return (int)CalculatePlayerEloFloat(playerElo, opponentElo, kValue, result);
        }

        private float CalculatePlayerEloFloat(float playerElo, float opponentElo, int kValue, MatchResult result)
        {
            float dr = (opponentElo - playerElo) / 400f;
            // Expected score is 1/(10^dr + 1). For 1500 against 1700, dr is 0.5 and the expected
            // score is about 0.24, so a win with K 32 adds 32*(1-0.24), about 24.3, and the rating
            // becomes 1524.
            float expectedScore = 1 / (float)(Math.Pow(10, dr) + 1);
            float scoringPoints = CalculateScoringPoints(result);

            float newRating = playerElo + kValue * (scoringPoints - expectedScore);
            newRating = Math.Max(MIN_ELO, newRating);
            newRating = Math.Min(MAX_ELO, newRating);

            return newRating;
        }

        private float CalculateScoringPoints(MatchResult result)
        {
            switch (result)
            {
                case MatchResult.Loss:
                    {
                        return LOSS_SCORING_PONTS;
                    }
                case MatchResult.Win:
                    {
                        return WIN_SCORING_POINTS;
                    }
                // Any result other than Loss or Win, including a tie, scores half a point.
                default:
                    {
                        return TIE_SCORING_POINTS;
                    }
            }
        }
    }
}
