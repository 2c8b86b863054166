using System.Collections.Generic;

namespace BravoNor.Engine
{
    // A pooled list; returning it only empties it (its elements belong to the caller).
    public class PoolableList<T> : List<T>, Poolable
    {
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Clear();
        }
    }
}
