/*
 * Extends the effect system contract with a write-only property for an effect entity finder.
 */
using BravoNor.Engine;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
	public interface TriggeredEffectSystem : EffectSystem
	{
		EffectEntityFinder Finder { set; }
	}
}
