using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Adds no members, so it carries exactly the fields of PlayerSelectionData.
	/// </summary>
	public class AiPlayerSelectionData : PlayerSelectionData
	{
	}
}
