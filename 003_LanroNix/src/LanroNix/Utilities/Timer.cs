/*
 * ITimer over the wall clock: Start sets a deadline that many seconds ahead.
 */
using System;

namespace LanroNix.Utilities
{
    public class Timer : ITimer
    {
        private DateTime deadline = DateTime.MaxValue;

        public void Start(int timeoutSeconds)
        {
            deadline = DateTime.UtcNow.AddSeconds(timeoutSeconds);
        }

        public bool TimeoutExceeded()
        {
            return DateTime.UtcNow > deadline;
        }
    }
}
