/*
 * Effects for drawing, mulligans, shuffling and returning cards to a deck. Two types hold a
 * DrawAmount and name no source. Others name a single deck, subset or pool and a hand, and two of
 * those record a DrawnCardId that starts and resets at -1. Each override copies the base fields
 * first, then casts source to its own type, so a source of another type throws. Each reset returns
 * fields to their initializer values, so pooled instances match new ones.
 */
namespace BravoNor.Engine.Effects
{
    public class DrawCardEffect : Effect
    {
        public int DeckId = -1;
        public int HandId = -1;
        /// <summary>
        /// -1 until a card id is stored here, and back to -1 on return to the pool.
        /// </summary>
        public int DrawnCardId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DrawCardEffect)source;
            DeckId = other.DeckId;
            HandId = other.HandId;
            // Copied like the other ids, so a clone keeps whichever card the source recorded.
            DrawnCardId = other.DrawnCardId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DeckId = -1;
            HandId = -1;
            DrawnCardId = -1;
        }
    }

    public class DrawCardAbilityEffect : Effect
    {
        /// <summary>
        /// Zero on a new or reset instance.
        /// </summary>
        public int DrawAmount;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            DrawAmount = ((DrawCardAbilityEffect)source).DrawAmount;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DrawAmount = 0;
        }
    }

    public class DrawCardFromSubsetAbilityEffect : Effect
    {
        public int DrawAmount;
        /// <summary>
        /// Copied by reference; null after a reset.
        /// </summary>
        public string Subset;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DrawCardFromSubsetAbilityEffect)source;
            DrawAmount = other.DrawAmount;
            Subset = other.Subset;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DrawAmount = 0;
            Subset = null;
        }
    }

    public class DrawCardFromSubsetEffect : Effect
    {
        public int HandId = -1;
        public string Subset;
        /// <summary>
        /// Starts and resets at -1, as in DrawCardEffect.
        /// </summary>
        public int DrawnCardId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DrawCardFromSubsetEffect)source;
            HandId = other.HandId;
            Subset = other.Subset;
            DrawnCardId = other.DrawnCardId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            HandId = -1;
            Subset = null;
            DrawnCardId = -1;
        }
    }

    public class DrawCardFromSuperpowerPoolEffect : Effect
    {
        /// <summary>
        /// Both ids start and reset at -1.
        /// </summary>
        public int SuperpowerPoolId = -1;
        public int HandId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DrawCardFromSuperpowerPoolEffect)source;
            SuperpowerPoolId = other.SuperpowerPoolId;
            HandId = other.HandId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            SuperpowerPoolId = -1;
            HandId = -1;
        }
    }

    // TargetId is the hand whose cards are the opening draw.
    public class MarkInitialDrawEffect : Effect
    {
    }

    public class ShuffleCardPoolEffect : Effect
    {
    }

    /// <summary>
    /// MulliganEffect and EndMulliganEffect carry only the base fields and are told apart by
    /// runtime type alone.
    /// </summary>
    public class MulliganEffect : Effect
    {
    }

    public class EndMulliganEffect : Effect
    {
    }

    public class ReturnCardToPlayersDeckEffect : Effect
    {
        public DeckPosition DeckPosition;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            DeckPosition = ((ReturnCardToPlayersDeckEffect)source).DeckPosition;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            // Top is the reset value, as in CreateCardInDeckEffect.
            DeckPosition = DeckPosition.Top;
        }
    }

    public class PlaySuperblockCardEffect : Effect
    {
    }

    public class KeepSuperblockCardEffect : Effect
    {
        /// <summary>
        /// Handled like SuperblockPhaseBlockingEffect.DrawnCardId: copied from the source and reset
        /// to -1.
        /// </summary>
        public int DrawnCardId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            DrawnCardId = ((KeepSuperblockCardEffect)source).DrawnCardId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DrawnCardId = -1;
        }
    }
}
