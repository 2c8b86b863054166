/*
 * Registers MatchmakingClient as one shared instance for every IMatchmakingClient injection.
 */
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingClientBinder
    {
        public static void BindDependencies(IInjector injector)
        {
            injector.binder.Bind<IMatchmakingClient>().To<MatchmakingClient>().ToSingleton();
        }
    }
}
