/*
 * Declares adding a group into an effects list for an effect entity id, with the group given
 * either as a list of effects or as an effect collection.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public interface TriggeredEffectGrouper
	{
		void AddGroup(List<Effect> groupEffects, List<Effect> effects, int effectEntityId);
		void AddGroup(EffectCollection effectCollection, List<Effect> effects, int effectEntityId);
	}
}
