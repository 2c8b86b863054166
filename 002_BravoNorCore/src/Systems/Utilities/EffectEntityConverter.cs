/*
 * Expands an effect entity into effects for a fixed list of targets. Every EffectDescriptor
 * component on the entity becomes one effect per target, and each effect then has values copied
 * onto it from the entity in the given query context.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectEntityConverter
    {
        [Inject] public InstanceManager Instances { private get; set; }

        [Inject] public EffectValueCopier EffectValueCopier { private get; set; }

        [Inject] public EffectDescriptorConverter EffectDescriptorConverter { private get; set; }

        public PoolableList<Effect> CreateEffectsForEffectEntity(Entity effectEntity, IList<int> targets, EntityQueryContext context)
        {
            int sourceId = effectEntity.GetComponent<EffectEntity>().SourceId;

            PoolableList<Effect> results = Instances.Acquire<PoolableList<Effect>>();

            PoolableList<Component> descriptors = effectEntity.GetComponents<EffectDescriptor>();

            foreach (EffectDescriptor descriptor in descriptors)
            {
                // With 2 descriptors and 3 targets this yields 6 effects, grouped by descriptor in
                // the order GetComponents returns them.
                PoolableList<Effect> effects = EffectDescriptorConverter.CreateEffectsForTargets(descriptor, targets,
                                                                                   sourceId, effectEntity);

                foreach (Effect effect in effects)
                {
                    EffectValueCopier.CopyValues(context, effect, effectEntity);
                }

                results.AddRange(effects);
                // The effects now live on in results, so only the per-descriptor list itself goes
                // back to the pool.
                Instances.Return(effects);
            }

            Instances.Return(descriptors);

            return results;
        }
    }
}
