using System;
using System.Runtime.InteropServices;

/// @cond HIDDEN_SYMBOLS

public class NimbleBridge_InboxService {

private const string NIMBLE_LIBRARY = "NimblePlugin";

[DllImport (NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_fetchInboxMessages (System.IntPtr callback, int maxResults);

[DllImport (NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_fetchInboxMessagesWithCursor (System.IntPtr callback, NimbleBridge_InboxCursor cursor, int maxResults);

[DllImport (NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_deleteMessages (System.IntPtr messageIds, System.IntPtr callback);

[DllImport (NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_updateReadStatus (System.IntPtr messageIds, bool readStatus, System.IntPtr callback);

[DllImport(NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_sendBroadcastMessage (NimbleBridge_OutgoingBroadcast message, System.IntPtr callback);

[DllImport(NIMBLE_LIBRARY)]
private static extern void NimbleUnity_InboxService_fetchBroadcast (string broadcastId, System.IntPtr callback);

private class InboxCallbackConverter : NimbleBridge_Callback
{
    private InboxCallback m_callback;

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingInboxCallback_getData(System.IntPtr callback, out System.IntPtr error);

    public InboxCallbackConverter(InboxCallback callback)
    {
        m_callback = callback;
    }

    public void Callback(System.IntPtr id)
    {
        if (m_callback != null) {
            System.IntPtr error;

            // Parse the error code
            NimbleUnity_MessagingInboxCallback_getData(id, out error);

            m_callback(new NimbleBridge_Error(error));
        }
    }
}

private class FetchInboxCallbackConverter : NimbleBridge_Callback
{
    private FetchInboxCallback m_callback;

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingFetchInboxCallback_getData(System.IntPtr callback, out NimbleBridge_MessagingInboxMessageArray messages, out System.IntPtr cursor, out System.IntPtr error);

    public FetchInboxCallbackConverter(FetchInboxCallback callback)
    {
        m_callback = callback;
    }

    public void Callback(System.IntPtr id)
    {
        if (m_callback != null) {
            NimbleBridge_MessagingInboxMessageArray array = new NimbleBridge_MessagingInboxMessageArray();
            NimbleBridge_MessagingInboxMessage[] messages;
            System.IntPtr cursor;
            System.IntPtr error;

            try {
                // Parse the messages, cursor and error
                NimbleUnity_MessagingFetchInboxCallback_getData(id, out array, out cursor, out error);

                // Convert the block list to an array of wrapper objects
                messages = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingInboxMessage>(array.Size, array.Messages);
            } finally {
                // Release the item array since we're done with it
                NimbleBridge_MessagingInboxMessageArray.NimbleBridge_MessagingInboxMessageArray_Dispose(array);
            }

            m_callback(messages, new NimbleBridge_InboxCursor(cursor), new NimbleBridge_Error(error));
        }
    }
}

private class BroadcastCallbackConverter : NimbleBridge_Callback
{
    private BroadcastCallback m_callback;

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingBroadcastCallback_getData (System.IntPtr callback, out NimbleBridge_MessagingBroadcastMessageArray messages, out System.IntPtr error);

    public BroadcastCallbackConverter (BroadcastCallback callback)
    {
        m_callback = callback;
    }

    public void Callback (System.IntPtr id)
    {
        if (m_callback != null) {
            NimbleBridge_MessagingBroadcastMessageArray array = new NimbleBridge_MessagingBroadcastMessageArray ();
            NimbleBridge_MessagingBroadcastMessage[] messages;
            System.IntPtr error;

            try {
                // Parse the messages and error
                NimbleUnity_MessagingBroadcastCallback_getData (id, out array, out error);

                // Convert the block list to an array of wrapper objects
                var impls = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingBroadcastMessageImpl> (array.Size, array.Messages);
                messages = new NimbleBridge_MessagingBroadcastMessage[impls.Length];
                for (var i = 0; i < messages.Length; ++i) {
                    messages [i] = impls [i].ToMessage ();
                }
            } finally {
                // Release the item array since we're done with it
                NimbleBridge_MessagingBroadcastMessageArray.NimbleBridge_MessagingBroadcastMessageArray_Dispose (array);
            }

            m_callback (messages, new NimbleBridge_Error (error));
        }
    }
}

private NimbleBridge_InboxService() {}

public static NimbleBridge_InboxService GetComponent() {
    return new NimbleBridge_InboxService();
}

public void FetchInboxMessages(FetchInboxCallback callback, int maxResults)
{
    FetchInboxCallbackConverter converter = new FetchInboxCallbackConverter(callback);
    System.IntPtr id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    NimbleUnity_InboxService_fetchInboxMessages(id, maxResults);
}

public void FetchInboxMessages(FetchInboxCallback callback, NimbleBridge_InboxCursor cursor, int maxResults)
{
    FetchInboxCallbackConverter converter = new FetchInboxCallbackConverter(callback);
    System.IntPtr id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    NimbleUnity_InboxService_fetchInboxMessagesWithCursor(id, cursor, maxResults);
}

/// <summary>
/// Request to delete one or more messages
/// </summary>
/// <param name="messageIds">Ids of messages to delete from your application</param>
/// <param name="callback">An InboxCallback to be triggered when the method is complete. Use the NimbleBridoge_InboxCallback helper class
/// for IL2CPP platform compatibility</param>
public void DeleteMessages(string[] messageIds, InboxCallback callback)
{
    // If we are passed a null array, just convert that to an empty one
    if (messageIds == null) {
        messageIds = new string[0];
    }

    IntPtr[] stringPtrs = null;
    IntPtr arrayPtr = IntPtr.Zero;

    try {
        // Now marshal the strings to unmanaged memory since they aren't blittable, so we can't just copy the array directly
        stringPtrs = new IntPtr[messageIds.Length + 1]; // Add 1 more for the NULL terminator
        arrayPtr = Marshal.AllocHGlobal(stringPtrs.Length * IntPtr.Size);

        for (int i = 0; i < messageIds.Length; ++i) {
            // Convert the strings to unmanaged memory
            stringPtrs[i] = Marshal.StringToHGlobalAnsi(messageIds[i]);
        }

        // Now setup the NULL terminator
        stringPtrs[messageIds.Length] = IntPtr.Zero;

        // Finally, do the copy
        Marshal.Copy(stringPtrs,0,arrayPtr, stringPtrs.Length);

        // Create the callback for the request
        InboxCallbackConverter converter = new InboxCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_InboxService_deleteMessages(arrayPtr, callbackId);
    } finally {
        if (stringPtrs != null) {
            // Free our unsafe strings
            for (int i = 0; i < messageIds.Length; ++i) {
                if(stringPtrs[i] != IntPtr.Zero) {
                    Marshal.FreeHGlobal(stringPtrs[i]);
                }
            }
        }

        if (arrayPtr != IntPtr.Zero) {
            Marshal.FreeHGlobal(arrayPtr);
        }
    }
}

/// <summary>
/// Request to marks one or more messages with a given read status
/// </summary>
/// <param name="messageIds">Ids of messages to update only if they exist and the user is authorized to read them.<remarks>Of note
/// is that if even one message can't be updated, the whole request is rejected.</remarks></param>
/// <param name="readStatus">If set to <c>true</c>, read status will be set to read, otherwise they will be set to unread.</param>
/// <param name="callback">An InboxCallback to be triggered when the method is complete. Use the NimbleBridoge_InboxCallback helper class
/// for IL2CPP platform compatibility</param>
public void UpdateReadStatus(string[] messageIds, bool readStatus, InboxCallback callback)
{
    // If we are passed a null array, just convert that to an empty one
    if (messageIds == null){
        messageIds = new string[0];
    }

    IntPtr[] stringPtrs = null;
    IntPtr arrayPtr = IntPtr.Zero;

    try {
        // Now marshal the strings to unmanaged memory since they aren't blittable, so we can't just copy the array directly
        stringPtrs = new IntPtr[messageIds.Length + 1]; // Add 1 more for the NULL terminator
        arrayPtr = Marshal.AllocHGlobal(stringPtrs.Length * IntPtr.Size);

        for (int i = 0; i < messageIds.Length; ++i) {
            // Convert the strings to unmanaged memory
            stringPtrs[i] = Marshal.StringToHGlobalAnsi(messageIds[i]);
        }

        // Now setup the NULL terminator
        stringPtrs[messageIds.Length] = IntPtr.Zero;

        // Finally, do the copy
        Marshal.Copy(stringPtrs,0,arrayPtr, stringPtrs.Length);

        // Create the callback for the status update
        InboxCallbackConverter converter = new InboxCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_InboxService_updateReadStatus(arrayPtr, readStatus, callbackId);
    } finally {
        if (stringPtrs != null) {
            // Free our unsafe strings
            for (int i = 0; i < messageIds.Length; ++i) {
                if(stringPtrs[i] != IntPtr.Zero) {
                    Marshal.FreeHGlobal(stringPtrs[i]);
                }
            }
        }

        if (arrayPtr != IntPtr.Zero) {
            Marshal.FreeHGlobal(arrayPtr);
        }
    }
}

/// <summary>
/// Send a broadcast to a segmented group specified by the NimbleBridgeOutgoingBroadcast
/// </summary>
/// <param name="broadcast">The broadcast to send, including optional segmentation data</param>
/// <param name="callback">A callback to be invoked when the method completes</param>
public void SendBroadcastMessage(NimbleBridge_OutgoingBroadcast broadcast, BroadcastCallback callback) {
    BroadcastCallbackConverter converter = new BroadcastCallbackConverter(callback);
    System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
    NimbleUnity_InboxService_sendBroadcastMessage(broadcast, callbackId);
}

/// <summary>
/// Request a message for the current device using a specified broadcast Id
/// </summary>
/// <param name="broadcastId">The ID of the broadcast to query</param>
/// <param name="callback">A callback to be invoked when the method completes</param>
public void FetchBroadcast (string broadcastId, BroadcastCallback callback) {
    BroadcastCallbackConverter converter = new BroadcastCallbackConverter (callback);
    System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback (converter);
    NimbleUnity_InboxService_fetchBroadcast (broadcastId, callbackId);
}
}

/// @endcond
