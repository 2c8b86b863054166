/*
 * Ends one player's mulligan while the mulligan blocking effect is at the head of the effect
 * queue. The play is rejected if that effect is not on top, or if the player has no Mulligan
 * component left. Otherwise an end-mulligan effect and a fresh blocking effect of the same runtime
 * type are queued after the current group. The old blocking effect is then resolved and the queue
 * processed. If no player still has a Mulligan component afterwards, a phase-end effect is queued
 * and the replacement blocker is also resolved, so the phase can close.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
	public class LocalEndMulliganService : BaseService, EndMulliganService
	{
		[Inject]
		public EffectCollection EffectCollection { private get; set; }

		[Inject]
		public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

		[Inject]
		public PlayerEntityFinder PlayerEntityFinder { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		public override void Process(Play play)
		{
			var blockingEffect = EffectCollection.Peek() as MulliganPhaseBlockingEffect;

			if (blockingEffect == null)
			{
				DispatchFailureDelegate(ServiceFailure.NoValidPendingEffect);
				return;
			}

			// A player whose Mulligan component is gone, having already ended their mulligan,
			// cannot end it again; this reuses the hijack failure code.
			if (!CanPlayerEndMulligan(play.PlayerId))
			{
				DispatchFailureDelegate(ServiceFailure.OpponentOfTargetPlayerCannotHijackTargeting);
				return;
			}

			SetPlayerEndedMulligan(play.PlayerId);

			// The replacement blocker is queued before the old one resolves, so the phase keeps
			// blocking while another player is still mulliganing.
			var newBlockingEffect = AddNewBlockingEffect(blockingEffect);

			ResolveBlockingEffect(blockingEffect);

			// This check runs only after the first processing pass, so it sees the state left by
			// the queued end-mulligan effect.
			if (ShouldEndMulliganPhase())
			{
				// The replacement blocker is resolved only after the phase-end effect is queued,
				// which lets the processing pass reach the phase end.
				var mulliganPhaseEndEffect = Instances.Acquire<MulliganPhaseEndEffect>(false);
				EffectCollection.AddAfterCurrentGroup(mulliganPhaseEndEffect);
				ResolveBlockingEffect(newBlockingEffect);
			}

			DispatchSuccessDelegate();
		}

		void ResolveBlockingEffect(MulliganPhaseBlockingEffect blockingEffect)
		{
			blockingEffect.Resolve();
			EffectCollectionProcessor.ProcessEffects(EffectCollection);
		}

		MulliganPhaseBlockingEffect AddNewBlockingEffect(MulliganPhaseBlockingEffect blockingEffect)
		{
			var newBlockingEffect = (MulliganPhaseBlockingEffect) Instances.Acquire(blockingEffect.GetType());
			EffectCollection.AddAfterCurrentGroup(newBlockingEffect);
			return newBlockingEffect;
		}

		bool CanPlayerEndMulligan(int playerId)
		{
			var mulligan = EntityModel.GetComponentByEntityId<Mulligan>(playerId);
			return mulligan != null;
		}

		void SetPlayerEndedMulligan(int playerId)
		{
			var endMulliganEffect = Instances.Acquire<EndMulliganEffect>();
			endMulliganEffect.TargetId = playerId;
			EffectCollection.AddAfterCurrentGroup(endMulliganEffect);
		}

		bool ShouldEndMulliganPhase()
		{
			return PlayerEntityFinder.FindPlayerEntitiesWithComponent(typeof(Mulligan)).Count == 0;
		}
	}
}
