/*
 * Holds the id of the last processed message batch so each poll request can send it. It starts at
 * 0 and is updated by PvpMessagesExecutable.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessageIdProvider
    {
        private long _lastMessageId = 0;

        public virtual long GetLastMessageId()
        {
            return _lastMessageId;
        }

        public virtual void SetLastMessageId(long lastMessageId)
        {
            _lastMessageId = lastMessageId;
        }
    }
}
