/*
 * Holds a retry count and a delay between retries.
 */
namespace BravoNor.Multiplayer.Networking
{
    public struct RetryParameters
    {
        public int RetryCount;
        public float RetryDelay;
    }
}
