/*
 * Logging contract with debug, warning and error levels, each taking a message.
 */
namespace LanroNix.Utilities
{
    public interface ILog
    {
        void Debug(string message);

        void Warning(string message);

        void Error(string message);
    }
}
