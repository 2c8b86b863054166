/*
 * Declares a poolable check of a play that returns a boolean and takes a supplied list for service
 * failures.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	public interface Validator : Poolable
	{
		bool Validate(Play play, PoolableList<ServiceFailure> errors);
	}
}
