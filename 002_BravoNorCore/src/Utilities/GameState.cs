/*
 * Lists game states, with Uninitialized as zero, so it is the default value.
 */
namespace BravoNor.Core.Utilities
{
	public enum GameState
	{
		Uninitialized,
		Playing,
		GameOver,
		Error
	}
}
