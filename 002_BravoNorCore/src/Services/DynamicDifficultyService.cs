/*
 * Declares a void operation that is given player initialization data to modify.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	public interface DynamicDifficultyService
	{
		void ModifyPlayerData(PlayerInitializationData playerData);
	}
}
