/*
 * Clears a card's attack modifiers by returning them to the InstanceManager pool, and leaves cards
 * without an Attack component untouched.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class AttackResetter
	{
		[Inject]
		public InstanceManager Instances{ private get; set; }
		
		public void Reset(Entity card)
		{
			// A null card throws, while a card that lacks an Attack component is a no-op.
			if (card == null)
				throw new ArgumentNullException();
			
			Attack attack = card.GetComponent<Attack>();
			if (attack == null)
				return;
			
			ResetAttack (attack);
		}

		
		
		private void ResetAttack(Attack attack)
		{	
			attack.AttackValue.ReturnModifiersToPool (Instances);
		}
		
	}
}
