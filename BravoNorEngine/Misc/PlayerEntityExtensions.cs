using BravoNor.Engine.Components;

namespace BravoNor.Engine.Utils
{
    public static class PlayerEntityExtensions
    {
        /// <summary>
        /// Follows DeckAssociation to the deck entity, yielding null when the player has no
        /// association or no entity has that id.
        /// </summary>
        public static Entity GetDeckEntityFromPlayer(this Entity player, EntityModel model)
        {
            var deckAssociation = player.GetComponent<DeckAssociation>();
            return deckAssociation == null ? null : model.GetEntityById(deckAssociation.DeckEntityId);
        }
    }
}
