/*
 * Holds the local and opponent player ids and the game's state and error, and answers ownership
 * and faction questions by looking entities up in the injected EntityModel. Both ids start at -1
 * until assigned. A player counts as Plants when its entity has the Plants component, and as
 * Zombies otherwise.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class GameModel
    {
        public int LocalPlayerId = -1;
        public int OpponentPlayerId = -1;

        public GameState GameState;
        public GameError GameError;

        [Inject]
        public EntityModel EntityModel { private get; set; }

        public virtual bool IsLocalPlayer(Entity player)
        {
            return player.Id == LocalPlayerId;
        }

        public virtual bool IsLocalPlayer(int playerId)
        {
            return playerId == LocalPlayerId;
        }

        public virtual FactionType GetFactionForPlayer(int id)
        {
            // Only the unset value -1 is rejected, so calling GetLocalPlayerFaction before
            // LocalPlayerId is assigned throws.
            if (-1 == id)
            {
                throw new InvalidPlayerIdException("Invalid player id: " + id);
            }

            return (EntityModel.GetEntityById(id).HasComponent<Plants>()) ? FactionType.Plants : FactionType.Zombies;
        }

        public virtual bool IsLocalPlayersCard(int cardEntityId)
        {
            var ownerComponent = EntityModel.GetEntityById(cardEntityId).GetComponent<Owner>();
            // A card with no Owner component counts as not belonging to the local player.
            return ownerComponent != null && IsLocalPlayer(ownerComponent.OwnerId);
        }

        public virtual FactionType GetLocalPlayerFaction()
        {
            return GetFactionForPlayer(LocalPlayerId);
        }

        public virtual bool IsLocalPlayerPlants()
        {
            return GetLocalPlayerFaction() == FactionType.Plants;
        }

        public void SetErrorState(GameError error)
        {
            // Both fields are set together, so the Error state always carries its cause.
            GameState = Utilities.GameState.Error;
            GameError = error;
        }
    }
}
