/*
 * Gives a non-null card an Owner component pointing at the first player of the card's faction. The
 * faction is Plants when the card has a Plants component and Zombies otherwise.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class DefaultOwnerAssigner
    {
        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        public virtual void AssignDefaultOwner(Entity card)
        {
            // A null card is ignored and gets no owner.
            if (card != null)
            {
                int playerId = GetPlayerIdForNewCard(card);
                Owner owner = card.AddComponent<Owner>();
                owner.OwnerId = playerId;
            }
        }

        private int GetPlayerIdForNewCard(Entity cardEntity)
        {
            // Any card without a Plants component is treated as Zombies, including one with
            // neither component.
            Type cardType = cardEntity.HasComponent<Plants>()
                ? typeof (Plants) : typeof (Zombies);
            return PlayerEntityFinder.FindFirstPlayerOfFaction(cardType);
        }
    }
}
