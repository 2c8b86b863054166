/*
 * Keeps deck membership in step on two sides: the ordered card pool behind the deck, and the
 * card's DeckElement component that points at the deck. Adding puts the card at the bottom, the
 * top or a random position, and removing undoes both sides.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
	public class DeckModifier
	{
		[Inject]
		public EntityModel Model { private get; set; }

		[Inject]
		public OrderedCardPoolUtils OrderedCardPoolUtils { private get; set; }
		
		
		public virtual void AddCard(int cardId, int deckId)
		{
			AddCardToPosition(cardId, deckId, DeckPosition.BOTTOM);
		}

		public virtual void AddCardToPosition(int cardId, int deckId, DeckPosition deckPosition)
		{
			// A card already in this deck's pool stays where it is, so repeated adds neither
			// duplicate it nor move it.
			if (OrderedCardPoolUtils.IsCardInPool(cardId, deckId))
				return;
			
			AddToPool(cardId, deckId, deckPosition);
			
			AssociateCardWithDeck(cardId, deckId);
		}

		private void AddToPool(int cardId, int deckId, DeckPosition deckPosition)
		{
			switch (deckPosition)
			{
				case DeckPosition.BOTTOM:
					OrderedCardPoolUtils.AddCard(cardId, deckId);
					break;
					
				case DeckPosition.TOP:
					OrderedCardPoolUtils.AddCardToTop(cardId, deckId);
					break;
	
				case DeckPosition.RANDOM:
					OrderedCardPoolUtils.AddCardToRandomPosition(cardId, deckId);
					break;
			}
		}

		
		public virtual void RemoveCard(int cardId, int deckId)
		{
			OrderedCardPoolUtils.RemoveCard(cardId, deckId);
			
			// The DeckElement component is removed whichever deck it named.
			DisassociateCardWithDeck(cardId);
		}
		
		private void AssociateCardWithDeck(int cardId, int deckId)
		{
			Entity cardEntity = Model.GetEntityById (cardId);
			cardEntity.AddComponent<DeckElement> ().DeckEntityId = deckId;
		}
		
		private void DisassociateCardWithDeck(int cardId)
		{
			Entity cardEntity = Model.GetEntityById (cardId);
			cardEntity.RemoveComponent<DeckElement> ();
		}
	}
}
