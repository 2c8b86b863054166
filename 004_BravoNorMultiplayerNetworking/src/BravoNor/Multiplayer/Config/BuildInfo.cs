/*
 * Lists four build environments and declares a provider for build version, live status and
 * environment.
 */
namespace BravoNor.Multiplayer.Config
{
    public enum BuildEnvironment
    {
        Dev,
        Stage,
        Prod,
        LoadTest
    }
    
    public interface BuildInfoProvider
    {
        string GetBuildVersion();

        bool IsLiveEnvironment();

        BuildEnvironment GetBuildEnvironment();
    }
}
