/*
 * Holds one card's static definition, built from a parsed JSON-style dictionary keyed by the
 * string constants declared at the top. ParseCardData reads each field through small helpers that
 * return the type's default (0, false, null or the enum's zero value) when a key is absent, so a
 * sparse dictionary yields a partly filled object rather than an error. List properties come back
 * as fresh typed copies, and float weight lists are converted number by number. ToString writes
 * every field for logging.
 */
using System.Collections.Generic;
using BravoNor.Core.Annotations;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Utilities
{
    public class CardData
    {
        /// <summary>
        /// The constants from here through USABLE are the dictionary keys ParseCardData reads, each
        /// filling the field of matching name, so changing a key's text changes which property
        /// fills that field.
        /// </summary>
        public const string ENTITY_PROPERTY = "entity";
        public const string PREFAB_NAME = "prefabName";
        public const string BASE_ID = "baseId";
        public const string COLOR = "color";
        public const string SET = "set";
        public const string RARITY = "rarity";
        public const string SET_AND_RARITY_KEY = "setAndRarityKey";
        public const string CRAFTING_BUY = "craftingBuy";
        public const string CRAFTING_SELL = "craftingSell";
        public const string DISPLAY_HEALTH = "displayHealth";
        public const string DISPLAY_ATTACK = "displayAttack";
        public const string DISPLAY_SUNCOST = "displaySunCost";
        public const string FACTION = "faction";
        public const string IGNORE_DECK_LIMIT = "ignoreDeckLimit";
        public const string IS_POWER = "isPower";
        public const string IS_PRIMARY_POWER = "isPrimaryPower";
        public const string IS_FIGHTER = "isFighter";
        public const string IS_AQUATIC = "isAquatic";
        public const string IS_TEAMUP = "isTeamup";
        public const string SUBTYPES = "subtypes";
        public const string TAGS = "tags";
        public const string SUBTYPE_AFFINITIES = "subtype_affinities";
        public const string TAG_AFFINITIES = "tag_affinities";
        public const string CARD_AFFINITIES = "card_affinities";
        public const string SUBTYPE_AFFINITY_WEIGHTS = "subtype_affinity_weights";
        public const string TAG_AFFINITY_WEIGHTS = "tag_affinity_weights";
        public const string CARD_AFFINITY_WEIGHTS = "card_affinity_weights";
        public const string USABLE = "usable";
        /// <summary>
        /// These two are set names rather than dictionary keys; ParseCardData does not read them.
        /// </summary>
        public const string SILVER_SET_NAME = "Silver";
        public const string TOKEN_SET_NAME = "Token";

        /// <summary>
        /// Nested entity description from the "entity" property. It is read as object and then cast
        /// with as, so it is null when the key is absent or the value is not a
        /// Dictionary&lt;string, object&gt;.
        /// </summary>
        public Dictionary<string, object> EntityDefinition;

        [UsedImplicitly]
        public string PrefabName;
        /// <summary>
        /// Not taken from the dictionary; ParseCardData copies it from its id argument.
        /// </summary>
        public int Id;
        public string BaseId;
        public CardColor Color;
        public string Set;
        public string SetAndRarityKey;
        public int Rarity;
        public int CraftingBuy;
        public int CraftingSell;
        public int DisplayHealth;
        public int DisplayAttack;
        public int DisplaySunCost;
        public FactionType Faction;
        public bool IgnoreDeckLimit;
        public bool IsPower;
        public bool IsPrimaryPower;
        public bool IsFighter;
        public bool IsAquatic;
        public bool IsTeamup;
        /// <summary>
        /// Each list field is null, not empty, when its key is missing or its value is not a
        /// List&lt;object&gt;.
        /// </summary>
        public List<string> SubTypes;
        public List<string> Tags;
        public List<string> SubtypeAffinities;
        /// <summary>
        /// Paired with SubtypeAffinities by name only: the two keys are parsed independently, so
        /// their lengths come straight from the data, and the same holds for the tag and card
        /// pairs.
        /// </summary>
        public List<float> SubtypeAffinityWeights;
        public List<string> TagAffinities;
        public List<float> TagAffinityWeights;
        public List<int> CardAffinities;
        public List<float> CardAffinityWeights;
        [UsedImplicitly]
        public bool Usable;

        /// <summary>
        /// Missing keys never throw here, but a present value of the wrong type does, because
        /// ParseValue and ParseEnum cast directly. For example, a dictionary holding only "rarity"
        /// as a boxed int 3 gives Rarity 3, IsFighter false, Set null, SubTypes null and
        /// EntityDefinition null.
        /// </summary>
        public static CardData ParseCardData(Dictionary<string, object> jsonDict, int id)
        {
            return new CardData
            {
                Id = id,
                EntityDefinition = ParseValue<object>(ENTITY_PROPERTY, jsonDict) as Dictionary<string, object>, // Will be null if property no exist
                PrefabName = ParseValue<string>(PREFAB_NAME, jsonDict),
                BaseId = ParseValue<string>(BASE_ID, jsonDict),
                Color = ParseEnum<CardColor>(COLOR, jsonDict),
                Set = ParseValue<string>(SET, jsonDict),
                Rarity = ParseValue<int>(RARITY, jsonDict),
                SetAndRarityKey = ParseValue<string>(SET_AND_RARITY_KEY, jsonDict),
                CraftingBuy = ParseValue<int>(CRAFTING_BUY, jsonDict),
                CraftingSell = ParseValue<int>(CRAFTING_SELL, jsonDict),
                DisplayHealth = ParseValue<int>(DISPLAY_HEALTH, jsonDict),
                DisplayAttack = ParseValue<int>(DISPLAY_ATTACK, jsonDict),
                DisplaySunCost = ParseValue<int>(DISPLAY_SUNCOST, jsonDict),
                Faction = ParseEnum<FactionType>(FACTION, jsonDict),
                IgnoreDeckLimit = ParseValue<bool>(IGNORE_DECK_LIMIT, jsonDict),
                IsPower = ParseValue<bool>(IS_POWER, jsonDict),
                IsPrimaryPower = ParseValue<bool>(IS_PRIMARY_POWER, jsonDict),
                IsFighter = ParseValue<bool>(IS_FIGHTER, jsonDict),
                IsAquatic = ParseValue<bool>(IS_AQUATIC, jsonDict), 
                IsTeamup = ParseValue<bool>(IS_TEAMUP, jsonDict),
                SubTypes = ParseList<string>(SUBTYPES, jsonDict),
                Tags = ParseList<string>(TAGS, jsonDict),
                SubtypeAffinities = ParseList<string>(SUBTYPE_AFFINITIES, jsonDict),
                SubtypeAffinityWeights = ParseExplicitFloatList (SUBTYPE_AFFINITY_WEIGHTS, jsonDict),
                TagAffinities = ParseList<string>(TAG_AFFINITIES, jsonDict),
                TagAffinityWeights = ParseExplicitFloatList(TAG_AFFINITY_WEIGHTS, jsonDict),
                CardAffinities = ParseList<int>(CARD_AFFINITIES, jsonDict),
                CardAffinityWeights = ParseExplicitFloatList(CARD_AFFINITY_WEIGHTS, jsonDict),
                Usable = ParseValue<bool>(USABLE, jsonDict)
            };
        }

        private static T ParseEnum<T>(string key, IDictionary<string, object> jsonDict)
        {
            object properyValue;
            jsonDict.TryGetValue(key, out properyValue);
            // An absent key or a stored null gives default(T), the enum's zero value. Otherwise
            // the value must be a string naming a member, matched case-sensitively by Enum.Parse;
            // a non-string value fails the cast and an unknown name makes Enum.Parse throw.
            return null == properyValue ? default(T) : (T) System.Enum.Parse(typeof(T), (string)properyValue);
        }

        private static T ParseValue<T>(string key, IDictionary<string, object> jsonDict)
        {
            object properyValue;
            jsonDict.TryGetValue(key, out properyValue);
            // This unboxes the stored object straight to T, so the boxed type must match exactly:
            // a boxed long read as int throws InvalidCastException. Absent keys and stored nulls
            // give default(T).
            return null == properyValue ? default(T) : (T)properyValue;
        }

        private static List<T> ParseList<T>(string key, IDictionary<string, object> jsonDict)
        {
            object properyValue;
            jsonDict.TryGetValue(key, out properyValue);
            // Any value that is not a List<object>, such as an array, falls through and returns
            // null.
            var origList = properyValue as List<object>;
            if (null != origList)
            {
                List<T> transformedList = new List<T>();
                // The foreach casts each element to T, so a single element of another type throws
                // partway through and no list is returned.
                foreach (T item in origList)
                {
                    transformedList.Add(item);
                }
                return transformedList;
            }

            return null;
        }

        private static List<float> ParseExplicitFloatList(string key, IDictionary<string, object> jsonDict)
        {
            // it seems that some Numbers are read as a Double and a Float cannot be cast using the generic typed ParseList function
            // this is a adhoc function to specifically handle these kinds of List<float>s
            object properyValue;
            jsonDict.TryGetValue(key, out properyValue);
            var origList = properyValue as List<object>;
            if (null != origList)
            {
                List<float> transformedList = new List<float>();
                foreach (var item in origList)
                {
                    // Convert.ToSingle accepts any numeric IConvertible, so a stored 0.75 double
                    // becomes 0.75f and an int 2 becomes 2f; a null element becomes 0f.
                    transformedList.Add(System.Convert.ToSingle(item));
                }
                return transformedList;
            }

            return null;
        }

        public override string ToString()
        {
            // Fields appear in roughly alphabetical order of name rather than declaration order,
            // and the lists and entity dictionary are rendered through ListUtilities and
            // DictionaryUtilities.
            return string.Format("BaseId: {0}, CardAffinities: {1}, CardAffinityWeights: {2}, Color: {3}, CraftingBuy: {4}, CraftingSell: {5}, DisplayAttack: {6}, DisplayHealth: {7}, DisplaySunCost: {8}, EntityDefinition: {9}, Faction: {10}, Id: {11}, IgnoreDeckLimit: {12}, IsAquatic: {13}, IsFighter: {14}, IsPower: {15}, IsPrimaryPower: {16}, IsTeamup: {17},PrefabName: {18}, Rarity: {19}, Set: {20}, SetAndRarityKey: {21}, SubtypeAffinities: {22}, SubtypeAffinityWeights: {23}, SubTypes: {24}, TagAffinities: {25}, TagAffinityWeights: {26}, Tags: {27}, Usable: {28}",
                BaseId, ListUtilities.ListToString(CardAffinities), ListUtilities.ListToString(CardAffinityWeights), Color, CraftingBuy, CraftingSell, DisplayAttack, DisplayHealth, DisplaySunCost, DictionaryUtilities.DictionaryToString(EntityDefinition), Faction, Id, IgnoreDeckLimit, IsAquatic, IsFighter, IsPower, IsPrimaryPower, IsTeamup, PrefabName, Rarity, Set, SetAndRarityKey, ListUtilities.ListToString(SubtypeAffinities), ListUtilities.ListToString(SubtypeAffinityWeights), ListUtilities.ListToString(SubTypes), ListUtilities.ListToString(TagAffinities), ListUtilities.ListToString(TagAffinityWeights), ListUtilities.ListToString(Tags), Usable);
        }
    }
}
