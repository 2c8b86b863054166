/*
 * Clears a card's sun cost modifiers by giving them back to the pool, which leaves the unmodified
 * cost.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class SunCostResetter
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		public virtual void Reset(Entity card)
		{
			SunCost sunCostComponent = card.GetComponent<SunCost>();
			// A card without SunCost is left unchanged.
			if (sunCostComponent == null)
				return;

			ResetSunCost(sunCostComponent);
		}

		private void ResetSunCost(SunCost sunCost)
		{
			sunCost.SunCostValue.ReturnModifiersToPool(Instances);
		}
	}
}
