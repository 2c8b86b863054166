/*
 * Keeps card definitions in a dictionary keyed by card guid, serving as both the provider and the
 * setter interface. SetCardData overwrites any earlier entry for the same guid. The collecting
 * methods append into a list the caller supplies without clearing it, so calling twice with one
 * list doubles its contents, and their order follows the dictionary's enumeration.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    public class CardDataMapper : CardDataProvider, CardDataSetter
    {
        private readonly Dictionary<int, CardData> CardDataMap = new Dictionary<int, CardData>();
        
        public virtual void SetCardData(int cardGuid, CardData cardData)
        {
            CardDataMap[cardGuid] = cardData;
        }

        public virtual CardData GetCardData(int cardGuid)
        {
            CardData cardData;
            CardDataMap.TryGetValue(cardGuid, out cardData);
            // An unknown guid leaves cardData at its default, so null is returned.
            return cardData;
        }

        public void GetAllCardIds(List<int> cardIds)
        {
            cardIds.AddRange(CardDataMap.Keys);
        }

        public void GetAllCards(List<CardData> cards)
        {
            cards.AddRange(CardDataMap.Values);
        }

        public void GetAllCardsInSet(List<CardData> cards, string set)
        {
            using (var iterator = CardDataMap.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    if (set == iterator.Current.Value.Set)
                    {
                        cards.Add(iterator.Current.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan comparing by reference, since CardData does not override equality; returns
        /// the first matching key, or -1 when that instance is not stored.
        /// </summary>
        public int GetGuid(CardData card)
        {
            foreach (var keyPair in CardDataMap)
            {
                if (keyPair.Value == card)
                {
                    return keyPair.Key;
                }
            }

            return -1;
        }
    }
}
