/*
 * Restores a card's Health to its base state by returning the MaxHealth modifiers to the pool and
 * setting damage to zero.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class HealthResetter
	{
		[Inject]
		public InstanceManager Instances{ private get; set; }
		
		public virtual void Reset(Entity card)
		{
			// A null card throws, while a card without a Health component is left as it is.
			if (card == null)
				throw new ArgumentNullException();
			
			Health health = card.GetComponent<Health>();
			if (health == null)
				return;
			
			ResetHealth (health);
		}

		
		
		private void ResetHealth(Health health)
		{	
			health.MaxHealth.ReturnModifiersToPool (Instances);
			health.CurrentDamage = 0;
		}
	}
}
