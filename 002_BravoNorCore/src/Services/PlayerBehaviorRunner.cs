/*
 * Declares a start call that takes an integer player id, and a parameterless update call that
 * returns a boolean.
 */
namespace BravoNor.Core.Services
{
	public interface PlayerBehaviorRunner
	{
		void StartPlay(int playerId);
		bool UpdatePlay();
	}
}
