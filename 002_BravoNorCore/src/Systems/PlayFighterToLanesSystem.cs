/*
 * Plays a fighter card into lanes when a PlayCardEffect targets a fighter and every selected
 * target is a lane. The card is taken out of the hand that holds it and placed into each selected
 * lane through LaneModifier. It may be turned face down, and then a PlayCardToLanesRecord is
 * written with the hand, lanes, order and face-down state. PlayOneTimeEffectSystem listens for the
 * same effect type, so the card-type check decides which system acts.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class PlayFighterToLanesSystem : EffectSystem
    {
        [Inject] public HandModifier HandModifier { private get; set; }
        [Inject] public LaneModifier LaneModifier { private get; set; }
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
        [Inject] public PlayCardHelper PlayCardHelper { private get; set; }

        
        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlayCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(PlayCardEffect effect)
        {
            // Both conditions must hold, so a non-fighter, or a play onto any target that is not a
            // lane, is left to other handlers.
            if (CardTypeUtils.IsFighterCard(effect.TargetId) && IsPlayingToLane(effect))
            {
                PlayFighterCardFromPlayEffect(effect);
            }
        }

        /// <summary>
        /// Returns true when SelectedTargetIds is empty, since the loop never runs and no target
        /// can fail the Lane check.
        /// </summary>
        private bool IsPlayingToLane(PlayCardEffect playEffect)
        {
            foreach (int targetId in playEffect.SelectedTargetIds)
            {
                if (!Model.GetEntityById(targetId).HasComponent<Lane>())
                {
                    return false;
                }
            }

            return true;
        }

        private void PlayFighterCardFromPlayEffect(PlayCardEffect playEffect)
        {
            Entity card = Model.GetEntityById(playEffect.TargetId);
            // The hand is looked up before RemoveCard so that its id is still available for the
            // record written below.
            int handId = card.GetContainingHandId();
            Entity hand = Model.GetEntityById(handId);
            HandModifier.RemoveCard(hand, card);
            int laneOrderIndex = AddFighterToTargets(playEffect, card);
            bool isFaceDown = PlayCardHelper.TryToMakeCardFaceDown(card);
            PlayCardToLanesRecord record = History.AddRecord<PlayCardToLanesRecord>();
            record.CardId = card.Id;
            record.HandId = hand.Id;
            record.OrderInLane = laneOrderIndex;
            record.IsFaceDown = isFaceDown;
            record.LaneIds.AddRange(playEffect.SelectedTargetIds);
        }

        /// <summary>
        /// Plays the card into every selected lane in turn and returns the order index from the
        /// last one. With no targets it returns -1, and that value then lands in the record's
        /// OrderInLane.
        /// </summary>
        private int AddFighterToTargets(PlayCardEffect playEffect, Entity card)
        {
            int laneOrder = -1;
            foreach (int laneId in playEffect.SelectedTargetIds)
            {
                laneOrder = PlayFighterInLane(playEffect, laneId, card);
            }
            return laneOrder;
        }

        private int PlayFighterInLane(PlayCardEffect playEffect, int laneId, Entity card)
        {
            var targetData = new LanePlacementData()
            {
                LaneId = laneId,
                CardId = card.Id,
                PlayerId = playEffect.PlayerId,
                OrderInLane = playEffect.OrderInTargetLocation
            };
            return LaneModifier.PlayCardInLane(targetData);
        }

    }
}
