/*
 * Registers and creates the game's effect-handling systems through one injected
 * EffectSystemFactory. AddBindings injects the factory, then AddSystems creates each system in a
 * fixed sequence of groups: validation, triggered, redirected, modification, consumption, router
 * and collection. A TriggeredEffectSystemBinder sharing the same factory and injector pairs effect
 * types with trigger types. Three helpers read SystemBindingConfig to decide whether a system is
 * created at all or which of two variants is created. The damage redirector helper also builds the
 * finder for its system and hands it over.
 */
using strange.extensions.injector.api;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Application {
	public class EffectSystemBinder {
		/// <summary>
		/// Entry point called from GameBinder after the utility bindings are registered, so the
		/// factory's injected members can be resolved when it is injected here.
		/// </summary>
		public static void AddBindings(IInjector injector, SystemBindingConfig systemBindingConfig) {
			var systemFactory = new EffectSystemFactory ();
			// The factory is built with new rather than resolved from the injector, so its
			// dependencies have to be injected explicitly before any CreateSystem call uses them.
			injector.Inject (systemFactory);
			AddSystems (systemFactory, injector, systemBindingConfig);
		}
			
		/// <summary>
		/// Creates systems strictly in the order written; the group comments mark each stage, and
		/// config-dependent helpers are called in place so their systems keep the same position in
		/// that sequence.
		/// </summary>
		private static void AddSystems(EffectSystemFactory factory, IInjector injector, SystemBindingConfig systemBindingConfig) {
			// Bind<TEffect>().ToTrigger<TTrigger>() pairs an effect type with a trigger type; the
			// binder reuses the same factory and injector as the plain CreateSystem calls.
			var triggeredEffectSystemBinder = new TriggeredEffectSystemBinder (factory, injector);

			// Validation Systems
			factory.CreateSystem<EffectValidationSystem> ();
			factory.CreateSystem<EffectEntityTriggeredSystem> ();

			// Triggered Effect Systems
			triggeredEffectSystemBinder.Bind<DiscardFromPlayEffect> ().ToTrigger<DiscardFromPlayTrigger> ();
			factory.CreateSystem<TriggeredEffectHistorySystem> ();

			// Redirected Effect Systems
			AddDamageEffectRedirectorSystem(factory, injector);
			factory.CreateSystem<RedirectedDamageEffectSystem> ();

			// Modification Systems
			factory.CreateSystem<MultiplierSystem> ();
			factory.CreateSystem<EffectValueValidationSystem> ();

			// Effect Consumption Systems
			factory.CreateSystem<StartGameSystem> ();
			factory.CreateSystem<MoveCardToTopOfDeckSystem> ();
			factory.CreateSystem<CreateCardSystem> ();
			factory.CreateSystem<CreateCardInDeckSystem> ();
			factory.CreateSystem<DrawCardFromSubsetSystem> ();
			factory.CreateSystem<TransformIntoCardFromSubsetSystem> ();
			factory.CreateSystem<MinHealthSystem> ();
			factory.CreateSystem<DamageImmunitySystem> ();
			factory.CreateSystem<HeroWillDieSystem>();
			// The hero blocking system is created here only when SwapHeroBlockingSystem is false;
			// when it is true no system takes this place.
			BindHeroBlockingSystem (factory, systemBindingConfig);
			factory.CreateSystem<EndOfTurnBuffRemovalSystem> ();
			factory.CreateSystem<EndOfTurnAbilityRemovalSystem> ();
			// The AI end-of-turn blocking system is added only when AddEndOfTurnBlockingSystem is
			// set.
			BindEndOfTurnBlockingSystem (factory, systemBindingConfig);

			// Effect Router Systems
			factory.CreateSystem<ShuffleDecksAtStartOfGameSystem>();
			factory.CreateSystem<ShuffleSuperpowerPoolsAtStartOfGameSystem>();
			factory.CreateSystem<DrawHandSystem>();
			factory.CreateSystem<MarkInitialDrawSystem>();
			factory.CreateSystem<MulliganPhaseSystem>();
			factory.CreateSystem<DrawInitialSuperpowerSystem>();
			factory.CreateSystem<TurnCountSystem>();
			factory.CreateSystem<TurnSystem>();
			factory.CreateSystem<MessageSystem>();
			factory.CreateSystem<TurnTimerSystem>();
			factory.CreateSystem<TurnInterruptTimerSystem>();
			factory.CreateSystem<StartMulliganTimerSystem>();
			factory.CreateSystem<EndMulliganTimerSystem>();
			factory.CreateSystem<RevealPhaseSystem>();
			factory.CreateSystem<RevealSystem>();
			factory.CreateSystem<SunCountSystem>();
			factory.CreateSystem<GainSunSystem>();
			factory.CreateSystem<DrawCardsEachTurnSystem> ();
			factory.CreateSystem<DieOnDrawSystem>();
			// Exactly one draw-card system is created here, either DummyDrawCardSystem or
			// DrawCardSystem, depending on SwapDrawCardSystem.
			BindDrawCardSystem (factory, systemBindingConfig);
			factory.CreateSystem<DrawCardFromSuperpowerPoolSystem> ();
			factory.CreateSystem<ShuffleCardPoolSystem>();
			factory.CreateSystem<MulliganSystem>();
			factory.CreateSystem<EndMulliganSystem>();
			factory.CreateSystem<DeductSunCostOnPlaySystem>();
			factory.CreateSystem<PlayFighterToLanesSystem>();
			factory.CreateSystem<PlayOneTimeEffectSystem>();
			factory.CreateSystem<SelectTargetSystem>();
			factory.CreateSystem<DestroyCardSystem>();
			factory.CreateSystem<DrawCardAbilitySystem> ();
			factory.CreateSystem<BuffSystem>();
			factory.CreateSystem<RemoveBuffSystem>();
			factory.CreateSystem<SlowSystem>();
			factory.CreateSystem<UnslowSystem>();
			factory.CreateSystem<HealSystem>();
			factory.CreateSystem<ModifySunCostSystem>();
			factory.CreateSystem<RemoveModifySunCostSystem>();
			factory.CreateSystem<ReturnCardToPlayersDeckSystem>();
			factory.CreateSystem<CreateLaneSystem>();
			factory.CreateSystem<LaneCombatPhaseSystem>();
			factory.CreateSystem<LaneCombatSystem>();
			factory.CreateSystem<ExtraAttackSystem> ();
			factory.CreateSystem<AttackInLaneSystem>();
			factory.CreateSystem<MoveCardToLanesSystem>();
			factory.CreateSystem<AfterlifeSystem>();
			factory.CreateSystem<DiscardFromPlaySystem> ();
			factory.CreateSystem<MoveToDiscardPileSystem> ();
			factory.CreateSystem<DiscardFromDeckSystem> ();
			factory.CreateSystem<DiscardSuperpowerCardSystem> ();
			factory.CreateSystem<ReturnToHandFromPlaySystem>();
			factory.CreateSystem<DamageSystem> ();
			factory.CreateSystem<DeadlyDamageDeathSystem>();
			factory.CreateSystem<CardDeathSystem>();
			factory.CreateSystem<DeadlyDamageSystem>();
			factory.CreateSystem<FrenzySystem>();
			factory.CreateSystem<TriggeredAbilityStartSystem>();
			factory.CreateSystem<TriggeredAbilityEndSystem>();
			factory.CreateSystem<RedirectAbilityStartSystem> ();
			factory.CreateSystem<PlaySuperblockCardSystem>();
			factory.CreateSystem<KeepSuperblockCardSystem> ();
			factory.CreateSystem<ContinuousEffectSystem>();
			factory.CreateSystem<GrantAbilitySystem> ();
			factory.CreateSystem<LoseByHealthSystem>();
			factory.CreateSystem<LoseByDeckSystem>();
			factory.CreateSystem<RemoveGrantAbilitySystem>();
			factory.CreateSystem<TurnIntoGravestoneSystem>();
			factory.CreateSystem<ShuffleGravestonesSystem>();
			factory.CreateSystem<GrantMinHealthSourceSystem>();
			factory.CreateSystem<RemoveMinHealthSourceSystem>();
			factory.CreateSystem<ChargeBlockMeterSystem>();
			factory.CreateSystem<CanPlayFighterInSurprisePhaseSystem> ();
			factory.CreateSystem<RemoveCanPlayFighterInSurprisePhaseSystem> ();
			factory.CreateSystem<ResetLaneCombatHistorySystem> ();
			factory.CreateSystem<ConcedeSystem>();
			// Bind triggered effects to triggers that are used by the triggered effect systems
			triggeredEffectSystemBinder.Bind<PlayCardEffect>().ToTrigger<PlayTrigger> ();
			triggeredEffectSystemBinder.Bind<RevealEffect> ().ToTrigger<PlayTrigger> ();
			triggeredEffectSystemBinder.Bind<CreatedCardEffect>().ToTrigger<PlayTrigger>();
			triggeredEffectSystemBinder.Bind<TransformedCardEffect>().ToTrigger<PlayTrigger>();
			triggeredEffectSystemBinder.Bind<DamageEffect> ().ToTrigger<DamageTrigger> ();
			triggeredEffectSystemBinder.Bind<RevealEffect> ().ToTrigger<RevealTrigger> ();
			triggeredEffectSystemBinder.Bind<TurnStartEffect> ().ToTrigger<TurnStartTrigger> ();
			triggeredEffectSystemBinder.Bind<LaneCombatEndEffect> ().ToTrigger<LaneCombatEndTrigger> ();
			triggeredEffectSystemBinder.Bind<DrawCardEffect> ().ToTrigger<DrawCardTrigger> ();
			triggeredEffectSystemBinder.Bind<DrawCardFromSubsetEffect> ().ToTrigger<DrawCardTrigger> ();
			triggeredEffectSystemBinder.Bind<KeepSuperblockCardEffect> ().ToTrigger<DrawCardTrigger> ();
			triggeredEffectSystemBinder.Bind<BuffEffect> ().ToTrigger<BuffTrigger> ();
			triggeredEffectSystemBinder.Bind<SlowEffect> ().ToTrigger<SlowedTrigger> ();
			triggeredEffectSystemBinder.Bind<DestroyCardEffect> ().ToTrigger<DestroyCardTrigger> ();
			triggeredEffectSystemBinder.Bind<ExtraAttackEffect> ().ToTrigger<ExtraAttackTrigger> ();
			triggeredEffectSystemBinder.Bind<HealEffect> ().ToTrigger<HealTrigger> ();
			triggeredEffectSystemBinder.Bind<LaneCombatPreStartEffect> ().ToTrigger<LaneCombatStartTrigger> ();
			triggeredEffectSystemBinder.Bind<CombatPhasePreStartEffect> ().ToTrigger<CombatStartTrigger> ();
			triggeredEffectSystemBinder.Bind<CombatPhaseEndEffect> ().ToTrigger<CombatEndTrigger> ();
			triggeredEffectSystemBinder.Bind<SurprisePhaseStartEffect> ().ToTrigger<SurprisePhaseStartTrigger> ();
			triggeredEffectSystemBinder.Bind<MoveCardToLanesEffect> ().ToTrigger<MoveTrigger> ();

			// Effect Collection Systems
			factory.CreateSystem<TriggeredEffectQueuingSystem>();
			factory.CreateSystem<SuperBlockEffectQueuingSystem>();
		}

		/// <summary>
		/// CreateSystem returns the created instance, which lets the helper set its Finder right
		/// after creation.
		/// </summary>
		private static void AddDamageEffectRedirectorSystem(EffectSystemFactory factory, IInjector injector) {
			var damageEffectRedirector = factory.CreateSystem<DamageEffectRedirectorSystem> ();
			// The finder is generic over DamageEffectRedirector and is built with new, so it has
			// to be injected before the system uses it.
			var entityFinder = new GenericEffectEntityFinder<DamageEffectRedirector> ();
			injector.Inject (entityFinder);
			// Assigned after the finder is injected, so the system never holds a finder whose
			// dependencies are unset.
			damageEffectRedirector.Finder = entityFinder;
		}

		/// <summary>
		/// With AddEndOfTurnBlockingSystem false nothing is created and no substitute is added.
		/// </summary>
		private static void BindEndOfTurnBlockingSystem(EffectSystemFactory factory, SystemBindingConfig systemBindingConfig) {
			if (systemBindingConfig.AddEndOfTurnBlockingSystem) {
				factory.CreateSystem<EndOfTurnBlockForAiSystem> ();
			}
		}

		/// <summary>
		/// The check is inverted: SwapHeroBlockingSystem true means HeroBlockingSystem is skipped
		/// here.
		/// </summary>
		private static void BindHeroBlockingSystem(EffectSystemFactory factory, SystemBindingConfig systemBindingConfig) {
			if (!systemBindingConfig.SwapHeroBlockingSystem) {
				factory.CreateSystem<HeroBlockingSystem> ();
			}
		}

		/// <summary>
		/// Example: SwapDrawCardSystem true gives DummyDrawCardSystem; false gives DrawCardSystem;
		/// the two are never created together.
		/// </summary>
		private static void BindDrawCardSystem(EffectSystemFactory factory, SystemBindingConfig systemBindingConfig) {
			if (systemBindingConfig.SwapDrawCardSystem) {
				factory.CreateSystem<DummyDrawCardSystem> ();
			} else {
				factory.CreateSystem<DrawCardSystem> ();
			}
		}
	}
}
