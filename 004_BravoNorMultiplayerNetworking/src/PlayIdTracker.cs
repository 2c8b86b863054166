/*
 * Remembers the last play id accepted and checks whether an incoming id has already been covered.
 * It also reads a play id from a parsed JSON dictionary, and returns INVALID_ID whenever the data
 * is unusable.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PlayIdTracker
    {
        public const int INVALID_ID = -1;

        int LastPlayId = INVALID_ID;

        public virtual void TrackLastPlay(int playId)
        {
            LastPlayId = playId;
        }

        public virtual bool HasReceivedPlay(int playId)
        {
            // Example: after TrackLastPlay(5), ids 0 to 5 count as received and 6 does not. Before
            // any tracking, LastPlayId is -1, so no id counts as received.
            return playId > INVALID_ID && playId <= LastPlayId;
        }   

        public virtual int GetPlayIdFromData(Dictionary<string, object> data)
        {
            if (data == null)
            {
                return INVALID_ID;
            }

            object playId;
            data.TryGetValue("playId", out playId);

            try
            {
                // A missing key gives null, and int.Parse throws on it. A non-string value fails
                // the cast. Both are caught and return INVALID_ID.
                return int.Parse((string)playId);
            }
            catch (System.Exception)
            {
                return INVALID_ID;
            }
        }
    }
}
