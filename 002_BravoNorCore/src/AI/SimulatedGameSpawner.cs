/*
 * Builds and fills the injectors that AI simulations run in. CreateSimulation makes a fresh
 * injector that shares the outer cross-context binder and copies the shared AI values in. It then
 * adds the game bindings, using a config derived from the player's AI configuration and a seed
 * from the RNG provider, and adds the headless services last. CopyGameStateTo then deep-copies the
 * live entity model and effects into that injector's own instances.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Systems;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Performance;
using BravoNor.Engine.Queries;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.reflector.impl;

namespace BravoNor.Core.AI
{
	public class SimulatedGameSpawner
	{
		public static IInjector CreateSimulation(IInjector outerInjector, AiRngProvider rngProvider)
		{
			Injector simulatedInjector = SetupInjector(outerInjector);

			// This must run before ShouldPlayByTheBook, which reads the AiConfigurationFactory
			// that is copied in here.
			AiBinder.AddBindingsFromOuterInjector(outerInjector, simulatedInjector);

			bool shouldPlayByTheBook = ShouldPlayByTheBook(simulatedInjector);

			// When deck stripping is enabled for the PLAYER configuration, the draw and hero
			// blocking systems are swapped and unknown cards are stripped; the end-of-turn
			// blocking system is added in every case.
			SystemBindingConfig systemBindingConfig = new SystemBindingConfig
			{
				SwapDrawCardSystem = shouldPlayByTheBook,
				SwapHeroBlockingSystem = shouldPlayByTheBook,
				AddEndOfTurnBlockingSystem = true,
				StripUnknownCards = shouldPlayByTheBook,
				RngSeed = rngProvider.GetSeed()
			};
			GameBinder.AddConfiguredBindings(simulatedInjector, BuildExternalBindings(outerInjector), systemBindingConfig);

			AiBinder.AddHeadlessBindings(simulatedInjector);
			
			return simulatedInjector;
		}
		
		private static ExternalBindings BuildExternalBindings(IInjector outerInjector)
		{
			return new ExternalBindings
			{
				CardDataProvider = outerInjector.binder.GetInstance<CardDataProvider>()
			};
		}
		
		private static bool ShouldPlayByTheBook(IInjector injector)
		{
			// Returns false when there is no AiConfigurationFactory binding or no PLAYER
			// configuration.
			if (injector.binder.GetBinding<AiConfigurationFactory>() != null)
			{
				AiConfiguration difficultLevelConfig = injector.binder.GetInstance<AiConfigurationFactory>().GetAiConfigurationForFaction(FactionType.PLAYER);
				if (difficultLevelConfig != null && difficultLevelConfig.IsDeckStrippingEnabled())
				{
					return true;
				}
			}
			return false;
		}

		public static void CopyGameStateTo(IInjector simulationInjector, EntityModel originalEntityModel, EffectCollection originalEffectCollection)
		{
			InstanceManager simulationInstanceManager = simulationInjector.binder.GetInstance<InstanceManager>();
			EntityModelCopier modelCopier = simulationInjector.binder.GetInstance<EntityModelCopier>();
			EntityModel clonedModel = simulationInjector.binder.GetInstance<EntityModel>();
			// The copier writes into the simulation's existing EntityModel and is passed the
			// simulation's InstanceManager rather than the outer one.
			modelCopier.Copy(originalEntityModel, clonedModel, simulationInstanceManager);

			DeepCopyable clonedEffectCollection = simulationInjector.binder.GetInstance<EffectCollection>();
			clonedEffectCollection.DeepCopyFrom(originalEffectCollection, simulationInstanceManager);
		}
		
		public static Injector SetupInjector(IInjector outerInjector)
		{
			CrossContextInjectionBinder injectionBinder = new CrossContextInjectionBinder();
			ICrossContextInjectionBinder outerBinder = outerInjector.binder as ICrossContextInjectionBinder;
			if (outerBinder != null)
			{
				injectionBinder.CrossContextBinder = outerBinder.CrossContextBinder;
			}
			Injector simulatedInjector = new Injector
			{
				binder = injectionBinder, reflector = new ReflectionBinder(), factory = new InjectorFactory()
			};
			// Links the binder back to the injector that owns it, completing the two-way reference
			// before any binding is added.
			simulatedInjector.binder.injector = simulatedInjector;
			return simulatedInjector;
		}
	}
}
