/*
 * Keeps a card's membership in a superpower pool and its SuperpowerPoolElement marker component in
 * step.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
	public class SuperpowerPoolModifier
	{
		[Inject]
		public EntityModel Model { private get; set; }
		[Inject]
		public OrderedCardPoolUtils OrderedCardPoolUtils { private get; set; }

		/// <summary>
		/// Adding a card that is already in the pool does nothing, so the marker component is never
		/// added twice.
		/// </summary>
		public virtual void AddCard(int cardId, int poolId)
		{
			if (OrderedCardPoolUtils.IsCardInPool(cardId, poolId)) { return; }
			OrderedCardPoolUtils.AddCard(cardId, poolId);
			AssociateCardWithPool(cardId);
		}

		/// <summary>
		/// This method does no membership check: it always removes the card and its marker
		/// component.
		/// </summary>
		public virtual void RemoveCard(int cardId, int poolId)
		{
			OrderedCardPoolUtils.RemoveCard(cardId, poolId);
			DisassociateCardWithPool(cardId);
		}

		private void AssociateCardWithPool(int cardId)
		{
			Entity cardEntity = Model.GetEntityById(cardId);
			cardEntity.AddComponent<SuperpowerPoolElement>();
		}

		private void DisassociateCardWithPool(int cardId)
		{
			Entity cardEntity = Model.GetEntityById(cardId);
			cardEntity.RemoveComponent<SuperpowerPoolElement>();
		}
	}
}
