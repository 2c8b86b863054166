/*
 * InstanceManager keeps one pool per exact runtime type, and each pool is a stack, so the most
 * recently returned instance is reused first. Return resets Poolable instances before pushing
 * them. Injection runs only on newly created instances. For example, a returned
 * PoolableList<Component> is cleared, then popped by the next Acquire<PoolableList<Component>>()
 * without being injected again.
 */
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace BravoNor.Engine
{
    // Object pool per exact type; new instances get their [Inject] properties filled.
    public class InstanceManager
    {
        [Inject] public IInjector Injector { private get; set; }

        private readonly Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

        public T Acquire<T>(bool clear = true)
        {
            return (T)Acquire(typeof(T), clear);
        }

        public object Acquire(Type type)
        {
            return Acquire(type, true);
        }

        // A reused instance was already reset by Return; resetting it twice would return its parts twice.
        public object Acquire(Type type, bool clear)
        {
            Stack<object> pool;
            if (pools.TryGetValue(type, out pool) && pool.Count > 0)
            {
                return pool.Pop();
            }
            // Activator.CreateInstance needs a public parameterless constructor.
            object instance = Activator.CreateInstance(type);
            if (Injector != null)
            {
                Injector.Inject(instance);
            }
            return instance;
        }

        public void Return(object instance)
        {
            if (instance == null)
            {
                return;
            }
            if (instance is Poolable)
            {
                ((Poolable)instance).HandleReturnToPool(this);
            }
            Stack<object> pool;
            // The key is the runtime type, so a subclass instance goes to the subclass's pool,
            // never to its base type's pool.
            if (!pools.TryGetValue(instance.GetType(), out pool))
            {
                pool = new Stack<object>();
                pools[instance.GetType()] = pool;
            }
            // There is no duplicate check: returning the same object twice lets two Acquire calls
            // receive the same object.
            pool.Push(instance);
        }
    }
}
