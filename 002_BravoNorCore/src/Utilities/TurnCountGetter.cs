/*
 * Reports the turn count as the highest Count among all entities that have a TurnCounter
 * component.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Utilities
{
    public class TurnCountGetter
    {
        private static readonly EntityQuery TurnCounterQuery = new HasComponentQuery(typeof(TurnCounter));

        [Inject]
        public EntityFinder Finder { private get; set; }

        public virtual int GetTurnCount()
        {
            var turnCounters = Finder.FindEntities(TurnCounterQuery);

            // Starting at zero means no counters yields 0 and negative counts never lower the
            // result. For example, counters of 4 and 6 give 6.
            int turnCount = 0;

            foreach (var counter in turnCounters)
            {
                var value = counter.GetComponent<TurnCounter>().Count;
                turnCount = Math.Max(turnCount, value);
            }

            return turnCount;
        }
    }
}
