/*
 * Records which fighters each player has in one lane, keyed by player id, with each player's card
 * ids ordered from front (index 0) to back. AddFighterForPlayer places cards and clamps the
 * requested position. RemoveFighter drops a player's entry once that list empties, so the lookups
 * normally see only non-empty lists. A missing player or card gives null, 0, -1 or an empty list,
 * depending on the query.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Engine.Components
{
    public class Lane : Component
    {
        public Dictionary<int, List<int>> PlayerToFighterMap = new Dictionary<int, List<int>>();
        public int CombatOrderIndex;

        public IEnumerable<int> GetPlayersInLane()
        {
            // Returns the live key collection, so changing the map while iterating it throws.
            return PlayerToFighterMap.Keys;
        }

        /// <summary>
        /// Skips players whose list is empty; results are produced lazily as the caller iterates.
        /// </summary>
        public IEnumerable<int> GetActivePlayers()
        {
            foreach (KeyValuePair<int, List<int>> pair in PlayerToFighterMap)
            {
                if (pair.Value.Count > 0)
                {
                    yield return pair.Key;
                }
            }
        }

        public List<int> GetFightersForPlayer(int playerId)
        {
            // Hands back the stored list itself, or null when the player has no entry; edits to
            // that list change the lane.
            List<int> fighters;
            PlayerToFighterMap.TryGetValue(playerId, out fighters);
            return fighters;
        }

        public IList<int> GetFightersNotForPlayer(int playerId)
        {
            // A new list, filled in dictionary enumeration order; it is empty when all fighters
            // belong to playerId.
            List<int> fighters = new List<int>();
            foreach (KeyValuePair<int, List<int>> pair in PlayerToFighterMap)
            {
                if (pair.Key != playerId)
                {
                    fighters.AddRange(pair.Value);
                }
            }
            return fighters;
        }

        public int GetNumFightersForPlayer(int playerId)
        {
            List<int> fighters = GetFightersForPlayer(playerId);
            return fighters == null ? 0 : fighters.Count;
        }

        public int GetFrontFighterForPlayer(int playerId)
        {
            List<int> fighters = GetFightersForPlayer(playerId);
            return fighters == null || fighters.Count == 0 ? -1 : fighters[0];
        }

        public int GetOrderInLane(int cardId)
        {
            foreach (List<int> fighters in PlayerToFighterMap.Values)
            {
                // Gives the index within the owning player's list, e.g. 1 for the second fighter
                // of either player; -1 if the card is not in the lane.
                int index = fighters.IndexOf(cardId);
                if (index >= 0)
                {
                    return index;
                }
            }
            return -1;
        }

        public int GetPlayerForFighter(int cardId)
        {
            foreach (KeyValuePair<int, List<int>> pair in PlayerToFighterMap)
            {
                if (pair.Value.Contains(cardId))
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        public int AddFighterForPlayer(LanePlacementData placement)
        {
            List<int> fighters = GetFightersForPlayer(placement.PlayerId);
            if (fighters == null)
            {
                fighters = new List<int>();
                PlayerToFighterMap[placement.PlayerId] = fighters;
            }
            // Clamps the requested slot: -3 becomes 0, and 7 with two fighters becomes 2,
            // appending at the back; the index actually used is returned.
            int order = placement.OrderInLane < 0 ? 0 : placement.OrderInLane;
            if (order > fighters.Count)
            {
                order = fighters.Count;
            }
            fighters.Insert(order, placement.CardId);
            return order;
        }

        public void RemoveFighter(int cardId)
        {
            foreach (KeyValuePair<int, List<int>> pair in PlayerToFighterMap)
            {
                // Only the first occurrence is removed. The return right after also matters,
                // because continuing the foreach after removing a key would throw.
                if (pair.Value.Remove(cardId))
                {
                    if (pair.Value.Count == 0)
                    {
                        PlayerToFighterMap.Remove(pair.Key);
                    }
                    return;
                }
            }
        }
    }

    public class LanePlacementData
    {
        public int CardId;
        public int LaneId;
        public int PlayerId;
        /// <summary>
        /// AddFighterForPlayer reads CardId, PlayerId and OrderInLane; it does not use LaneId.
        /// </summary>
        public int OrderInLane;

        public LanePlacementData()
        {
        }

        public LanePlacementData(int cardId, int laneId, int playerId, int orderInLane)
        {
            CardId = cardId;
            LaneId = laneId;
            PlayerId = playerId;
            OrderInLane = orderInLane;
        }
    }
}
