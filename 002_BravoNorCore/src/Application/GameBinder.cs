/*
 * Builds the full dependency-injection setup for a game session on a StrangeIoC injector.
 * AddBindings makes a SystemBindingConfig seeded from the clock and passes it to
 * AddConfiguredBindings, which callers can also call directly with their own config. The
 * configured path first registers engine singletons, deserializers, utility classes and the
 * external card data provider, then calls the other binders, ending with effect systems,
 * initializers and local services. Most types are bound as singletons, a few are bound to fixed
 * values, and a handful are bound without ToSingleton. AddTurnStructure is a separate public step
 * that adds turn phases.
 */
using strange.extensions.injector.api;
using BravoNor.Core.AI;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Application {
	public class GameBinder {

		public static void AddBindings (IInjector injector, ExternalBindings externalBindings) {
			// The seed comes from DateTime.Now.Ticks, a non-negative long, so the cast to ulong
			// keeps its value; two calls in the same tick get the same seed, otherwise seeds
			// differ on each call.
			var systemBindingConfig =
				new SystemBindingConfig () {
					RngSeed = (ulong)System.DateTime.Now.Ticks
				};
			AddConfiguredBindings (injector, externalBindings, systemBindingConfig);
		}

		/// <summary>
		/// Public so a caller can pass its own SystemBindingConfig, for example a fixed RngSeed or
		/// swapped systems, instead of the clock-seeded default.
		/// </summary>
		public static void AddConfiguredBindings(IInjector injector, ExternalBindings externalBindings, SystemBindingConfig systemBindingConfig)
		{
			// These four direct binding steps all run before the sub-binders below;
			// EffectSystemBinder injects its factory at once, so the types it depends on have to
			// be registered by then.
			AddEngineBindings (injector);
			AddSerializationBindings (injector);
			AddBindingDependencies (injector, systemBindingConfig);
			AddExternalBindings (injector, externalBindings);

			ConditionEvaluatorBinder.AddBindings (injector);
			new TurnStructureBinder (injector).AddBindings ();
			// The same config is passed to the entity model copier binder and, below, to the
			// effect system binder.
			EntityModelCopierBinder.BindEntityModelCopier (injector, systemBindingConfig);
			AiBinder.AddBindings (injector);
			EffectSystemBinder.AddBindings (injector, systemBindingConfig);
			InitializerBinder.AddBindings (injector);
			LocalServiceBinder.AddBindings (injector);
		}

		private static void AddExternalBindings(IInjector injector, ExternalBindings externalBindings) {
			// Binds the caller-supplied instance itself, so every consumer shares whatever
			// provider the host passed in ExternalBindings.
			injector.binder.Bind<CardDataProvider> ().ToValue (externalBindings.CardDataProvider);			
		}

		private static void AddSerializationBindings(IInjector injector) {
			DeserializationBinder.BindDeserializers (injector);
		}

		/// <summary>
		/// Not called from AddConfiguredBindings, which calls TurnStructureBinder.AddBindings
		/// instead; this path calls AddPhases and passes disableSurprises to the binder's
		/// constructor.
		/// </summary>
		public static void AddTurnStructure(IInjector injector, bool disableSurprises) {
			new TurnStructureBinder (injector, disableSurprises).AddPhases ();
		}

		private static void AddEngineBindings(IInjector injector) {
			// Binding the injector to itself lets injected classes receive the same IInjector that
			// built them.
			injector.binder.Bind<IInjector>().ToValue(injector);
			injector.binder.Bind<InstanceManager> ().ToSingleton ();
			injector.binder.Bind<EntityModel> ().ToSingleton ();
			injector.binder.Bind<EntityFinder> ().ToSingleton ();
			injector.binder.Bind<History> ().ToSingleton ();
			injector.binder.Bind<EffectRouter> ().ToSingleton ();
			injector.binder.Bind<EffectCollectionProcessor>().ToSingleton();
			// Requests for EffectCollection resolve to one shared EffectQueue instance.
			injector.binder.Bind<EffectCollection> ().To<EffectQueue> ().ToSingleton ();
		}

		/// <summary>
		/// Uses Bind&lt;T&gt;().ToSingleton() for one shared instance per injector,
		/// Bind&lt;A&gt;().To&lt;B&gt;().ToSingleton() for an abstraction served by a shared
		/// concrete type, and To&lt;T&gt;() alone where a fresh instance is made for each
		/// injection.
		/// </summary>
		private static void AddBindingDependencies(IInjector injector, SystemBindingConfig bindingConfig) {
			// Utilities
			injector.binder.Bind<LocationFinder>().ToSingleton();
			injector.binder.Bind<TriggerValidator>().ToSingleton();
			injector.binder.Bind<AdditionalTargetValidator>().ToSingleton();
			injector.binder.Bind<EffectSourceValiator> ().ToSingleton ();
			injector.binder.Bind<EffectTargetValidator> ().ToSingleton ();
			injector.binder.Bind<EffectEntityValidator> ().ToSingleton ();
			injector.binder.Bind<DeckDataFinder>().ToSingleton ();
			injector.binder.Bind<AttackCalculator>().ToSingleton();
			// HealthCalculator is served by ComponentHealthCalculator; changing the concrete type
			// here changes it for every consumer.
			injector.binder.Bind<HealthCalculator>().To<ComponentHealthCalculator>().ToSingleton();
			injector.binder.Bind<SunCountCalculator>().ToSingleton();
			injector.binder.Bind<SunCostCalculator>().ToSingleton();
			injector.binder.Bind<MultiplierCalculator> ().ToSingleton ();
			injector.binder.Bind<DeckModifier>().ToSingleton();
			injector.binder.Bind<SuperpowerPoolModifier>().ToSingleton();
			injector.binder.Bind<OrderedCardPoolUtils>().ToSingleton();
			injector.binder.Bind<HandModifier>().ToSingleton();
			injector.binder.Bind<LaneModifier>().ToSingleton();
			injector.binder.Bind<DiscardPileModifier>().ToSingleton();
			injector.binder.Bind<OneTimeEffectZoneModifier> ().ToSingleton ();
			injector.binder.Bind<CardInPlayDiscarder>().ToSingleton();
			injector.binder.Bind<DiscardPileRetriever>().ToSingleton();
			injector.binder.Bind<DeckRetriever>().ToSingleton();
			// One MtRandom built from the config seed is shared by every consumer, so the same
			// seed gives the same sequence of draws from it.
			injector.binder.Bind<MtRandom>().ToValue(new MtRandom(bindingConfig.RngSeed));
			injector.binder.Bind<SunCountIncrementor>().To<FixedSunCountIncrementor>().ToSingleton();
			injector.binder.Bind<CardResetter>().ToSingleton();
			injector.binder.Bind<AttackResetter>().ToSingleton();
			injector.binder.Bind<HealthResetter>().ToSingleton();
			injector.binder.Bind<SunCostResetter>().ToSingleton();
			injector.binder.Bind<GrantableAbilityResetter>().ToSingleton();
			injector.binder.Bind<MarkerComponentResetter>().ToSingleton();
			// Bound without ToSingleton, so each injection gets a new PlayerBuilder.
			injector.binder.Bind<PlayerBuilder>().To<PlayerBuilder>();
			injector.binder.Bind<PlayerFactory> ().ToSingleton ();
			injector.binder.Bind<PlayableLocationEntityFinder>().ToSingleton();
			injector.binder.Bind<PlayerEntityFinder> ().ToSingleton ();
			injector.binder.Bind<TargetEntityFinder>().ToSingleton();
			injector.binder.Bind<TriggeredEffectCollection>().ToSingleton();
			injector.binder.Bind<HeroBlockValidator>().ToSingleton();
			injector.binder.Bind<HeroBlockMeterModifier>().ToSingleton();
			injector.binder.Bind <MulliganValidator>().ToSingleton();
			injector.binder.Bind<TurnCountGetter>().ToSingleton();
			injector.binder.Bind<ScriptedPlayFinder>().ToSingleton();
			injector.binder.Bind<AiActionGenerator>().ToSingleton();
			injector.binder.Bind<AiActionQueue>().ToSingleton();
			injector.binder.Bind<EntityDestroyer>().ToSingleton();
			injector.binder.Bind<CreateCardValidator>().ToSingleton();
			injector.binder.Bind<CardFromSubsetFinder>().ToSingleton();
			injector.binder.Bind<DummyCardFactory>().ToSingleton();
			// A new EntityQueryContext per injection, as with the sorters, OpenLaneQuery and Clock
			// bound the same way below.
			injector.binder.Bind<EntityQueryContext>().To<EntityQueryContext>();
			injector.binder.Bind<PlayerSorter>().ToSingleton();
			injector.binder.Bind<LocationSorter>().ToSingleton();
			injector.binder.Bind<EffectByTargetSorter>().To<EffectByTargetSorter>();
			injector.binder.Bind<EffectEntityByIdSorter>().To<EffectEntityByIdSorter>();
			injector.binder.Bind<TriggeredEffectTargetScoper>().ToSingleton();
			injector.binder.Bind<TriggeredEffectTargetChooser>().ToSingleton();
			injector.binder.Bind<TriggeredEffectAdditionalTargetFinder>().ToSingleton();
			injector.binder.Bind<SecondaryTargetContextSetter>().ToSingleton();
			injector.binder.Bind<KillerRecorder>().ToSingleton();
			injector.binder.Bind<PlayBuilder>().ToSingleton();
			injector.binder.Bind<SuperBlockEffectCollection> ().ToSingleton ();
			injector.binder.Bind<TargetableFighterChecker> ().ToSingleton ();
			injector.binder.Bind<RecordDataCopier> ().ToSingleton ();
			injector.binder.Bind<SpecialAbilityChecker> ().ToSingleton ();
			injector.binder.Bind<ValidatorFactory> ().ToSingleton ();
			injector.binder.Bind<FindFailure>().To<FailReasonFinder> ().ToSingleton ();
			injector.binder.Bind<FailReasonModel>().ToSingleton ();
			injector.binder.Bind<PlayerUtils> ().ToSingleton ();
			injector.binder.Bind<PlayCardHelper> ().ToSingleton ();
			injector.binder.Bind<CombatEffectCreator>().ToSingleton();
			injector.binder.Bind<FighterDamageEffectCreator>().ToSingleton();
			injector.binder.Bind<CardEntityFactory> ().ToSingleton ();
			injector.binder.Bind<DeckFactory> ().ToSingleton ();
			injector.binder.Bind<CardTypeUtils> ().ToSingleton ();
			injector.binder.Bind<EffectEntityUtils> ().ToSingleton ();
			injector.binder.Bind<GameStateUtils> ().ToSingleton ();
			injector.binder.Bind<LaneCombatUtils> ().ToSingleton ();
			injector.binder.Bind<EntityUtils> ().ToSingleton ();
			injector.binder.Bind<MulliganCardFinder> ().ToSingleton ();
			injector.binder.Bind<DrawSuperpowerHelper> ().ToSingleton ();
			injector.binder.Bind<OpenLaneQuery> ().To<OpenLaneQuery> ();
			injector.binder.Bind<EffectCreator> ().ToSingleton ();
			injector.binder.Bind<PrimaryTargetEffectCreator> ().ToSingleton ();
			injector.binder.Bind<SecondaryTargetEffectCreator> ().ToSingleton ();
			injector.binder.Bind<EffectEntityConverter> ().ToSingleton ();
			injector.binder.Bind<EffectDescriptorConverter> ().ToSingleton ();
			injector.binder.Bind<ChooseTargetEffectCreator> ().ToSingleton ();
			injector.binder.Bind<ContinuousEffectApplier> ().ToSingleton ();
			injector.binder.Bind<ContinuousEffectRemover> ().ToSingleton ();
			injector.binder.Bind<ActiveTargetRemover> ().ToSingleton ();
			injector.binder.Bind<StateCheckEffectAdder> ().ToSingleton ();
			injector.binder.Bind<DefaultOwnerAssigner> ().ToSingleton ();
			injector.binder.Bind<EffectValueCopier> ().ToSingleton ();
			injector.binder.Bind<GrantableAbilityRemover> ().ToSingleton ();
			// BookendedTriggeredEffectGrouper answers TriggeredEffectGrouper requests, and without
			// ToSingleton each injection gets its own instance.
			injector.binder.Bind<TriggeredEffectGrouper> ().To<BookendedTriggeredEffectGrouper> ();
			injector.binder.Bind<DynamicDifficultyConfigMap> ().ToSingleton ();
			// EloCalculator requests resolve to a single shared DefaultEloCalculator.
			injector.binder.Bind<EloCalculator> ().To<DefaultEloCalculator> ().ToSingleton ();
			injector.binder.Bind<LossProccessor> ().ToSingleton ();
			injector.binder.Bind<Clock>().To<Clock>();
		}
	}
}
