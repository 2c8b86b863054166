/*
 * Describes quests as data: a QuestConfig lists QuestEventConfig entries. Each subclass names its
 * event kind by setting EventId in its constructor and reports its target through GetGoal, mostly
 * straight from its own count field. The base class also supplies a trigger config and a flag for
 * whether progress can happen in combat, which two subclasses turn off.
 */
namespace BravoNor.Core.Data
{
    using System.Collections.Generic;
    using BravoNor.Core.Annotations;
    using BravoNor.Engine;
    using BravoNor.Engine.Components;

    public class QuestEventConfig : GameEventConfig
    {
        [UsedImplicitly]
        public string QuestId;
        [UsedImplicitly]
        public string EventId;

        /// <summary>
        /// The base goal is 0; every subclass in this file overrides it.
        /// </summary>
        public virtual int GetGoal()
        {
            return 0;
        }

        /// <summary>
        /// Defaults to true. Only AutoBuildDeckQuestEventConfig and SaveTeamQuestEventConfig in
        /// this file return false.
        /// </summary>
        public virtual bool CouldBeCompletedInCombat()
        {
            return true;
        }

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        /// <summary>
        /// Created with the object and readonly, so GetTriggerConfig never returns null. The
        /// initializer runs before any constructor body, even though the field is declared below
        /// the method.
        /// </summary>
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
    }

    public class DoHeroDamageAsFactionQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Damage;
        public FactionType Faction;

        public DoHeroDamageAsFactionQuestEventConfig()
        {
            // Subclass constructors run after the base field initializers, so a new instance
            // starts with this fixed EventId.
            EventId = "DoHeroDamageAsFaction";
        }

        public override int GetGoal()
        {
            return Damage;
        }
    }

    public class GainCardsQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;

        public GainCardsQuestEventConfig()
        {
            EventId = "GainCards";
        }

        public override int GetGoal()
        {
            return Count;
        }
    }

    public class AutoBuildDeckQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;

        public AutoBuildDeckQuestEventConfig()
        {
            EventId = "AutoBuildDeck";
        }

        public override int GetGoal()
        {
            return Count;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return false;
        }
    }

    public class EditPowersQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;

        public EditPowersQuestEventConfig()
        {
            EventId = "EditPowers";
        }

        public override int GetGoal()
        {
            return Count;
        }
    }

    public class UseCraftingQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;

        public UseCraftingQuestEventConfig()
        {
            EventId = "UseCrafting";
        }

        public override int GetGoal()
        {
            return Count;
        }
    }

    public class SaveTeamQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;

        public SaveTeamQuestEventConfig()
        {
            EventId = "SaveTeam";
        }

        public override int GetGoal()
        {
            return Count;
        }

        public override bool CouldBeCompletedInCombat()
        {
            return false;
        }
    }

    public class DestroyCardsQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;
        public FactionType Faction;

        public DestroyCardsQuestEventConfig()
        {
            EventId = "DestroyCards";
        }

        public override int GetGoal()
        {
            return Count;
        }
    }

    public class PlayCardsQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Count;
        [UsedImplicitly]
        public int Subtype;
        [UsedImplicitly]
        public int MaxCost;
        [UsedImplicitly]
        public int MinCost;
        [UsedImplicitly]
        public bool FigtherOnly;
        [UsedImplicitly]
        public bool EffectOnly;
        [UsedImplicitly]
        public FactionType Faction;

        public PlayCardsQuestEventConfig()
        {
            EventId = "PlayCards";
        }

        /// <summary>
        /// Only Count sets the goal. Subtype, the cost bounds, the two only-flags and Faction are
        /// not read by any method in this class.
        /// </summary>
        public override int GetGoal()
        {
            return Count;
        }
    }

    public class WinCriteriaQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int Wins;
        public GameType GameType;
        /// <summary>
        /// The other Faction fields in this file start at the enum's default value, but this one
        /// starts at FactionType.PvZ.
        /// </summary>
        public FactionType Faction = FactionType.PvZ;
        public CardColor Color;
        public string HeroId;

        public WinCriteriaQuestEventConfig()
        {
            EventId = "WinCriteria";
        }

        public override int GetGoal()
        {
            return Wins;
        }
    }
    public class NavigateToScreenQuestEventConfig : QuestEventConfig
    {
        public string ScreenName;
        public NavigateToScreenQuestEventConfig()
        {
            EventId = "NavigateToScreen";
        }
        /// <summary>
        /// The goal is fixed at 1 because this event has no count field; there is only the
        /// ScreenName to match.
        /// </summary>
        public override int GetGoal()
        {
            return 1;
        }
    }

    public class FeatureUnlockQuestEventConfig : QuestEventConfig
    {
        [UsedImplicitly]
        public int GamesPlayedToFulfill;

        public FeatureUnlockQuestEventConfig()
        {
            EventId = "FeatureUnlock";
        }

        public override int GetGoal()
        {
            // The goal is the configured game count, so a GamesPlayedToFulfill of 0 gives a goal
            // of 0, the same as the base default.
            return GamesPlayedToFulfill;
        }
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class QuestConfig
    {
        public string QuestId;
        public string Title;
        public string Description;
        public int RewardTier;
        public FactionType RelevantFactions;
        /// <summary>
        /// Readonly and created with the object, so QuestEvents is never null and starts empty.
        /// </summary>
        public readonly List<QuestEventConfig> QuestEvents = new List<QuestEventConfig>();
    }
}
