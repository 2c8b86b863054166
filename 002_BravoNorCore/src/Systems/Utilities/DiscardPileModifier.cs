using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class DiscardPileModifier
	{
		[Inject]
		public EntityModel Entities { private get; set; }

		
		public virtual void AddCard(int cardId, int discardPileId)
		{
			Entity cardEntity = Entities.GetEntityById (cardId);
			
			cardEntity.AddComponent<DiscardPileElement> ().DiscardPileId = discardPileId;
			
			//Adding the id to the DiscardPile component is how the discard pile can keep track of the card order
			Entity pileEntity = Entities.GetEntityById (discardPileId);
			pileEntity.GetComponent<DiscardPile> ().CardIds.Add (cardEntity.Id);
		}

		
		public virtual void RemoveCard(int cardId, int discardPileId)
		{
			Entities.GetEntityById (cardId).RemoveComponent<DiscardPileElement> ();
			Entities.GetEntityById (discardPileId).GetComponent<DiscardPile> ().CardIds.Remove (cardId);
		}
	}
}
