/*
 * Fills a new effect's data from the triggering context, using the effect entity's
 * EffectValueDescriptor, which maps destination keys to source keys. The value already set on the
 * destination acts as a multiplier rather than being overwritten outright.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class EffectValueCopier
	{
		public virtual void CopyValues(EntityQueryContext sourceContext, Effect destinationEffect,
			Entity effectEntity)
		{
			var descriptor = effectEntity.GetComponent<EffectValueDescriptor>();

			// With no descriptor on the entity, the effect is left unchanged.
			if (descriptor == null)
			{
				return;
			}

			CopyValues(sourceContext, destinationEffect, descriptor);
		}

		private void CopyValues(EntityQueryContext sourceContext, 
			Effect destinationEffect, EffectValueDescriptor descriptor)
		{
			foreach (var pair in descriptor.DestToSourceMap)
			{
				CopyValue(sourceContext, destinationEffect, pair.Value, pair.Key);
			}
		}

		private void CopyValue(EntityQueryContext sourceContext, Effect destinationEffect,
		                       Engine.Effects.EffectValue sourceKey, Engine.Effects.EffectValue destinationKey)
		{
			int value = sourceContext.EffectData.GetValue((int) sourceKey);
			int multiplier = destinationEffect.Data.GetValue((int) destinationKey);
			// Example: a source value of 3 with a destination preset of 2 stores 6. A preset of 0
			// always stores 0.
			value *= multiplier;
			destinationEffect.Data.SetValue((int) destinationKey, value);
		}
	}
}
