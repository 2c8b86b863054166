/*
 * Draws a superpower card from a pool into a hand, both named by ids on the effect.
 * DrawSuperpowerHelper checks both sides before the draw and performs it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
	public class DrawCardFromSuperpowerPoolSystem : EffectSystem
	{
		[Inject] public DrawSuperpowerHelper 				DrawSuperpowerHelper			{ private get; set; } = null!;
		[Inject] public EntityModel							Entities						{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<DrawCardFromSuperpowerPoolEffect>(ProcessEffect);
		}

		public void ProcessEffect(DrawCardFromSuperpowerPoolEffect effect) {
			var pool = Entities.GetEntityById(effect.SuperpowerPoolId);
			var hand = Entities.GetEntityById(effect.HandId);
			// Both checks must pass; the hand check is skipped when the pool check fails, and in
			// either failure the effect does nothing.
			if (DrawSuperpowerHelper.CanDrawFromPool(pool) && DrawSuperpowerHelper.CanAcceptCardInHand(hand)) {
				DrawSuperpowerHelper.DrawSuperpower(pool, hand, -1);
			}
		}
	}
}
