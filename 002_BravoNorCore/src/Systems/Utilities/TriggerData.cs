/*
 * Poolable pair of an effect entity id and an original target id. Both are -1 when unset and are
 * reset to -1 when the object is returned to the pool.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggerData : Poolable
	{
		public int EffectEntityId = -1;
		public int OriginalTargetId = -1;

		public TriggerData()
		{
		}

		public TriggerData(int effectEntityId, int originalTargetId)
		{
			EffectEntityId = effectEntityId;
			OriginalTargetId = originalTargetId;
		}

		public void HandleReturnToPool(InstanceManager instanceManager)
		{
			EffectEntityId = -1;
			OriginalTargetId = -1;
		}
	}
}
