/*
 * Scores a board from one player's view as that player's value minus the opponent's. A player's
 * value is the scored hero health, plus a value for each card in hand, plus a value for each
 * fighter they own in a lane. Hand cards are valued by the local or the opponent calculator
 * depending on whose they are, so the two sides can be judged differently.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.AI {
    public class BoardStateValueCalculator {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public AiGameStateScoringValues AiGameStateValues { private get; set; }
        [Inject]
        public FighterValueCalculator FighterValueCalculator { private get; set; }
        [Inject]
        public LocalCardInHandValueCalculator LocalCardInHandValueCalculator { private get; set; }
        [Inject]
        public OpponentCardInHandValueCalculator OpponentCardInHandValueCalculator { private get; set; }


        /// <summary>
        /// A positive result means the local player is ahead. For example, local health 10 + hand 5
        /// + fighters 8 = 23, and against an opponent total of 20 this gives 3.
        /// </summary>
        public virtual float CalculateBoardState(EntityModel model, int localPlayerId, int opponentPlayerId) {
            Entity localPlayerEntity = model.GetEntityById(localPlayerId);
            Entity opponentPlayerEntity = model.GetEntityById(opponentPlayerId);

            float localPlayerValue = CalculatePlayerValue(model, localPlayerEntity, LocalCardInHandValueCalculator);   // us
            float opponentValue = CalculatePlayerValue(model, opponentPlayerEntity, OpponentCardInHandValueCalculator);   // them
            return localPlayerValue - opponentValue;
        }
        private float CalculatePlayerValue(EntityModel model, Entity playerEntity, CardInHandValueCalculator valueCalculator) {
            float playerState = 0;
            Health playerHealth = playerEntity.GetComponent<Health>();
            int playerHealthValue = playerHealth.CalculateHealth();
            float healthValue = AiGameStateValues.GetHeroLifeValue(playerHealthValue);
            playerState += healthValue;
            // Every card id in the player's hand is looked up in the model and passed to that
            // side's calculator.
            foreach (int cardId in PlayerUtils.GetHandFromPlayer(playerEntity, model).CardIds) {
                Entity cardEntity = model.GetEntityById(cardId);
                float cardValue = valueCalculator.GetValueForCardInHand(cardEntity);
                playerState += cardValue;
            }
            CompositeAllQuery fightersBelongingQuery = CreateFightersBelongingToPlayerQuery(playerEntity);
            // Scans every entity in the model on each call and counts only those that match all
            // three subqueries.
            foreach (Entity entity in model.GetAllEntities()) {
                if (fightersBelongingQuery.Matches(entity, null)) {
                    float fighterValue = FighterValueCalculator.GetValueForFighter(entity);
                    playerState += fighterValue;
                }
            }
            // The composite goes back to the pool once the scan is done, so each call acquires a
            // fresh one.
            InstanceManager.Return(fightersBelongingQuery);
            return playerState;
        }
        /// <summary>
        /// Fighters are entities in a lane that have Health and carry the same Faction component
        /// type as the player. The player's first Faction component decides which type that is, and
        /// the indexing throws if the player has none.
        /// </summary>
        private CompositeAllQuery CreateFightersBelongingToPlayerQuery(Entity playerEntity) {
            CompositeAllQuery fightersBelongingQuery = InstanceManager.Acquire<CompositeAllQuery>(true);
            InLaneQuery inLaneQuery = InstanceManager.Acquire<InLaneQuery>(true);
            HasComponentQuery healthQ = InstanceManager.Acquire<HasComponentQuery>(true);
            healthQ.ComponentType = typeof(Health);
            Component factionComponent = playerEntity.GetComponents<Faction>()[0];
            HasComponentQuery factionQuery = InstanceManager.Acquire<HasComponentQuery>(true);
            factionQuery.ComponentType = factionComponent.GetType();

            fightersBelongingQuery.AddQuery(inLaneQuery);
            fightersBelongingQuery.AddQuery(healthQ);
            fightersBelongingQuery.AddQuery(factionQuery);
            return fightersBelongingQuery;
        }
    }
}
