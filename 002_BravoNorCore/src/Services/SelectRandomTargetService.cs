/*
 * Picks a target at random when a targeting phase must be forced. The valid targets of the current
 * effect are gathered, and an empty set fails. Otherwise one target is chosen by random index. A
 * pooled SelectTarget play carrying it is handed to the local select-target service, whose success
 * or failure is forwarded as this service's own result.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	public class SelectRandomTargetService : BaseService
	{
		[Inject(PvpContextKey.LocalService)]
		public SelectTargetService SelectTargetService { private get; set; }

		[Inject]
		public TargetEntityFinder TargetFinder { private get; set; }

		[Inject]
		public MtRandom Rng { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		public override void Process(Play play)
		{
			var validTargets = TargetFinder.FindValidTargetsFromCurrentEffect();

			if (validTargets.Count == 0)
			{
				DispatchFailureDelegate(ServiceFailure.CouldNotFindValidTarget);
				return;
			}

			SelectTargetFromList(play.PlayerId, validTargets);
		}

		void SelectTargetFromList(int playerId, System.Collections.Generic.IList<int> targets)
		{
			var index = Rng.Next(targets.Count);
			var target = targets[index];
			// The subscription is made before the inner Process call, so a result reported during
			// that call is not missed.
			SubscribeToService();

			SelectTarget(playerId, target);
		}

		void SelectTarget(int playerId, int target)
		{
			var selectTargetPlay = Instances.Acquire<Play>();
			selectTargetPlay.Type = PlayType.SelectTarget;
			selectTargetPlay.PlayerId = playerId;
			selectTargetPlay.Targets.Add(target);

			SelectTargetService.Process(selectTargetPlay);
			// The play goes back to the pool right after processing, so the inner service must not
			// keep a reference to it.
			Instances.Return(selectTargetPlay);
		}

		private void SubscribeToService()
		{
			new ServiceSubscription().Subscribe(SelectTargetService, DispatchSuccessDelegate, DispatchFailureDelegate);
		}
	}
}
