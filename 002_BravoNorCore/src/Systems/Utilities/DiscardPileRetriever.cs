/*
 * Finds a player's discard pile entity through the DiscardPileId held in the player's
 * DiscardPileAssociation component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class DiscardPileRetriever
	{
		[Inject]
		public EntityModel Model { private get; set; }
		
		
		public Entity RetrieveDiscardPile(Entity player)
		{
			DiscardPileAssociation association = player.GetComponent<DiscardPileAssociation> ();
			return Model.GetEntityById (association.DiscardPileId);
		}
	}
}
