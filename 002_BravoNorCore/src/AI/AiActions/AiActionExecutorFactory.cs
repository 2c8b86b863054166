/*
 * Turns an action descriptor into a pooled executor: the descriptor names its executor type, the
 * injected InstanceManager supplies that type, and the descriptor is attached before returning.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
	public class AiActionExecutorFactory
	{
		[Inject]
		public InstanceManager InstanceManager { private get; set; }

		public virtual AiActionExecutor CreateExecutorForDescriptor(AiActionDescriptor descriptor)
		{
			Type executorType = descriptor.GetExecutorType();
			AiActionExecutor executor = (AiActionExecutor) InstanceManager.Acquire(executorType, true);
			executor.SetActionDescriptor(descriptor);
			return executor;
		}
	}
}
