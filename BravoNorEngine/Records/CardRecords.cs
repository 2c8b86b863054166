/*
 * Log records for card movement: drawing, playing to lanes, one-time effects, superblocks, moving,
 * transforming, discarding and returning cards. Id fields start at -1 until they are set. Each
 * SetDataFromEffect first copies the source, target and effect-entity ids from the effect, then
 * the effect's own ids. On return to the pool, the base ids go back to -1 and list fields are
 * emptied; other fields keep their values until written again.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Records
{
    public class DrawCardRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;

        public void SetDataFromEffect(DrawCardEffect effect)
        {
            // Base ids are copied first, so the record names the effect's source and target as
            // well as the drawn card.
            SetDefaultIdsFromEffect(effect);
            CardId = effect.DrawnCardId;
            HandId = effect.HandId;
        }
    }

    public class DrawCardFromSuperpowerPoolRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;
        public int PlayerId = -1;
        public int PoolId = -1;
    }

    public class PlayCardToLanesRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;
        public int OrderInLane;
        public bool IsFaceDown;
        /// <summary>
        /// The lanes the card went into. The list is cleared rather than replaced when the record
        /// is pooled, so anyone still holding it sees it emptied.
        /// </summary>
        public List<int> LaneIds = new List<int>();

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            LaneIds.Clear();
        }
    }

    public class PlayOneTimeEffectRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;
        public List<int> TargetIds = new List<int>();

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            TargetIds.Clear();
        }
    }

    public class PlaySuperblockRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;
    }

    public class KeepSuperblockRecord : Record
    {
        public int CardId = -1;
        public int HandId = -1;
    }

    public class RevealRecord : Record
    {
    }

    public class CardMoveRecord : Record
    {
        public int LaneId = -1;
        public int OldLaneId = -1;
        public int OrderInLane;
    }

    public class ShuffleGravestoneRecord : Record
    {
        public int LaneId = -1;
        public int OldLaneId = -1;
        public int OrderInLane;
    }

    public class CreateCardInLaneRecord : Record
    {
        public int CardId = -1;
        public int OrderInLane;
        public bool IsFaceDown;
    }

    public class TransformIntoCardFromSubsetRecord : Record
    {
        public int LaneId = -1;
        public int CardId = -1;
        public int OrderInLane;
    }

    public class TurnIntoGravestoneRecord : Record
    {
        public EntityState CardState = new EntityState();

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            // A fresh EntityState replaces the old one instead of being cleared, so a snapshot
            // read before pooling stays as it was.
            CardState = new EntityState();
        }
    }

    public class CardResetRecord : Record
    {
        public int CardId = -1;
    }

    public class CardReturnedToPlayersDeckRecord : Record
    {
        public int CardId = -1;
        public int DeckId = -1;
    }

    public class DiscardFromPlayRecord : Record
    {
        public bool WasFaceDown;

        /// <summary>
        /// Whether the card was face down is passed in by the caller rather than read from the
        /// effect.
        /// </summary>
        public void SetDataFromEffect(DiscardFromPlayEffect effect, bool wasFaceDown)
        {
            SetDefaultIdsFromEffect(effect);
            WasFaceDown = wasFaceDown;
        }
    }

    public class DiscardFromDeckRecord : Record
    {
        public int DeckId = -1;
        public int DiscardPileId = -1;

        /// <summary>
        /// Copies the base ids, then the deck the card left and the pile it went to.
        /// </summary>
        public void SetDataFromEffect(DiscardFromDeckEffect effect)
        {
            SetDefaultIdsFromEffect(effect);
            DeckId = effect.DeckId;
            DiscardPileId = effect.DiscardPileId;
        }
    }

    public class DiscardSuperpowerCardRecord : Record
    {
        public int CardId = -1;
        public int SuperpowerPoolId = -1;
        public int DiscardPileId = -1;
    }
}
