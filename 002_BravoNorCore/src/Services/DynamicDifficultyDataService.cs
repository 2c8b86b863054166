/*
 * Declares a lookup of a difficulty configuration, chosen by a player's integer Elo rating.
 */
namespace BravoNor.Core.Services
{
	public interface DynamicDifficultyDataService
	{
		DynamicDifficultyConfig GetDifficultyConfig(int playerElo);
	}
}
