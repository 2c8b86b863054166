/*
 * Transfer form of a player inventory, with card counts keyed by string ids;
 * PlayerInventoryDtoTranslator converts it to and from PlayerInventory.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Core.Data
{
    public class PlayerInventoryDto
    {
        public Dictionary<string, int> Cards;
        public Dictionary<string, int> Heroes;
        public List<UnopenedBoosterPack> UnopenedBoosterPacks;
        public int GemsEarned;
        public int GemsPurchased;
        public int SilverAcquired;
        public int SilverSpent;
    }
}
