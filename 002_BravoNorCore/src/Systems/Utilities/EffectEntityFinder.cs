/*
 * Declares acquiring a poolable list of effect entities for a query context.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public interface EffectEntityFinder
	{
		PoolableList<Entity> AcquireEffectEntityList(EntityQueryContext context);
	}
}
