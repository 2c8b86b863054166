/*
 * Message effects are the effects that turn into a history Record. GenericMessageEffect does this
 * by acquiring a pooled record of its RecordType from the InstanceManager, so one effect class can
 * stand for any record type.
 */
using System;
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    public abstract class MessageEffect : Effect
    {
        public abstract Record ToRecord(InstanceManager instances);
    }

    public class GenericMessageEffect : MessageEffect
    {
        public Type RecordType;

        public override Record ToRecord(InstanceManager instances)
        {
            // RecordType must be a Record subtype with a public parameterless constructor, or the
            // cast or the creation throws; a record reused from the pool arrives already reset.
            return (Record)instances.Acquire(RecordType);
        }

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            RecordType = ((GenericMessageEffect)source).RecordType;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            RecordType = null;
        }
    }
}
