using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Systems;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// Evaluates the value of a card owned by the opponent's hand.
  /// </summary>
  public class OpponentCardInHandValueCalculator : CardInHandValueCalculator {
    #region Injected Properties
    [Inject]
    public AiGameStateScoringValues AiGameStateValues {private get; set;}
    #endregion

    public float GetValueForCardInHand(Entity cardEntity) {
      return AiGameStateValues.GetOpponentCardInHandValue();
    }
  }
}
