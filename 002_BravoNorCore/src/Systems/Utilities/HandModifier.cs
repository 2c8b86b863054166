/*
 * Adds cards to a hand and removes them, keeping the Hand component's CardIds and the card's
 * HandElement link to the hand in step.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class HandModifier
	{
		[Inject]
		public EntityModel Entities { private get; set; }		
		
		
		public virtual void AddCard(Entity handEntity, Entity cardEntity)
		{
			Hand handComponent = handEntity.GetComponent<Hand> ();

			//We can't add duplicate ids
			if (handComponent.CardIds.Contains (cardEntity.Id))
					return;
			
			handComponent.CardIds.Add (cardEntity.Id);
			cardEntity.AddComponent<HandElement> ().HandEntityId = handEntity.Id;
		}
		
		public virtual void RemoveCard(Entity handEntity, Entity cardEntity)
		{
			Hand handComponent = handEntity.GetComponent<Hand> ();
			// Removing a card that is not in the hand leaves CardIds as they were but still calls
			// RemoveComponent for HandElement.
			handComponent.CardIds.Remove (cardEntity.Id);
			cardEntity.RemoveComponent<HandElement> ();
		}

		public virtual void RemoveCardFromContainingHand(int cardId)
		{
			Entity card = Entities.GetEntityById (cardId);
			int containingHandId = HandUtils.GetContainingHandId (card);
			
			// A value of -1 from HandUtils.GetContainingHandId marks a card held in no hand, and
			// then nothing is done.
			if (-1 == containingHandId)
				return;
			
			Entity hand = Entities.GetEntityById (containingHandId);
			RemoveCard (hand, card);
		}
	}
}
