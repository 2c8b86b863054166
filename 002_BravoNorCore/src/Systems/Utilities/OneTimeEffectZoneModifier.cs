/*
 * Links a card to one-time-effect zones on two sides: the card's OneTimeEffectZoneElement lists
 * zone ids, and each zone's OneTimeEffectZone lists card ids. Removal takes the card out of every
 * listed zone and then drops the element component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class OneTimeEffectZoneModifier
	{
		[Inject]
		public EntityModel Model { private get; set; }

		
		
		public void AddCardToOneTimeEffectZone(int cardId, int locationId)
		{	
			Entity cardEntity = Model.GetEntityById(cardId);

			cardEntity.GetOrAddComponent<OneTimeEffectZoneElement>().OneTimeEffectZoneIds.Add(locationId);
			
			Entity locationEntity = Model.GetEntityById(locationId);
			locationEntity.GetComponent<OneTimeEffectZone>().CardIds.Add(cardEntity.Id);
		}
		
		public void RemoveCardFromOneTimeEffectZones(int cardId)
		{
			Entity cardEntity = Model.GetEntityById(cardId);
			OneTimeEffectZoneElement locationComponent = cardEntity.GetComponent<OneTimeEffectZoneElement>();
			// A card that is in no zone has no element component, so removal does nothing.
			if (locationComponent != null)
			{
				//We want to remove plays from location, not destroy them
				foreach (int locationId in locationComponent.OneTimeEffectZoneIds)
				{
					RemoveCardFromOneTimeEffectZone(locationId, cardEntity);
				}
				
				cardEntity.RemoveComponent<OneTimeEffectZoneElement>();
			}
		}
		
		private void RemoveCardFromOneTimeEffectZone(int oneTimeEffectZoneId, Entity card)
		{
			Model.GetEntityById(oneTimeEffectZoneId).GetComponent<OneTimeEffectZone>().CardIds.Remove(card.Id);
		}
	}
}
