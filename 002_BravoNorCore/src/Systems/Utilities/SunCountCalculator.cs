/*
 * Sun available equals the modified total minus what has been used. For example, 6 - 2 = 4. The
 * result is not clamped.
 */
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class SunCountCalculator
	{
		public virtual int GetAvailableSun(SunCounter counter)
		{
			return ModifiableIntCalculator.CalculateValue(counter.Amount) - counter.AmountUsed;
		}
	}
}
