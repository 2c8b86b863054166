using System;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Effects.Targeting;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will choose random targets.
  /// </summary>
  public class SelectRandomTargetAiSelectTargetStrategy : AiSelectTargetStrategy {
    #region Injected Properties

    [Inject]
    public MtRandom Random { set; private get; }

    [Inject]
    public InstanceManager InstanceManager { set; private get; }

    [Inject]
    public TargetEntityFinder TargetFinder { set; private get; }

    #endregion

    public override void EnqueueActions(Int32 playerId, ChooseTargetBlockingEffect blockingEffect, AiActionQueue actionQueue) {
      PoolableList<Int32> targsToChooseFrom = TargetFinder.FindValidTargetsFromEffect(blockingEffect);

      // There are some cases where we can't find a valid target. This happens when some important element the effect
      // is targeting leaves the battlefield. For example, cards like Buzzdozers, Gargantuar, and Gravebuster revive will
      // end up in our queue. Buzzdozers removes random entities from the board. Gargantuar and Gravebuster revive cause
      // secondary effects that must target on resolve. If one of these effects are removed, then we won't be able to find
      // a valid target.
      if (targsToChooseFrom.Count > 0) {
        Int32 randIndex = Random.Next(targsToChooseFrom.Count);
        AiSelectTargetActionDescriptor aiTargetAction = InstanceManager.Acquire<AiSelectTargetActionDescriptor>();
        aiTargetAction.PlayerId = playerId;
        aiTargetAction.TargetId = targsToChooseFrom[randIndex];
        actionQueue.EnqueueAction(aiTargetAction);
      } else {
        // Empty out the effect queue by ending the turn early.
        AiEndTurnActionDescriptor endTurnAction = InstanceManager.Acquire<AiEndTurnActionDescriptor>();
        endTurnAction.PlayerId = playerId;
        actionQueue.EnqueueAction(endTurnAction);
      }

      InstanceManager.Return(targsToChooseFrom);
    }
  }
}
