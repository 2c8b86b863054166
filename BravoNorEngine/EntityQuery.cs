namespace BravoNor.Engine
{
    // Base of all queries; Matches must not change the query (queries are shared).
    public abstract class EntityQuery : Poolable
    {
        public abstract bool Matches(Entity entity, EntityQueryContext context);

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
