/*
 * Plays a card locally. For a play that PlayCardHelper accepts, the card is played, the front
 * effect is resolved and followed by a phase-resume message and a new effect of the same type for
 * the same player, and the effect processor runs. A rejected play is reported with the reason
 * found by the injected FindFailure.
 */
using BravoNor.Engine.Effects;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Records;
using System;

namespace BravoNor.Core.Services
{
    public class LocalPlayCardService : BaseService, PlayCardService
    {
        [Inject]
        public PlayCardHelper PlayCardHelper { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        [Inject]
        public FindFailure Bloodhound { private get; set; }

        public override void Process(Play play)
        {
            if (PlayCardHelper.DetermineIfPlayIsValid(play))
            {
                PlayCardHelper.PlayCard(play);
                ResolveAndInsertBlockingEffect(play.PlayerId);

                EffectCollectionProcessor.ProcessEffects(Effects);
                DispatchSuccessDelegate();
                return;
            }

            // The failure reason comes from FindFailure, because the validity check returns only a
            // bool.
            var failure = Bloodhound.FindFailure();
            DispatchFailureDelegate(failure);
        }

        private void ResolveAndInsertBlockingEffect(int playerId)
        {
            // Read after PlayCard, so this is whatever sits at the front once the card has been
            // played.
            var frontEffect = Effects.Peek();
            frontEffect.Resolve();

            AddNextBlockingEffect(playerId, frontEffect.GetType());
        }


        private void AddNextBlockingEffect(int playerId, Type blockingEffectType)
        {
            var phaseResumeRecord = Instances.Acquire<GenericMessageEffect>();
            // Marks the message effect as carrying a PhaseResumeRecord. Both new effects go in
            // through one AddAfterCurrentGroup call, with the message first.
            phaseResumeRecord.RecordType = typeof(PhaseResumeRecord);

            // A new pooled instance of the resolved effect's runtime type, pointed at the playing
            // player, so the same kind of effect is queued for them again.
            Effect nextBlockingEffect = (Effect)Instances.Acquire(blockingEffectType);
            nextBlockingEffect.TargetId = playerId;

            Effects.AddAfterCurrentGroup(phaseResumeRecord, nextBlockingEffect);
        }
    }
}
