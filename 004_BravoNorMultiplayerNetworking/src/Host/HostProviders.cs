using System;
using System.Reflection;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Multiplayer.Networking
{
    // The player's identity, given by the host (the persona id the server knows the player by), with a
    // token made for this session.
    public class SessionIdentityProvider : AuthedIdentityProvider, AuthTokenProvider
    {
        private readonly string Identity;
        private readonly string Token = Guid.NewGuid().ToString("N");

        public SessionIdentityProvider(string identity)
        {
            Identity = identity;
        }

        public string GetIdentity()
        {
            return Identity;
        }

        public bool HasIdentity()
        {
            return !string.IsNullOrEmpty(Identity);
        }

        public string GetCurrentAuthToken()
        {
            return Token;
        }
    }

    // Build and platform of the running .NET host; it loads no asset bundles, so no content version.
    public class HostBuildInfoProvider : BuildInfoProvider, PlatformProvider, AssetBundleInfoProvider
    {
        public string GetBuildVersion()
        {
            return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
        }

        public bool IsLiveEnvironment()
        {
            return false;
        }

        public BuildEnvironment GetBuildEnvironment()
        {
            return BuildEnvironment.Dev;
        }

        public string GetCurrentPlatformString()
        {
            return Environment.OSVersion.Platform.ToString();
        }

        public string GetLoadedVersion()
        {
            return null;
        }
    }
}
