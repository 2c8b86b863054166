/*
 * Declares a parameterless call that returns a service failure value.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
	public interface FindFailure
	{
		ServiceFailure FindFailure();
	}
}
