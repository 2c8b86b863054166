/*
 * Hands out increasing play ids for each instance, starting at 0: the first call returns 0, the
 * next returns 1.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PlayIdProvider
    {
        int PlayId;

        public virtual int NextPlayId()
        {
            return PlayId++;
        }
    }
}
