/*
 * Defines the configuration records for scripted game events. GameEventConfig is the base class,
 * and both of its virtual getters return null. Each subclass that has trigger or dismiss settings
 * overrides one or both getters to expose them, so callers can read those settings through the
 * base type. A subclass that does not override a getter keeps the null result, so callers must
 * check for null before reading its fields. ScriptedPlayEventConfig does not derive from
 * GameEventConfig; it is the element type of ScriptedTurnEventConfig.Plays.
 */
using sys = System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public class GameEventConfig
    {
        /// <summary>
        /// Returns null here; subclasses with a trigger override this to return their own
        /// GameEventTriggerConfig.
        /// </summary>
        public virtual GameEventTriggerConfig GetTriggerConfig()
        {
            return null;
        }

        /// <summary>
        /// Returns null here, so an event type reports no dismiss settings unless it overrides
        /// this.
        /// </summary>
        public virtual GameEventDismissConfig GetDismissConfig()
        {
            return null;
        }
    }

    /// <summary>
    /// Pairs a card guid with a lane index for one entry in a scripted turn's play list.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ScriptedPlayEventConfig
    {
        public int CardGuid;
        public int LaneIndex;
    }

    /// <summary>
    /// Overrides neither getter, so both the trigger and dismiss configs come back null through the
    /// base type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ScriptedTurnEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public bool PlayDuringSurprise;
        public bool ContinuePlaying;
        /// <summary>
        /// Readonly keeps the list instance fixed, so plays are appended to it rather than
        /// assigned.
        /// </summary>
        public readonly List<ScriptedPlayEventConfig> Plays = new List<ScriptedPlayEventConfig>();
    }

    /// <summary>
    /// Creates its trigger and dismiss configs at construction and returns them from both
    /// overrides, so neither getter returns null for this type.
    /// </summary>
    public class DragCardToLaneTutorialEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public float Delay;
        public string AssetPath;

        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public readonly GameEventDismissConfig DismissConfig = new GameEventDismissConfig();

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        public override GameEventDismissConfig GetDismissConfig()
        {
            return DismissConfig;
        }
    }

    /// <summary>
    /// Unlike the other overriding subclasses here, its trigger and dismiss fields are plain,
    /// non-readonly fields that start null. Both getters therefore return null until something
    /// assigns them.
    /// </summary>
    public class PointerEventConfig : GameEventConfig
    {
        public GameEventTriggerConfig TriggerConfig;
        public GameEventDismissConfig DismissConfig;
        public string AssetPath;
        public PointerPositionType PointerPositionType;
        public int PointedCardGuid;
        public float DistanceFromTarget;
        public float X;
        public float Y;
        public float Z;
        public float R;

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        public override GameEventDismissConfig GetDismissConfig()
        {
            return DismissConfig;
        }
    }

    /// <summary>
    /// Overrides only GetTriggerConfig, so its dismiss config comes back null from the base getter.
    /// </summary>
    public class CutsceneEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public float Delay;
        public string AssetPath;
        public int StartTelemetryEvent;
        public int EndTelemetryEvent;

        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    /// <summary>
    /// Has no overrides, so both base getters return null for it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SuperblockEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public FactionType Faction;
        public int CardToDrawId;
    }

    /// <summary>
    /// Exposes a trigger created at construction, while GetDismissConfig stays at the base null.
    /// </summary>
    public class TelemetryConfig : GameEventConfig
    {
        public int EventId;
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    /// <summary>
    /// Marked Serializable, as GameEventDismissConfig is, unlike the event config classes that hold
    /// these settings.
    /// </summary>
    [sys.Serializable]
    [ExcludeFromCodeCoverage]
    public class GameEventTriggerConfig
    {
        public GameEventTriggerType Type;
        public int CardId;
        public int TurnNumber;
        public RecordType RecordType;
    }

    [sys.Serializable]
    [ExcludeFromCodeCoverage]
    public class GameEventDismissConfig
    {
        public GameEventDismissType Type;
        public float TimeToWait;
    }

    /// <summary>
    /// Both configs are created at construction and returned by the overrides, so neither getter
    /// yields null for a message event.
    /// </summary>
    public class MessageEventConfig : GameEventConfig
    {
        public MessageViewType ViewType;

        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public readonly GameEventDismissConfig DismissConfig = new GameEventDismissConfig();

        public float X;
        public float Y;
        public string TextKey;

        public float Delay;
        public bool MustTapThrough;
        public int TelemetryEvent;
        public MessageNarrator Narrator;

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        public override GameEventDismissConfig GetDismissConfig()
        {
            return DismissConfig;
        }
    }

    /// <summary>
    /// Overrides only the trigger getter. ScrimAssets starts as an empty list and, not being
    /// readonly, can be replaced wholesale.
    /// </summary>
    public class ScrimConfig : GameEventConfig
    {
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
        public List<string> ScrimAssets = new List<string>();

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    /// <summary>
    /// Has no overrides, so both getters return the base null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CombatTutorialConfig : GameEventConfig
    {
        public int TurnNumber;
    }

    [ExcludeFromCodeCoverage]
    public class CreateLaneConfig : GameEventConfig
    {
        public int TurnNumber;
        public int LaneIndex;
        public LaneType LaneType;
        public string AssetId;
    }

    /// <summary>
    /// The trigger is created at construction, and Enabled stays false until it is set.
    /// </summary>
    public class EnableSurprisePhaseConfig : GameEventConfig
    {
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public bool Enabled;

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    /// <summary>
    /// Carries only a trigger, created at construction, so its dismiss config stays null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class HeroIntroductionConfig : GameEventConfig
    {
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    [ExcludeFromCodeCoverage]
    public class MoveCardToTopOfDeckConfig : GameEventConfig
    {
        public int TurnNumber;
        public int CardGuid;
        public FactionType PlayerFaction;
    }

    /// <summary>
    /// Returns its construction-time trigger, while GetDismissConfig falls back to the base null.
    /// </summary>
    public class SuggestedActionTelemetryConfig : GameEventConfig
    {
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
        public int EventId;
        public int CardGuid;
        public LaneType LaneType;
        public LaneOrder LaneOrder;

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }
    }

    /// <summary>
    /// Creates and returns both configs, so neither getter returns null here.
    /// </summary>
    public class DrawCardCalloutConfig : GameEventConfig
    {
        public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();

        public readonly GameEventDismissConfig DismissConfig = new GameEventDismissConfig();
        public string TextKey;
        public MessageNarrator Narrator;

        public override GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        public override GameEventDismissConfig GetDismissConfig()
        {
            return DismissConfig;
        }
    }
}
