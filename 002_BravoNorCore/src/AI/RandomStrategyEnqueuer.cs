/*
 * Enqueues one AI action for a player: a randomly chosen valid play, or the end action when there
 * are no valid plays. The descriptor types are generic, so callers choose which end and play
 * descriptors are used.
 */
using System;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Events;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// A ai helper class that enqueues a random action or ends turn when there are none.
  /// </summary>
  public class RandomStrategyEnqueuer {
    #region Injected Properties
    [Inject]
    public GameStateUtils GameStateUtils { set; private get; }

    [Inject]
    public MtRandom Random { set; private get; }

    [Inject]
    public InstanceManager InstanceManager { private get; set; }
    #endregion

    #region Public Methods
    public virtual void EnqueueAiActions<EndActionType, PlayActionType>(int playerId, AiActionQueue queue)
      where EndActionType : AiActionDescriptor, EndTurnActionDescriptor
      where PlayActionType : AiActionDescriptor, PlayCardActionDescriptor {
      // The list comes from the pool and is returned on both paths below.
      PoolableList<Play> validPlays = GameStateUtils.GetValidPlays(playerId);

      // End turn if there are no valid plays
      if (validPlays.Count == 0) {
        EndActionType endTurnAction = InstanceManager.Acquire<EndActionType>();
        endTurnAction.PlayerId = playerId;
        queue.EnqueueAction(endTurnAction);
        // The list is empty, so only the list itself goes back to the pool.
        InstanceManager.Return(validPlays);
        return;
      }

      // Every valid play is a candidate; the index comes from the injected MtRandom.
      Play play = validPlays[Random.Next(validPlays.Count)];

      PlayActionType playActionDescriptor = InstanceManager.Acquire<PlayActionType>();
      // The chosen play is deep-copied because every Play in validPlays is returned to the pool
      // below, and the descriptor needs its own instance.
      Play copiedPlay = InstanceManager.Acquire<Play>();
      copiedPlay.DeepCopyFrom(play, InstanceManager);
      playActionDescriptor.Play = copiedPlay;

      queue.EnqueueAction(playActionDescriptor);

      foreach (Play validPlay in validPlays) {
        InstanceManager.Return(validPlay);
      }
      InstanceManager.Return(validPlays);
    }
    #endregion
  }
}
