/*
 * Maps a player's rank to tier data. PvpRankConfig holds an ordered list of PvpTierConfig entries
 * and reports which tier a rank falls in, that tier's index, and whether it is the last tier.
 * Every lookup goes through GetTierConfig, which throws MissingPvpRankDataException when the list
 * is empty.
 */
namespace BravoNor.Core.Data
{
    using System.Collections.Generic;

    public class PvpTierConfig
    {
        public int achievedAtRank;
        public int starsPerWin;
        public int starsPerLoss;
        public int rankUpStars;
        public int streakBonus;
    }
    public class PvpRankConfig
    {
        private readonly List<PvpTierConfig> Tiers;

        public PvpRankConfig(List<PvpTierConfig> tiers)
        {
            Tiers = tiers;
        }

        public virtual PvpTierConfig GetTierConfig(int rank)
        {
            if (Tiers.Count == 0)
            {
                throw new MissingPvpRankDataException();
            }

            return FindTierForRank(rank);
        }

        /// <summary>
        /// Walks the tiers from index 1, keeps the last one whose achievedAtRank is at most rank,
        /// and stops at the first one that is higher, so the list must be sorted ascending by
        /// achievedAtRank. Tiers[0] is the fallback whatever its own threshold. With thresholds 0,
        /// 5 and 10: rank 7 gives the tier at 5, rank 12 gives the tier at 10, and rank -3 gives
        /// the first tier.
        /// </summary>
        private PvpTierConfig FindTierForRank(int rank)
        {
            PvpTierConfig defaultValue = Tiers[0];

            for (int i = 1; i < Tiers.Count; i++)
            {
                if (Tiers[i].achievedAtRank <= rank)
                {
                    defaultValue = Tiers[i];
                    continue;
                }
                return defaultValue;
            }
            return defaultValue;
        }

        public virtual int GetTierIndex(int rank)
        {
            PvpTierConfig tierConfig = GetTierConfig(rank);
            // PvpTierConfig does not override Equals, so IndexOf compares references. The tier
            // came out of Tiers, so it is always found; if one instance appears twice, the first
            // index is returned.
            return Tiers.IndexOf(tierConfig);
        }

        public virtual bool IsMaxTier(int rank)
        {
            // True only when the rank resolves to the last entry in Tiers. With a single tier,
            // every rank counts as the max tier.
            return this.GetTierIndex(rank) == this.Tiers.Count - 1;
        }
    }

    public class MissingPvpRankDataException : System.Exception
    {
        public MissingPvpRankDataException() : base("No Tier data in pvp rank config")
        {
        }
    }
}
