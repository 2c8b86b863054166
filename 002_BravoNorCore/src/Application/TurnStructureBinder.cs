/*
 * Builds the turn as a composite factory of phase factories and registers it with the injector as
 * the TurnEffectsFactory. AddBindings must run before AddPhases, because AddPhases fetches that
 * same composite back from the binder and adds children to it. Children are added as zombie main
 * phase, plant main phase, reveal, the optional zombie surprise phase, then combat. Every phase
 * factory is created and injected through CreateFactory.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using strange.extensions.injector.api;

namespace BravoNor.Core.Application {
    /// <summary>
    /// Because this is a struct, new TurnStructureBinder() with no arguments leaves Injector null
    /// and every method then fails, so one of the constructors must be used.
    /// </summary>
    public struct TurnStructureBinder {
        private readonly IInjector Injector;
        private readonly bool DisableSurprises;

        /// <summary>
        /// With this constructor the surprise phase stays enabled.
        /// </summary>
        public TurnStructureBinder(IInjector injector) {
            Injector = injector;
            DisableSurprises = false;
        }

        public TurnStructureBinder(IInjector injector, bool disableSurprises) {
            Injector = injector;
            DisableSurprises = disableSurprises;
        }

        public void AddBindings() {
            CompositeTurnEffectsFactory factory = new CompositeTurnEffectsFactory();
            Injector.Inject(factory);
            // Binds the already injected instance, so later requests for TurnEffectsFactory return
            // this composite.
            Injector.binder.Bind<TurnEffectsFactory>().To(factory);
        }

        public void AddPhases() {
            // The as cast gives null if something other than a CompositeTurnEffectsFactory is
            // bound. The first AddChild in AddTurnPhases would then throw a
            // NullReferenceException.
            CompositeTurnEffectsFactory factory = Injector.binder.GetInstance<TurnEffectsFactory>() as CompositeTurnEffectsFactory;
            AddTurnPhases(factory);
        }

        /// <summary>
        /// The order of these calls fixes the order in which children are added to the composite.
        /// </summary>
        private void AddTurnPhases(CompositeTurnEffectsFactory factory) {
            AddZombieMainPhase(factory);
            AddPlantMainPhase(factory);
            AddRevealPhase(factory);
            AddSurprisePhase(factory);
            AddCombatPhase(factory);
        }

        private void AddCombatPhase(CompositeTurnEffectsFactory factory) {
            TurnEffectsFactory combatFactory = CreateCombatPhase();
            factory.AddChild(combatFactory);
        }

        private void AddRevealPhase(CompositeTurnEffectsFactory factory) {
            TurnEffectsFactory revealFactory = CreateRevealPhase();
            factory.AddChild(revealFactory);
        }

        private void AddPlantMainPhase(CompositeTurnEffectsFactory factory) {
            // Player phases are typed by the faction component that takes the phase and by the
            // blocking effect type for that phase. The phase's start effect is added as a
            // pre-effect.
            PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Plants, MainPhaseBlockingEffect> plantPhaseFactory = CreateFactory<
                PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Plants, MainPhaseBlockingEffect>>();
            plantPhaseFactory.AddPreEffectType<PlantMainPhaseStartEffect>();
            factory.AddChild(plantPhaseFactory);
        }

        private void AddZombieMainPhase(CompositeTurnEffectsFactory factory) {
            PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Zombies, MainPhaseBlockingEffect> zombiePhaseFactory = CreateFactory<
                PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Zombies, MainPhaseBlockingEffect>>();
            zombiePhaseFactory.AddPreEffectType<ZombieMainPhaseStartEffect>();
            factory.AddChild(zombiePhaseFactory);
        }

        private void AddSurprisePhase(CompositeTurnEffectsFactory factory) {
            // When surprises are disabled no child is added at all, so in the composite reveal's
            // factory is followed directly by combat's.
            if (!DisableSurprises) {
                PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Zombies, SurprisePhaseBlockingEffect> surprisePhaseFactory = CreateFactory<
                    PlayerPhaseEffectsFactory<BravoNor.Engine.Components.Zombies, SurprisePhaseBlockingEffect>>();
                surprisePhaseFactory.AddPreEffectType<SurprisePhaseStartEffect>();
                factory.AddChild(surprisePhaseFactory);
            }
        }
        /// <summary>
        /// Reveal and combat are not tied to a faction. They list their effect types in the order
        /// added, with start before end.
        /// </summary>
        private TurnEffectsFactory CreateRevealPhase() {
            TypedTurnEffectsFactory phaseFactory = CreateFactory<TypedTurnEffectsFactory>();
            phaseFactory.AddEffectType<RevealPhaseStartEffect>();
            phaseFactory.AddEffectType<RevealPhaseEndEffect>();
            return phaseFactory;
        }

        private TurnEffectsFactory CreateCombatPhase() {
            TypedTurnEffectsFactory phaseFactory = CreateFactory<TypedTurnEffectsFactory>();
            phaseFactory.AddEffectType<CombatPhasePreStartEffect>();
            phaseFactory.AddEffectType<CombatPhaseStartEffect>();
            phaseFactory.AddEffectType<CombatPhaseEndEffect>();
            return phaseFactory;
        }

        /// <summary>
        /// Inject runs before the factory is returned, so callers can configure it and add it
        /// straight away. The class and new() constraints allow the parameterless construction.
        /// </summary>
        private T CreateFactory<T>() where T : class, TurnEffectsFactory, new() {
            T phaseFactory = new T();
            Injector.Inject(phaseFactory);
            return phaseFactory;
        }
    }
}
