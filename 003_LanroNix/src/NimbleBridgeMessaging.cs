using System;
using System.Runtime.InteropServices;

/// @cond HIDDEN_SYMBOLS

public class NimbleBridge_MessagingMessage : System.Runtime.InteropServices.SafeHandle {

    private const string C_INTERFACE_LIBRARY = "NimbleCInterface";

	[DllImport (C_INTERFACE_LIBRARY)]
    private static extern void NimbleBridge_MessagingMessage_Dispose(System.IntPtr wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    internal static extern void NimbleBridge_MessagingMessageArray_Dispose(System.IntPtr array);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern int NimbleBridge_MessagingMessage_getType(NimbleBridge_MessagingMessage wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern System.String NimbleBridge_MessagingMessage_getMessageId(NimbleBridge_MessagingMessage wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern System.String NimbleBridge_MessagingMessage_getAuthorUserId(NimbleBridge_MessagingMessage wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern System.String NimbleBridge_MessagingMessage_getAuthorDisplayName(NimbleBridge_MessagingMessage wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern long NimbleBridge_MessagingMessage_getTimestamp(NimbleBridge_MessagingMessage wrapper);

    /// <summary>
    /// Constructor for wrapping the C++ implementation pointer.
    /// </summary>
    /// <param name="handle">C++ pointer to be wrapped.</param>
    protected NimbleBridge_MessagingMessage(System.IntPtr handle) : base(System.IntPtr.Zero, true) {
        base.SetHandle(handle);
    }

    public override bool IsInvalid {
        get { return base.IsClosed || handle == IntPtr.Zero; }
    }

    /// <summary>
    /// Releases the native counterpart of this message
    /// </summary>
    protected override bool ReleaseHandle() {
        NimbleBridge_MessagingMessage_Dispose(handle);
        return true;
    }

    public NimbleBridge_MessageType GetMessageType() {
		return (NimbleBridge_MessageType)NimbleBridge_MessagingMessage_getType(this);
    }

    public string GetMessageId() {
        return NimbleBridge_MessagingMessage_getMessageId(this);
    }

    public string GetAuthorUserId() {
        return NimbleBridge_MessagingMessage_getAuthorUserId(this);
    }

    public string GetAuthorDisplayName() {
        return NimbleBridge_MessagingMessage_getAuthorDisplayName(this);
    }

    public long GetTimestamp() {
        return NimbleBridge_MessagingMessage_getTimestamp(this);
    }
}

public class NimbleBridge_MessagingChannel {
    private const string C_INTERFACE_LIBRARY = "NimbleCInterface";
    private const string NIMBLE_LIBRARY = "NimblePlugin";

    /// @cond HIDDEN_SYMBOLS
    internal System.IntPtr wrapper;
    /// @endcond

    /// <summary>
    /// Callback for methods that do not produce a result
    /// </summary>
    public delegate void ChannelCallback(NimbleBridge_Error error);

    /// <summary>
    /// Callback for fetchMessages
    /// </summary>
    public delegate void FetchMessagesCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage[] messages, NimbleBridge_Error error);

    /// <summary>
    /// Callback for sendMessage
    /// </summary>
    public delegate void SendMessageCallback(NimbleBridge_MessagingChannel channel, NimbleBridge_MessagingMessage message, NimbleBridge_Error error);

    /// <summary>
    /// Callback for muteUser and unmuteUser
    /// </summary>
    public delegate void MuteUserCallback(NimbleBridge_MessagingChannel channel, string userId, NimbleBridge_Error error);

    /// <summary>
    /// Callback for fetchMembers
    /// </summary>
    public delegate void FetchMembersCallback(NimbleBridge_MessagingChannel channel, string[] members, NimbleBridge_Error error);

    [DllImport (C_INTERFACE_LIBRARY)]
    internal static extern void NimbleBridge_MessagingChannel_dispose(System.IntPtr wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    internal static extern System.String NimbleBridge_MessagingChannel_getName(System.IntPtr wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    internal static extern System.String NimbleBridge_MessagingChannel_getId(System.IntPtr wrapper);

    [DllImport(C_INTERFACE_LIBRARY)]
    internal static extern int NimbleBridge_MessagingChannel_getType(System.IntPtr wrapper);

    [DllImport(NIMBLE_LIBRARY)]
    internal static extern void NimbleUnity_MessagingChannel_leave(System.IntPtr wrapper, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_fetchMessageHistory(System.IntPtr channel, int count, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_fetchMessageHistoryWithTimestamp(System.IntPtr channel, int count, long timestamp, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_sendMessage(System.IntPtr channel, NimbleBridge_MessagingMessage message, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_subscribe(System.IntPtr channel, System.IntPtr callback, System.IntPtr onMessageReceived);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_unsubscribe(System.IntPtr channel, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_muteUser(System.IntPtr channel, string userID, System.IntPtr callback);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_unmuteUser(System.IntPtr channel, string userID, System.IntPtr callback);

    [DllImport(C_INTERFACE_LIBRARY)]
    private static extern System.IntPtr NimbleBridge_MessagingChannel_getMutedUsers(System.IntPtr channel);

    [DllImport(NIMBLE_LIBRARY)]
    private static extern void NimbleUnity_MessagingChannel_fetchMembers(System.IntPtr channel, System.IntPtr callback);

    /// <summary>
    /// Deletes this channel's native counterpart
    /// </summary>
    ~NimbleBridge_MessagingChannel() {
        if(wrapper != System.IntPtr.Zero) {
            NimbleBridge_MessagingChannel_dispose(wrapper);
            wrapper = System.IntPtr.Zero;
        }
    }

    /// <summary>
    /// Constructor for wrapping the C++ implementation pointer.
    /// </summary>
    /// <param name="wrapper">C++ pointer to be wrapped.</param>
    internal NimbleBridge_MessagingChannel(System.IntPtr wrapper) {
        this.wrapper = wrapper;
    }

    /// <summary>
    /// Name of this channel
    /// </summary>
    public string Name {
        get { return NimbleBridge_MessagingChannel_getName(wrapper); }
    }

    /// <summary>
    /// Id of this channel
    /// </summary>
    public string ChannelId {
        get { return NimbleBridge_MessagingChannel_getId(wrapper); }
    }

    /// <summary>
    /// Type of this channel
    /// </summary>
    public NimbleBridge_MessagingChannelType Type {
        get { return (NimbleBridge_MessagingChannelType)NimbleBridge_MessagingChannel_getType(wrapper); }
    }

    /// <summary>
    /// Leaves the channel
    /// </summary>
    /// <param name="callback">Callback invoked when the asynchronous request completes</param>
    public void Leave(ChannelCallback callback) {
        ChannelCallbackConverter converter = new ChannelCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_leave(wrapper, callbackId);
    }

    /// <summary>
    /// Fetches the most recent 'count' messages from the server
    /// </summary>
    /// <param name="count">Number of messages to fetch. Values of count under 0 will return the most recent 100 messages. Values over 1000 may result in irregular performance</param>
    /// <param name="callback">Callback to be invoked when the request completes</param>
    public void FetchMessageHistory(int count, FetchMessagesCallback callback) {
        FetchMessagesCallbackConverter converter = new FetchMessagesCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_fetchMessageHistory(wrapper, count, callbackId);
    }

    /// <summary>
    /// Fetches 'count' messages from the server prior to 'timestamp'
    /// </summary>
    /// <param name="count">Number of messages to fetch. Values of count under 0 will return the most recent 100 messages. Values over 1000 may result in irregular performance</param>
    /// <param name="timestamp">Timestamp to fetch messages from. All fetched messages will have a timestamp prior to the timestamp specified. Use 0 or negative numbers to fetch the most recent messages</param>
    /// <param name="callback">Callback to be invoked when the request completes</param>
    public void FetchMessageHistory(int count, long timestamp, FetchMessagesCallback callback) {
        FetchMessagesCallbackConverter converter = new FetchMessagesCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_fetchMessageHistoryWithTimestamp(wrapper, count, timestamp, callbackId);
    }

    /// <summary>
    /// Send a message to other clients subscribed to this channel
    /// </summary>
    /// <param name="message">The message to send</param>
    /// <param name="callback">Callback to be invoked when the request completes</param>
    public void SendMessage(NimbleBridge_MessagingMessage message, SendMessageCallback callback) {
        SendMessageCallbackConverter converter = new SendMessageCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_sendMessage (wrapper, message, callbackId);
    }

    /// <summary>
    /// Subscribes to this channel to begin receiving messages sent by other users
    /// </summary>
    /// <remarks>
    /// Users can only have one subscription per channel. Additional calls to subscribe may be no-ops
    /// or may result in the callback being called immediately
    /// </remarks>
    /// <param name="callback">Callback invoked when the subscription request completes</param>
    /// <param name="listener">Listener that will receive future messages and changes to this channel</param>
    public void Subscribe(ChannelCallback callback, NimbleBridge_MessagingChannelListener listener) {
        var helper = NimbleBridge_CallbackHelper.Get();
        ChannelCallbackConverter completionConverter = new ChannelCallbackConverter(callback);
        System.IntPtr completionPtr = helper.AddCallback(completionConverter);

        ChannelListenerConverter listenerConverter = new ChannelListenerConverter(listener);
        System.IntPtr listenerPtr = helper.AddCallback(listenerConverter);

        listenerConverter.SetIds(listenerPtr);

        NimbleUnity_MessagingChannel_subscribe (wrapper, completionPtr, listenerPtr);
    }

    /// <summary>
    /// Unsubscribes to this channel
    /// </summary>
    /// <param name="callback">Callback invoked when the unsubscribe request completes</param>
    /// <remarks>
    /// Users can only have one subscription per channel. Additional calls to subscribe may be no-ops
    /// or may result in the callback being called immediately
    /// </remarks>
    public void Unsubscribe(ChannelCallback callback) {
        ChannelCallbackConverter converter = new ChannelCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_unsubscribe (wrapper, callbackId);
    }

    /// <summary>
    /// Disallows messages sent by the specified user from being sent to other subscribers
    /// on this channel
    /// </summary>
    /// <param name="userId">The user to mute</param>
    /// <param name="callback">A callback to invoke when the request completes</param>
    /// <remarks>
    /// Global admins, channel owners, and channel managers may not be muted. This method
    /// may invoke its callback with error_ not set if the user cannot be muted
    /// </remarks>
    public void MuteUser(string userId, MuteUserCallback callback) {
        MuteUserCallbackConverter converter = new MuteUserCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_muteUser (wrapper, userId, callbackId);
    }

    /// <summary>
    /// Allows messages sent by the specified user to be sent to other subscribers
    /// on this channel
    /// </summary>
    /// <param name="userId">The user to unmute</param>
    /// <param name="callback">A callback to invoke when the request completes</param>
    public void UnMuteUser(string userId, MuteUserCallback callback) {
        MuteUserCallbackConverter converter = new MuteUserCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_unmuteUser (wrapper, userId, callbackId);
    }

    /// <summary>
    /// Get the current list of muted users for this channel
    /// </summary>
    /// <returns>An array of User IDs of muted users, or an empty array if no users are muted</returns>
    public string[] GetMutedUsers() {
        System.IntPtr array = NimbleBridge_MessagingChannel_getMutedUsers(wrapper);
        return MarshalUtility.ConvertPtrToArray(array);
    }

    /// <summary>
    /// Updates the channel's member list
    /// </summary>
    /// <param name="callback">Callback invoked with results when the query completes</param>
    /// <remarks>
    /// Accessing the memberlist is a relatively efficient operation, but large networks may perform better
    /// if this is called only when required
    /// </remarks>
    public void FetchMembers(FetchMembersCallback callback) {
        FetchMembersCallbackConverter converter = new FetchMembersCallbackConverter(callback);
        System.IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_MessagingChannel_fetchMembers (wrapper, callbackId);
    }

    private class ChannelCallbackConverter : NimbleBridge_Callback
    {
        private ChannelCallback m_callback;

        [DllImport(NIMBLE_LIBRARY)]
        internal static extern void NimbleUnity_MessagingChannelCallback_getData(System.IntPtr callback, out System.IntPtr error);

        public ChannelCallbackConverter(ChannelCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id)
        {
            if (m_callback != null) {
                System.IntPtr error;

                // Parse the error code
                NimbleUnity_MessagingChannelCallback_getData(id, out error);

                m_callback(new NimbleBridge_Error(error));
            }
        }
    }

    private class FetchMessagesCallbackConverter : NimbleBridge_Callback
    {
        private FetchMessagesCallback m_callback;

        [DllImport(NIMBLE_LIBRARY)]
        private static extern void NimbleUnity_MessagingFetchMessagesCallback_getData(System.IntPtr callback, out System.IntPtr channel, out System.IntPtr messages, out System.IntPtr error);

        public FetchMessagesCallbackConverter(FetchMessagesCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id)
        {
            if (m_callback != null) {
                NimbleBridge_MessagingChannel channel = null;
                System.IntPtr messagesPtr = System.IntPtr.Zero;
                System.IntPtr error;
                NimbleBridge_MessagingMessage[] messages = new NimbleBridge_MessagingMessage[0];

                try {
                    // Parse the channel, messages and error
                    System.IntPtr rawChannel;
                    NimbleUnity_MessagingFetchMessagesCallback_getData(id, out rawChannel, out messagesPtr, out error);

                    channel = new NimbleBridge_MessagingChannel(rawChannel);
                    messages = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingMessage>(messagesPtr, NimbleBridge_MessagingService.PtrToMessage);
                } finally {
                    // Release the item array since we're done with it
                    if (messagesPtr != System.IntPtr.Zero) {
                        NimbleBridge_MessagingMessage.NimbleBridge_MessagingMessageArray_Dispose(messagesPtr);
                    }
                }

                m_callback(channel, messages, new NimbleBridge_Error(error));
            }
        }
    }

    private class SendMessageCallbackConverter : NimbleBridge_Callback
    {
        private SendMessageCallback m_callback;

        [DllImport(NIMBLE_LIBRARY)]
        private static extern void NimbleUnity_MessagingSendMessageCallback_getData(System.IntPtr callback, out System.IntPtr channel, out System.IntPtr message, out System.IntPtr error);

        public SendMessageCallbackConverter(SendMessageCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id)
        {
            if (m_callback != null) {
                System.IntPtr channel;
                System.IntPtr messagePtr;
                System.IntPtr error;

                // Parse the channel, message and error
                NimbleUnity_MessagingSendMessageCallback_getData(id, out channel, out messagePtr, out error);

                m_callback(new NimbleBridge_MessagingChannel(channel), NimbleBridge_MessagingService.PtrToMessage(messagePtr), new NimbleBridge_Error(error));
            }
        }
    }

    private class ChannelListenerConverter : NimbleBridge_Callback {

        private NimbleBridge_MessagingChannelListener m_listener;
        private System.IntPtr m_messageReceivedId;

        [DllImport(NIMBLE_LIBRARY)]
        private static extern void NimbleUnity_MessagingMessageReceivedCallback_getData(
                System.IntPtr callback, out System.IntPtr channel, out System.IntPtr message);

        public ChannelListenerConverter(NimbleBridge_MessagingChannelListener listener)
        {
            m_listener = listener;
        }

        public void SetIds(System.IntPtr messageReceivedId)
        {
            m_messageReceivedId = messageReceivedId;
        }

        public void Callback(System.IntPtr id)
        {
            if (id == m_messageReceivedId) {
                System.IntPtr channelPtr, messagePtr;

                // Parse the channel and received message
                NimbleUnity_MessagingMessageReceivedCallback_getData(id, out channelPtr, out messagePtr);

                m_listener.OnMessageReceived(new NimbleBridge_MessagingChannel(channelPtr), NimbleBridge_MessagingService.PtrToMessage(messagePtr));
            }
        }
    }

    private class FetchMembersCallbackConverter : NimbleBridge_Callback
    {
        private FetchMembersCallback m_callback;

        [DllImport(NIMBLE_LIBRARY)]
        private static extern void NimbleUnity_MessagingChannelFetchMembersCallback_getData(System.IntPtr callback, out System.IntPtr channel, out System.IntPtr members, out System.IntPtr error);

        public FetchMembersCallbackConverter(FetchMembersCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id)
        {
            if (m_callback != null) {
                // Parse the channel and error
                System.IntPtr channel;
                System.IntPtr members;
                System.IntPtr error;

                NimbleUnity_MessagingChannelFetchMembersCallback_getData(id, out channel, out members, out error);
                m_callback (new NimbleBridge_MessagingChannel (channel), MarshalUtility.ConvertPtrToArray(members), new NimbleBridge_Error(error));
            }
        }
    }

    private class MuteUserCallbackConverter : NimbleBridge_Callback
    {
        private MuteUserCallback m_callback;

        [DllImport(NIMBLE_LIBRARY)]
        private static extern void NimbleUnity_MessagingMuteUserCallback_getData(System.IntPtr callback, out System.IntPtr channel, out System.IntPtr userId, out System.IntPtr error);

        public MuteUserCallbackConverter(MuteUserCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id)
        {
            if (m_callback != null) {
                NimbleBridge_MessagingChannel channelW = null;

                // Parse the error code
                System.IntPtr channel;
                System.IntPtr userId;
                System.IntPtr error;

                NimbleUnity_MessagingMuteUserCallback_getData(id, out channel, out userId, out error);

                channelW = new NimbleBridge_MessagingChannel(channel);
                m_callback(channelW, Marshal.PtrToStringAuto(userId), new NimbleBridge_Error(error));
            }
        }
    }
}
/// @endcond
