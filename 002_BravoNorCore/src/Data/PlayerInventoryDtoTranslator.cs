/*
 * Converts between PlayerInventory and PlayerInventoryDto field by field. The Cards map is the
 * only field that is reshaped. Its integer keys become invariant-culture strings on the way out
 * and are parsed back to integers on the way in. All other fields, including Heroes and the
 * booster pack list, are assigned directly. Both methods are virtual and need a non-null argument.
 */
using System.Collections.Generic;
using System.Globalization;
using BravoNor.Engine.Data;

namespace BravoNor.Core.Data
{
    public class PlayerInventoryDtoTranslator
    {
        public virtual PlayerInventory FromDto(PlayerInventoryDto dto)
        {
            return new PlayerInventory
                   {
                       Cards = BuildIntCardsFromStringCards(dto.Cards),
                       Heroes = dto.Heroes,
                       GemsEarned = dto.GemsEarned,
                       GemsPurchased = dto.GemsPurchased,
                       SilverAcquired = dto.SilverAcquired,
                       SilverSpent = dto.SilverSpent,
                       UnopenedBoosterPacks = dto.UnopenedBoosterPacks
                   };
        }

        public virtual PlayerInventoryDto ToDto(PlayerInventory playerInventory)
        {
            return new PlayerInventoryDto
                   {
                       Cards = BuildStringCardsFromIntCards(playerInventory.Cards),
                       Heroes = playerInventory.Heroes,
                       GemsEarned = playerInventory.GemsEarned,
                       GemsPurchased = playerInventory.GemsPurchased,
                       SilverAcquired = playerInventory.SilverAcquired,
                       SilverSpent = playerInventory.SilverSpent,
                       UnopenedBoosterPacks = playerInventory.UnopenedBoosterPacks
                   };
        }

        /// <summary>
        /// A null map yields an empty one. For example, key 1234 with count 2 becomes "1234" mapped
        /// to 2. Distinct integers give distinct strings, so Add never meets a duplicate.
        /// </summary>
        private static Dictionary<string, int> BuildStringCardsFromIntCards(Dictionary<int, int> intCards)
        {
            var stringCards = new Dictionary<string, int>();
            if (null == intCards)
            {
                return stringCards;
            }

            foreach (var key in intCards.Keys)
            {
                stringCards.Add(key.ToString(CultureInfo.InvariantCulture), intCards[key]);
            }

            return stringCards;
        }

        /// <summary>
        /// A null map yields an empty one. int.Parse throws on a key that is not an integer. Keys
        /// such as "01" and "1" parse to the same value, so Add throws on the second of them.
        /// </summary>
        private static Dictionary<int, int> BuildIntCardsFromStringCards(Dictionary<string, int> stringCards)
        {
            var intCards = new Dictionary<int, int>();
            if (null == stringCards)
            {
                return intCards;
            }

            foreach (var key in stringCards.Keys)
            {
                var intKey = int.Parse(key);
                intCards.Add(intKey, stringCards[key]);
            }

            return intCards;
        }
    }
}
