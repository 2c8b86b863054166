/*
 * Holds superblock effects in a list until Clear is called.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class SuperBlockEffectCollection
	{
		private readonly List<Effect> SuperblockEffects = new List<Effect>();
		
		public virtual void Add(Effect effect)
		{
			SuperblockEffects.Add(effect);
		}

		/// <summary>
		/// This is the live list rather than a copy, so a later Clear empties what callers are
		/// holding.
		/// </summary>
		public List<Effect> GetEffects()
		{
			return SuperblockEffects;
		}

		public void Clear()
		{
			SuperblockEffects.Clear();
		}
	}
}
