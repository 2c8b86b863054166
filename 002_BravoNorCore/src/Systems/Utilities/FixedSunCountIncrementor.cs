/*
 * Supplies a sun count increment that is always 1.
 */
namespace BravoNor.Core.Systems.Utilities
{
	public class FixedSunCountIncrementor : SunCountIncrementor
	{
		private const int SUN_COUNT_INCREMENT = 1;

		
		
		public int GetSunCountIncrement()
		{
			return SUN_COUNT_INCREMENT;
		}
		
	}
}
