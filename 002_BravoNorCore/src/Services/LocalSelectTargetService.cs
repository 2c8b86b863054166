/*
 * Applies a player's target choice to the ChooseTargetBlockingEffect at the front of the effect
 * collection. CanProcessEffectForParameters validates the front effect, the player and the target
 * against TargetEntityFinder. On success the blocking effect is resolved and followed by a
 * SelectTargetEffect that carries its identity, phase, data and context plus the chosen target,
 * and the processor runs.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    public class LocalSelectTargetService : BaseService, SelectTargetService
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        /// <summary>
        /// The getter is protected so subclasses can reach the finder.
        /// </summary>
        [Inject]
        public TargetEntityFinder Finder { protected get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        public override void Process(Play play)
        {
            // Only the first target is used, and the play must carry at least one.
            var targetId = play.Targets[0];
            var effect = Effects.Peek();
            var failure = CanProcessEffectForParameters(effect, play.PlayerId, targetId);

            if (failure != ServiceFailure.None)
            {
                DispatchFailureDelegate(failure);
                return;
            }

            var chooseTargetEffect = (ChooseTargetBlockingEffect) effect;
            chooseTargetEffect.Resolve();
            AddSelectTargetEffect(targetId, chooseTargetEffect, play.OrderInTargetLocation);
            EffectCollectionProcessor.ProcessEffects(Effects);

            DispatchSuccessDelegate();
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. For example, if the front effect
        /// targets player 2 and the play comes from player 1, the result is PlayerMismatch even
        /// when the target would be valid. A target id missing from the finder's list gives
        /// InvalidTarget.
        /// </summary>
        private ServiceFailure CanProcessEffectForParameters(
            Effect frontEffect,
            int playerId,
            int targetId
        )
        {
            var effect = frontEffect as ChooseTargetBlockingEffect;
            if (effect == null)
            {
                return ServiceFailure.WrongEffect;
            }

            if (effect.TargetId != playerId)
            {
                return ServiceFailure.PlayerMismatch;
            }

            var validTargets = Finder.FindValidTargetsFromEffect(effect);
            if (!validTargets.Contains(targetId))
            {
                return ServiceFailure.InvalidTarget;
            }

            return ServiceFailure.None;
        }

        private void AddSelectTargetEffect(
            int targetId,
            ChooseTargetBlockingEffect blockingEffect,
            int orderInLane
        )
        {
            var selectTargetEffect = Instances.Acquire<SelectTargetEffect>();
            selectTargetEffect.EffectEntityId = blockingEffect.EffectEntityId;
            selectTargetEffect.SourceId = blockingEffect.SourceId;
            // TargetId stays the choosing player, as on the blocking effect; the chosen entity is
            // added separately through AddTarget.
            selectTargetEffect.TargetId = blockingEffect.TargetId;
            selectTargetEffect.Phase = blockingEffect.Phase;
            // OrderInLane comes from play.OrderInTargetLocation, not from the blocking effect.
            selectTargetEffect.OrderInLane = orderInLane;
            selectTargetEffect.Data.CopyFrom(blockingEffect.Data);
            selectTargetEffect.Context.CopyFrom(blockingEffect.Context);
            selectTargetEffect.AddTarget(targetId);

            Effects.AddAfterCurrentGroup(selectTargetEffect);
        }
    }
}
