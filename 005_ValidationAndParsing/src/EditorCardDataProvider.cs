/*
 * Parses a JSON array of card records and keeps an entry only for cards whose "Set" value equals
 * "Silver". A card of type 6 gets an inventory limit of 1, and any other type gets 4. Lookups on
 * cards without an entry report int.MaxValue as the limit and false for awardability.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

namespace ValidationAndParsing {

    public struct CardData {
        public bool IsInSilverSet;
        public int MaxCountInInventory;
    }

    public interface ICardDataProvider {
        int GetMaxForCard(string cardId);

        bool IsPveAwardable(string cardId);
    }

    public class EditorCardDataProvider : ICardDataProvider {
        private readonly Dictionary<string, CardData> CardDataDictionary = new Dictionary<string, CardData>();
        private const int PowerCardType = 6;
        public const int MaxPower = 1;
        public const int MaxNonpower = 4;
        public const int MaxGoldCard = int.MaxValue;
        private const string SilverSet = "Silver";

        public EditorCardDataProvider(ref string jsonContents) {
            Parse(ref jsonContents);
        }

        void Parse(ref string jsonContents) {
            // The root must be a JSON array of objects. Otherwise the as-cast yields null and the
            // foreach throws.
            foreach (Dictionary<string, object> card in Json.Deserialize(jsonContents) as List<object>) {
                string guid = card["Guid"].ToString();
                int type = (int) card["Type"];

                if ((string)card["Set"] == SilverSet) {
                    // Example: a card of type 6 gets a limit of 1, and a card of type 3 gets 4.
                    int maxCount = type == PowerCardType ? MaxPower : MaxNonpower;
                    // The indexer is used rather than Add, so a repeated Guid overwrites the
                    // earlier entry instead of throwing.
                    CardDataDictionary[guid] = new CardData { IsInSilverSet=true, MaxCountInInventory=maxCount };
                }
            }
        }

        public int GetMaxForCard(string cardId) {
            // Returning int.MaxValue for unknown cards means a "count below limit" check never
            // fails for them.
            return CardDataDictionary.ContainsKey(cardId) ? CardDataDictionary[cardId].MaxCountInInventory : MaxGoldCard;
        }

        public bool IsPveAwardable(string cardId) {
            return CardDataDictionary.ContainsKey(cardId) && CardDataDictionary[cardId].IsInSilverSet;
        }
    }
}
