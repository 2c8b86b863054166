/*
 * Groups the steps a simulation goes through around an injector built by SimulatedGameSpawner:
 * copy the live game state in, set which strategies the simulated player uses, score the resulting
 * board, and clear the state for reuse. Every method is virtual and takes the simulation injector
 * as an argument, so one runner can serve any number of simulations.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Performance;
using BravoNor.Engine.Queries;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI
{
	public class SimulatedGameRunner
	{
		[Inject]
		public EntityFinder EntityFinder { private get; set; }
		
		public virtual void CopyGameStateTo(IInjector simulationInjector, EntityModel originalEntityModel, EffectCollection originalEffectCollection)
		{
			SimulatedGameSpawner.CopyGameStateTo(simulationInjector, originalEntityModel, originalEffectCollection);
		}
		
		public virtual void ConfigureSimulationStrategyDeciderForRecursion(IInjector simulatedInjector, int activePlayer, 
			bool simulateAndScoreMainPhase, bool simulateAndScoreSurprisePhase, bool simulateAndScoreTargeting)
		{
			// The cast requires AiStrategyDecider to be bound to
			// ManuallyConfiguredAiStrategyDecider, as AiBinder does. The defaults make every
			// player end turn, pick random targets and keep superblock cards unless overridden
			// below.
			ManuallyConfiguredAiStrategyDecider manualDecider = (ManuallyConfiguredAiStrategyDecider) simulatedInjector.binder.GetInstance<AiStrategyDecider>();
			manualDecider.SetDefaultMainPhaseStrategy(simulatedInjector.binder.GetInstance<EndTurnAiMainPhaseStrategy>());
			manualDecider.SetDefaultSelectTargetStrategy(simulatedInjector.binder.GetInstance<SelectRandomTargetAiSelectTargetStrategy>());
			manualDecider.SetDefaultSurprisePhaseStrategy(simulatedInjector.binder.GetInstance<EndTurnAiMainPhaseStrategy>());
			manualDecider.SetDefaultPlaySuperblockPhaseStrategy(simulatedInjector.binder.GetInstance<KeepCardAiSuperblockPhasePhaseStrategy>());

			// Main phase
			if (simulateAndScoreMainPhase)
			{
				manualDecider.SetMainPhaseStrategyForPlayer(activePlayer, simulatedInjector.binder.GetInstance<SimulateAndScoreAiMainPhaseStrategy>());
			}
			
			// Surprise phase
			if (simulateAndScoreSurprisePhase)
			{
				manualDecider.SetSurprisePhaseStrategyForPlayer(activePlayer, simulatedInjector.binder.GetInstance<SimulateAndScoreAiSurprisePhaseStrategy>());
			}

			// Superblock phase(s)
			if (simulateAndScoreMainPhase) // If there are no more main phases, don't play superblocks
			{
				// Tied to the main-phase flag, so superblock plays are scored only when further
				// main phases are scored.
				manualDecider.SetPlaySuperblockStrategyForPlayer(activePlayer, simulatedInjector.binder.GetInstance<SimulateAndScoreAiSuperblockPhasePhaseStrategy>());	
			}

			// Target selection
			if (simulateAndScoreTargeting)
			{
				manualDecider.SetSelectTargetStrategyForPlayer(activePlayer, simulatedInjector.binder.GetInstance<SimulateAndScoreAiSelectTargetStrategy>());
			}
		}
		
		public virtual void ClearSimulationStrategyDeciderOverrides(IInjector simulatedInjector)
		{
			((ManuallyConfiguredAiStrategyDecider)simulatedInjector.binder.GetInstance<AiStrategyDecider>()).ClearOverrides();
		}
		
		public virtual float ScoreGameState(IInjector simulatedInjector, int playerId)
		{
			EntityModel entityModel = simulatedInjector.binder.GetInstance<EntityModel>();
			// Uses the runner's own injected EntityFinder to find the opponent of playerId and
			// scores from playerId's side against the first result's id, so at least one opponent
			// must be found.
			OpponentQuery enemyQuery = simulatedInjector.binder.GetInstance<InstanceManager>().Acquire<OpponentQuery>(true);
			enemyQuery.SourcePlayerId = playerId;
			var enemyCharacter = EntityFinder.FindEntities(enemyQuery);
			return simulatedInjector.binder.GetInstance<BoardStateValueCalculator>()
				.CalculateBoardState(entityModel, playerId, enemyCharacter[0].Id);
		}

		/// <summary>
		/// Leaves the simulation injector with an empty model, effect collection and history, so
		/// CopyGameStateTo can fill it again for the next simulation.
		/// </summary>
		public virtual void ResetGameState(IInjector simulatedInjector)
		{
			// Clear completed simulations from existence
			simulatedInjector.binder.GetInstance<EntityModel>().Reset();
			simulatedInjector.binder.GetInstance<EffectCollection>().Reset();
			
			// Remove the history of the completed simulation
			simulatedInjector.binder.GetInstance<History>().RemoveAllRecords();
		}
	}
}
