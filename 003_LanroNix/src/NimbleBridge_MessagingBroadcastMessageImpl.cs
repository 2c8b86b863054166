/*
 * Mirrors a native broadcast message record and converts it to the managed message, turning the
 * native event count and pointer into an array.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Fields stay in declared order, and reordering them breaks the match with the native layout.
/// </summary>
[StructLayout (LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingBroadcastMessageImpl
{
    public string broadcastId;
    public string senderId;
    public string status;
    public NimbleBridge_MessagingBroadcastEventArray events;
    public Int64 created;
    public Int64 updated;

    public NimbleBridge_MessagingBroadcastMessage ToMessage()
    {
        return new NimbleBridge_MessagingBroadcastMessage()
        {
            broadcastId = broadcastId,
            senderId = senderId,
            status = status,
            events = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingBroadcastEvent>( events.Size, events.Events ),
            created = created,
            updated = updated
        };
    }
}
