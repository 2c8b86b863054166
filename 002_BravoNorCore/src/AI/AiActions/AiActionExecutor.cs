using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
	public abstract class AiActionExecutor<T> : AiActionExecutor, Poolable where T : AiActionDescriptor
	{
		protected T AiActionDescriptor;
		protected bool Done = false;

		public void SetActionDescriptor(AiActionDescriptor descriptor) 
		{
			AiActionDescriptor = (T) descriptor;
		}
		
		public void SetActionDescriptor(T descriptor) 
		{
			SetActionDescriptor((AiActionDescriptor) descriptor);
		}
		
		public void UpdateAction()
		{
			OnUpdate();
		}

		public virtual bool IsDone()
		{
			return Done;
		}
		
		/// <summary>
		/// Called when the AiActionExecutor gets put back into the InstanceManager pool, so that the
		/// object can reset its state, since AiActionExecutors are recycled rather than instantiated
		/// many times to reduce GC pressure.
		/// </summary>
		public virtual void HandleReturnToPool(InstanceManager instanceManager)
		{
			AiActionDescriptor = null;
			Done = false;
		}

		public virtual float GetProgress()
		{
			return Done ? 1.0f : 0.0f;
		}
		
		protected abstract void OnUpdate();
	}
}
