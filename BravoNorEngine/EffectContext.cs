/*
 * Stores the cause of an effect as a target id, a source id and a set of values, copied into place
 * rather than shared. Clear restores the -1 ids and the empty values that the initializers give.
 */
namespace BravoNor.Engine
{
    // What an effect was caused by (the triggering effect's target, source and values).
    public class EffectContext
    {
        public int TargetId = -1;
        public int SourceId = -1;
        public readonly EffectData Data = new EffectData();

        public void CopyFrom(EffectContext other)
        {
            TargetId = other.TargetId;
            SourceId = other.SourceId;
            Data.CopyFrom(other.Data);
        }

        /// <summary>
        /// Reads only the EffectContext inside the query context, not the query's own target,
        /// source or values.
        /// </summary>
        public void CopyFrom(EntityQueryContext context)
        {
            CopyFrom(context.EffectContext);
        }

        public void Clear()
        {
            TargetId = -1;
            SourceId = -1;
            Data.Clear();
        }
    }
}
