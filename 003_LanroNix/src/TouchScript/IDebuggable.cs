/*
 * A single read-write DebugMode flag in the TouchScript namespace.
 */
namespace TouchScript
{
    public interface IDebuggable
    {
        bool DebugMode { get; set; }
    }
}
