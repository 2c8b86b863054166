/*
 * Decides how the AI answers a choose-target blocking effect. It asks TargetEntityFinder for valid
 * target ids, then enqueues an end turn when there are none, a direct selection when there is
 * exactly one, and for several a scoring descriptor holding one select-target action per target,
 * followed by an action that executes the best scored one.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.AI
{
	public class SimulateAndScoreAiSelectTargetStrategy : AiSelectTargetStrategy
	{
		[Inject]
		public AiContext AiContext { private get; set; }
		
		[Inject]
		public AiConfigurationFactory AiConfigurationFactory { private get; set; }
		
		[Inject]
		public EntityModel EntityModel { private get; set; }

		[Inject]
		public InstanceManager InstanceManager { private get; set; }

		[Inject]
		public TargetEntityFinder TargetFinder { private get; set; }

		public override void EnqueueActions(int playerId, ChooseTargetBlockingEffect blockingEffect, AiActionQueue actionQueue)
		{
			AiConfiguration aiConfiguration = AiConfigurationFactory.GetAiConfigurationForFaction(FactionUtils.GetFactionType(EntityModel, playerId));
			
			// The list is pooled and is returned at the end of the method on every branch; the
			// descriptors copy the target ids out of it before that.
			PoolableList<int> targets = TargetFinder.FindValidTargetsFromEffect(blockingEffect);
			
			// End turn if there are no targets to select, play them through simulation otherwise
			if (targets.Count == 0)
			{
				AiEndTurnActionDescriptor endTurnActionDescriptor = InstanceManager.Acquire<AiEndTurnActionDescriptor>(true);
				endTurnActionDescriptor.PlayerId = playerId;
				actionQueue.EnqueueAction(endTurnActionDescriptor);
			}
			else if (targets.Count == 1)
			{
				AiSelectTargetActionDescriptor aiSelectTargetActionDescriptor = InstanceManager.Acquire<AiSelectTargetActionDescriptor>(true);
				aiSelectTargetActionDescriptor.TargetId = targets[0];
				aiSelectTargetActionDescriptor.PlayerId = playerId;
				actionQueue.EnqueueAction(aiSelectTargetActionDescriptor);
			}
			else
			{
				AiScoreActionsAndStoreBestInContextDescriptor scoreStoreDescriptor = InstanceManager.Acquire<AiScoreActionsAndStoreBestInContextDescriptor>(true);
				scoreStoreDescriptor.PlayerId = playerId;
				// Only targeting is scored in these simulations; main and surprise phases fall
				// back to the runner's defaults.
				scoreStoreDescriptor.SimulateAndScoreMainPhase = false;
				scoreStoreDescriptor.SimulateAndScoreSurprisePhase = false;
				// Nested simulations keep scoring their own targeting only while the current depth
				// is below the configured limit; with a limit of 2, depth 1 still scores and depth
				// 2 does not.
				scoreStoreDescriptor.SimulateAndScoreTargeting = AiContext.GetSimulationDepth() < aiConfiguration.GetMaxSimulationDepthForScoredTargeting();
				scoreStoreDescriptor.NumTurnsToFinish = aiConfiguration.GetNumberOfTurnsToFinishBeforeScoringTargets();

				foreach (int target in targets)
				{
					AiSelectTargetActionDescriptor selectTarget = InstanceManager.Acquire<AiSelectTargetActionDescriptor>(true);
					selectTarget.TargetId = target;
					selectTarget.PlayerId = playerId;
					scoreStoreDescriptor.AddAction(selectTarget);
				}
				actionQueue.EnqueueAction(scoreStoreDescriptor);
				actionQueue.EnqueueAction(InstanceManager.Acquire<AiExecuteBestScoredActionDescriptor>(true));
			}
			InstanceManager.Return(targets);
		}
	}
}
