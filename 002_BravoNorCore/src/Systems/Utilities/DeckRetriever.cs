/*
 * Finds a player's deck entity by following the DeckEntityId stored in the player's
 * DeckAssociation component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class DeckRetriever
	{
		[Inject]
		public EntityModel Model { private get; set; }

		
		
		public Entity RetieveDeck(Entity player)
		{
			DeckAssociation deckAssociation = player.GetComponent<DeckAssociation> ();
			return Model.GetEntityById (deckAssociation.DeckEntityId);
		}
	}
}
