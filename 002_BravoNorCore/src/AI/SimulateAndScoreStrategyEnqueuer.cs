using System;
using System.Collections.Generic;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI
{
	public class SimulateAndScoreStrategyEnqueuer 
	{
		[Inject]
		public GameStateUtils GameStateUtils { private get; set; }
		
		[Inject]
		public AiContext AiContext { private get; set; }
		
		[Inject]
		public AiConfigurationFactory AiConfigurationFactory { private get; set; }
		
		[Inject]
		public InstanceManager InstanceManager { private get; set; }
		
		[Inject]
		public EntityModel EntityModel { private get; set; }
		
		[Inject]
		public RandomStrategyEnqueuer RandomStrategyEnqueuer { private get; set; }
		
		public virtual void EnqueueAiActions<EndActionDescriptorType, PlayActionDescriptorType>(int playerId, AiActionQueue queue) where EndActionDescriptorType : AiActionDescriptor, EndTurnActionDescriptor where PlayActionDescriptorType : AiActionDescriptor, PlayCardActionDescriptor
		{
			AiConfiguration aiConfiguration = AiConfigurationFactory.GetAiConfigurationForFaction(FactionUtils.GetFactionType(EntityModel, playerId));

			// If simulation is disabled at this depth, do a random AI action
			if (aiConfiguration.GetMaxSimulationDepthForScoredPlays() < 0)
			{
				RandomStrategyEnqueuer.EnqueueAiActions<EndActionDescriptorType, PlayActionDescriptorType>(playerId, queue);
				return;
			}

			// If too many moves have already been made, enqueue an end turn
			if (AiContext.GetSimulationDepth() > 0 && AiContext.MovesMadeSoFar >= aiConfiguration.GetMaxPlaysToLookAhead())
			{
				EndActionDescriptorType endTurnDescriptor = InstanceManager.Acquire<EndActionDescriptorType>(true);
				endTurnDescriptor.PlayerId = playerId;
				queue.EnqueueAction(endTurnDescriptor);
				return;
			}

			// Otherwise, get the valid plays, and determine what to do, one of:
			// End turn, if there are no valid plays
			// Enqueue an action that simulates all possible plays and picks the best one (recursively)
			PoolableList<Play> validPlays = GameStateUtils.GetValidPlays(playerId);
			if (validPlays.Count == 0)
			{
				EndActionDescriptorType endTurnDescriptor = InstanceManager.Acquire<EndActionDescriptorType>(true);
				endTurnDescriptor.PlayerId = playerId;
				queue.EnqueueAction(endTurnDescriptor);
			}
			else
			{
				AiScoreActionsAndStoreBestInContextDescriptor scoreStoreDescriptor = InstanceManager.Acquire<AiScoreActionsAndStoreBestInContextDescriptor>(true);
				scoreStoreDescriptor.PlayerId = playerId;
				scoreStoreDescriptor.SimulateAndScoreMainPhase = AiContext.GetSimulationDepth() < aiConfiguration.GetMaxSimulationDepthForScoredPlays();
				scoreStoreDescriptor.SimulateAndScoreSurprisePhase = AiContext.GetSimulationDepth() < aiConfiguration.GetMaxSimulationDepthForScoredPlays();
				scoreStoreDescriptor.SimulateAndScoreTargeting = AiContext.GetSimulationDepth() < aiConfiguration.GetMaxSimulationDepthForScoredTargeting();
				scoreStoreDescriptor.NumTurnsToFinish = aiConfiguration.GetNumberOfTurnsToFinishBeforeScoringPlays();

				// Remove unwanted plays -- straight duplicates and colocated different in targeted order
				RemoveUnwantedPlays(validPlays);

				RemoveRedundantPlays(validPlays);

				foreach (Play play in validPlays)
				{
					PlayActionDescriptorType playDescriptor = InstanceManager.Acquire<PlayActionDescriptorType>(true);
					playDescriptor.Play = play;
					scoreStoreDescriptor.AddAction(playDescriptor);
				}
				EndActionDescriptorType endTurnForScoreDescriptor = InstanceManager.Acquire<EndActionDescriptorType>(true);
				endTurnForScoreDescriptor.PlayerId = playerId;
				scoreStoreDescriptor.AddAction(endTurnForScoreDescriptor);

				queue.EnqueueAction(scoreStoreDescriptor);
				queue.EnqueueAction(InstanceManager.Acquire<AiExecuteBestScoredActionDescriptor>(true));
			}
			InstanceManager.Return(validPlays);
		}
		
		private void RemoveUnwantedPlays(List<Play> plays)
		{
			HashSet<int> unwantedIndicies = new HashSet<int>();
			for (int i = 0; i < plays.Count; i++)
			{
				Play play = plays[i];
				for (int j = i + 1; j < plays.Count; j++)
				{
					Play comparePlay = plays[j];
					
					// First check if they have the same card, and target(s), since those are the main things to check
					bool basePropertiesEqual = comparePlay.CardId == play.CardId &&
					                           play.Targets.Count == comparePlay.Targets.Count &&
					                           play.Targets.TrueForAll(targetId => comparePlay.Targets.Contains(targetId));

					if (basePropertiesEqual)
					{
						// Keep the first play if its order in target location fits whether the card is created in front,
						// otherwise keep the later one.
						bool createsInFront = EntityModel.GetComponentByEntityId<CreateInFront>(play.CardId) != null;
						
						bool match = play.OrderInTargetLocation == (createsInFront ? 0 : 1);

						unwantedIndicies.Add(match ? j : i);
					}
				}
			}

			// Indicies will be visited ascending, remove descending otherwise problems.
			for (int i = plays.Count - 1; i >= 0; i--)
			{
				if (unwantedIndicies.Contains(i))
				{
					InstanceManager.Return(plays[i]);
					plays.RemoveAt(i);
				}
			}
		}

		private void RemoveRedundantPlays(List<Play> plays)
		{
			// Loop through the plays and compare each to the later plays; if a later play uses a card
			// with the same GUID and targets the same locations, return it to the pool and remove it.
			for (int i = 0; i < plays.Count; i++)
			{
				Play play = plays[i];
				int playGuid = EntityModel.GetComponentByEntityId<BravoNor.Engine.Components.Card>(play.CardId).Guid;
				for (int j = plays.Count - 1; j > i; j--)
				{
					Play comparePlay = plays[j];
					int comparePlayGuid = EntityModel.GetComponentByEntityId<BravoNor.Engine.Components.Card>(comparePlay.CardId).Guid;
					
					// First check if they have the same card, and target(s), since those are the main things to check
					bool sameCard = playGuid == comparePlayGuid;
					bool sameLocations = CompareLocations(play, comparePlay);

					if (sameCard && sameLocations)
					{
						// They are the same card and location(s), remove the latter play
						InstanceManager.Return(comparePlay);
						plays.RemoveAt(j);
					}
				}
			}
		}
		
		private bool CompareLocations(Play play, Play comparePlay)
		{
			return play.Targets.Count == comparePlay.Targets.Count && 
			       play.OrderInTargetLocation == comparePlay.OrderInTargetLocation && 
			       play.Targets.TrueForAll(targetId => comparePlay.Targets.Contains(targetId));
		}
	}
}
