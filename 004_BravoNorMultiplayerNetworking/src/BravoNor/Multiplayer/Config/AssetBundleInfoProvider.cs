/*
 * Supplies the loaded content version, which VersionsRequestHeaderProvider sends as a request
 * header.
 */
namespace BravoNor.Multiplayer.Config
{
    public interface AssetBundleInfoProvider
    {
        string GetLoadedVersion();
    }
}
