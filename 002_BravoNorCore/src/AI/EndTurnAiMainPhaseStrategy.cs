using BravoNor.Core.AI.AiActions;
using BravoNor.Engine;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will end turn as soon as action begins.
  /// </summary>
  public class EndTurnAiMainPhaseStrategy : AiMainPhaseStrategy {
    #region Injected Properties
    [Inject]
    public InstanceManager InstanceManager { set; private get; }
    #endregion

    public override void EnqueueAiActions(int playerId, AiActionQueue queue) {
      // When player controlled, we let actions phase wait until player finishes playing cards.
      // When AI controlled, we just advance as soon as possible to save time.
      AiEndTurnActionDescriptor endTurnAction = InstanceManager.Acquire<AiEndTurnActionDescriptor>();
      endTurnAction.PlayerId = playerId;
      queue.EnqueueAction(endTurnAction);
    }
  }
}
