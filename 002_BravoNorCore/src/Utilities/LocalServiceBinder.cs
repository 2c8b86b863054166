/*
 * Registers the local implementations of the game's service interfaces with a StrangeIoC injector.
 * Each one is a singleton bound under the PvpContextKey.LocalService name, and ServiceFactory is
 * also bound as a singleton.
 */
using BravoNor.Core.Services;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class LocalServiceBinder
    {
        /// <remarks>
        /// Explicitly listed since they cannot be found by injection via reflection in MobileContext.
        /// </remarks>
        public static void AddBindings(IInjector injector)
        {
            // ServiceFactory is bound to itself with no name, so plain injections of that type
            // receive the single shared instance.
            injector.binder.Bind<ServiceFactory>().ToSingleton();
            // The LocalService name keeps each binding apart from any other binding of the same
            // interface; only injections that ask for this name receive the local implementation.
            injector.binder.Bind<StartGameService>().To<LocalStartGameService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<PlayCardService>().To<LocalPlayCardService>().ToName(PvpContextKey.LocalService).ToSingleton(); 
            injector.binder.Bind<EndTurnService>().To<LocalEndTurnService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<SelectTargetService>().To<LocalSelectTargetService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<EndSuperblockService>().To<LocalEndSuperblockService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<PlaySuperblockCardService>().To<LocalPlaySuperblockCardService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<EndMulliganService>().To<LocalEndMulliganService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<MulliganService>().To<LocalMulliganService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<ConcedeService>().To<LocalConcedeService>().ToName(PvpContextKey.LocalService).ToSingleton();
            // This concrete class is bound to itself, so it serves as its own local implementation
            // under the name.
            injector.binder.Bind<SelectRandomTargetService>().To<SelectRandomTargetService>().ToName(PvpContextKey.LocalService).ToSingleton();
            injector.binder.Bind<ForceEndTurnService>().To<LocalForceEndTurnService>().ToName(PvpContextKey.LocalService).ToSingleton();
        }
    }
}
