/*
 * Plays a card during the superblock phase. For a valid play it queues a PlaySuperblockCardEffect
 * for the card and a SuperblockPhaseEndEffect. It then plays the card without PlayCardHelper's
 * state check, resolves the front effect and runs the processor. Invalid plays report the reason
 * found by FailFinder.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    public class LocalPlaySuperblockCardService : BaseService, PlaySuperblockCardService
    {
        [Inject]
        public PlayCardHelper PlayCardHelper { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public FindFailure FailFinder { private get; set; }


        public override void Process(Play play)
        {
            if (PlayCardHelper.DetermineIfPlayIsValid(play))
            {
                // The order matters. Both effects are queued before the card is played and before
                // the front effect is resolved, so the phase-end effect copies its target from the
                // front effect while that effect is still unresolved.
                AddChooseToPlayCardEffect(play.CardId);
                AddSuperblockPhaseEndEffect();
                PlayCardHelper.PlayCardWithoutCheckingState(play);
                ResolveCurrentBlockingEffect();


                EffectCollectionProcessor.ProcessEffects(Effects);
                DispatchSuccessDelegate();
                return;
            }

            var failure = FailFinder.FindFailure();
            DispatchFailureDelegate(failure);
        }

        private void AddSuperblockPhaseEndEffect()
        {
            // TargetId comes from the front effect, not from the play, so the phase end is
            // addressed to whoever that effect targets.
            var effect = Effects.Peek();
            var superblockPhaseEndCardEffect = Instances.Acquire<SuperblockPhaseEndEffect>();
            superblockPhaseEndCardEffect.TargetId = effect.TargetId;
            Effects.AddAfterCurrentGroup(superblockPhaseEndCardEffect);
        }

        private void AddChooseToPlayCardEffect(int cardId)
        {
            var playSuperblockCardEffect = Instances.Acquire<PlaySuperblockCardEffect>();
            playSuperblockCardEffect.TargetId = cardId;
            Effects.AddAfterCurrentGroup(playSuperblockCardEffect);
        }

        private void ResolveCurrentBlockingEffect()
        {
            // Peeks again after the card was played, so it resolves whatever is at the front at
            // that point.
            var effect = Effects.Peek();
            effect.Resolve();
        }
    }
}
