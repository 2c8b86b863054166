/*
 * Moves a superpower card from its pool to a discard pile and records the move. The removal from
 * the pool happens before the addition to the discard pile. Both ids come from the effect, with
 * TargetId as the card. The history record stores the same three ids.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Components;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
	public class DiscardSuperpowerCardSystem : EffectSystem
	{
		[Inject] public DiscardPileModifier 				DiscardPileModifier			{ private get; set; } = null!;
		[Inject] public SuperpowerPoolModifier 				SuperpowerPoolModifier		{ private get; set; } = null!;
		[Inject] public History								History						{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router)
		{
			router.RegisterForEffect<DiscardSuperpowerCardEffect>(ProcessEffect);
		}

		public void ProcessEffect(DiscardSuperpowerCardEffect effect) {
			DiscardSuperpowerCard(effect);
			AddDiscardRecord(effect);
		}

		private void DiscardSuperpowerCard(DiscardSuperpowerCardEffect effect) {
			// The card is taken out of the pool first and only then added to the discard pile.
			SuperpowerPoolModifier.RemoveCard(effect.TargetId, effect.SuperpowerPoolId);
			DiscardPileModifier.AddCard(effect.TargetId, effect.DiscardPileId);
		}

		private void AddDiscardRecord(DiscardSuperpowerCardEffect effect) {
			// The record captures both the pool and the pile, so the move can be traced from
			// either end.
			var record = History.AddRecord<DiscardSuperpowerCardRecord>();
			record.CardId = effect.TargetId;
			record.SuperpowerPoolId = effect.SuperpowerPoolId;
			record.DiscardPileId = effect.DiscardPileId;
		}
	}
}
