/*
 * Derives a card's health values from its Health component. Maximum health is the modified
 * MaxHealth, and current health is that maximum minus the accumulated damage.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class ComponentHealthCalculator : HealthCalculator
	{
	    public virtual int CalculateHealth(Component healthComponent)
		{
			Health health = (Health)healthComponent;
			
			if (health == null)
				return 0;
			
			// For example, a modified maximum of 5 with CurrentDamage 2 gives 3.
			return ModifiableIntCalculator.CalculateValue (health.MaxHealth) - health.CurrentDamage;
		}
		
		public int CalculateMaxHealth(Component healthComponent)
		{
			Health health = (Health)healthComponent;
			
			if (health == null)
				return 0;
			
			return ModifiableIntCalculator.CalculateValue (health.MaxHealth);
		}
	}
}
