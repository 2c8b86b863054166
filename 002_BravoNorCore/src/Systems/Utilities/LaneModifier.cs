/*
 * Places cards into lanes and takes them out, keeping two sides linked: the Lane component's
 * fighter lists and the card's LaneElement, whose LaneIds can name several lanes. Placing a card
 * also gives it LaneCombatHistory and LethalDamageList components if it lacks them.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class LaneModifier
	{
		[Inject]
		public EntityModel Entities { private get; set; }

		
		public void PlayCardInLane(int cardId, int laneId, int playerId)
		{
			// This overload always inserts at AddToLaneOrderContext.FIRST and discards the value
			// that Lane.AddFighterForPlayer returns.
			LanePlacementData placement = new LanePlacementData
			{
				  CardId = cardId
				, LaneId = laneId
				, PlayerId = playerId
				, OrderInLane = AddToLaneOrderContext.FIRST 
			};		
			PlayCardInLane(placement);
		}
		
		public int PlayCardInLane(LanePlacementData placement)
		{
			// The card's lane bookkeeping is attached before the lane records it as a fighter.
			AddLaneToCard(placement.CardId, placement.LaneId);
			return AddCardToLane(placement);
		}
		

		private int AddCardToLane(LanePlacementData placement)
		{
			Entity laneEntity = Entities.GetEntityById (placement.LaneId);
			Lane lane = laneEntity.GetComponent<Lane> ();

			return lane.AddFighterForPlayer (placement);
		}

		private void AddLaneToCard(int cardId, int laneId)
		{
			Entity cardEntity = Entities.GetEntityById (cardId);

			cardEntity.GetOrAddComponent<LaneCombatHistory> ();
			cardEntity.GetOrAddComponent<LethalDamageList> ();
			cardEntity.GetOrAddComponent<LaneElement> ().LaneIds.Add (laneId);
		}
		
		
		public virtual void RemoveCardFromLane(int cardId)
		{
			Entity cardEntity = Entities.GetEntityById (cardId);
			LaneElement laneElementComponent = cardEntity.GetComponent<LaneElement> ();
			
			if (laneElementComponent == null)
				return;

			//We want to remove plays from lane, not destroy them
			foreach (int laneId in laneElementComponent.LaneIds)
			{
				RemoveFighterFromPlayerFightersInLane (laneId, cardEntity.Id);
			}
			
			// Once every listed lane has dropped the card, LaneElement is removed too, so a second
			// call finds no component and returns at once.
			cardEntity.RemoveComponent<LaneElement> ();
		}
		
		private void RemoveFighterFromPlayerFightersInLane(int laneId, int cardId)
		{
			Entity laneEntity = Entities.GetEntityById (laneId);
			Lane lane = laneEntity.GetComponent<Lane> ();
			lane.RemoveFighter (cardId);
		}
	}
}
