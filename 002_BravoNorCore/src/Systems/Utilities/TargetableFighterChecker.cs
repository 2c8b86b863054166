/*
 * Decides whether a fighter can be attacked and which entity a single-target attack hits. A
 * fighter is attackable when it does not match ZeroHealthQuery and lacks MarkedForDeath.
 * GetFirstAttackableOpponent falls back to the opponent player's id when the lane reports no front
 * fighter for that player (-1) or the front fighter is not attackable.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
    public class TargetableFighterChecker
    {
        [Inject] public EntityQueryContext DefaultContext { private get; set; }
        [Inject] public EntityModel Model { private get; set; }

        /// <summary>
        /// Built once and shared by all instances. It is evaluated with the injected DefaultContext
        /// rather than a per-attack context.
        /// </summary>
        private static readonly EntityQuery AttackableFighterQuery = CreateAttackableFighterQuery();

        public int GetFirstAttackableOpponent(LaneCombatData combatData)
        {
            var opponentFighterId = combatData.Lane.GetFrontFighterForPlayer(combatData.OpponentPlayerId);
            if (-1 == opponentFighterId)
            {
                return combatData.OpponentPlayerId;
            }

            // Only the front fighter is considered: if it is not attackable, the attack goes to
            // the player, not to a fighter behind it.
            if (false == IsAttackableFighter(opponentFighterId))
            {
                return combatData.OpponentPlayerId;
            }

            return opponentFighterId;
        }

        public bool IsAttackableFighter(int entityId)
        {
            var entity = Model.GetEntityById(entityId);
            return AttackableFighterQuery.Matches(entity, DefaultContext);
        }

        private static EntityQuery CreateAttackableFighterQuery()
        {
            var attackableFighterQuery = new CompositeAllQuery();
            attackableFighterQuery.AddQuery(new NotQuery { Query = new ZeroHealthQuery() });
            attackableFighterQuery.AddQuery(new LacksComponentQuery(typeof(MarkedForDeath)));

            return attackableFighterQuery;
        }
    }
}
