/*
 * Keys for MultiplayerUrlFactory's lookup: seven endpoint paths plus the settable base URL.
 */
namespace BravoNor.Multiplayer.Config
{
    public enum MpCompleteUrl
    {
        ImHere,
        MatchMaking,
        MatchPoll,
        PvPPlay,
        InitGame,
        PvPPoll,
        GameComplete,
        BaseUrl
    }
}
