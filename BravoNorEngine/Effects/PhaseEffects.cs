/*
 * Marker effects for the steps of a game, turn and phase, plus start markers for triggered and
 * redirect abilities. Most carry no data of their own beyond the Effect base. TurnStartEffect adds
 * TurnCount, and the two ability-start effects add AbilityGroupId. Each class with data overrides
 * DeepCopyFrom and HandleReturnToPool. Each override first runs the base version, then copies or
 * clears only its own field, so the base state and the subclass state stay in step.
 */
namespace BravoNor.Engine.Effects
{
    // Game, turn and phase markers; TargetId is the player or lane the phase is for, where there is one.
    public class StartGameEffect : Effect
    {
    }

    public class TurnStartEffect : Effect
    {
        public int TurnCount;

        /// <summary>
        /// The source is cast to this exact type, so copying from a different effect type throws
        /// InvalidCastException rather than copying part of it.
        /// </summary>
        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            TurnCount = ((TurnStartEffect)source).TurnCount;
        }

        /// <summary>
        /// Zeroing TurnCount makes a pooled instance look like a new one, so a stale turn number
        /// cannot leak into its next use.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            TurnCount = 0;
        }
    }

    public class TurnStartCompleteEffect : Effect
    {
    }

    public class TurnEndEffect : Effect
    {
    }

    public class MulliganPhaseStartEffect : Effect
    {
    }

    public class MulliganPhaseEndEffect : Effect
    {
    }

    public class ZombieMainPhaseStartEffect : Effect
    {
    }

    public class PlantMainPhaseStartEffect : Effect
    {
    }

    public class SurprisePhaseStartEffect : Effect
    {
    }

    public class PlayerPhaseEndEffect : Effect
    {
    }

    public class RevealPhaseStartEffect : Effect
    {
    }

    public class RevealPhaseEndEffect : Effect
    {
    }

    public class CombatPhasePreStartEffect : Effect
    {
    }

    public class CombatPhaseStartEffect : Effect
    {
    }

    public class CombatPhaseEndEffect : Effect
    {
    }

    public class LaneCombatPreStartEffect : Effect
    {
    }

    public class LaneCombatStartEffect : Effect
    {
    }

    public class LaneCombatEndEffect : Effect
    {
    }

    public class SuperblockPhaseStartEffect : Effect
    {
    }

    public class SuperblockPhaseEndEffect : Effect
    {
    }

    public class ChooseTargetPhaseStartEffect : Effect
    {
    }

    public class ChooseTargetPhaseEndEffect : Effect
    {
    }

    public class TriggeredAbilityStartEffect : Effect
    {
        public int AbilityGroupId;

        /// <summary>
        /// AbilityGroupId is copied after the base state, as in TurnStartEffect.
        /// </summary>
        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            AbilityGroupId = ((TriggeredAbilityStartEffect)source).AbilityGroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            AbilityGroupId = 0;
        }
    }

    public class TriggeredAbilityEndEffect : Effect
    {
    }

    public class RedirectAbilityStartEffect : Effect
    {
        public int AbilityGroupId;

        /// <summary>
        /// Same pattern as TriggeredAbilityStartEffect, on its own field.
        /// </summary>
        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            AbilityGroupId = ((RedirectAbilityStartEffect)source).AbilityGroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            AbilityGroupId = 0;
        }
    }
}
