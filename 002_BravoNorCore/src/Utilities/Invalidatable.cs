/*
 * Declares a single parameterless invalidation call that returns nothing.
 */
namespace BravoNor.Core.Utilities
{
	public interface Invalidatable
	{
		void Invalidate();
	}
}
