/*
 * Declares marker components, which have no fields, so an entity's state is expressed by whether
 * it carries one. The empty interfaces Trigger, Terrain, Faction and Redirector group markers,
 * letting code ask for any trigger or terrain by interface instead of by each class. Two once-per
 * markers also implement Condition. Every marker class derives MarkerComponent, itself a
 * Component, so it attaches like any other component; several effect descriptors derive it too.
 */
using BravoNor.Engine;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Base for field-less components; subclasses add nothing but their type.
    /// </summary>
    public class MarkerComponent : Component
    {
    }

    /// <summary>
    /// Implemented by the marker classes whose names end in Trigger, e.g. PlayTrigger or
    /// DamageTrigger.
    /// </summary>
    public interface Trigger : Component
    {
    }

    /// <summary>
    /// Implemented here by WaterTerrain, GrassTerrain and HighgroundTerrain.
    /// </summary>
    public interface Terrain : Component
    {
    }

    /// <summary>
    /// Implemented here by Plants and Zombies.
    /// </summary>
    public interface Faction : Component
    {
    }

    /// <summary>
    /// Implemented here only by DamageEffectRedirector.
    /// </summary>
    public interface Redirector : Component
    {
    }

    public class Burst : MarkerComponent { }
    public class WaterTerrain : MarkerComponent, Terrain { }
    public class Aquatic : MarkerComponent { }
    public class Continuous : MarkerComponent { }
    public class DiscardFromPlayTrigger : MarkerComponent, Trigger { }
    public class FaceDown : MarkerComponent { }
    public class GrassTerrain : MarkerComponent, Terrain { }
    public class HighgroundTerrain : MarkerComponent, Terrain { }
    public class Plants : MarkerComponent, Faction { }
    public class Player : MarkerComponent { }
    public class PlaysFaceDown : MarkerComponent { }
    public class PlayTrigger : MarkerComponent, Trigger { }
    public class RevealTrigger : MarkerComponent, Trigger { }
    public class Slowed : MarkerComponent { }
    public class SuperpowerPoolElement : MarkerComponent { }
    public class Surprise : MarkerComponent { }
    public class TargetedEffectComponent : MarkerComponent { }
    public class TargetsCardAndLaneComponent : MarkerComponent { }
    public class Zombies : MarkerComponent, Faction { }
    public class Superpower : MarkerComponent { }
    public class FreeSunCost : MarkerComponent { }
    public class Teamup : MarkerComponent { }
    public class TurnStartTrigger : MarkerComponent, Trigger { }
    public class Unplayable : MarkerComponent { }
    public class Mulligan : MarkerComponent { }
    public class InitialDraw : MarkerComponent { }
    public class DamageTrigger : MarkerComponent, Trigger { }
    public class DeadlyDamage : MarkerComponent { }
    public class MarkedForDeath : MarkerComponent { }
    public class LaneCombatEndTrigger : MarkerComponent, Trigger { }
    public class DrawCardTrigger : MarkerComponent, Trigger { }
    public class BuffTrigger : MarkerComponent, Trigger { }
    public class CreateInFront : MarkerComponent { }
    public class SlowedTrigger : MarkerComponent, Trigger { }
    public class DestroyCardTrigger : MarkerComponent, Trigger { }
    public class ExtraAttackTrigger : MarkerComponent, Trigger { }
    public class HealTrigger : MarkerComponent, Trigger { }
    public class LaneCombatStartTrigger : MarkerComponent, Trigger { }
    public class CombatStartTrigger : MarkerComponent, Trigger { }
    public class CombatEndTrigger : MarkerComponent, Trigger { }
    public class Multishot : MarkerComponent { }
    public class TriggeredThisTurn : MarkerComponent { }
    public class OncePerTurnCondition : MarkerComponent, Condition { }
    public class SurprisePhaseStartTrigger : MarkerComponent, Trigger { }
    public class TriggeredThisGame : MarkerComponent { }
    public class OncePerGameCondition : MarkerComponent, Condition { }
    public class CanPlayFighterInSurprisePhase : MarkerComponent { }
    public class DamageEffectRedirector : MarkerComponent, Redirector { }
    public class MoveTrigger : MarkerComponent, Trigger { }
    public class DiesWhenDrawingOnEmpyDeck : MarkerComponent { }
    public class SuperBlockCard : MarkerComponent { }
    public class TurnInterruptTimer : MarkerComponent { }
    public class TimedTurns : MarkerComponent { }
    public class Dead : MarkerComponent { }
    public class Triggered : MarkerComponent { }
    public class BoardAbility : MarkerComponent { }
    public class PrimarySuperpower : MarkerComponent { }
}
