using System.Collections.Generic;

using BravoNor.Engine;
using InstantEffects = BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// Marks each card in the target player's hand with the InitialDraw component.
	/// </summary>
	/// <remarks>
	/// Something else removes that component when the mulligan ends.
	/// </remarks>
	public class MarkInitialDrawSystem : EffectSystem
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		public void RegisterEffectHandlers(EffectRouter router)
		{
			router.RegisterForEffect<InstantEffects.MarkInitialDrawEffect>(ProcessEffect);
		}

		public void ProcessEffect(InstantEffects.MarkInitialDrawEffect effect)
		{
			Entity player = EntityModel.GetEntityById(effect.TargetId);
			Hand hand = player.GetComponent<Hand>();
			List<int> cardIds = hand.CardIds;
			foreach (int cardId in cardIds) {
				Entity card = EntityModel.GetEntityById(cardId);
				card.AddComponent<InitialDraw>();
			}
		}
	}
}
