/*
 * Lets a player end their superblock phase. The head of the effect queue must be a superblock
 * blocking effect, and only that effect's target player may end it. Any other player, or any other
 * head effect, gets a failure. On success the blocking effect is resolved, and two effects are
 * queued after the current group: one that keeps the drawn card for that player, then one that
 * ends the phase. The queue is processed and success is dispatched.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
	public class LocalEndSuperblockService : BaseService, EndSuperblockService
	{
		[Inject]
		public EffectCollection Effects { private get; set; }

		[Inject]
		public InstanceManager InstanceManager { private get; set; }

		[Inject]
		public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }
		
		public override void Process(Play play)
		{
			var playerSuperBlockEffect = Effects.Peek() as SuperblockPhaseBlockingEffect;

			if (playerSuperBlockEffect == null)
			{
				DispatchFailureDelegate(ServiceFailure.NotInSuperblockPhase);
				return;
			}

			if (play.PlayerId != playerSuperBlockEffect.TargetId)
			{
				DispatchFailureDelegate(ServiceFailure.OpponentOfTargetPlayerCannotHijackTargeting);
				return;
			}

			playerSuperBlockEffect.Resolve();

			AddKeepSuperblockCardEffect(playerSuperBlockEffect);
			AddSuperblockPhaseEndEffect(playerSuperBlockEffect);

			EffectCollectionProcessor.ProcessEffects(Effects);

			DispatchSuccessDelegate();
		}

		void AddKeepSuperblockCardEffect(SuperblockPhaseBlockingEffect playerSuperBlockEffect)
		{
			var keepSuperblockCardEffect = InstanceManager.Acquire<KeepSuperblockCardEffect>();
			keepSuperblockCardEffect.TargetId = playerSuperBlockEffect.TargetId;
			// The drawn card id is copied from the blocking effect, so the keep effect refers to
			// the same card the phase was offering.
			keepSuperblockCardEffect.DrawnCardId = playerSuperBlockEffect.DrawnCardId;
			Effects.AddAfterCurrentGroup(keepSuperblockCardEffect);
		}

		private void AddSuperblockPhaseEndEffect(Effect blockingEffect)
		{
			var superblockPhaseEnd = InstanceManager.Acquire<SuperblockPhaseEndEffect>();
			superblockPhaseEnd.TargetId = blockingEffect.TargetId;
			Effects.AddAfterCurrentGroup(superblockPhaseEnd);
		}
	}
}
