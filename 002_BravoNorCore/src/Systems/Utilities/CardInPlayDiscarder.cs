/*
 * Discards cards from play. Each card is first marked with death components, then a discard effect
 * and a move effect are taken from the pool and queued after the current effect group. The move
 * effect targets the owner's discard pile, which is found through the card's Owner component and
 * then the owner's DiscardPileAssociation.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
	public class CardInPlayDiscarder
	{
		[Inject]
		public EntityModel Entities{ private get; set; }

		[Inject]
		public EffectCollection Effects{ private get; set; }

		[Inject]
		public InstanceManager Instances{ private get; set; }

		[Inject]
		public LocationSorter LocationSorter{ private get; set; }

		
		
		public virtual void CreateAndQueueDiscardEffects(List<Entity> cardsToDiscard)
		{
			// Sorting with LocationSorter fixes the order in which the cards' effects are queued,
			// and the caller's list is sorted in place.
			cardsToDiscard.Sort(LocationSorter);
			foreach (Entity cardToDiscard in cardsToDiscard)
			{
				CreateAndQueueDiscardEffect(cardToDiscard);
			}
		}

		public virtual void CreateAndQueueDiscardEffect(Entity cardToDiscard)
		{		
			AddDeathComponents (cardToDiscard);
			
			int discardPileId = GetDiscardPileId(cardToDiscard);

			Effect discardEffect = CreateDiscardEffect(cardToDiscard.Id);
			Effect moveEffect = CreateMoveEffect(cardToDiscard.Id, discardPileId);

			// The discard effect is added before the move effect, so for one card they are queued
			// in that order behind the current group.
			Effects.AddAfterCurrentGroup (discardEffect);
			Effects.AddAfterCurrentGroup (moveEffect);		
		}
		
		private int GetDiscardPileId(Entity cardToDiscard)
		{
			Entity owner = FindOwner(cardToDiscard);
			return FindDiscardPileForOwner(owner);
		}
		
		private static void AddDeathComponents(Entity cardToDiscard)
		{
			// MarkedForDeath is reused if it is already present, while Dead is always added.
			cardToDiscard.GetOrAddComponent<MarkedForDeath> ();
			cardToDiscard.AddComponent<Dead> ();
		}
		
		
		private Effect CreateDiscardEffect(int cardId)
		{
			Effect discardEffect = Instances.Acquire<DiscardFromPlayEffect>();
			discardEffect.TargetId = cardId;
			return discardEffect;
		}
		
		private Effect CreateMoveEffect(int cardId, int disardPileId)
		{
			MoveToDiscardPileEffect moveEffect = Instances.Acquire<MoveToDiscardPileEffect>();
			moveEffect.TargetId = cardId;
			moveEffect.DiscardPileId = disardPileId;
			return moveEffect;
		}
		
		
		private Entity FindOwner(Entity card)
		{
			Owner ownerComponent = card.GetComponent<Owner> ();
			return Entities.GetEntityById (ownerComponent.OwnerId);
		}
		
		private int FindDiscardPileForOwner(Entity player)
		{
			return player.GetComponent<DiscardPileAssociation> ().DiscardPileId;
		}
	}
}
