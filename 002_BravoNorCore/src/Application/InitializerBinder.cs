/*
 * Registers the initializer classes on the injector, mostly as shared singletons.
 * IPlayerInitializer is served by one shared PlayerInitializerImpl instance.
 */
using strange.extensions.injector.api;
using BravoNor.Core.Utilities;
using BravoNor.Core.Application;

namespace BravoNor.Core.Application {
	public class InitializerBinder {
		public static void AddBindings(IInjector injector) {
			injector.binder.Bind<PlayerInitializationDataFactory>().ToSingleton();
			injector.binder.Bind<PlayerInitializer>().ToSingleton();
			// Code asking for the IPlayerInitializer interface receives one shared
			// PlayerInitializerImpl.
			injector.binder.Bind<IPlayerInitializer>().To<PlayerInitializerImpl>().ToSingleton();
			injector.binder.Bind<BoardInitializer>().ToSingleton();
			injector.binder.Bind<ScriptedPlayInitializer> ().ToSingleton ();
			injector.binder.Bind<ForcedSuperblockInitializer> ().ToSingleton ();
			injector.binder.Bind<CardsInLaneInitializer>().ToSingleton();
			injector.binder.Bind<CreateLaneInitializer> ().ToSingleton ();
			injector.binder.Bind<GameEventInitializer>().ToSingleton();
			injector.binder.Bind<MoveCardToTopOfDeckInitializer> ().ToSingleton ();
			injector.binder.Bind<BoardAbilityInitializer> ().ToSingleton ();
		}
	}
}
