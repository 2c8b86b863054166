using BravoNor.Core.AI.AiActions;
using BravoNor.Engine;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will end turn as soon as mulligan begins.
  /// </summary>
  public class EndTurnAiMulliganPhaseStrategy : AiMulliganPhaseStrategy {
    #region Injected Properties
    [Inject]
    public InstanceManager InstanceManager { set; private get; }
    #endregion

    public override void EnqueueAiActions(int playerId, AiActionQueue queue) {
      // When player controlled, we let mulligan phase wait until player finishes mulligan.
      // When AI controlled, we just mulligan as soon as possible to save time.
      AiEndMulliganActionDescriptor endMulliganAction = InstanceManager.Acquire<AiEndMulliganActionDescriptor>();
      endMulliganAction.PlayerId = playerId;
      queue.EnqueueAction(endMulliganAction);
    }
  }
}
