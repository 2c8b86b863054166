/*
 * Resets every GrantableAbility component on a card and gives the temporary component list back to
 * the pool.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class GrantableAbilityResetter
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		public void Reset(Entity card)
		{
			PoolableList<Component> components = card.GetComponents<GrantableAbility>();
			foreach (Component component in components)
			{
				GrantableAbility grantableAbility = (GrantableAbility)component;
				grantableAbility.Reset();
			}
			// The pooled list returned by GetComponents is handed back once iteration is finished.
			Instances.Return(components);
		}
	}
}
