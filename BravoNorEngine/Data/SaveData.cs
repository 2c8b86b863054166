/*
 * Defines the plain records a device save holds: per-node win and loss counts, user counters and
 * dates, local settings and seen items, custom and player decks, and purchase totals. They carry
 * no logic. Collections are created empty on construction, so a fresh object has empty maps and
 * lists rather than nulls, while strings start null and DateTime fields start at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    // On-device save data; only the serializer (001) reads and writes these.
    public class NodeWinLossRecord
    {
        public int Wins;
        public int Losses;
    }

    public class ProgressionNodeRecord
    {
        /// <summary>
        /// Inner map from an int key to win and loss counts; ProgressionData nests this under
        /// another int key, so a lookup takes two keys.
        /// </summary>
        public Dictionary<int, NodeWinLossRecord> NodeRecords = new Dictionary<int, NodeWinLossRecord>();
    }

    public class ProgressionData
    {
        public Dictionary<int, ProgressionNodeRecord> ProgressionNodeRecords = new Dictionary<int, ProgressionNodeRecord>();
    }

    public class SpkiHashCache
    {
        public Dictionary<string, string> SpkiHashCacheRecords = new Dictionary<string, string>();
    }

    public class User
    {
        public string Id;
        public DateTime InstallDateTime;
        public Dictionary<string, int> TagCounters = new Dictionary<string, int>();
        /// <summary>
        /// Two-level map in which an outer and an inner string key lead to a long value.
        /// </summary>
        public Dictionary<string, Dictionary<string, long>> NamedDates = new Dictionary<string, Dictionary<string, long>>();
    }

    public class LocalData
    {
        public HashSet<int> SeenCards = new HashSet<int>();
        public HashSet<int> SeenCardCopies = new HashSet<int>();
        public HashSet<string> SeenHeroes = new HashSet<string>();
        public DateTime LastGameCompleted;
        /// <summary>
        /// Floats default to 0, so a new LocalData has both volumes at 0 until they are set.
        /// </summary>
        public float SfxVolume;
        public float MusicVolume;
        public bool SendNotifications;
        public bool EnableUsageSharing;
        public DateTime Birthdate;
        public bool IsAgeCompliant;
        public string LastNodeAttempted;
        public DateTime LastQuestRefresh;
        public List<string> NarrativesSeen = new List<string>();
        public bool ClickedOnRateUsDraperAd;
        public Dictionary<string, DateTime> LastDeckRefreshSuggestedForHero = new Dictionary<string, DateTime>();
        public Dictionary<string, DateTime> LastDeckRefreshedForHero = new Dictionary<string, DateTime>();
        public DateTime LastReceivedNewCards;
        public bool SwrveHasEverBeenFullyInitialized;
        /// <summary>
        /// Keyed by FactionType with one string pair per faction, whereas RecentDeckLists keeps a
        /// list of pairs for each faction.
        /// </summary>
        public Dictionary<FactionType, KeyValuePair<string, string>> RecentDecks = new Dictionary<FactionType, KeyValuePair<string, string>>();
        public FactionType PvpFaction;
        public PvpMode PvpMode;
        public bool HasCompletedFtue;
        public List<UnopenedBoosterPack> UnopenedBoosterPacks = new List<UnopenedBoosterPack>();
        public Dictionary<FactionType, List<KeyValuePair<string, string>>> RecentDeckLists = new Dictionary<FactionType, List<KeyValuePair<string, string>>>();
    }

    public class CustomDeckList
    {
        public string DeckName;
        public string DeckFileName;
        public string ThemeName;
        public List<int> Cards = new List<int>();
    }

    public class CustomDeckListCollection
    {
        public Dictionary<string, List<CustomDeckList>> CustomDecks = new Dictionary<string, List<CustomDeckList>>();
    }

    public class PlayerDeck
    {
        public string Id;
        public string Name;
        public string HeroId;
        public string Theme;
        public List<int> Cards = new List<int>();
    }

    public class PlayerDeckCollection
    {
        public List<PlayerDeck> Decks = new List<PlayerDeck>();
    }

    public class PurchaseHistorySummary
    {
        public Dictionary<string, int> ProductPurchaseCounts = new Dictionary<string, int>();
        /// <summary>
        /// Whole cents in a long, e.g. 12.99 spent is stored as 1299.
        /// </summary>
        public long LifetimeCashSpendInCents;
        public long LastCashPurchaseTimestampInSeconds;
    }
}
