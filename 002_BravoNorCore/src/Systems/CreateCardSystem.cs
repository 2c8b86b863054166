/*
 * Both create-card effect types end in CreateCard, which builds the card with its default owner.
 * CreateCard then sets the effect's target as the lane and tests the placement with
 * CreateCardValidator. A valid placement plays the card, queues a CreatedCardEffect, optionally
 * marks the card face down, and writes a history record. An invalid placement destroys the freshly
 * created card, so no stray entity remains.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using BravoNor.Engine.Components;

using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// Processes create card effects, by using a <see cref="CardEntityFactory"/> to create the card
	/// entity, then plays it in the target lane, or destroys it if it can't be played there.
	/// 
	/// Also handles creating cards from subsets.
	/// </summary>
	public class CreateCardSystem : EffectSystem
	{
		[Inject] public CardEntityFactory 				CardFactory 			{ private get; set; } = null!;
		[Inject] public LaneModifier					LaneModifier			{ private get; set; } = null!;
		[Inject] public History							History					{ private get; set; } = null!;
		[Inject] public EntityUtils						EntityUtils				{ private get; set; } = null!;
		[Inject] public EntityDestroyer					EntityDestroyer			{ private get; set; } = null!;
		[Inject] public CreateCardValidator				Validator				{ private get; set; } = null!;
		[Inject] public CardFromSubsetFinder			CardFromSubsetFinder	{ private get; set; } = null!;
		[Inject] public InstanceManager					InstanceManager			{ private get; set; } = null!;
		[Inject] public EffectCollection				EffectCollection		{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<CreateCardEffect>(ProcessEffect);
			router.RegisterForEffect<CreateCardFromSubsetEffect>(ProcessEffect);
		}

		private void ProcessEffect(CreateCardFromSubsetEffect effect) {
			// Any subset lookup that yields -1 means no card was found, and the effect then does
			// nothing at all.
			var cardGuid = CardFromSubsetFinder.FindCard(effect.Subset, effect.TargetId);
			if (cardGuid != -1) {
				CreateCard(effect, cardGuid, effect.ForceFaceDown);
			}
		}

		private void ProcessEffect(CreateCardEffect effect) {
			CreateCard(effect, effect.CardGuid, effect.ForceFaceDown);
		}

		private void CreateCard(Effect effect, int cardGuid, bool forceFaceDown) {
			Entity? cardEntity = CardFactory.CreateCardEntityWithDefaultOwner(cardGuid);
			// A null result from the factory ends processing without a placement check, a destroy
			// or a record.
			if (cardEntity is null) {
				return;
			}
			var owner = EntityUtils.GetOwnerId(cardEntity);
			// The effect's TargetId is taken as the lane, and the owner comes from the new card
			// entity rather than from the effect.
			LanePlacementData placement = new LanePlacementData {
					CardId = cardEntity.Id,
					LaneId = effect.TargetId,
					PlayerId = owner,
					OrderInLane = GetOrderInLaneForCard(cardEntity)
			};
			PlayOrDestroyCard(effect, cardEntity, placement, forceFaceDown);
		}

		private int GetOrderInLaneForCard(Entity cardEntity) {
			bool inFront = cardEntity.HasComponent<CreateInFront>();
			// Cards with CreateInFront ask for order 0, and all others ask for 1.
			int orderNumber = inFront ? 0 : 1;
			return orderNumber;
		}

		private void PlayOrDestroyCard(Effect effect, Entity cardEntity, LanePlacementData placement, bool forceFaceDown) {
			if (Validator.CanPlayCard(placement)) {
				PlayCard(effect, cardEntity, placement, forceFaceDown);
			} else {
				// A card that cannot be placed is destroyed, so failed creations leave nothing
				// behind.
				EntityDestroyer.DestroyEntity(cardEntity);
			}
		}

		private void PlayCard(Effect effect, Entity cardEntity, LanePlacementData placement, bool forceFaceDown) {
			// The card is played before anything else happens, so the queued CreatedCardEffect and
			// the history record both refer to a card already in the lane.
			LaneModifier.PlayCardInLane(placement);
			AddCreatedCardEffect(cardEntity);
			if (forceFaceDown) {
				// FaceDown is added only when forced; without the flag, the card's existing
				// components are left as they are.
				cardEntity.AddComponent<FaceDown>();
			}
			RecordCardWasCreatedInLane(effect, cardEntity, forceFaceDown);
		}

		private void AddCreatedCardEffect(Entity cardEntity) {
			// The single CreatedCardEffect joins the current group, after whatever this group
			// already holds.
			var effect = InstanceManager.Acquire<CreatedCardEffect>(true);
			effect.TargetId = cardEntity.Id;
			EffectCollection.AddToCurrentGroup(new Effect[] { effect });
		}

		private void RecordCardWasCreatedInLane(Effect effect, Entity cardEntity, bool isFaceDown) {
			var record = History.AddRecord<CreateCardInLaneRecord>();
			record.TargetId = effect.TargetId;
			record.SourceId = effect.SourceId;
			record.EffectEntityId = effect.EffectEntityId;
			record.CardId = cardEntity.Id;
			// The position is read back from the lane after placement, so it can differ from the
			// requested OrderInLane of 0 or 1.
			record.OrderInLane = EntityUtils.GetPositionInLane(cardEntity.Id);
			// Records the forced flag, not whether the card carried FaceDown by other means.
			record.IsFaceDown = isFaceDown;
		}
	}
}
