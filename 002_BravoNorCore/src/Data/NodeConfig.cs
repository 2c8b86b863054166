/*
 * Plain data holders that describe a node: its identity and design status, rule switches for the
 * game played on it, the configs for each player, the board and the pre- and post-game steps, how
 * the node is represented, and its game events.
 */
namespace BravoNor.Core.Data
{
    using System.Collections.Generic;

    using BravoNor.Core.Systems;

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class RepresentationConfig
    {
        public NodeRepresentationType Type;
        public string Id;
        /// <summary>
        /// Guid is an int here, not System.Guid.
        /// </summary>
        public int Guid;
    }
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NodeConfig
    {
        public string Id;
        public string Name;
        public DesignStatus Status;
        public bool MustPlayAllPlayableCards;
        public bool DisableSurprisePhase;
        public bool DelayHeroIntros;
        public bool HideSurpriseVisual;
        public bool DisableDynamicDifficulty;
        public float EloGainMultiplier;
        public bool EnableReadySetPlant;
        public bool SkipHeroSelect;

        public PlayerConfig OpponentConfig;
        public PlayerConfig PlayerConfig;
        public BoardConfig BoardConfig;
        public PreGameConfig PreGameConfig;
        public PostGameConfig PostGameConfig;
        public RepresentationConfig RepresentationConfig;

        /// <summary>
        /// The list is readonly and created with the object, so it is never null and starts empty.
        /// Entries are added to it; the list itself cannot be replaced.
        /// </summary>
        public readonly List<GameEventConfig> GameEvents = new List<GameEventConfig>();
    }
}
