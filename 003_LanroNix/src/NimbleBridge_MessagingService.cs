/*
 * Exposes the native messaging service to managed code through P/Invoke. Each asynchronous
 * operation wraps the caller's delegate in a converter object and registers it with the shared
 * callback helper to get a handle, which is passed to the native call. When the native side fires
 * that handle, the converter's Callback pulls the event data out through a matching getData call,
 * turns pointers into managed wrappers, strings and lists, and invokes the delegate. Listener
 * registrations return opaque native handles that are passed back to the matching Remove method.
 * Connect wires a connect-result callback plus one notification converter registered under two
 * handles, one for connection errors and one for disconnects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using NimbleBridgeUtils;

using EntitlementID = System.Int32;

public class NimbleBridge_MessagingService {

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern bool NimbleBridge_ChatMessage_isChatMessage(IntPtr wrapper);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern bool NimbleBridge_NotificationMessage_isNotificationMessage(IntPtr wrapper);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern bool NimbleBridge_CustomMessage_isCustomMessage(IntPtr wrapper);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_MessagingService_connect(IntPtr callback, IntPtr onConnectionError, IntPtr onDisconnect);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_MessagingService_disconnect();

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern IntPtr NimbleUnity_MessagingService_addChatInvitationReceivedListener(IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_MessagingService_removeChatInvitationReceivedListener(IntPtr listener);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_MessagingService_initiateChat(IntPtr userIds, IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern IntPtr NimbleUnity_MessagingService_addMessageReceivedListener(IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_MessagingService_removeMessageReceivedListener(IntPtr listener);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_MessagingService_sendMessage(NimbleBridge_MessagingMessage message, IntPtr callback);

  /// <summary>
  /// Picks the managed wrapper by asking the native library what kind of message the pointer is, in
  /// the fixed order chat, notification, custom. The first test that succeeds wins, and a pointer
  /// matching none of the three raises an exception instead of returning null.
  /// </summary>
  public static NimbleBridge_MessagingMessage PtrToMessage(IntPtr ptr) {
    NimbleBridge_MessagingMessage message;

    if (NimbleBridge_ChatMessage_isChatMessage(ptr)) {
      message = new NimbleBridge_ChatMessage(ptr);
    } else if (NimbleBridge_NotificationMessage_isNotificationMessage(ptr)) {
      message = new NimbleBridge_NotificationMessage(ptr);
    } else if (NimbleBridge_CustomMessage_isCustomMessage(ptr)) {
      message = new NimbleBridge_CustomMessage(ptr);
    } else {
       throw new Exception("Got unknown message type");
    }

    return message;
  }

  /// <summary>
  /// Adapts a GenericCallback, which reports only an error, to the callback helper's interface.
  /// InitiateChat and SendMessage both use it, and its getData import is internal so
  /// NotificationListenerConverter can reuse it for connection errors.
  /// </summary>
  private class GenericCallbackConverter : NimbleBridge_Callback {
    private GenericCallback m_callback;

    public GenericCallbackConverter(GenericCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    internal static extern void NimbleUnity_MessagingGenericCallback_getData(IntPtr callback,
                                                                   out IntPtr error);

    /// <summary>
    /// The id is the handle AddCallback returned for this converter, and with no delegate set the
    /// native data is not fetched at all. The error pointer is wrapped in a NimbleBridge_Error
    /// without any zero check, so the delegate always receives an error object to inspect.
    /// </summary>
    public void Callback(IntPtr id) {
      if (m_callback != null) {
        IntPtr error;
        NimbleUnity_MessagingGenericCallback_getData(id,
                                           out error);
        m_callback((new NimbleBridge_Error(error)));
      }
    }
  }

  private NimbleBridge_MessagingService() { } // private constructor for singleton

  /// <summary>
  /// Each call constructs a new instance; the class keeps no instance fields, so every instance
  /// forwards to the same native service.
  /// </summary>
  public static NimbleBridge_MessagingService GetComponent() {
    return new NimbleBridge_MessagingService();
  }

  public delegate void ChatInvitationReceivedCallback(ChatInvitation invitation);

  private class ChatInvitationReceivedCallbackConverter : NimbleBridge_Callback {
    private ChatInvitationReceivedCallback m_callback;

    /// <summary>
    /// Sequential layout keeps the three pointer fields in the order the native getData call writes
    /// them; reordering the fields would misread the data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct NativeInvitation
    {
      public IntPtr channelWrapper;
      public IntPtr fromUserId;
      public IntPtr memberArray;
    }

    public ChatInvitationReceivedCallbackConverter(ChatInvitationReceivedCallback callback) {
        m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_ChatInvitationReceivedCallback_getData(IntPtr callback, out NativeInvitation invitation);

    /// <summary>
    /// Builds the managed invitation by wrapping the channel pointer, converting the sender id
    /// pointer to a string and copying the native member array into a fresh list before handing it
    /// to the delegate.
    /// </summary>
    public void Callback(IntPtr id) {
        if (m_callback != null) {
            NativeInvitation invitation;
            NimbleUnity_ChatInvitationReceivedCallback_getData(id, out invitation);

            ChatInvitation invObject;
            invObject.channel = new NimbleBridge_MessagingChannel(invitation.channelWrapper);
            invObject.fromUserId = Marshal.PtrToStringAuto(invitation.fromUserId);
            string[] members = MarshalUtility.ConvertPtrToArray(invitation.memberArray);
            invObject.members = new List<String>();
            invObject.members.AddRange(members);
            m_callback(invObject);
        }
    }
  }

  /// <summary>
  /// Opaque token holding the native listener handle; its only use is being passed back to
  /// RemoveChatInvitationReceivedListener.
  /// </summary>
  public class ChatInvitationReceivedListener {
    internal IntPtr listener;

    internal ChatInvitationReceivedListener(IntPtr listener) {
     this.listener = listener;
    }
  }

  /// <summary>
  /// The converter gets its helper handle first, and that handle is what the native add call stores
  /// and later fires with.
  /// </summary>
  public ChatInvitationReceivedListener AddChatInvitationReceivedListener(ChatInvitationReceivedCallback callback) {
     ChatInvitationReceivedCallbackConverter converter = new ChatInvitationReceivedCallbackConverter(callback);
     IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
     return new ChatInvitationReceivedListener(NimbleUnity_MessagingService_addChatInvitationReceivedListener(cb));
  }

  public void RemoveChatInvitationReceivedListener(ChatInvitationReceivedListener listener) {
      NimbleBridge_MessagingService_removeChatInvitationReceivedListener(listener.listener);
  }

  public delegate void MessageReceivedCallback(NimbleBridge_MessagingMessage message);

  private class MessageReceivedCallbackConverter : NimbleBridge_Callback {
      private MessageReceivedCallback m_callback;

      public MessageReceivedCallbackConverter(MessageReceivedCallback callback) {
          m_callback = callback;
      }

      [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
      private static extern void NimbleUnity_MessageReceivedCallback_getData(IntPtr callback, out IntPtr message);

      public void Callback(IntPtr id) {
          if (m_callback != null) {
              IntPtr message;
              NimbleUnity_MessageReceivedCallback_getData(id, out message);
              // An unrecognized message type makes PtrToMessage throw here, so the delegate is not
              // invoked for that message.
              m_callback(PtrToMessage(message));
          }
      }
  }

  public class MessageReceivedListener {
    internal IntPtr listener;

    internal MessageReceivedListener(IntPtr listener) {
     this.listener = listener;
    }
  }

  public MessageReceivedListener AddMessageReceivedListener(MessageReceivedCallback callback) {
     MessageReceivedCallbackConverter converter = new MessageReceivedCallbackConverter(callback);
     IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
     return new MessageReceivedListener(NimbleUnity_MessagingService_addMessageReceivedListener(cb));
  }

  public void RemoveMessageReceivedListener(MessageReceivedListener listener) {
      NimbleBridge_MessagingService_removeMessageReceivedListener(listener.listener);
  }

  public delegate void ConnectCallback(NimbleBridge_MessagingChannel[] channels, NimbleBridge_Error error);

  private class ConnectCallbackConverter : NimbleBridge_Callback {
    private ConnectCallback m_callback;

    public ConnectCallbackConverter(ConnectCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_MessagingConnectCallback_getData(IntPtr callback,
                                                                  out NimbleBridge_MessagingChannelArray channels,
                                                                  out IntPtr error);

    /// <summary>
    /// Copies the native channel array into individual channel wrappers, then disposes the array
    /// container in finally even if reading fails; the wrappers keep only the per-channel pointers
    /// taken from it. For example, a Size of 3 yields three pointers and a three-element managed
    /// array. The delegate runs only after this cleanup, receiving the channels together with the
    /// wrapped error.
    /// </summary>
    public void Callback(IntPtr id) {
      if (m_callback != null) {
        NimbleBridge_MessagingChannelArray channels = new NimbleBridge_MessagingChannelArray();
        NimbleBridge_MessagingChannel[] data;
        IntPtr error;

        try {
          NimbleUnity_MessagingConnectCallback_getData(id,
                                             out channels,
                                             out error);
          IntPtr[] channelPointers = MarshalUtility.ConvertPtrToArray<IntPtr>(channels.Size, channels.Channels);

          data = new NimbleBridge_MessagingChannel[channelPointers.Length];
          for (int i = 0; i < data.Length; ++i) {
            data[i] = new NimbleBridge_MessagingChannel(channelPointers[i]);
          }
        } finally {
          NimbleBridge_MessagingChannelArray.NimbleBridge_MessagingChannelArray_Dispose(channels);
        }

        m_callback(data, new NimbleBridge_Error(error));
      }
    }
  }

  public delegate void GenericCallback(NimbleBridge_Error error);

  /// <summary>
  /// Serves two native events with one object: Connect registers it twice, and SetIds records which
  /// of the two helper handles means a connection error and which means a disconnect.
  /// </summary>
  private class NotificationListenerConverter : NimbleBridge_Callback {
    private NimbleBridge_MessagingNotificationListener m_listener;
    private IntPtr m_connectionErrorId;
    private IntPtr m_disconnectId;

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_MessagingDisconnectedCallback_getData(IntPtr callback,
                                                                       out int reason);

    public NotificationListenerConverter(NimbleBridge_MessagingNotificationListener listener) {
      m_listener = listener;
    }

    /// <summary>
    /// Connect calls this before the native connect call, so both ids are known by the time either
    /// event can fire.
    /// </summary>
    public void SetIds(IntPtr connectionErrorId, IntPtr disconnectId) {
      m_connectionErrorId = connectionErrorId;
      m_disconnectId = disconnectId;
    }

    /// <summary>
    /// Dispatch compares the firing handle with the stored ids; an id matching neither is ignored.
    /// The connection-error branch reuses the generic getData call, since that event carries only
    /// an error.
    /// </summary>
    public void Callback(IntPtr id) {
      if (id == m_connectionErrorId) {
        IntPtr error;
        GenericCallbackConverter.NimbleUnity_MessagingGenericCallback_getData(id,
                                           out error);
        m_listener.OnConnectionError(new NimbleBridge_Error(error));
      } else if (id == m_disconnectId) {
        int reason;
        NimbleUnity_MessagingDisconnectedCallback_getData(id,
                                           out reason);
        m_listener.OnDisconnect((DisconnectionReason)reason);
      }
    }
  }

  /// <summary>
  /// Three helper handles are created: one for the connect result and two for the same notification
  /// converter. SetIds runs before the native connect call so the converter can tell the two events
  /// apart whenever they arrive.
  /// </summary>
  public void Connect(ConnectCallback callback, NimbleBridge_MessagingNotificationListener listener) {
    NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

    ConnectCallbackConverter converter = new ConnectCallbackConverter(callback);
    IntPtr cb = callbackHelper.AddCallback(converter);

    NotificationListenerConverter notificationConverter = new NotificationListenerConverter(listener);
    IntPtr connectionErrorHandle = callbackHelper.AddCallback(notificationConverter);
    IntPtr disconnectHandle = callbackHelper.AddCallback(notificationConverter);
    notificationConverter.SetIds(connectionErrorHandle, disconnectHandle);

    NimbleUnity_MessagingService_connect(cb, connectionErrorHandle, disconnectHandle);
  }

  public void Disconnect() {
    NimbleBridge_MessagingService_disconnect();
  }

  /// <summary>
  /// Values follow declaration order, 0 to 2, and must stay in step with the integers the native
  /// disconnect callback reports, because the reason is cast without any range check.
  /// </summary>
  public enum DisconnectionReason {
    EXPLICIT_DISCONNECT,
    APP_SUSPENDED,
    USER_ID_CHANGE
  };

  public struct ChatInvitation {
    public NimbleBridge_MessagingChannel channel;
    public string fromUserId;
    public List<string> members;
  };

  /// <summary>
  /// The user id list is marshalled to a native string array that is freed as soon as the native
  /// call returns, so it only has to live for that call; the outcome is reported later through the
  /// callback handle.
  /// </summary>
  public void InitiateChat(List<string> userIds, GenericCallback callback) {
    GenericCallbackConverter converter = new GenericCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    IntPtr users = MarshalUtility.ConvertArrayToPtr(userIds);
    NimbleUnity_MessagingService_initiateChat(users, cb);
    MarshalUtility.DisposeStringArrayPtr(users);
  }

  /// <summary>
  /// The message is passed as its managed wrapper, which P/Invoke marshals into the native call;
  /// the result arrives later through GenericCallbackConverter.
  /// </summary>
  public void SendMessage(NimbleBridge_MessagingMessage message, GenericCallback callback) {
    GenericCallbackConverter converter = new GenericCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    NimbleUnity_MessagingService_sendMessage(message, cb);
  }
}
