/*
 * PerfTracker times events on a stack, so EndEvent closes the most recently started one and adds
 * its elapsed time to its subject's total. A nested event's time also counts in its parent's
 * total. Every EndEvent must pair with a StartEvent, because popping an empty stack throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BravoNor.Engine.Performance
{
    // Times nested events and sums the time spent per subject type.
    public class PerfTracker
    {
        private readonly Stack<KeyValuePair<Type, Stopwatch>> open = new Stack<KeyValuePair<Type, Stopwatch>>();
        private readonly Dictionary<Type, TimeSpan> totals = new Dictionary<Type, TimeSpan>();

        public void StartEvent(Type category, Type subject, string description)
        {
            open.Push(new KeyValuePair<Type, Stopwatch>(subject, Stopwatch.StartNew()));
        }

        public void EndEvent()
        {
            KeyValuePair<Type, Stopwatch> current = open.Pop();
            TimeSpan total;
            totals.TryGetValue(current.Key, out total);
            totals[current.Key] = total + current.Value.Elapsed;
        }
    }
}
