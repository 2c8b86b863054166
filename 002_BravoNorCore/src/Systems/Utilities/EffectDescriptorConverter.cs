/*
 * Turns one descriptor into one effect per target id, either the effect itself or its removal
 * counterpart. Each effect is stamped with the source, the target and the effect entity id. The
 * results are collected in a pooled list that the caller owns and should return to the
 * InstanceManager.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectDescriptorConverter
    {
        [Inject] public InstanceManager Instances { private get; set; }

        public virtual PoolableList<Effect> CreateEffectsForTargets(EffectDescriptor descriptor, IEnumerable<int> targetIds, int sourceId, Entity effectEntity)
        {
            PoolableList<Effect> results = Instances.Acquire<PoolableList<Effect>>();

            // A new effect is made for each target. An empty target sequence gives an empty list,
            // and a duplicated id gives duplicated effects.
            foreach (int targetId in targetIds)
            {
                Effect effect = descriptor.ToEffect(Instances, effectEntity);
                effect.SourceId = sourceId;
                effect.TargetId = targetId;
                effect.EffectEntityId = effectEntity.Id;
                results.Add(effect);
            }

            return results;
        }

        public virtual PoolableList<Effect> CreateRemovalEffectsForTargets(RemovableEffectDescriptor descriptor, IEnumerable<int> targetIds, int sourceId, Entity effectEntity)
        {
            PoolableList<Effect> results = Instances.Acquire<PoolableList<Effect>>();

            foreach (int targetId in targetIds)
            {
                // Stamped the same way as above, but the descriptor supplies its removal effect
                // instead of its normal one.
                Effect effect = descriptor.ToRemovalEffect(Instances, effectEntity);
                effect.SourceId = sourceId;
                effect.TargetId = targetId;
                effect.EffectEntityId = effectEntity.Id;
                results.Add(effect);
            }

            return results;
        }
    }
}
