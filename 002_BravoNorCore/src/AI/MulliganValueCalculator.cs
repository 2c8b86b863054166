/*
 * Scores a card for mulligan decisions, using the configured value for its first matching tag and
 * otherwise its calculated sun cost.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace BravoNor.Core.AI {
  /// <summary>
  /// Calculates the relative value of mulliganing a particular card.
  /// </summary>
  public class MulliganValueCalculator {
    #region Injected Properties
    [Inject]
    public AiGameStateScoringValues AiValues { private get; set; }

    [Inject]
    public SunCostCalculator SunCostCalculator { private get; set;}
    #endregion

    public float CalculateMulliganScore(Entity card) {
      Tags tags = card.GetComponent<Tags>();
      if (tags != null) {
        // Tags are checked in TagList order, and the first one with a configured value wins even
        // if a later tag also has one.
        foreach (string tag in tags.TagList) {
          if (AiValues.HasMulliganValueForTag(tag)) {
            return AiValues.FindMulliganValueForTag(tag);
          }
        }
      }

      // Cards with no Tags component, or with no configured tag, are scored by sun cost.
      SunCost sunCost = card.GetComponent<SunCost>();
      return SunCostCalculator.CalculateSunCost(sunCost);
    }
  }
}
