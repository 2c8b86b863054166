/*
 * Declares turning a player's selection data and player config into player id data.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	public interface IPlayerInitializer
	{
		PlayerIdData InitializePlayer(PlayerSelectionData playerSelectionData, PlayerConfig playerConfig);
	}
}
