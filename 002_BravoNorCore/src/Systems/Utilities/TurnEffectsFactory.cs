/*
 * Declares creating a poolable list of turn effects, taking no input.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public interface TurnEffectsFactory
	{
		PoolableList<Effect> CreateTurnEffects();
	}
}
