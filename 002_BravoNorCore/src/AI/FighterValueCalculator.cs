/*
 * Scores how valuable a fighter on the board is to the AI. It combines the card's configured
 * multiplier and adder, a value for the lane the fighter sits in, and a value derived from its
 * current attack and health. Every tuning number comes from AiGameStateScoringValues, and attack
 * and health are read through the attack and health calculators rather than taken straight from
 * the components. The fighter's Card, LaneElement and Owner components and its lane's Lane
 * component are dereferenced without null checks, and a lane with no Terrain throws.
 */
using System;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using Component = BravoNor.Engine.Component;

namespace BravoNor.Core.AI {
  /// <summary>
  /// Evaluates the relative value of playing a particular fighter card.
  /// </summary>
  public class FighterValueCalculator {
    #region Injected Properties
    [Inject]
    public AiGameStateScoringValues AiGameStateValues { private get; set; }

    [Inject]
    public AttackCalculator AttackCalculator { private get; set; }

    [Inject]
    public HealthCalculator HealthCalculator { private get; set; }

    [Inject]
    public EntityModel EntityModel { private get; set; }

    #endregion

    public float GetValueForFighter(Entity fighterEntity) {
      Int32 guid = fighterEntity.GetComponent<Card>().Guid;
      float mulitplier = AiGameStateValues.GetFighterValueMult(guid);
      float adder = AiGameStateValues.GetFighterValueAdd(guid);

      // Only the first lane id is used.
      Int32 laneId = fighterEntity.GetComponent<LaneElement>().LaneIds[0];
      Entity laneEntity = EntityModel.GetEntityById(laneId);
      float laneValue = CalculateLaneValue(laneEntity);

      float statValue = CalculateStatValue(fighterEntity, laneEntity);

      // When the attack and health values are both 0, the stat formula divides 0 by 0 and gives
      // NaN, which is scored as 0 here.
      if (IsFighterWithoutValue(statValue)) { // Problem cards (non-fighters) return NaN for stats
        return 0;
      }

      // Example: multiplier 1, lane value 1.3, stat value 10 and adder 0.5 give 1 × 1.3 × 10 + 0.5
      // = 13.5.
      return (mulitplier * laneValue * statValue) + adder;
    }

    private static Boolean IsFighterWithoutValue(Single statValue) {
      return Single.IsNaN(statValue);
    }

    private Single CalculateStatValue(Entity cardEntity, Entity laneEntity) {
      Attack attackComponent = cardEntity.GetComponent<Attack>();
      Int32 attackStat = AttackCalculator.CalculateAttack(attackComponent);
      Single attackValue = AiGameStateValues.GetFighterAttackValue(attackStat);

      Health healthComponent = cardEntity.GetComponent<Health>();
      Int32 healthStat = HealthCalculator.CalculateHealth(healthComponent);
      Single healthValue = AiGameStateValues.GetFighterHealthValue(healthStat);

      // In a team-up the values are scaled by multipliers looked up from the card's order in the
      // lane.
      if (IsInTeamUp(cardEntity, laneEntity)) {
        int position = laneEntity.GetComponent<Lane>().GetOrderInLane(cardEntity.Id);
        float attackMult = AiGameStateValues.GetAttackBonusForTeamupPosition(position);
        attackValue *= attackMult;
        float healthMult = AiGameStateValues.GetHealthBonusForTeamupPosition(position);
        healthValue *= healthMult;
      }

      // Attacking first is very valuable, so a high attack stat is more valuable than a high health stat
      // The closer attack and health are to one another, the more damage they trade.
      Single statValue = attackValue + healthValue + (attackValue * healthValue / (attackValue + healthValue));
      // Example: attack value 4 and health value 4 give 4 + 4 + 16/8 = 10, while 6 and 2 give 6 +
      // 2 + 12/8 = 9.5, so balanced values score higher for the same total.
      return statValue;
    }

    /// <summary>
    /// A team-up means the card's owner has more than one fighter in this lane.
    /// </summary>
    private Boolean IsInTeamUp(Entity cardEntity, Entity laneEntity) {
      var ownerId = cardEntity.GetComponent<Owner>().OwnerId;
      var numFighters = laneEntity.GetComponent<Lane>().GetNumFightersForPlayer(ownerId);
      return numFighters > 1;
    }

    private Single CalculateLaneValue(Entity laneEntity) {
      var terrains = laneEntity.GetComponents<Terrain>();
      // Only the first Terrain component decides the lane value.
      if (terrains.Count > 0) {
        var terrainType = terrains[0].GetType();
        var laneIndex = GetLaneIndex(laneEntity);

        // A terrain of any other type leaves both values at 0, so the lane value is 0 and the
        // fighter's score reduces to its adder.
        float laneMultiplier = 0;
        float laneIndexPenalty = 0;
        if (terrainType == typeof (HighgroundTerrain)) {
          laneMultiplier = AiGameStateValues.GetHighgroundLaneMultiplier();
          laneIndexPenalty = AiGameStateValues.GetHighgroundLaneIndexPenalty();
        }

        if (terrainType == typeof (GrassTerrain)) {
          laneMultiplier = AiGameStateValues.GetGrassLaneMultiplier();
          laneIndexPenalty = AiGameStateValues.GetGrassLaneIndexPenalty();
        }

        if (terrainType == typeof (WaterTerrain)) {
          laneMultiplier = AiGameStateValues.GetWaterLaneMultiplier();
          laneIndexPenalty = AiGameStateValues.GetWaterLaneIndexPenalty();
        }
        // Example: multiplier 1.5, penalty 0.1 and combat order index 2 give 1.5 − 0.2 = 1.3.
        return laneMultiplier - (laneIndexPenalty * laneIndex);
      }
      // Reached only when the lane has no Terrain component.
      throw new Exception(String.Format("Lane {0} does not have valid terrain type", laneEntity.Id));
    }

    private Int32 GetLaneIndex(Entity laneEntity) {
      var laneComponent = laneEntity.GetComponent<Lane>();
      if (laneComponent != null) {
        return laneComponent.CombatOrderIndex;
      }
      // A lane without a Lane component counts as index 0 and gets no index penalty.
      return 0;
    }
  }
}
