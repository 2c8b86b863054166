/*
 * Decides one mulligan step for a player: either end the mulligan or put back one card.
 * MulliganValueCalculator scores every card in hand. If any score is at or under the keep
 * threshold, or no card in hand has InitialDraw, the strategy ends the mulligan. Otherwise it
 * picks the highest-scoring card that has InitialDraw and enqueues a MulliganCard play for it.
 * Repeated calls therefore keep replacing cards until a low enough score appears or no InitialDraw
 * card is left.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will mulligan until they get a card or run out of time.
  /// </summary>
  public class FindCardAiMulliganPhaseStrategy : AiMulliganPhaseStrategy {
    /// <summary>
    /// Pairs a hand card id with its mulligan score.
    /// </summary>
    private struct ScoredMulliganAction {
      public Int32 CardId;
      public Single Score;
    }

    #region Injected Properties

    [Inject]
    public InstanceManager InstanceManager { set; private get; }

    [Inject]
    public EntityModel EntityModel { set; private get; }

    [Inject]
    public AiGameStateScoringValues AiValues { set; private get; }

    [Inject]
    public MulliganValueCalculator MulliganValueCalculator { set; private get; }

    #endregion

    #region Public Methods

    public override void EnqueueAiActions(Int32 playerId, AiActionQueue queue) {
      Entity playerEntity = EntityModel.GetEntityById(playerId);
      Hand hand = PlayerUtils.GetHandFromPlayer(playerEntity, EntityModel);

      // Only cards with an InitialDraw component count as mulligan candidates, here and in
      // GetBestMulliganAction.
      Boolean hasCardInHandToMulligan = HasCardThatCanBeMulled(hand.CardIds);

      // Scores every card in hand, including cards without InitialDraw.
      List<ScoredMulliganAction> scoredMulliganActions = ScoreMulliganActions(hand.CardIds);

      bool nothingToMulligan = !hasCardInHandToMulligan;
      bool hasActionThatFitsSearchCriteria = HasActionThatFitsSearchCriteria(scoredMulliganActions);

      // Example: with threshold 2 and scores 3, 5 and 1, the mulligan ends because 1 is at or
      // under 2.
      if (nothingToMulligan || hasActionThatFitsSearchCriteria) {
        EnqueueEndMulliganAction(playerId, queue);
      } else {
        // Reached only when some card has InitialDraw, so the scored list is not empty and
        // indexing it is valid.
        ScoredMulliganAction bestMulliganAction = GetBestMulliganAction(scoredMulliganActions);
        EnqueueMulliganCardAction(playerId, queue, bestMulliganAction);
      }
    }

    private Boolean HasCardThatCanBeMulled(IEnumerable<Int32> cardIds) {
      foreach (Int32 cardId in cardIds) {
        Entity card = EntityModel.GetEntityById(cardId);
        if (card.HasComponent<InitialDraw>()) {
          return true;
        }
      }
      return false;
    }

    private List<ScoredMulliganAction> ScoreMulliganActions(IEnumerable<Int32> cardsThatCanBeMulled) {
      var scoredMulliganActions = new List<ScoredMulliganAction>();
      foreach (Int32 cardId in cardsThatCanBeMulled) {
        Entity card = EntityModel.GetEntityById(cardId);
        Single mulliganScore = MulliganValueCalculator.CalculateMulliganScore(card);
        var scoredMulliganAction = new ScoredMulliganAction { CardId = cardId, Score = mulliganScore };
        scoredMulliganActions.Add(scoredMulliganAction);
      }
      return scoredMulliganActions;
    }

    /// <summary>
    /// A single card at or under the threshold is enough, whether or not it still has InitialDraw.
    /// </summary>
    private Boolean HasActionThatFitsSearchCriteria(IEnumerable<ScoredMulliganAction> scoredMulliganActions) {
      foreach (ScoredMulliganAction action in scoredMulliganActions) {
        if (action.Score <= AiValues.GetMulliganThresholdForKeepingHand()) {
          return true;
        }
      }
      return false;
    }

    private ScoredMulliganAction GetBestMulliganAction(IList<ScoredMulliganAction> scoredMulliganActions) {
      // Seeded with the first entry only so the variable is assigned; foundMulliganAction makes
      // the first InitialDraw card replace it regardless of score.
      ScoredMulliganAction bestMulliganAction = scoredMulliganActions[0];
      Boolean foundMulliganAction = false;
      foreach (ScoredMulliganAction mulliganAction in scoredMulliganActions) {
        Entity card = EntityModel.GetEntityById(mulliganAction.CardId);
        // The comparison is strictly greater, so on equal scores the earlier card stays. Example:
        // scores 3 (InitialDraw), 5 (no InitialDraw) and 4 (InitialDraw) pick the card scored 4.
        if (card.HasComponent<InitialDraw>() && (!foundMulliganAction || mulliganAction.Score > bestMulliganAction.Score)) {
          bestMulliganAction = mulliganAction;
          foundMulliganAction = true;
        }
      }
      return bestMulliganAction;
    }

    private void EnqueueMulliganCardAction(Int32 playerId, AiActionQueue queue, ScoredMulliganAction bestMulliganAction) {
      // Both the descriptor and the Play come from the pool, and the Play is handed to the
      // descriptor as its mulligan data.
      AiMulliganCardActionDescriptor descriptor = InstanceManager.Acquire<AiMulliganCardActionDescriptor>();
      Play mulliganPlay = InstanceManager.Acquire<Play>();
      mulliganPlay.Type = PlayType.MulliganCard;
      mulliganPlay.PlayerId = playerId;
      mulliganPlay.CardId = bestMulliganAction.CardId;
      descriptor.MulliganData = mulliganPlay;
      queue.EnqueueAction(descriptor);
    }

    private void EnqueueEndMulliganAction(Int32 playerId, AiActionQueue queue) {
      AiEndMulliganActionDescriptor endMulliganAction = InstanceManager.Acquire<AiEndMulliganActionDescriptor>();
      endMulliganAction.PlayerId = playerId;
      queue.EnqueueAction(endMulliganAction);
    }
    #endregion
  }
}
