/*
 * Evaluation context for queries. It holds the model, a SelfId that is -1 when there is none, and
 * one EffectContext that lives as long as this object. TargetId and SourceId read and write
 * straight through to that EffectContext. On return to the pool, SelfId and the EffectContext are
 * cleared, so a reused context carries nothing over.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine
{
    // What a query or condition is evaluated against: the model, "self", and the causing effect.
    public class EntityQueryContext : Poolable
    {
        [Inject] public EntityModel Model { get; set; }

        public int SelfId = -1;
        public readonly EffectContext EffectContext = new EffectContext();

        public int TargetId
        {
            get { return EffectContext.TargetId; }
            set { EffectContext.TargetId = value; }
        }

        public int SourceId
        {
            get { return EffectContext.SourceId; }
            set { EffectContext.SourceId = value; }
        }

        public EffectData EffectData
        {
            get { return EffectContext.Data; }
        }

        public void SetSelfIdFromEffectEntity(Entity effectEntity)
        {
            // The entity must have an EffectEntity component, or this throws
            // NullReferenceException. Self becomes the effect's source, not the effect entity.
            SelfId = effectEntity.GetComponent<EffectEntity>().SourceId;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            SelfId = -1;
            EffectContext.Clear();
        }
    }
}
