/*
 * Copies the secondary target context into an effect as its lane order; only MoveCardToLanesEffect
 * receives it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
	public class SecondaryTargetContextSetter
	{
		
		
		public void SetSecondaryTargetingContext(SecondaryTargetingData targetingData, Effect effect)
		{
			if (effect is MoveCardToLanesEffect)
			{
				(effect as MoveCardToLanesEffect).OrderInLane = targetingData.SecondaryTargetContext;
			}
		}
	}
}
