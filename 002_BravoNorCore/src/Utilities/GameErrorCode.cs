namespace BravoNor.Core.Utilities
{
	public enum GameErrorCode
	{
		//Generic Errors
		None = 0,

		//Matchmaking Errors
		MatchmakingServerError = 1,
		MatchmakingNetworkError = 2,

		//Game Init Errors
		GameInitNetworkError = 3,
		GameInitServerError = 4,

		//pvp errors
		PvpNetworkError = 5,
		PvpServerError = 6,
		PvpCrapped = 7,
		UnknownPvpError = 8,
		PVP_RECONNECT_FAILED = 9,
	}
}
