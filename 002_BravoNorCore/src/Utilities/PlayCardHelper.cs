/*
 * Checks plays against the play-card validator and queues them as effects. Validation clears the
 * shared FailReasonModel and writes the validator's failures into it. Playing queues a
 * PlayCardEffect after the current effect group, optionally followed by state-check effects.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
    public class PlayCardHelper
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }
        [Inject] public ValidatorFactory ValidatorFactory { private get; set; }
        [Inject] public FailReasonModel FailReasonModel { private get; set; }

        /// <summary>
        /// Because FailureReasons is reset on every call, callers must read the reasons before
        /// validating again.
        /// </summary>
        public virtual bool DetermineIfPlayIsValid(Play play)
        {
            FailReasonModel.Reset();
            Validator validator = ValidatorFactory.CreatePlayCardValidator();
            bool isPlayValid = validator.Validate(play, FailReasonModel.FailureReasons);
            Instances.Return(validator);
            return isPlayValid;
        }

        /// <summary>
        /// Queues the card effect first and then state checks after the current group.
        /// PlayCardWithoutCheckingState skips the state checks.
        /// </summary>
        public virtual void PlayCard(Play play)
        {
            AddPlayCardEffect(play);
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }

        public virtual void PlayCardWithoutCheckingState(Play play)
        {
            AddPlayCardEffect(play);
        }

        /// <summary>
        /// Copies every field out of the play, so the Play can be returned once this returns. The
        /// effect targets the card itself, while the player's chosen targets go into
        /// SelectedTargetIds.
        /// </summary>
        private void AddPlayCardEffect(Play play)
        {
            PlayCardEffect playCardEffect = Instances.Acquire<PlayCardEffect>();
            playCardEffect.TargetId = play.CardId;
            playCardEffect.PlayerId = play.PlayerId;
            playCardEffect.SelectedTargetIds.AddRange(play.Targets);
            playCardEffect.OrderInTargetLocation = play.OrderInTargetLocation;

            Effects.AddAfterCurrentGroup(playCardEffect);
        }

        /// <summary>
        /// Returns whether the card was turned face down, which happens only for cards with
        /// PlaysFaceDown.
        /// </summary>
        public virtual bool TryToMakeCardFaceDown(Entity card)
        {
            if (card.HasComponent<PlaysFaceDown>())
            {
                card.AddComponent<FaceDown>();
                return true;
            }

            return false;
        }
    }
}
