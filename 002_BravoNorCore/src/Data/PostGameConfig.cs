/*
 * Holds post-game reward settings: a single pack id and a list of pack ids, narrative text, and
 * two silver amounts.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public class PostGameConfig
    {
        public string RewardPackId;
        public string Narrative;
        public int Silver;
        public int SilverForLoss;
        public List<string> RewardPackIds = new List<string>();
    }
}
