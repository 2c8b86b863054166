/*
 * Builds a pooled list holding one freshly acquired effect per registered type, in registration
 * order. The effects get no target, and the caller owns the returned list.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TypedTurnEffectsFactory : TurnEffectsFactory
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		readonly List<Type> EffectTypes = new List<Type>();

		public void AddEffectType<T>() where T : Effect
		{
			EffectTypes.Add(typeof(T));
		}

		public PoolableList<Effect> CreateTurnEffects()
		{
			var effects = Instances.Acquire<PoolableList<Effect>>();
			foreach (var effectType in EffectTypes)
			{
				var newEffect = Instances.Acquire(effectType);
				effects.Add((Effect)newEffect);
			}
			return effects;
		}
	}
}
