/*
 * Wraps a native friends service for managed callers. Each public method wraps the caller's
 * delegate in a converter, registers it with NimbleBridge_CallbackHelper to get a pointer, and
 * passes that pointer with its arguments into a NimblePlugin function. Results come back through
 * the converter's Callback(id): it fetches the data for that id from native code, turns it into
 * managed values, and then calls the delegate. The email and SMS methods also build a
 * zero-terminated array of ANSI strings in unmanaged memory and free it once the native call
 * returns. NimbleBridge_User holds a native user pointer as a SafeHandle and reads its fields
 * through native getters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_OriginFriendsService
{
    /// <summary>
    /// Unlike the other imports, this one comes from NimbleCInterface. It is internal so the nested
    /// search converter can hand the user array back after it has read the user pointers out of it.
    /// </summary>
    [DllImport ("NimbleCInterface")]
    internal static extern void NimbleBridge_OriginFriendsService_deleteUserArray(IntPtr array);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_searchUserByEmail(string email, IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_searchUserByDisplayName(string namePrefix, IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_listFriendInvitationsSent(IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_listFriendInvitationsReceived(IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_sendFriendInvitation(string pid, string comment, IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_acceptFriendInvitation(string pid, IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_declineFriendInvitation(string pid, IntPtr callback);

    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_sendInvitationOverEmail(IntPtr targets, string title, string message, IntPtr callback);
    
    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_OriginFriendsService_sendInvitationOverSMS(IntPtr targets, string message, IntPtr callback);

    /// <summary>
    /// The class has no fields, so every instance from GetComponent behaves the same. The private
    /// constructor makes GetComponent the only way to get one.
    /// </summary>
    private NimbleBridge_OriginFriendsService()
    {}

    public static NimbleBridge_OriginFriendsService GetComponent()
    {
        return new NimbleBridge_OriginFriendsService();
    }

    /// <summary>
    /// Nothing comes back from this call itself. The users and the error reach the delegate only
    /// when the converter's Callback runs for the registered pointer.
    /// </summary>
    public void SearchUserByEmail(string email, NimbleUserSearchCallback callback)
    {
        NimbleUserSearchCallbackConverter converter = new NimbleUserSearchCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_searchUserByEmail(email, callbackPtr);
    }

    public void SearchUserByDisplayName(string namePrefix, NimbleUserSearchCallback callback)
    {
        NimbleUserSearchCallbackConverter converter = new NimbleUserSearchCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_searchUserByDisplayName(namePrefix, callbackPtr);    
    }

    /// <summary>
    /// Both invitation-list methods reuse the user-search converter, so their delegates also
    /// receive a NimbleBridge_User array and an error.
    /// </summary>
    public void ListFriendInvitationsSent(NimbleUserSearchCallback callback)
    {
        NimbleUserSearchCallbackConverter converter = new NimbleUserSearchCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_listFriendInvitationsSent(callbackPtr);  
    }

    public void ListFriendInvitationsReceived(NimbleUserSearchCallback callback)
    {
        NimbleUserSearchCallbackConverter converter = new NimbleUserSearchCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_listFriendInvitationsReceived(callbackPtr);      
    }

    /// <summary>
    /// Send, accept and decline share the invitation converter, so the delegate receives a success
    /// flag and an error instead of users.
    /// </summary>
    public void SendFriendInvitation(string pid, string comment, NimbleFriendInvitationCallback callback)
    {
        NimbleFriendInvitationCallbackConverter converter = new NimbleFriendInvitationCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_sendFriendInvitation(pid, comment, callbackPtr);  
    }

    public void AcceptFriendInvitation(string pid, NimbleFriendInvitationCallback callback)
    {
        NimbleFriendInvitationCallbackConverter converter = new NimbleFriendInvitationCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_acceptFriendInvitation(pid, callbackPtr); 
    }

    public void DeclineFriendInvitation(string pid, NimbleFriendInvitationCallback callback)
    {
        NimbleFriendInvitationCallbackConverter converter = new NimbleFriendInvitationCallbackConverter(callback);
        IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_OriginFriendsService_declineFriendInvitation(pid, callbackPtr); 
    }

    public void SendInvitationOverEmail(string[] targets, string title, string message, NimbleFriendInvitationCallback callback)
    {
        // A null list becomes empty, so native code still receives a valid array that holds only
        // the terminating zero.
        if (targets == null)
        {
            targets = new string[0];
        }

        IntPtr[] array = null;
        IntPtr ptr = IntPtr.Zero;

        try
        {
            // One extra slot holds the zero terminator. For example, two targets give three
            // entries, and the block is 3 * IntPtr.Size bytes, which is 24 bytes on a 64-bit
            // process.
            array = new IntPtr[targets.Length + 1];
            ptr = Marshal.AllocHGlobal(array.Length * IntPtr.Size);

            for (int i = 0; i < targets.Length; i++)
            {
                array[i] = Marshal.StringToHGlobalAnsi(targets[i]);
            }

            array[targets.Length] = IntPtr.Zero;
            // Copies the string pointers into the unmanaged block. The pointer to this block, not
            // the managed array, is what native code receives.
            Marshal.Copy(array, 0, ptr, array.Length);

            NimbleFriendInvitationCallbackConverter converter = new NimbleFriendInvitationCallbackConverter(callback);
            IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
            NimbleUnity_OriginFriendsService_sendInvitationOverEmail(ptr, title, message, callbackPtr); 
        }
        finally
        {
            // This finally block runs after the native call returns, or if any earlier step
            // throws. The strings and the block are valid only for the length of that call.
            if (array != null)
            {
                for (int i = 0; i < targets.Length; i++)
                {
                    IntPtr pointer = array[i];
                    // Slots that were never filled are still zero, for example when the loop
                    // stopped partway because of an exception. This check skips them.
                    if (pointer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pointer);
                    }
                }
            }

            if (ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }

    /// <summary>
    /// Same steps as SendInvitationOverEmail, except there is no title argument.
    /// </summary>
    public void SendInvitationOverSMS(string[] targets, string message, NimbleFriendInvitationCallback callback)
    {
        if (targets == null)
        {
            targets = new string[0];
        }

        IntPtr[] array = null;
        IntPtr ptr = IntPtr.Zero;

        try
        {
            array = new IntPtr[targets.Length + 1];
            ptr = Marshal.AllocHGlobal(array.Length * IntPtr.Size);

            for (int i = 0; i < targets.Length; i++)
            {
                array[i] = Marshal.StringToHGlobalAnsi(targets[i]);
            }

            array[targets.Length] = IntPtr.Zero;
            Marshal.Copy(array, 0, ptr, array.Length);

            NimbleFriendInvitationCallbackConverter converter = new NimbleFriendInvitationCallbackConverter(callback);
            IntPtr callbackPtr = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
            NimbleUnity_OriginFriendsService_sendInvitationOverSMS(ptr, message, callbackPtr); 
        }
        finally
        {
            if (array != null)
            {
                for (int i = 0; i < targets.Length; i++)
                {
                    IntPtr pointer = array[i];
                    if (pointer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pointer);
                    }
                }
            }

            if (ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }    

    /// <summary>
    /// Turns the native result of a user search into a NimbleBridge_User array for
    /// NimbleUserSearchCallback.
    /// </summary>
    private class NimbleUserSearchCallbackConverter : NimbleBridge_Callback
    {
        private NimbleUserSearchCallback m_callback;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_NimbleUserSearchCallback_getData(IntPtr callback, out IntPtr users, out IntPtr error);

        public NimbleUserSearchCallbackConverter(NimbleUserSearchCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            // With a null delegate, the native data for this id is never fetched.
            if (m_callback != null)
            {
                IntPtr users;
                IntPtr error;

                // users points to a zero-terminated array of native user pointers. error is passed
                // on unchanged for NimbleBridge_Error to wrap.
                NimbleUnity_NimbleUserSearchCallback_getData(id, out users, out error);
                List<NimbleBridge_User> realUsers = new List<NimbleBridge_User>();

                // Reads the entry at offset 0, then keeps reading at index * pointer size until it
                // finds a zero entry. For example, with [u1, u2, 0] on 64-bit, it reads offsets 0,
                // 8 and 16 and stops with two users.
                IntPtr ptrUser = Marshal.ReadIntPtr(users);
                int index = 1;
                while (ptrUser != IntPtr.Zero)
                {
                    // Each NimbleBridge_User owns its pointer and later releases it through
                    // NimbleBridge_User_dispose.
                    realUsers.Add (new NimbleBridge_User(ptrUser));
                    ptrUser = Marshal.ReadIntPtr(users, index * Marshal.SizeOf(typeof(IntPtr)));
                    index++;
                }
                // The array goes back to native code before the delegate runs, since every entry
                // has already been wrapped by then.
                NimbleBridge_OriginFriendsService_deleteUserArray (users);
                // The error is wrapped whether or not any users came back, so the delegate always
                // receives both values.
                m_callback(realUsers.ToArray(), new NimbleBridge_Error(error));
            }
        }
    }

    /// <summary>
    /// Turns the native result of an invitation request into a success flag and an error for
    /// NimbleFriendInvitationCallback.
    /// </summary>
    private class NimbleFriendInvitationCallbackConverter : NimbleBridge_Callback
    {
        private NimbleFriendInvitationCallback m_callback;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_NimbleFriendInvitationCallback_getData(IntPtr callback, out bool sentSuccessfully, out IntPtr error);

        public NimbleFriendInvitationCallbackConverter(NimbleFriendInvitationCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            if (m_callback != null)
            {
                bool sentSuccessfully;
                IntPtr error;

                NimbleUnity_NimbleFriendInvitationCallback_getData(id, out sentSuccessfully, out error);

                m_callback(sentSuccessfully, new NimbleBridge_Error(error));
            }
        }
    }
}

/// <summary>
/// Holds a native user pointer returned by the search converter. The getters query native code on
/// each call, so no values are cached here.
/// </summary>
public class NimbleBridge_User : SafeHandle
{
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_User_dispose(System.IntPtr wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getDisplayName (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getAuthenticatorId (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getUserId (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getPid (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getPersonaId (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern PlayedCurrentGame NimbleBridge_User_getPlayedCurrentGame (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_User_getImageUrl (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_User_getExtraInfo (NimbleBridge_User wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern double NimbleBridge_User_getRefreshTimestamp (NimbleBridge_User wrapper);

    /// <summary>
    /// Starts with a zero handle, which IsInvalid reports as invalid.
    /// </summary>
    private NimbleBridge_User() : base(IntPtr.Zero, true)
    {}

    /// <summary>
    /// Passing true to the base constructor marks the handle as owned, so ReleaseHandle runs when
    /// the handle is disposed or finalized.
    /// </summary>
    internal NimbleBridge_User(IntPtr handle) : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get
        {
            // The runtime does not call ReleaseHandle for an invalid handle, so a zero pointer is
            // never passed to the dispose function.
            return IsClosed || handle == IntPtr.Zero;
        }
    }

    protected override bool ReleaseHandle ()
    {
        // Returning true tells the runtime the release succeeded.
        NimbleBridge_User_dispose (handle);
        return true;
    }

    public string GetDisplayName ()
    {
        // Each getter passes the SafeHandle itself to native code, so the marshaller keeps the
        // handle alive for the length of the call.
        return NimbleBridge_User_getDisplayName (this);
    }

    public string GetAuthenticatorId ()
    {
        return NimbleBridge_User_getAuthenticatorId (this);
    }

    public string GetUserId ()
    {
        return NimbleBridge_User_getUserId (this);
    }

    public string GetPid ()
    {
        return NimbleBridge_User_getPid (this);
    }

    public string GetPersonaId ()
    {
        return NimbleBridge_User_getPersonaId (this);
    }

    public PlayedCurrentGame GetPlayedCurrentGame()
    {
        return NimbleBridge_User_getPlayedCurrentGame (this);
    }

    public string GetImageUrl()
    {
        return NimbleBridge_User_getImageUrl (this);
    }

    public Dictionary<string, string> GetExtraInfo()
    {
        // The native pointer goes to MarshalUtility.ConvertPtrToDictionary, whose result is
        // returned unchanged.
        IntPtr ptr = NimbleBridge_User_getExtraInfo (this);
        return MarshalUtility.ConvertPtrToDictionary(ptr);
    }

    public double GetRefreshTimestamp()
    {
        return NimbleBridge_User_getRefreshTimestamp (this);
    }

    /// <summary>
    /// The values are 0, 1 and 2 in declaration order. The native getter's return value is read as
    /// this enum, so reordering these values changes what each number means.
    /// </summary>
    public enum PlayedCurrentGame
    {
        NOT_AVAILABLE,
        PLAYED,
        NOT_PLAYED
    }
};
