/*
 * Chooses which strategy object handles each AI decision (mulligan, main phase, surprise phase,
 * superblock and target selection) for a given player id. Each choice checks three levels in
 * order: a strategy set for that player, then a default override set at run time, then the
 * strategy supplied by injection. The setters only fill the first two levels, and ClearOverrides
 * empties both, so after clearing every player falls back to the injected strategies. Main and
 * surprise phases share the AiMainPhaseStrategy type and are told apart by their injection keys.
 */
using System;
using System.Collections.Generic;
using StrangeIoC.scripts.strange.extensions.injector.api;
using StrangeIoC.scripts.strange.extensions.mediation.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy decider that uses the default strategies for each phase unless they have been explicitly overridden.
  /// </summary>
  public class ManuallyConfiguredAiStrategyDecider : AiStrategyDecider {
    #region Private Variables

    /// <summary>
    /// Per-player strategies keyed by player id; setting a strategy again for the same id replaces
    /// the earlier one.
    /// </summary>
    private readonly Dictionary<Int32, AiMulliganPhaseStrategy> MulliganPhaseStrategyMap = new Dictionary<Int32, AiMulliganPhaseStrategy>();
    private readonly Dictionary<Int32, AiMainPhaseStrategy> MainPhaseStrategyMap = new Dictionary<Int32, AiMainPhaseStrategy>();
    private readonly Dictionary<Int32, AiMainPhaseStrategy> SurprisePhaseStrategyMap = new Dictionary<Int32, AiMainPhaseStrategy>();
    private readonly Dictionary<Int32, AiSuperblockPhaseStrategy> PlaySuperblockPhaseStrategyMap = new Dictionary<Int32, AiSuperblockPhaseStrategy>();
    private readonly Dictionary<Int32, AiSelectTargetStrategy> SelectTargetStrategyMap = new Dictionary<Int32, AiSelectTargetStrategy>();

    /// <summary>
    /// Run-time replacements for the injected defaults; null means the injected default is used.
    /// </summary>
    private AiMulliganPhaseStrategy DefaultAiMulliganPhaseStrategyOverride;
    private AiMainPhaseStrategy DefaultAiMainPhaseStrategyOverride;
    private AiMainPhaseStrategy DefaultAiSurprisePhaseStrategyOverride;
    private AiSuperblockPhaseStrategy DefaultAiSuperblockPhaseStrategyOverride;
    private AiSelectTargetStrategy DefaultAiSelectTargetStrategyOverride;

    #endregion


    #region Injected Properties

    [Inject]
    public AiMulliganPhaseStrategy DefaultAiMulliganPhaseStrategy { set; private get; }

    /// <summary>
    /// The Main and Surprise keys select two different bindings of the same strategy type.
    /// </summary>
    [Inject(MainPhaseStrategyKeys.Main)]
    public AiMainPhaseStrategy DefaultAiMainPhaseStrategy { set; private get; }

    [Inject(MainPhaseStrategyKeys.Surprise)]
    public AiMainPhaseStrategy DefaultAiSurprisePhaseStrategy { set; private get; }

    [Inject]
    public AiSelectTargetStrategy DefaultAiSelectTargetStrategy { set; private get; }

    [Inject]
    public AiSuperblockPhaseStrategy DefaultAiSuperblockPhaseStrategy { set; private get; }

    #endregion

    #region Public Methods

    /// <summary>
    /// A null strategy can be stored; ContainsKey still finds the entry, so
    /// ChooseMulliganPhaseStrategy returns null for that player instead of a default.
    /// </summary>
    public virtual void SetMulliganPhaseStrategyForPlayer(Int32 playerId, AiMulliganPhaseStrategy strategy) {
      MulliganPhaseStrategyMap[playerId] = strategy;
    }

    public virtual void SetMainPhaseStrategyForPlayer(Int32 playerId, AiMainPhaseStrategy strategy) {
      MainPhaseStrategyMap[playerId] = strategy;
    }

    public virtual void SetSurprisePhaseStrategyForPlayer(Int32 playerId, AiMainPhaseStrategy strategy) {
      SurprisePhaseStrategyMap[playerId] = strategy;
    }

    public virtual void SetSelectTargetStrategyForPlayer(Int32 playerId, AiSelectTargetStrategy strategy) {
      SelectTargetStrategyMap[playerId] = strategy;
    }

    public virtual void SetPlaySuperblockStrategyForPlayer(Int32 playerId, AiSuperblockPhaseStrategy phaseStrategy) {
      PlaySuperblockPhaseStrategyMap[playerId] = phaseStrategy;
    }

    /// <summary>
    /// Example: if player 2 has an entry and a default override is set, player 2 gets its entry and
    /// player 1 gets the override; if neither is set, the injected strategy is used.
    /// </summary>
    public AiMulliganPhaseStrategy ChooseMulliganPhaseStrategy(int playerId) {
      if (MulliganPhaseStrategyMap.ContainsKey(playerId)) {
        return MulliganPhaseStrategyMap[playerId];
      }
      // The ?? falls back to the injected default whenever no override has been set or the
      // override was set to null.
      return DefaultAiMulliganPhaseStrategyOverride ?? DefaultAiMulliganPhaseStrategy;
    }

    public AiMainPhaseStrategy ChooseMainPhaseStrategy(int playerId) {
      if (MainPhaseStrategyMap.ContainsKey(playerId)) {
        return MainPhaseStrategyMap[playerId];
      }
      return DefaultAiMainPhaseStrategyOverride ?? DefaultAiMainPhaseStrategy;
    }

    public AiMainPhaseStrategy ChooseSurprisePhaseStrategy(int playerId) {
      if (SurprisePhaseStrategyMap.ContainsKey(playerId)) {
        return SurprisePhaseStrategyMap[playerId];
      }
      return DefaultAiSurprisePhaseStrategyOverride ?? DefaultAiSurprisePhaseStrategy;
    }

    public AiSuperblockPhaseStrategy ChoosePlaySuperblockStrategy(int playerId) {
      if (PlaySuperblockPhaseStrategyMap.ContainsKey(playerId)) {
        return PlaySuperblockPhaseStrategyMap[playerId];
      }
      return DefaultAiSuperblockPhaseStrategyOverride ?? DefaultAiSuperblockPhaseStrategy;
    }

    public AiSelectTargetStrategy ChooseSelectTargetStrategy(int playerId) {
      if (SelectTargetStrategyMap.ContainsKey(playerId)) {
        return SelectTargetStrategyMap[playerId];
      }
      return DefaultAiSelectTargetStrategyOverride ?? DefaultAiSelectTargetStrategy;
    }

    /// <summary>
    /// Passing null restores the injected default for every player without a per-player entry.
    /// </summary>
    public virtual void SetDefaultMulliganPhaseStategy(AiMulliganPhaseStrategy strategyOverride) {
      DefaultAiMulliganPhaseStrategyOverride = strategyOverride;
    }

    public virtual void SetDefaultMainPhaseStrategy(AiMainPhaseStrategy strategyOverride) {
      DefaultAiMainPhaseStrategyOverride = strategyOverride;
    }

    public virtual void SetDefaultSurprisePhaseStrategy(AiMainPhaseStrategy strategyOverride) {
      DefaultAiSurprisePhaseStrategyOverride = strategyOverride;
    }

    public virtual void SetDefaultSelectTargetStrategy(AiSelectTargetStrategy strategyOverride) {
      DefaultAiSelectTargetStrategyOverride = strategyOverride;
    }

    public virtual void SetDefaultPlaySuperblockPhaseStrategy(AiSuperblockPhaseStrategy phaseStrategyOverride) {
      DefaultAiSuperblockPhaseStrategyOverride = phaseStrategyOverride;
    }

    /// <summary>
    /// Resets both run-time levels at once; the injected defaults are left as they were.
    /// </summary>
    public virtual void ClearOverrides() {
      DefaultAiMulliganPhaseStrategyOverride = null;
      DefaultAiMainPhaseStrategyOverride = null;
      DefaultAiSurprisePhaseStrategyOverride = null;
      DefaultAiSelectTargetStrategyOverride = null;
      DefaultAiSuperblockPhaseStrategyOverride = null;

      MulliganPhaseStrategyMap.Clear();
      MainPhaseStrategyMap.Clear();
      SurprisePhaseStrategyMap.Clear();
      SelectTargetStrategyMap.Clear();
      PlaySuperblockPhaseStrategyMap.Clear();
    }
    #endregion
  }
}
