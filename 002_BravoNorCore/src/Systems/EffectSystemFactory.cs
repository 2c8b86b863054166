/*
 * Builds an effect system, injects its dependencies, and registers its handlers with the shared
 * router.
 */
using strange.extensions.injector.api;
using BravoNor.Engine;

namespace BravoNor.Core.Systems {
    public class EffectSystemFactory {
        [Inject]
        public IInjector Injector { private get; set; }

        [Inject]
        public EffectRouter Router { private get; set; }
        public virtual T CreateSystem<T>() where T : class, EffectSystem, new() {
            T instance = new T();
            // Injection comes first so the handlers have their dependencies whenever the router
            // calls them.
            Injector.Inject(instance);
            instance.RegisterEffectHandlers(Router);

            return instance;
        }
    }
}
