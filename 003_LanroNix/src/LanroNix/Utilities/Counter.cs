/*
 * A span of time that starts when made; Expired once it has fully passed (at once for a zero span).
 */
using System;

namespace LanroNix.Utilities
{
    public class Counter
    {
        private readonly DateTime end;

        public Counter(TimeSpan span)
        {
            end = DateTime.UtcNow + span;
        }

        public bool Expired()
        {
            return DateTime.UtcNow >= end;
        }
    }
}
