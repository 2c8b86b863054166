/*
 * Difficulty service that leaves player initialization data untouched.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	public class NullDynamicDifficultyService : DynamicDifficultyService
	{
		public void ModifyPlayerData(PlayerInitializationData playerData) { }
	}
}
