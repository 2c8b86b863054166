/*
 * Registers the AI's bindings on a StrangeIoC injector in three groups: core AI bindings, headless
 * service replacements for simulated games, and values copied from an outer injector into a
 * simulation injector. Every binding here is either a singleton or a fixed value.
 * SimulatedGameSpawner calls the headless and copy methods while it builds a simulation.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Application;
using BravoNor.Core.Services;
using BravoNor.Engine.Performance;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI
{
	public class AiBinder
	{
		public static void AddBindings(IInjector injector)
		{
			// AI state that doesn't pass between simulations
			injector.binder.Bind<AiContext>().ToSingleton();

			// Value calculators used to score simulated game board states
			injector.binder.Bind<MulliganValueCalculator>().ToSingleton();
			injector.binder.Bind<BoardStateValueCalculator>().ToSingleton();
			injector.binder.Bind<LocalCardInHandValueCalculator>().ToSingleton();
			injector.binder.Bind<OpponentCardInHandValueCalculator>().ToSingleton();
			injector.binder.Bind<FighterValueCalculator>().ToSingleton();
			
			// Strategies
			injector.binder.Bind<SimulateAndScoreStrategyEnqueuer>().ToSingleton();
			injector.binder.Bind<RandomStrategyEnqueuer>().ToSingleton();
			injector.binder.Bind<SimulatedGameRunner>().ToSingleton();
			
			// AI overrides itself with manually configured strategies
			injector.binder.Bind<AiStrategyDecider>().To<ManuallyConfiguredAiStrategyDecider>().ToSingleton();
			
			// Default strategies
			injector.binder.Bind<AiMulliganPhaseStrategy>().To<FindCardAiMulliganPhaseStrategy>().ToSingleton();
			// Main and surprise strategies both bind to AiMainPhaseStrategy, so they are told
			// apart only by their MainPhaseStrategyKeys name; a consumer must ask for the named
			// binding to get the right one.
			injector.binder.Bind<AiMainPhaseStrategy>().To<SimulateAndScoreAiMainPhaseStrategy>().ToName(MainPhaseStrategyKeys.Main).ToSingleton();
			injector.binder.Bind<AiMainPhaseStrategy>().To<SimulateAndScoreAiSurprisePhaseStrategy>().ToName(MainPhaseStrategyKeys.Surprise).ToSingleton();
			injector.binder.Bind<AiSuperblockPhaseStrategy>().To<SimulateAndScoreAiSuperblockPhasePhaseStrategy>().ToSingleton();
			injector.binder.Bind<AiSelectTargetStrategy>().To<SimulateAndScoreAiSelectTargetStrategy>().ToSingleton();
			// Strategies available for manual configuration
			injector.binder.Bind<EndTurnAiMulliganPhaseStrategy>().ToSingleton();
			injector.binder.Bind<FindCardAiMulliganPhaseStrategy>().ToSingleton();
			injector.binder.Bind<EndTurnAiMainPhaseStrategy>().ToSingleton();
			injector.binder.Bind<PlayRandomCardOrEndTurnAiMainPhaseStrategy>().ToSingleton();
			injector.binder.Bind<SimulateAndScoreAiMainPhaseStrategy>().ToSingleton();
			injector.binder.Bind<SimulateAndScoreAiSurprisePhaseStrategy>().ToSingleton();
			injector.binder.Bind<KeepCardAiSuperblockPhasePhaseStrategy>().ToSingleton();
			injector.binder.Bind<SimulateAndScoreAiSuperblockPhasePhaseStrategy>().ToSingleton();
			injector.binder.Bind<SelectRandomTargetAiSelectTargetStrategy>().ToSingleton();
			injector.binder.Bind<SimulateAndScoreAiSelectTargetStrategy>().ToSingleton();
			injector.binder.Bind<AiActionExecutorFactory>().ToSingleton();
		}
		
		/// <summary>
		/// SimulateGameSpawner calls this after GameBinder.AddConfiguredBindings, so these service
		/// bindings are registered after the game's own.
		/// </summary>
		public static void AddHeadlessBindings(IInjector injector)
		{
			// Replace service bindings with bindings that do the same thing, but synchronously and without depending on visual elements
			injector.binder.Bind<PlayCardService>().To<LocalPlayCardService>().ToSingleton();
			injector.binder.Bind<EndTurnService>().To<LocalEndTurnService>().ToSingleton();
			injector.binder.Bind<PlaySuperblockCardService>().To<LocalPlaySuperblockCardService>().ToSingleton();
			injector.binder.Bind<EndSuperblockService>().To<LocalEndSuperblockService>().ToSingleton();
			injector.binder.Bind<SelectTargetService>().To<LocalSelectTargetService>().ToSingleton();
			injector.binder.Bind<MulliganService>().To<LocalMulliganService>().ToSingleton();
			injector.binder.Bind<EndMulliganService>().To<LocalEndMulliganService>().ToSingleton();
			injector.binder.Bind<PlayerBehaviorRunner>().To<AiPlayerBehaviorRunner>().ToSingleton(); // There are no visual elements to dismiss
		}
		
		/// <summary>
		/// Binds the outer instances as values, so a simulation shares the outer configuration,
		/// scoring values, performance tracker and RNG provider instead of building new ones.
		/// </summary>
		public static void AddBindingsFromOuterInjector(IInjector outerInjector, IInjector simulationInjector)
		{
			CopyBinding<AiConfigurationFactory>(outerInjector, simulationInjector);
			CopyBinding<AiGameStateScoringValues>(outerInjector, simulationInjector);
			CopyBinding<PerfTracker>(outerInjector, simulationInjector);
			CopyBinding<AiRngProvider>(outerInjector, simulationInjector);
		}

		/// <summary>
		/// Resolves T in the source injector at call time and binds that one instance as a value in
		/// the target, so the source must already be able to supply T.
		/// </summary>
		public static void CopyBinding<T>(IInjector fromInjector, IInjector toInjector)
		{
			toInjector.binder.Bind<T>().ToValue(fromInjector.binder.GetInstance<T>());
		}
	}
}
