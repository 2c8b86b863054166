/*
 * Holds the shared state of a pooled game effect and the copy and reset steps that every subclass
 * chains to. Subclass overrides call the base first, then copy or reset their own fields.
 * DeepCopyFrom copies ids, values and cause but not the cancel, resolve and routed flags.
 * CopyStateFrom copies those separately, so a copy can start fresh or be an exact clone.
 * HandleReturnToPool puts every field back to its initializer value, so an instance taken from the
 * pool again behaves as newly built.
 */
namespace BravoNor.Engine
{
    // Base of all effects: ids of what it acts on, its values, and its routing state.
    public class Effect : Poolable
    {
        /// <summary>
        /// Every id field starts at -1, and HandleReturnToPool restores that, so -1 is the unset
        /// value.
        /// </summary>
        public int TargetId = -1;
        public int SourceId = -1;
        public int EffectEntityId = -1;
        public int SecondaryTargetId = -1;
        public int AdditionalTargetSourceId = -1;
        /// <summary>
        /// EffectQueue overwrites this with the id of the group the effect is queued in.
        /// </summary>
        public int EffectGroupId = -1;
        public int SortingIndex;
        public bool RequiresTargetValidation = true;
        /// <summary>
        /// Readonly instances: copies go through CopyFrom into these same objects, so two effects
        /// never share a Context or Data by reference.
        /// </summary>
        public readonly EffectContext Context = new EffectContext();
        public readonly EffectData Data = new EffectData();

        public bool IsCancelled { get; private set; }
        public bool IsResolved { get; private set; }
        /// <summary>
        /// EffectCollectionProcessor sets this the first time the effect reaches the queue front,
        /// so it is routed at most once.
        /// </summary>
        internal bool Routed;

        /// <summary>
        /// Once cancelled, EffectRouter delivers the effect only to processors, and
        /// EffectCollectionProcessor no longer holds the queue on it.
        /// </summary>
        public void Cancel()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// For a BlockingEffect this releases the queue: EffectCollectionProcessor moves past it
        /// once it is resolved.
        /// </summary>
        public void Resolve()
        {
            IsResolved = true;
        }

        // A pooled context describing this effect; the caller returns it.
        public EntityQueryContext ToEntityQueryContext(InstanceManager instances)
        {
            EntityQueryContext context = instances.Acquire<EntityQueryContext>(true);
            context.TargetId = TargetId;
            context.SourceId = SourceId;
            // The values are copied, so later edits to the context's EffectData leave this
            // effect's Data unchanged.
            context.EffectData.CopyFrom(Data);
            return context;
        }

        /// <summary>
        /// Leaves the state flags alone; pair it with CopyStateFrom for a full clone, as
        /// EffectQueue.DeepCopyFrom does.
        /// </summary>
        public virtual void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            TargetId = source.TargetId;
            SourceId = source.SourceId;
            EffectEntityId = source.EffectEntityId;
            SecondaryTargetId = source.SecondaryTargetId;
            AdditionalTargetSourceId = source.AdditionalTargetSourceId;
            EffectGroupId = source.EffectGroupId;
            SortingIndex = source.SortingIndex;
            RequiresTargetValidation = source.RequiresTargetValidation;
            Context.CopyFrom(source.Context);
            Data.CopyFrom(source.Data);
        }

        internal void CopyStateFrom(Effect source)
        {
            IsCancelled = source.IsCancelled;
            IsResolved = source.IsResolved;
            Routed = source.Routed;
        }

        /// <summary>
        /// These reset values must match the field initializers above, or reused pooled effects
        /// would differ from new ones.
        /// </summary>
        public virtual void HandleReturnToPool(InstanceManager instances)
        {
            TargetId = -1;
            SourceId = -1;
            EffectEntityId = -1;
            SecondaryTargetId = -1;
            AdditionalTargetSourceId = -1;
            EffectGroupId = -1;
            SortingIndex = 0;
            RequiresTargetValidation = true;
            Context.Clear();
            Data.Clear();
            IsCancelled = false;
            IsResolved = false;
            Routed = false;
        }
    }
}
