/*
 * Both entry points resolve the target player and then the player's hand. If the target is missing
 * or lacks a Player component, nothing happens. For each card to draw, one pooled draw effect is
 * created. It copies the original effect's ids and context and is queued by itself in the current
 * group. Deck draws read the deck id from the hand's DeckAssociation, and subset draws carry the
 * subset name.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// System for handling <see cref="DrawCardAbilityEffect"/>s and <see cref="DrawCardFromSubsetAbilityEffect"/>s
	/// 
	/// Processing these effects creates <see cref="DrawCardEffect"/>s or <see cref="DrawCardFromSubsetEffect"/>s
	/// (respectively) to actually draw the cards from the target player's deck or from a subset.
	/// </summary>
	public class DrawCardAbilitySystem : EffectSystem
	{
		[Inject] public EffectCollection					Effects				{ private get; set; } = null!;
		[Inject] public EntityModel							EntityModel			{ private get; set; } = null!;
		[Inject] public InstanceManager						InstanceManager		{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<DrawCardAbilityEffect>(ProcessEffect);
			router.RegisterForEffect<DrawCardFromSubsetAbilityEffect>(ProcessEffect);
		}

		public void ProcessEffect(DrawCardAbilityEffect effect) {
			Entity player = EntityModel.GetEntityById(effect.TargetId);
			if (IsEntityValidPlayer(player)) {
				Entity? hand = PlayerUtils.GetHandEntityFromPlayer(player, EntityModel);
				// The hand is assumed to exist once the player checks out; the null-forgiving
				// operator suppresses the nullable warning for it.
				DrawCardsFromDeck(hand!, effect, effect.DrawAmount);
			}
		}

		public void ProcessEffect(DrawCardFromSubsetAbilityEffect effect) {
			Entity player = EntityModel.GetEntityById(effect.TargetId);
			if (IsEntityValidPlayer(player)) {
				Entity? hand = PlayerUtils.GetHandEntityFromPlayer(player, EntityModel);
				DrawCardsFromSubset(hand!, effect, effect.DrawAmount, effect.Subset);
			}
		}

		/// <summary>
		/// A null entity is rejected first, so the component check never runs on null.
		/// </summary>
		private bool IsEntityValidPlayer(Entity player) {
			return player is not null && player.HasComponent<BravoNor.Engine.Components.Player>();
		}

		private void DrawCardsFromDeck(Entity handEntity, Effect originalEffect, int numCardsToDraw) {
			// The deck association is read once and shared by every draw effect in the loop.
			var deckRef = handEntity.GetComponent<DeckAssociation>();
			// One effect is created per card, so a DrawAmount of 3 queues three separate
			// DrawCardEffects, and zero or a negative amount queues none.
			for (int i = 0; i < numCardsToDraw; i++) {
				CreateDrawCardEffect(handEntity, originalEffect, deckRef);
			}
		}

		private void DrawCardsFromSubset(Entity handEntity, Effect originalEffect,
				int numCardsToDraw, string subset) {
			for (int i = 0; i < numCardsToDraw; ++i) {
				CreateDrawCardEffect(handEntity, originalEffect, subset);
			}
		}

		private void CreateDrawCardEffect(Entity handEntity, Effect originalEffect, DeckAssociation deckRef) {
			var drawCardEffect = InstanceManager.Acquire<DrawCardEffect>(true);
			CopyDefaultIds(originalEffect, drawCardEffect);
			// The deck id comes from the hand's association, not from the original effect.
			drawCardEffect.DeckId = deckRef.DeckEntityId;
			drawCardEffect.HandId = handEntity.Id;
			drawCardEffect.Context.CopyFrom(originalEffect.Context);
			// Each draw is added as its own one-element batch, in loop order.
			Effects.AddToCurrentGroup(new Effect[] { drawCardEffect });
		}

		/// <summary>
		/// Subset draws have no deck id; the subset name is carried on each effect instead.
		/// </summary>
		private void CreateDrawCardEffect(Entity handEntity, Effect originalEffect, string subset) {
			var drawCardEffect = InstanceManager.Acquire<DrawCardFromSubsetEffect>(true);
			CopyDefaultIds(originalEffect, drawCardEffect);
			drawCardEffect.HandId = handEntity.Id;
			drawCardEffect.Subset = subset;
			drawCardEffect.Context.CopyFrom(originalEffect.Context);
			Effects.AddToCurrentGroup(new Effect[] { drawCardEffect });
		}

		/// <summary>
		/// The target stays the player, not the hand; the hand is carried separately in HandId.
		/// </summary>
		private void CopyDefaultIds(Effect originalEffect, Effect newEffect) {
			newEffect.TargetId = originalEffect.TargetId;
			newEffect.SourceId = originalEffect.SourceId;
			newEffect.EffectEntityId = originalEffect.EffectEntityId;
		}
	}
}
