/*
 * InstanceManager.Return calls HandleReturnToPool before pooling the instance.
 */
namespace BravoNor.Engine
{
    public interface Poolable
    {
        void HandleReturnToPool(InstanceManager instanceManager);
    }
}
