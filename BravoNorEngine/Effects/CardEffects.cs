/*
 * Card movement, creation and targeting effects, each a direct Effect subclass. Every override
 * copies the base fields first, then casts source to its own type, so DeepCopyFrom must get an
 * effect of the same type or it throws InvalidCastException. Lists are cleared and refilled rather
 * than assigned, so a copy never shares a list with its source. HandleReturnToPool puts each field
 * back to its initializer value. Types with no body add no data and differ only by runtime type,
 * which is what EffectRouter matches handlers on.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Effects
{
    // TargetId is the card played.
    public class PlayCardEffect : Effect
    {
        public int PlayerId = -1;
        /// <summary>
        /// This list instance belongs to the effect; DeepCopyFrom and HandleReturnToPool empty it
        /// in place instead of replacing it.
        /// </summary>
        public List<int> SelectedTargetIds = new List<int>();
        public int OrderInTargetLocation;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (PlayCardEffect)source;
            PlayerId = other.PlayerId;
            // Clearing first makes the copy replace, not add to, whatever this list held.
            SelectedTargetIds.Clear();
            SelectedTargetIds.AddRange(other.SelectedTargetIds);
            OrderInTargetLocation = other.OrderInTargetLocation;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            PlayerId = -1;
            SelectedTargetIds.Clear();
            OrderInTargetLocation = 0;
        }
    }

    public class SelectTargetEffect : Effect
    {
        public TargetingPhase Phase;
        public int OrderInLane;
        /// <summary>
        /// Reachable only through AddTarget and GetTargetsAsList, and copied by value in
        /// DeepCopyFrom.
        /// </summary>
        private readonly List<int> targetIds = new List<int>();

        public void AddTarget(int targetId)
        {
            targetIds.Add(targetId);
        }

        /// <summary>
        /// Returns the live list, not a copy: whatever the caller adds or removes changes this
        /// effect's targets.
        /// </summary>
        public List<int> GetTargetsAsList()
        {
            return targetIds;
        }

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (SelectTargetEffect)source;
            Phase = other.Phase;
            OrderInLane = other.OrderInLane;
            targetIds.Clear();
            targetIds.AddRange(other.targetIds);
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            Phase = TargetingPhase.Primary;
            OrderInLane = 0;
            targetIds.Clear();
        }
    }

    /// <summary>
    /// Carries only the base fields; handlers tell it apart by its exact runtime type.
    /// </summary>
    public class CanPlayFighterInSurprisePhaseEffect : Effect
    {
    }

    public class RevealEffect : Effect
    {
    }

    // SecondaryTargetId is the destination lane.
    public class MoveCardToLanesEffect : Effect
    {
        /// <summary>
        /// Zero after a reset, the same as a new instance.
        /// </summary>
        public int OrderInLane;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            // The source must be a MoveCardToLanesEffect, or the cast throws.
            OrderInLane = ((MoveCardToLanesEffect)source).OrderInLane;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            OrderInLane = 0;
        }
    }

    public class ReturnToHandFromPlayEffect : Effect
    {
    }

    public class DiscardFromPlayEffect : Effect
    {
    }

    public class MoveToDiscardPileEffect : Effect
    {
        /// <summary>
        /// -1 when no discard pile is set, both on a new instance and after a reset.
        /// </summary>
        public int DiscardPileId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            DiscardPileId = ((MoveToDiscardPileEffect)source).DiscardPileId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DiscardPileId = -1;
        }
    }

    public class DiscardFromDeckEffect : Effect
    {
        /// <summary>
        /// Both ids start and reset at -1, like the base id fields.
        /// </summary>
        public int DeckId = -1;
        public int DiscardPileId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DiscardFromDeckEffect)source;
            DeckId = other.DeckId;
            DiscardPileId = other.DiscardPileId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DeckId = -1;
            DiscardPileId = -1;
        }
    }

    public class DiscardSuperpowerCardEffect : Effect
    {
        /// <summary>
        /// Both ids start and reset at -1.
        /// </summary>
        public int SuperpowerPoolId = -1;
        public int DiscardPileId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DiscardSuperpowerCardEffect)source;
            SuperpowerPoolId = other.SuperpowerPoolId;
            DiscardPileId = other.DiscardPileId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            SuperpowerPoolId = -1;
            DiscardPileId = -1;
        }
    }

    // TargetId is the lane the card is created in.
    public class CreateCardEffect : Effect
    {
        /// <summary>
        /// Resets to 0 rather than -1, unlike the id fields.
        /// </summary>
        public int CardGuid;
        public bool ForceFaceDown;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (CreateCardEffect)source;
            CardGuid = other.CardGuid;
            ForceFaceDown = other.ForceFaceDown;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            CardGuid = 0;
            ForceFaceDown = false;
        }
    }

    public class CreateCardFromSubsetEffect : Effect
    {
        /// <summary>
        /// Strings are copied by reference; they cannot change, so the source and its copy still
        /// behave independently.
        /// </summary>
        public string Subset;
        public bool ForceFaceDown;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (CreateCardFromSubsetEffect)source;
            Subset = other.Subset;
            ForceFaceDown = other.ForceFaceDown;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            Subset = null;
            ForceFaceDown = false;
        }
    }

    /// <summary>
    /// No fields of its own; handlers registered for CreateCardEffect do not receive it, because
    /// routing compares exact types.
    /// </summary>
    public class CreatedCardEffect : Effect
    {
    }

    // TargetId is the player whose deck receives the cards.
    public class CreateCardInDeckEffect : Effect
    {
        /// <summary>
        /// All three fields reset to the values a new instance has, with DeckPosition going back to
        /// Top.
        /// </summary>
        public int AmountToCreate;
        public int CardGuid;
        public DeckPosition DeckPosition;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (CreateCardInDeckEffect)source;
            AmountToCreate = other.AmountToCreate;
            CardGuid = other.CardGuid;
            DeckPosition = other.DeckPosition;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            AmountToCreate = 0;
            CardGuid = 0;
            DeckPosition = DeckPosition.Top;
        }
    }

    public class TransformIntoCardFromSubsetEffect : Effect
    {
        /// <summary>
        /// The only extra field; null after a reset.
        /// </summary>
        public string Subset;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            Subset = ((TransformIntoCardFromSubsetEffect)source).Subset;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            Subset = null;
        }
    }

    /// <summary>
    /// No fields of its own; routing matches this exact type, not
    /// TransformIntoCardFromSubsetEffect.
    /// </summary>
    public class TransformedCardEffect : Effect
    {
    }

    public class TurnIntoGravestoneEffect : Effect
    {
    }

    /// <summary>
    /// Carries only the base fields.
    /// </summary>
    public class ShuffleGravestonesEffect : Effect
    {
    }
}
