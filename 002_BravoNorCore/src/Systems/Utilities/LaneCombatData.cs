/*
 * Value type describing one attack: the fighter, its lane and lane id, its damage, and the
 * opponent player being attacked. Callers copy and modify it per lane and per opponent.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public struct LaneCombatData
    {
        public Entity Fighter;
        public int OpponentPlayerId;
        public Lane Lane;
        public int LaneId;
        public int Damage;

        public IEnumerable<int> GetOpponentFighters()
        {
            return Lane.GetFightersForPlayer(OpponentPlayerId);
        }

        /// <summary>
        /// TargetId is the opponent player id, so the damage goes to the player unless the caller
        /// overwrites TargetId.
        /// </summary>
        public DamageData ToDamageData()
        {
            return new DamageData()
            {
                SourceId = Fighter.Id,
                TargetId = OpponentPlayerId,
                LaneId = LaneId,
                Damage = Damage
            };
        }
    }
}
