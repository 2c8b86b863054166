/*
 * Supplies the current UTC time as whole milliseconds since the Unix epoch. The method is virtual,
 * so a subclass can return another time.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Utilities
{
    [ExcludeFromCodeCoverage]
    public class Clock
    {
        public virtual long GetCurrentTime()
        {
            var epochTime = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            // TotalMilliseconds is a double, and Convert.ToInt64 rounds it to the nearest whole
            // millisecond.
            return Convert.ToInt64(epochTime.TotalMilliseconds);
        }
    }
}
