using BravoNor.Core.AI.AiActions;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// An AI strategy that will play a random card that is valid. If there are no cards to play, the AI will end their turn.
  /// </summary>
  public class PlayRandomCardOrEndTurnAiMainPhaseStrategy : AiMainPhaseStrategy {
    #region Injected Properties
    [Inject]
    public RandomStrategyEnqueuer RandomStrategyEnqueuer { set; private get; }
    #endregion

    #region Public Methods
    public override void EnqueueAiActions(int playerId, AiActionQueue queue) {
      RandomStrategyEnqueuer.EnqueueAiActions<AiEndTurnActionDescriptor, AiPlayCardActionDescriptor>(playerId, queue);
    }
    #endregion
  }
}
