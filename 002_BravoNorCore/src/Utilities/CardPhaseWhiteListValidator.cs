/*
 * Play validator that acts only while the effect on top of EffectCollection is a PhaseEffectType.
 * During that phase it accepts only cards that have component CardType; any other card adds
 * INVALID_CARD_FOR_THIS_PHASE to the errors and returns false. When a different effect is on top,
 * every play passes.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
	public class CardPhaseWhiteListValidator<CardType, PhaseEffectType> : Validator, Poolable
		where CardType : Component
		where PhaseEffectType : Effect
	{
		[Inject] public EffectCollection Effects {set; private get;}
		[Inject] public CardTypeUtils CardTypeUtils {set; private get;}

		public bool Validate(Play play, PoolableList<ServiceFailure> errors)
		{
			Effect effect = Effects.Peek() as PhaseEffectType; 
			if (effect == null)
			{
				return true;
			}

			var isValid = CardTypeUtils.IsType<CardType>(play.CardId);
			if (!isValid)
			{
				errors.Add(ServiceFailure.INVALID_CARD_FOR_THIS_PHASE);
			}
			return isValid;
		}

		public void HandleReturnToPool(InstanceManager instanceManager)
		{
		}
	}
}
