/*
 * Builds full multiplayer endpoint URLs by putting a base URL, set at runtime, in front of a fixed
 * path. The lookup table is static, so SetUrl on any instance changes the base for every instance.
 * Until SetUrl is called the base is empty and GetUrl returns only the path.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Config
{
    public class MultiplayerUrlFactory
    {
        public void SetUrl(string baseUrl)
        {
            Lookup[MpCompleteUrl.BaseUrl] = baseUrl;
        }

        public virtual string GetUrl(MpCompleteUrl key)
        {
            // Example: with the base set to "abc", PvPPoll gives "abc/pvp/v1/pvpPoll".
            return $"{Lookup[MpCompleteUrl.BaseUrl]}{Lookup[key]}";
        }

        public virtual string GetBaseUrl()
        {
            return Lookup[MpCompleteUrl.BaseUrl];
        }

        private static readonly Dictionary<MpCompleteUrl, string> Lookup = new Dictionary<MpCompleteUrl, string>
        {
            { MpCompleteUrl.InitGame, "/pvp/v1/initGame" },
            { MpCompleteUrl.ImHere, "/matchmaking/v1/joinMatch" },
            { MpCompleteUrl.GameComplete, "/pvp/v1/winGame" },
            { MpCompleteUrl.MatchMaking, "/matchmaking/v1/makeMatch" },
            { MpCompleteUrl.MatchPoll, "/matchmaking/v1/matchPoll" },
            { MpCompleteUrl.PvPPlay, "/pvp/v1/pvpSendUpdate" },
            { MpCompleteUrl.PvPPoll, "/pvp/v1/pvpPoll" },
            { MpCompleteUrl.BaseUrl, "" }
        };
    }
}
