/*
 * Three providers that write headers into a dictionary: a fixed JSON content type, authentication
 * values, and platform and version values. Each value is read from its source when AddHeaders
 * runs, so a refreshed token or version is picked up without rebuilding the provider. Values are
 * assigned by key, so applying a provider twice overwrites rather than duplicates.
 */
using System.Collections.Generic;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Multiplayer.Networking
{
    public class JsonRequestHeaderProvider : WebRequestHeaderProvider
    {
        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // Overwrites any Content-Type already present.
            headerDictionary["Content-Type"] = "application/json";
        }
    }

    /// <summary>
    /// Adds the current auth token, identity and a platform-specific client id on every call.
    /// </summary>
    public class AuthedRequestHeaderProvider : WebRequestHeaderProvider
    {
        private readonly AuthedIdentityProvider AuthedIdentityProvider;
        private readonly AuthTokenProvider AuthTokenProvider;
        private readonly PlatformProvider PlatformProvider;

        private const string AUTH_TOKEN_HEADER_NAME = "EADP-AUTH-TOKEN";
        private const string USER_ID_HEADER_NAME = "EADP-PERSONA-ID";
        private const string CLIENT_ID_HEADER_NAME = "X-EADP-Client-Id";
        private const string ANDROID_PLATFORM_STRING = "Android";

        public const string ANDROID_CLIENT_ID = "YOUR_ANDROID_CLIENT_ID";
        public const string IOS_CLIENT_ID = "YOUR_IOS_CLIENT_ID";

        public AuthedRequestHeaderProvider(AuthedIdentityProvider authedIdentityProvider, AuthTokenProvider authTokenProvider, PlatformProvider platformProvider)
        {
            AuthedIdentityProvider = authedIdentityProvider;
            AuthTokenProvider = authTokenProvider;
            PlatformProvider = platformProvider;
        }

        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // Token and identity are written exactly as returned, even null or empty. Unlike the
            // version headers, they have no fallback.
            headerDictionary[AUTH_TOKEN_HEADER_NAME] = AuthTokenProvider.GetCurrentAuthToken();
            headerDictionary[USER_ID_HEADER_NAME] = AuthedIdentityProvider.GetIdentity();
            headerDictionary[CLIENT_ID_HEADER_NAME] = GetCurrentClientId();
        }

        private string GetCurrentClientId()
        {
            // Only an exact, case-sensitive match with "Android" selects the Android id. Any other
            // value, including null, empty or "android", selects the iOS id.
            if (!ANDROID_PLATFORM_STRING.Equals(PlatformProvider.GetCurrentPlatformString()))
            {
                return IOS_CLIENT_ID;
            }
            return ANDROID_CLIENT_ID;
        }
    }

    /// <summary>
    /// Adds platform, content version and build version headers. It never leaves one out, because
    /// any missing value is replaced with a fallback.
    /// </summary>
    public class VersionsRequestHeaderProvider : WebRequestHeaderProvider
    {
        private readonly BuildInfoProvider BuildInfoProvider;
        private readonly AssetBundleInfoProvider AssetBundleInfoProvider;
        private readonly PlatformProvider PlatformProvider;

        private const string CLIENT_VERSION_HEADER_NAME = "X-Pvzh-Client-Version";
        private const string CONTENT_VERSION_HEADER_NAME = "X-Pvzh-Content-Version";
        private const string PLATFORM_HEADER_NAME = "X-Pvzh-Platform";

        /// <summary>
        /// Fallback sent when the platform or a version is null or empty.
        /// </summary>
        private const string UNKNOWN = "unknown";

        public VersionsRequestHeaderProvider(AssetBundleInfoProvider assetBundleInfoProvider, PlatformProvider platformProvider, BuildInfoProvider buildInfoProvider)
        {
            PlatformProvider = platformProvider;
            BuildInfoProvider = buildInfoProvider;
            AssetBundleInfoProvider = assetBundleInfoProvider;
        }

        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // The order of the three calls doesn't matter, since each writes a different key.
            AddPlatformHeader(headerDictionary);
            AddContentVersionHeader(headerDictionary);
            AddBuildVersionHeader(headerDictionary);
        }

        private void AddPlatformHeader(Dictionary<string, string> headerDictionary)
        {
            string platform = PlatformProvider.GetCurrentPlatformString();
            // Example: a platform of "" or null is sent as "unknown".
            if (string.IsNullOrEmpty(platform))
            {
                platform = UNKNOWN;
            }
            headerDictionary[PLATFORM_HEADER_NAME] = platform;
        }

        private void AddContentVersionHeader(Dictionary<string, string> headerDictionary)
        {
            string contentVersion = AssetBundleInfoProvider.GetLoadedVersion();
            if (string.IsNullOrEmpty(contentVersion))
            {
                contentVersion = UNKNOWN;
            }
            headerDictionary[CONTENT_VERSION_HEADER_NAME] = contentVersion;
        }

        private void AddBuildVersionHeader(Dictionary<string, string> headerDictionary)
        {
            string clientVersion = BuildInfoProvider.GetBuildVersion();
            if (string.IsNullOrEmpty(clientVersion))
            {
                clientVersion = UNKNOWN;
            }
            headerDictionary[CLIENT_VERSION_HEADER_NAME] = clientVersion;
        }
    }
}
