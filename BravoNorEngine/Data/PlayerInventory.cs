/*
 * Holds a player's cards, heroes, unopened packs and currency totals; its collections start null
 * until assigned.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    public class PlayerInventory
    {
        public Dictionary<int, int> Cards;
        public Dictionary<string, int> Heroes;
        public List<UnopenedBoosterPack> UnopenedBoosterPacks;
        public int GemsEarned;
        public int GemsPurchased;
        public int SilverAcquired;
        public int SilverSpent;
    }
}
