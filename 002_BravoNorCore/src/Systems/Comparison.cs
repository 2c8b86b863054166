/*
 * Names comparer results, where -1 sorts an item first as higher priority and 1 sorts it later as
 * lower priority.
 */
namespace BravoNor.Core.Systems
{
	public struct Comparison
	{
		public const int HIGHER_PRIORITY = -1;
		public const int SAME_PRIORITY = 0;
		public const int LOWER_PRIORITY = 1;
	}
}
