/*
 * Forcibly advances whatever is blocking a player by handing a synthetic play to the matching
 * local service. Main and surprise phases go to the end-turn service, superblock to the
 * end-superblock service, target choice to random target selection, and mulligan to the
 * end-mulligan service. Any other head effect fails. Before each hand-off, a subscription routes
 * that service's outcome back here. Main-phase and mulligan outcomes are forwarded as they are.
 * After a successful interrupt phase, the new head effect is examined and may be ended in turn, so
 * several phases can be skipped in one request.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	public class LocalForceEndTurnService : BaseService, ForceEndTurnService
	{
		/// <summary>
		/// Per-request state, set in Process and read by the result handlers when the delegated
		/// service reports back.
		/// </summary>
		int PlayerId;
		/// <summary>
		/// True when the player's entity held a TurnTimer at request time; it decides whether
		/// ending an interrupt phase carries on into ending the turn.
		/// </summary>
		bool EndingDuringPlayersTurn;

		[Inject(PvpContextKey.LocalService)]
		public EndTurnService EndTurnService { private get; set; }

		[Inject(PvpContextKey.LocalService)]
		public EndSuperblockService EndSuperblockService { private get; set; }

		[Inject(PvpContextKey.LocalService)]
		public SelectRandomTargetService SelectRandomTargetService { private get; set; }

		[Inject(PvpContextKey.LocalService)]
		public EndMulliganService EndMulliganService { private get; set; }

		[Inject]
		public EffectCollection Effects { private get; set; }

		[Inject]
		public EntityModel Model { private get; set; }

		public override void Process(Play play)
		{
			// Both fields must be set before TryEndTurn runs, because the handlers it subscribes
			// read them.
			PlayerId = play.PlayerId;
			var playerEntity = Model.GetEntityById(PlayerId);
			EndingDuringPlayersTurn = playerEntity.HasComponent<TurnTimer>();
			var blockingEffect = Effects.Peek();

			if (!TryEndTurn(blockingEffect))
			{
				DispatchFailureDelegate(ServiceFailure.BlockingEffectCannotBeForcefullyAdvanced);
			}
		}

		/// <summary>
		/// Returns false for any head effect of another type, without subscribing or calling a
		/// service.
		/// </summary>
		bool TryEndTurn(Effect blockingEffect)
		{
			if (IsMainPhaseEffect(blockingEffect))
			{
				EndMainPhase();
			}
			else if (blockingEffect is SuperblockPhaseBlockingEffect)
			{
				EndSuperblockPhase();
			}
			else if (blockingEffect is ChooseTargetBlockingEffect)
			{
				EndTargetingPhase();
			}
			else if (blockingEffect is MulliganPhaseBlockingEffect)
			{
				EndMulligan();
			}
			else
			{
				return false;
			}

			return true;
		}

		void EndMulligan()
		{
			// Mulligan uses the main-phase handlers, so its result is forwarded directly with no
			// follow-up step.
			HookIntoMainPhaseEndService(EndMulliganService);
			EndMulliganService.Process(new Play
			{
				Type = PlayType.EndMulligan,
				PlayerId = PlayerId
			});
		}

		void EndMainPhase()
		{
			HookIntoMainPhaseEndService(EndTurnService);

			EndTurnService.Process(new Play
			{
				Type = PlayType.EndMainPhase,
				PlayerId = PlayerId
			});
		}

		void EndSuperblockPhase()
		{
			HookIntoInterruptPhaseEndService(EndSuperblockService);

			EndSuperblockService.Process(new Play
			{
				Type = PlayType.EndSuperblockPhase,
				PlayerId = PlayerId
			});
		}

		void EndTargetingPhase()
		{
			HookIntoInterruptPhaseEndService(SelectRandomTargetService);

			SelectRandomTargetService.Process(new Play
			{
				Type = PlayType.SelectRandomTarget,
				PlayerId = PlayerId
			});
		}

		void HookIntoMainPhaseEndService(Service service)
		{
			// Success and failure are simply forwarded as this service's own result.
			new ServiceSubscription().Subscribe(service, HandleEndMainPhaseSuccess, HandleEndMainPhaseFailure);
		}

		void HookIntoInterruptPhaseEndService(Service service)
		{
			new ServiceSubscription().Subscribe(service, HandleEndInterruptPhaseSuccess, HandleEndInterruptPhaseFailure);
		}

		static bool IsMainPhaseEffect(Effect blockingEffect)
		{
			return blockingEffect is MainPhaseBlockingEffect || blockingEffect is SurprisePhaseBlockingEffect;
		}

		/// <summary>
		/// Runs after a superblock or targeting phase ends. If the new head effect targets someone
		/// else, the forced action stops with success.
		/// </summary>
		void HandleEndInterruptPhaseSuccess()
		{
			var blockingEffect = Effects.Peek();

			if (PlayerId != blockingEffect.TargetId)
			{
				DispatchSuccessDelegate();
				return;
			}

			EndPlayersTurnAfterInterruptEnded(blockingEffect);
		}

		/// <summary>
		/// Example: the player whose turn it is gets forced during a superblock phase; if the next
		/// head effect is their main phase, TryEndTurn ends the turn too. A player without a
		/// TurnTimer stops after the interrupt.
		/// </summary>
		void EndPlayersTurnAfterInterruptEnded(Effect blockingEffect)
		{
			if (EndingDuringPlayersTurn)
			{
				// An unhandled new head effect still counts as success, because the interrupt
				// itself was ended.
				if (!TryEndTurn(blockingEffect)) DispatchSuccessDelegate();
			}
			else
			{
				DispatchSuccessDelegate();
			}
		}


		void HandleEndInterruptPhaseFailure(ServiceFailure failure)
		{
			DispatchFailureDelegate(failure);
		}

		void HandleEndMainPhaseSuccess()
		{
			DispatchSuccessDelegate();
		}

		void HandleEndMainPhaseFailure(ServiceFailure serviceFailure)
		{
			DispatchFailureDelegate(serviceFailure);
		}
	}
}
