/*
 * Orders TriggerData entries before their effects are queued. A trigger whose effect entity's
 * source is the entity the trigger originally targeted comes first. Triggers from one source keep
 * the order their effect entity ids have in that source's EffectEntities list. Otherwise the two
 * source entities are ordered by LocationSorter.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectEntityByIdSorter : Comparer<TriggerData>
    {
        [Inject] public LocationSorter LocationSorter { private get; set; }
        [Inject] public EntityModel Model { private get; set; }

        public override int Compare(TriggerData data1, TriggerData data2)
        {
            int source1EntityId = GetSourceEntityIdFromEffectEntityId(data1.EffectEntityId);
            int source2EntityId = GetSourceEntityIdFromEffectEntityId(data2.EffectEntityId);

            bool source1IsActingCard = source1EntityId == data1.OriginalTargetId;
            bool source2IsActingCard = source2EntityId == data2.OriginalTargetId;
            if (source1IsActingCard != source2IsActingCard)
            {
                // The reversed operands put the acting-card trigger first: if only data1
                // qualifies, false.CompareTo(true) gives -1.
                return source2IsActingCard.CompareTo(source1IsActingCard);
            }

            if (source1EntityId == source2EntityId)
            {
                return CompareByEffectEntityIndexOnSource(source1EntityId, data1, data2);
            }

            Entity entity1 = Model.GetEntityById(source1EntityId);
            Entity entity2 = Model.GetEntityById(source2EntityId);
            return LocationSorter.Compare(entity1, entity2);
        }

        /// <summary>
        /// Reads the SourceId from the trigger's EffectEntity component.
        /// TriggeredEffectQueuingSystem keeps only triggers whose effect entity still exists before
        /// sorting with this comparer.
        /// </summary>
        private int GetSourceEntityIdFromEffectEntityId(int effectEntityId)
        {
            return Model.GetEntityById(effectEntityId).GetComponent<EffectEntity>().SourceId;
        }

        private int CompareByEffectEntityIndexOnSource(int sourceEntityId, TriggerData data1, TriggerData data2)
        {
            EffectEntities effectEntities = Model.GetEntityById(sourceEntityId).GetComponent<EffectEntities>();

            // An effect entity missing from the list gets index -1 and sorts ahead of the listed
            // ones.
            int index1 = effectEntities.EntityIds.FindIndex(effectEntityId => effectEntityId == data1.EffectEntityId);
            int index2 = effectEntities.EntityIds.FindIndex(effectEntityId => effectEntityId == data2.EffectEntityId);

            return index1.CompareTo(index2);
        }
    }
}
