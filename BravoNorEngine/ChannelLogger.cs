using System;

namespace BravoNor.Engine
{
    // Logs tagged with a channel name ("NET", "PVP") to standard error; verbose messages are
    // built only when Verbose is on.
    public class ChannelLogger
    {
        public bool Verbose { get; set; }

        public void LogDebug(string channel, string message)
        {
            Write("DEBUG", channel, message);
        }

        public void LogError(string channel, string message)
        {
            Write("ERROR", channel, message);
        }

        public void LogVerbose(string channel, Func<string> message)
        {
            if (Verbose)
            {
                Write("VERBOSE", channel, message());
            }
        }

        private static void Write(string level, string channel, string message)
        {
            Console.Error.WriteLine("[" + level + "][" + channel + "] " + message);
        }
    }
}
