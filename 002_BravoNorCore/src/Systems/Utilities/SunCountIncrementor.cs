/*
 * Declares a parameterless source of an integer sun count increment.
 */
namespace BravoNor.Core.Systems.Utilities
{
	public interface SunCountIncrementor
	{
		int GetSunCountIncrement();
	}
}
