/*
 * Provides a two-step fluent binding that attaches a triggered effect system to whatever finds its
 * effect entities. Bind<T>() asks the factory for a TriggeredEffectSystem<T> and wraps it, then
 * ToFinder or ToTrigger gives that system its finder, as in
 * Bind<SomeEffect>().ToTrigger<SomeComponent>().
 */
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector.api;

namespace BravoNor.Core.Application {
    public class TriggeredEffectSystemBinder {
        private readonly EffectSystemFactory Factory;
        private readonly IInjector Injector;

        public TriggeredEffectSystemBinder(EffectSystemFactory factory, IInjector injector) {
            Factory = factory;
            Injector = injector;
        }

        /// <summary>
        /// Each call creates a new system through the factory. That system has no finder until
        /// ToFinder or ToTrigger is called on the returned binding.
        /// </summary>
        public TriggeredEffectSystemBinding Bind<T>() where T : Effect {
            return new TriggeredEffectSystemBinding(Factory.CreateSystem<TriggeredEffectSystem<T>>(), Injector);
        }
    }

    public class TriggeredEffectSystemBinding {
        private readonly TriggeredEffectSystem System;
        private readonly IInjector Injector;

        public TriggeredEffectSystemBinding(TriggeredEffectSystem system, IInjector injector) {
            System = system;
            Injector = injector;
        }

        public void ToFinder<T>() where T : EffectEntityFinder, new() {
            T finder = new T();
            SetFinder(finder);
        }

        /// <summary>
        /// Uses the generic finder parameterised by the component type T that sets the effect off,
        /// instead of a dedicated finder class.
        /// </summary>
        public void ToTrigger<T>() where T : Component {
            GenericEffectEntityFinder<T> finder = new GenericEffectEntityFinder<T>();
            SetFinder(finder);
        }

        /// <summary>
        /// The finder is injected before it is assigned, so the system never holds one with
        /// unfilled dependencies. A second call replaces the earlier finder.
        /// </summary>
        private void SetFinder(EffectEntityFinder finder) {
            Injector.Inject(finder);
            System.Finder = finder;
        }
    }
}
