/*
 * Predicts how a lane fight turns out if a card is played there. The owner's attack, the card plus
 * every fighter that owner already has in the lane, is tested against each opponent's front
 * fighter in that lane, or against the opponent player when there is none. The ally combatant
 * survives when its health exceeds the summed attack of the face-up enemy combatants. Results and
 * their enemy entries are pooled, and returning a LaneCombatResult also returns its enemy entries.
 */
using System.Collections.Generic;

using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{ 
    /// <summary>
    /// Outcome for one combatant; Id -1 means unset, and all fields reset when returned to the
    /// pool.
    /// </summary>
    public class LaneCombatantData : Poolable
    {
        public bool WillSurvive;
        public bool IsPlayer;
        public int Id = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Id = -1;
            WillSurvive = false;
            IsPlayer = false;
        }
    }

    /// <summary>
    /// The ally entry is owned inline and reset in place, while enemy entries are separate pooled
    /// objects returned and cleared here.
    /// </summary>
    public class LaneCombatResult : Poolable
    {
        public readonly LaneCombatantData AllyCombatantData = new LaneCombatantData();
        public readonly List<LaneCombatantData> EnemyCombatantData = new List<LaneCombatantData>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            AllyCombatantData.HandleReturnToPool(instanceManager);

            foreach (LaneCombatantData laneCombatantData in EnemyCombatantData)
            {
                instanceManager.Return(laneCombatantData);
            }
            EnemyCombatantData.Clear();
        }

        /// <summary>
        /// True when some opponent has no front fighter in the lane, so the player entity is the
        /// one being hit.
        /// </summary>
        public bool IsAttackingPlayer()
        {
            foreach (LaneCombatantData enemyCombatant in EnemyCombatantData)
            {
                if (enemyCombatant.IsPlayer)
                {
                    return true;
                }
            }

            return false;
        }
    }
    
    public class LaneCombatUtils
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public AttackCalculator AttackCalculator { private get; set; }
        [Inject] public HealthCalculator HealthCalculator { private get; set; }

        /// <summary>
        /// Resolves ids to entities, then delegates; the caller owns the returned result.
        /// </summary>
        public LaneCombatResult GetCombatResult(int cardId, int laneId, int orderInLane)
        {
            Lane lane = GetLane(laneId);
            Entity cardEntity = Model.GetEntityById(cardId);
            return GetCombatResult(cardEntity, lane, orderInLane);
        }


        /// <summary>
        /// Enemy data must be added first, because ally survival sums the attack of the entries
        /// already stored in result.EnemyCombatantData; reversing the two calls would always leave
        /// the ally facing 0 attack.
        /// </summary>
        public LaneCombatResult GetCombatResult(Entity cardEntity, Lane lane, int orderInLane)
        {
            int ownerId = GetOwningPlayerId(cardEntity);
            Entity allyCombatant = GetAllyCombatant(orderInLane, cardEntity, lane, ownerId);

            int totalAllyAttack = GetTotalAllyAttack(cardEntity, ownerId, lane);
            LaneCombatResult result = Instances.Acquire<LaneCombatResult>();
            AddEnemyCombatantData(result, ownerId, totalAllyAttack, lane);
            AddAllyCombatantData(result, allyCombatant);
            return result;
        }

        private Lane GetLane(int laneId)
        {
            return Model.GetEntityById(laneId).GetComponent<Lane>();
        }

        /// <summary>
        /// Survival needs strictly more health than attack, so health 3 against attack 3 dies.
        /// </summary>
        private void AddAllyCombatantData(LaneCombatResult result, Entity allyCombatant)
        {
            int enemyAttack = GetEnemyAttack(result);
            int health = GetHealth(allyCombatant);
            result.AllyCombatantData.Id = allyCombatant.Id;
            result.AllyCombatantData.WillSurvive = health > enemyAttack;
        }

        /// <summary>
        /// Adds one entry per opponent the finder returns, each facing the full total ally attack.
        /// </summary>
        private void AddEnemyCombatantData(LaneCombatResult result, int allyPlayerId, int totalAllyAttack, Lane lane)
        {
            IEnumerable<Entity> opponents = FindOpponents(allyPlayerId);
            foreach (Entity opponent in opponents)
            {
                LaneCombatantData enemyLaneCombatData = Instances.Acquire<LaneCombatantData>();
                Entity enemyCombatant = GetEnemyCombatant(opponent, lane);
                enemyLaneCombatData.Id = enemyCombatant.Id;
                enemyLaneCombatData.IsPlayer = enemyCombatant.HasComponent<Player>();
                enemyLaneCombatData.WillSurvive = EnemyWillSurvive(enemyCombatant, totalAllyAttack);
                result.EnemyCombatantData.Add(enemyLaneCombatData);
            }
        }

        private Entity GetEnemyCombatant(Entity enemyPlayer, Lane lane)
        {
            int frontEnemyFighter = lane.GetFrontFighterForPlayer(enemyPlayer.Id);
            if (-1 != frontEnemyFighter)
            {
                return Model.GetEntityById(frontEnemyFighter);
            }
            else
            {
                return enemyPlayer;
            }
        }

        /// <summary>
        /// At order 0 the played card itself fights. At a later order the existing front ally
        /// fights instead, if there is one.
        /// </summary>
        private Entity GetAllyCombatant(int orderInLane, Entity cardEntity, Lane lane, int ownerId)
        {
            Entity allyCombatant = cardEntity;
            if (orderInLane > 0)
            {
                int frontAllyFighter = lane.GetFrontFighterForPlayer(ownerId);
                if (-1 != frontAllyFighter)
                {
                    allyCombatant = Model.GetEntityById(frontAllyFighter);
                }
            }

            return allyCombatant;
        }

        /// <summary>
        /// Face-down enemies add no attack.
        /// </summary>
        private int GetEnemyAttack(LaneCombatResult result)
        {
            int enemyAttack = 0;
            foreach (LaneCombatantData enemyCombatant in result.EnemyCombatantData)
            {
                Entity enemyEntity = Model.GetEntityById(enemyCombatant.Id);
                if (IsActiveCombatant(enemyEntity))
                {
                    enemyAttack += GetAttack(enemyEntity);
                }
            }
            return enemyAttack;
        }

        private int GetOwningPlayerId(Entity card)
        {
            return card.GetComponent<Owner>().OwnerId;
        }

        /// <summary>
        /// The pooled query is returned right after the search, while the found list is handed back
        /// unchanged.
        /// </summary>
        private IEnumerable<Entity> FindOpponents(int playerId)
        {
            OpponentQuery opponentQuery = Instances.Acquire<OpponentQuery>();
            opponentQuery.SourcePlayerId = playerId;
            List<Entity> foundEntities = Finder.FindEntities(opponentQuery);
            Instances.Return(opponentQuery);
            return foundEntities;
        }

        /// <summary>
        /// Slowed entities and entities without an Attack component deal 0.
        /// </summary>
        private int GetAttack(Entity entity)
        {
            if (entity.HasComponent<Slowed>())
            {
                return 0;
            }

            Attack attack = entity.GetComponent<Attack>();
            if (attack == null)
            {
                return 0;
            }

            return AttackCalculator.CalculateAttack(attack);
        }

        /// <summary>
        /// An entity without a Health component counts as 0 health.
        /// </summary>
        private int GetHealth(Entity entity)
        {
            Health health = entity.GetComponent<Health>();
            if (health == null)
            {
                return 0;
            }
            return HealthCalculator.CalculateHealth(health);
        }

        /// <summary>
        /// Face-down defenders always survive. Otherwise attack must reach health, so attack 4
        /// kills health 4 while attack 3 does not.
        /// </summary>
        public bool EnemyWillSurvive(Entity defender, int attack)
        {
            if (!IsActiveCombatant(defender))
            {
                return true;
            }

            int defenderHealth = GetHealth(defender);
            return attack < defenderHealth;
        }

        /// <summary>
        /// Adds the attack of each of the player's fighters in the lane to the played card's own
        /// attack; a null fighter list adds nothing.
        /// </summary>
        private int GetTotalAllyAttack(Entity playingCard, int playerId, Lane lane)
        {
            int totalAttack = GetAttack(playingCard);
            List<int> lanemates = lane.GetFightersForPlayer(playerId);
            if (lanemates != null)
            {
                foreach (int lanemateId in lanemates)
                {
                    Entity lanemate = Model.GetEntityById(lanemateId);
                    totalAttack += GetAttack(lanemate);
                }
            }
            return totalAttack;
        }

        /// <summary>
        /// Only face-down entities are treated as inactive.
        /// </summary>
        public bool IsActiveCombatant(Entity entity)
        {
            return !entity.HasComponent<FaceDown>();
        }
    }
}
