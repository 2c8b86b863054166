/*
 * Computes a card's current sun cost from its modifiable value. A missing component costs 0.
 */
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class SunCostCalculator
	{
		public virtual int CalculateSunCost(SunCost sunCostComponent)
		{
			if (sunCostComponent == null)
			{
				return 0;
			}

			return ModifiableIntCalculator.CalculateValue(sunCostComponent.SunCostValue);
		}
	}
}
