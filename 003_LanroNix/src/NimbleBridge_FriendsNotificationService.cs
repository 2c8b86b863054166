/*
 * Bridges a native friends-notification service. Connect and the two Add methods register a
 * converter with the callback helper and pass its pointer to native code. Each Add method returns
 * the native listener pointer wrapped in a small class, which the matching Remove method passes
 * back. Disconnect and the Remove methods call NimbleCInterface directly. Converters fetch event
 * data by id, convert it into managed structs and enums, and then call the delegate.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_FriendsNotificationService
{
    public delegate void ConnectCallback (NimbleBridge_Error error);
    public delegate void NotificationCallback (FriendsNotification notification);
    public delegate void DisconnectedCallback (NimbleBridge_MessagingService.DisconnectionReason disconnectionReason);

    /// <summary>
    /// Built by NotificationCallbackConverter from NativeNotification, with the string pointers
    /// converted to managed strings.
    /// </summary>
    public struct FriendsNotification
    {
        public string fromPersonaId;
        public string fromDisplayName;
        public NotificationType type;
    }

    /// <summary>
    /// The converter casts a native integer to this enum, so the order sets the mapping. For
    /// example, 2 becomes REJECT_FRIEND_INVITE.
    /// </summary>
    public enum NotificationType
    {
        FRIEND_INVITE,
        ACCEPT_FRIEND_INVITE,
        REJECT_FRIEND_INVITE,
        REMOVE_FRIEND,
        UNDEFINED
    };

    /// <summary>
    /// Holds the native listener pointer. The internal constructor means only
    /// AddFriendsNotificationListener creates instances.
    /// </summary>
    public class NotificationListener
    {
        internal IntPtr listener;

        internal NotificationListener (IntPtr listener)
        {
            this.listener = listener;
        }
    }

    public class DisconnectedListener
    {
        internal IntPtr listener;

        internal DisconnectedListener (IntPtr listener)
        {
            this.listener = listener;
        }
    }

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_FriendsNotificationService_connect (IntPtr callback);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsNotificationService_disconnect ();

    [DllImport ("NimblePlugin")]
    private static extern IntPtr NimbleUnity_FriendsNotificationService_addFriendsNotificationListener (IntPtr callback);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener (IntPtr listener);

    [DllImport ("NimblePlugin")]
    private static extern IntPtr NimbleUnity_FriendsNotificationService_addFriendsDisconnectedListener (IntPtr callback);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener (IntPtr listener);

    /// <summary>
    /// The class has no fields, and GetComponent returns a new instance on each call.
    /// </summary>
    private NimbleBridge_FriendsNotificationService ()
    {}

    public void Connect (ConnectCallback callback)
    {
        ConnectCallbackConverter converter = new ConnectCallbackConverter (callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_FriendsNotificationService_connect (callbackPtr);
    }

    public void Disconnect ()
    {
        NimbleBridge_FriendsNotificationService_disconnect ();
    }

    public NotificationListener AddFriendsNotificationListener (NotificationCallback callback)
    {
        NotificationCallbackConverter converter = new NotificationCallbackConverter (callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        return new NotificationListener (NimbleUnity_FriendsNotificationService_addFriendsNotificationListener (callbackPtr));
    }

    /// <summary>
    /// Passes the stored native pointer back to native code. A null listener throws
    /// NullReferenceException before any native call is made.
    /// </summary>
    public void RemoveFriendsNotificationListener (NotificationListener listener)
    {
        NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener (listener.listener);
    }

    public DisconnectedListener AddFriendsDisconnectedListener (DisconnectedCallback callback)
    {
        DisconnectedCallbackConverter converter = new DisconnectedCallbackConverter (callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        return new DisconnectedListener (NimbleUnity_FriendsNotificationService_addFriendsDisconnectedListener (callbackPtr));
    }

    public void RemoveFriendsDisconnectedListener (DisconnectedListener listener)
    {
        NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener (listener.listener);
    }

    public static NimbleBridge_FriendsNotificationService GetComponent ()
    {
        return new NimbleBridge_FriendsNotificationService ();
    }

    private class ConnectCallbackConverter : NimbleBridge_Callback
    {
        private ConnectCallback m_callback;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_FriendsConnectCallback_getData (IntPtr callback, out IntPtr error);

        public ConnectCallbackConverter (ConnectCallback callback)
        {
            m_callback = callback;
        }

        public void Callback (IntPtr id)
        {
            if (m_callback != null)
            {
                IntPtr error;
                NimbleUnity_FriendsConnectCallback_getData (id, out error);
                m_callback (new NimbleBridge_Error (error));
            }
        }
    }

    private class NotificationCallbackConverter : NimbleBridge_Callback
    {
        /// <summary>
        /// The sequential layout must match the native struct: two pointers, then a 32-bit integer.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        private struct NativeNotification
        {
            public IntPtr fromPersonaId;
            public IntPtr fromDisplayName;
            public int type;
        }

        private NotificationCallback m_callback;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_FriendsNotificationCallback_getData (IntPtr callback, out NativeNotification notification);

        public NotificationCallbackConverter (NotificationCallback callback)
        {
            m_callback = callback;
        }

        public void Callback (IntPtr id)
        {
            if (m_callback != null)
            {
                NativeNotification notification;
                NimbleUnity_FriendsNotificationCallback_getData (id, out notification);

                FriendsNotification realNotification;
                realNotification = new FriendsNotification ();
                // PtrToStringAuto returns null for a zero pointer, so either field can end up
                // null.
                realNotification.fromPersonaId = Marshal.PtrToStringAuto (notification.fromPersonaId);
                realNotification.fromDisplayName = Marshal.PtrToStringAuto (notification.fromDisplayName);
                // The integer is cast without checking it, so a value outside 0 to 4 becomes an
                // unnamed NotificationType value.
                realNotification.type = (NotificationType) notification.type;

                m_callback (realNotification);
            }
        }
    }

    private class DisconnectedCallbackConverter : NimbleBridge_Callback
    {
        private DisconnectedCallback m_callback;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_FriendsDisconnectedCallback_getData (IntPtr callback, out int disconnectedReason);

        public DisconnectedCallbackConverter (DisconnectedCallback callback)
        {
            m_callback = callback;
        }

        public void Callback (IntPtr id)
        {
            if (m_callback != null)
            {
                int disconnectedReason;
                NimbleUnity_FriendsDisconnectedCallback_getData (id, out disconnectedReason);
                // The disconnection reason arrives as a plain integer and is cast to the messaging
                // service's enum without checking it.
                m_callback ((NimbleBridge_MessagingService.DisconnectionReason) disconnectedReason);
            }
        }
    }
}
