/*
 * Defines match outcomes and a contract that computes a player's Elo from both ratings, a K value
 * and the result.
 */
namespace BravoNor.Core.Utilities
{
	public enum MatchResult
	{
		Loss,
		Win,
		Tie
	}

	public interface EloCalculator
	{
		int CalculatePlayerElo(int playerElo, int opponentElo, int kValue, MatchResult result);
	}
}
