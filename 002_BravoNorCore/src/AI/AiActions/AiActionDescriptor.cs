using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
	public abstract class AiActionDescriptor : Poolable
	{
		/// <summary>
		/// Called before the descriptor is released back to the pool.
		/// AiActionDescriptors are recycled rather than instantiated many times to reduce GC pressure.
		/// </summary>
		public abstract void HandleReturnToPool(InstanceManager instanceManager);
		
		/// <summary>
		/// Returns the type of the AiActionExecutor associated with the given AiActionDescriptor.
		/// </summary> 
		public abstract Type GetExecutorType();
		
		/// <summary>
		/// Returns a string with what this action descriptor does, with enough information to reproduce
		/// the action at a later time.
		/// </summary>
		public abstract string ToDebugString();
	}
}
