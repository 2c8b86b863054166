/*
 * Places the starting cards listed in each lane entry of a node's board onto the existing lane
 * entities. For each listed card id it creates the card, sets an Owner chosen by faction, plays
 * the card into the lane through LaneModifier, then lets PlayCardHelper try to turn it face down.
 * The lane entities must exist before this is called.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using System.Collections.Generic;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
	public class CardsInLaneInitializer
	{
		[Inject] public EntityModel EntityModel {set; private get;}
		[Inject] public CardEntityFactory CardEntityFactory {set; private get;}
		[Inject] public LaneModifier LaneModifier {set; private get;}
		[Inject] public PlayableLocationEntityFinder LaneFinder {set; private get;}
		[Inject] public PlayCardHelper PlayCardHelper {set; private get;}

		public virtual void InitializeCards(NodeConfig nodeConfig, PlayerIdData localPlayer, PlayerIdData opponentPlayer)
		{
			List<Entity> lanes = LaneFinder.FindLaneEntities();
			// Does nothing when either player is missing or when fewer lanes are found than there
			// are entries. For example, 2 lanes found for 3 entries skips everything.
			if (lanes == null || localPlayer == null || opponentPlayer == null || lanes.Count < nodeConfig.BoardConfig.LaneEntries.Count)
			{
				return;
			}

			var localPlayerEntity = EntityModel.GetEntityById (localPlayer.EntityId);
			var opponentPlayerEntity = EntityModel.GetEntityById (opponentPlayer.EntityId);

			for (var laneIndex = 0; laneIndex < nodeConfig.BoardConfig.LaneEntries.Count; laneIndex++)
			{
                // Entry i is paired with the i-th found lane purely by position, so the order
                // returned by FindLaneEntities decides which lane receives each entry's cards.
                var laneId = lanes[laneIndex].Id;
				foreach (var cardId in nodeConfig.BoardConfig.LaneEntries[laneIndex].Cards)
				{
					var card = CardEntityFactory.CreateCardEntity(cardId);
					var cardOwnerId = GetOwnerIdForCardFaction (card, localPlayerEntity, opponentPlayerEntity);
					// The Owner is set before the card is played, and the same owner id is handed
					// to PlayCardInLane.
					card.AddComponent<Owner>().OwnerId = cardOwnerId;
					LaneModifier.PlayCardInLane (card.Id, laneId, cardOwnerId);
					PlayCardHelper.TryToMakeCardFaceDown (card);
				}
			}
		}

		private int GetOwnerIdForCardFaction(Entity card, Entity localPlayerEntity, Entity opponentPlayerEntity)
		{
			// If the local player has neither faction component, both roles fall to the opponent.
			// Any card without Zombies goes to the Plants-side player.
			Entity zombiesEntity = localPlayerEntity.HasComponent<Zombies>() ? localPlayerEntity : opponentPlayerEntity;
			Entity plantsEntity = localPlayerEntity.HasComponent<Plants>() ? localPlayerEntity : opponentPlayerEntity;

			if (!card.HasComponent<Zombies>()) {
				return plantsEntity.Id;
			}

			return zombiesEntity.Id;
		}
	}
}
