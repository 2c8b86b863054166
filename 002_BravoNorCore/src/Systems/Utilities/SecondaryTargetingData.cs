/*
 * Bundles an effect entity, a primary target id, a sequence of secondary target ids and an integer
 * secondary target context.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
	public struct SecondaryTargetingData
	{
		public Entity EffectEntity;
		public int TargetId;
		public IEnumerable<int> SecondaryTargetids;
		public int SecondaryTargetContext;
	}
}
