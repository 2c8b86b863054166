using BravoNor.Core.AI.AiActions;
using BravoNor.Engine;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will keep cards in hand after the surprise main phase.
  /// </summary>
  public class KeepCardAiSuperblockPhasePhaseStrategy : AiSuperblockPhaseStrategy {
    #region Injected Properties

    [Inject]
    public InstanceManager InstanceManager { set; private get; }

    #endregion

    public void EnqueueAiActions(int playerId, AiActionQueue queue) {
      AiKeepSuperblockCardActionDescriptor aiKeepSuperblockCardAction = InstanceManager.Acquire<AiKeepSuperblockCardActionDescriptor>();
      aiKeepSuperblockCardAction.PlayerId = playerId;
      queue.EnqueueAction(aiKeepSuperblockCardAction);
    }
  }
}
