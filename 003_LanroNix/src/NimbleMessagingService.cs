/*
 * Messaging types for the native Nimble bridge: broadcast messages with their events, channels,
 * inbox messages, message and notification kinds, and listener and callback signatures. Several
 * structs are sequential-layout headers holding an element count and an unmanaged pointer, and
 * each internal one declares a static Dispose import from the NimbleCInterface native library that
 * takes the header by value. Listeners receive incoming channel messages, connection errors and
 * disconnect reasons.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;
using Multiplayer;

/*********** Callbacks ***********/

public delegate void SynergyRequestPreparingCallback(NimbleBridge_SynergyRequest request);

/*********** Structs and callbacks ***********/

public interface NimbleBridge_LogSource
{
    String GetLogSourceTitle();
}

public enum NimbleBridge_MessageType
{
    CHAT_MESSAGE,
    NOTIFICATION_MESSAGE,
    CUSTOM_MESSAGE
}

/// <summary>
/// The header is passed whole to its Dispose import, so Size must stay before Messages to match the
/// sequential layout.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingBroadcastMessageArray
{
    public int Size;
    public IntPtr Messages;

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MessagingBroadcastMessageArray_Dispose")]
    internal static extern void NimbleBridge_MessagingBroadcastMessageArray_Dispose(NimbleBridge_MessagingBroadcastMessageArray messages);
}

public struct NimbleBridge_MessagingBroadcastEvent
{
    public string type;
    public long timestamp;
}

/// <summary>
/// Unlike the internal headers, this public event array declares no Dispose import.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NimbleBridge_MessagingBroadcastEventArray
{
    public int Size;
    public IntPtr Events;
}

/// <summary>
/// Keeps its events as a managed array and its created and updated times as long values, not as a
/// pointer header.
/// </summary>
public struct NimbleBridge_MessagingBroadcastMessage
{
    public string broadcastId;
    public string senderId;
    public string status;
    public NimbleBridge_MessagingBroadcastEvent[] events;
    public long created;
    public long updated;
}

[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingChannelArray
{
    public int Size;
    public IntPtr Channels;

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MessagingChannelArray_Dispose")]
    internal static extern void NimbleBridge_MessagingChannelArray_Dispose(NimbleBridge_MessagingChannelArray channels);
}

public interface NimbleBridge_MessagingChannelListener
{
    void OnMessageReceived(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message);
}

public enum NimbleBridge_MessagingChannelType
{
    GROUP = 0,
    INVITE
}

[StructLayout(LayoutKind.Sequential)]
public struct NimbleBridge_MessagingInboxMessage
{
    public string messageId;
    public string senderId;
    public string recipientId;
    public string messageContent;
    public string type;
    public string version;
    public string senderDisplayName;
    /// <summary>
    /// read is marshalled as a one-byte signed value (I1), so native code sees a single byte for
    /// it.
    /// </summary>
    [MarshalAs(UnmanagedType.I1)]
    public bool read;
}

[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_MessagingInboxMessageArray
{
    public int Size;
    public IntPtr Messages;

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MessagingInboxMessageArray_Dispose")]
    internal static extern void NimbleBridge_MessagingInboxMessageArray_Dispose(NimbleBridge_MessagingInboxMessageArray messages);
}

public interface NimbleBridge_MessagingNotificationListener
{
    void OnConnectionError(NimbleBridge_Error error);
    void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason);
}

public enum NimbleBridge_NotificationType
{
    USER_CONNECTED,
    USER_DISCONNECTED,
    USER_JOINED,
    USER_KICKED,
    USER_LEFT
}
/// <summary>
/// Reports both a success flag and a NimbleBridge_Error, so a caller can check either one.
/// </summary>
public delegate void NimbleFriendInvitationCallback(bool sentSuccessfully,NimbleBridge_Error error);
public delegate void NotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener);
