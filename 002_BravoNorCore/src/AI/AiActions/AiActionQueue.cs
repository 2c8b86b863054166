/*
 * First-in, first-out buffer of AI action descriptors: the generator fills it, and actions come
 * out in the order they were enqueued.
 */
using System.Collections.Generic;

namespace BravoNor.Core.AI.AiActions
{
    public class AiActionQueue
    {
        private readonly Queue<AiActionDescriptor> AiActions = new Queue<AiActionDescriptor>();

        public virtual void EnqueueAction(AiActionDescriptor action)
        {
            AiActions.Enqueue(action);
        }

        public virtual bool HasAction()
        {
            return AiActions.Count > 0;
        }

        /// <summary>
        /// Like Dequeue, Peek on an empty Queue throws InvalidOperationException, so callers check
        /// HasAction first.
        /// </summary>
        public virtual AiActionDescriptor PeekAction()
        {
            return AiActions.Peek();
        }

        public virtual AiActionDescriptor DeqeueueAction()
        {
            return AiActions.Dequeue();
        }

        public virtual int GetActionCount()
        {
            return AiActions.Count;
        }
    }
}
