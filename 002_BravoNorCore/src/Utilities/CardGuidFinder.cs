/*
 * Maps a card entity id to the Guid on its Card component, returning -1 when the entity does not
 * exist or has no Card component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	public class CardGuidFinder
	{
		[Inject] public EntityModel Model {set; private get;}

		public virtual int GetAssetId(int cardEntityId)
		{
            Entity cardEntity = Model.GetEntityById(cardEntityId);
			if (cardEntity == null)
			{
				return -1;
			}
			Card cardComponent = cardEntity.GetComponent<Card>();
			if(cardComponent == null)
			{
				return -1;
			}
			return cardComponent.Guid;
		}
	}
}
