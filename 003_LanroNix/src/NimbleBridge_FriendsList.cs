/*
 * Wraps a native friends list handle and turns its native results into managed values. Lookups for
 * friend ids, a friend's profile, counts and the refresh page size forward straight to native
 * calls, passing this object as the handle. RefreshFriendsList notes the concrete scope type and
 * registers a RefreshCallbackConverter with NimbleBridge_CallbackHelper. It then hands the
 * returned identifier to the native refresh call. When the converter's Callback runs, it fetches
 * the native pointers for that id and builds matching scope and result wrappers before invoking
 * the caller's delegate. Native string and user arrays go back to the native side through the
 * static delete helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_FriendsList : SafeHandle {

    [DllImport ("NimbleCInterface")]
    internal static extern void NimbleBridge_FriendsList_deleteUserArray(IntPtr array);
    [DllImport ("NimbleCInterface")]
    internal static extern void NimbleBridge_FriendsList_deleteStringArray(IntPtr array);

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsList_dispose (System.IntPtr wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern bool NimbleBridge_FriendsList_isNull (NimbleBridge_FriendsList wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsList_getFriends (NimbleBridge_FriendsList wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsList_getFriendProfile (NimbleBridge_FriendsList wrapper, string userId);

    [DllImport ("NimbleCInterface")]
    private static extern int NimbleBridge_FriendsList_getTotalFriendCount (NimbleBridge_FriendsList wrapper);

    /// <summary>
    /// Unlike the other imports, the refresh entry point and the callback data reader come from the
    /// NimblePlugin library.
    /// </summary>
    [DllImport ("NimblePlugin")]
    private static extern void NimbleUnity_FriendsList_refreshFriendsList (NimbleBridge_FriendsList friendsList, NimbleBridge_FriendsRefreshScope refreshScope, IntPtr callback);

    [DllImport ("NimbleCInterface")]
    private static extern int NimbleBridge_FriendsList_getRefreshPageSize (NimbleBridge_FriendsList wrapper);


    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    private NimbleBridge_FriendsList () : base (IntPtr.Zero, true)
    {
    }

    /// <summary>
    /// Takes ownership of an existing native pointer: ownsHandle is true, so ReleaseHandle disposes
    /// it when this wrapper is disposed or finalized, unless the pointer is zero.
    /// </summary>
    internal NimbleBridge_FriendsList (IntPtr handle) : base (IntPtr.Zero, true)
    {
        SetHandle (handle);
    }

    /////////////////////////////////////////////////////////////////////////
    // Public Methods
    /////////////////////////////////////////////////////////////////////////

    public static void DeleteUserArray (IntPtr userArray) {
        NimbleBridge_FriendsList_deleteUserArray (userArray);
    }

    public static void DeleteStringArray (IntPtr stringArray) {
        NimbleBridge_FriendsList_deleteStringArray (stringArray);
    }

    /////////////////////////////////////////////////////////////////////////
    // SafeHandle Methods
    /////////////////////////////////////////////////////////////////////////

    public override bool IsInvalid {
        get  {
            // A zero pointer counts as invalid, so SafeHandle skips ReleaseHandle for it; a closed
            // handle is also reported invalid.
            return (IsClosed || handle == IntPtr.Zero);
        }
    }

    protected override bool ReleaseHandle () {
        NimbleBridge_FriendsList_dispose (handle);
        return true;
    }

    /////////////////////////////////////////////////////////////////////////
    // Friend List Class Methods
    /////////////////////////////////////////////////////////////////////////

    public bool IsNull () {
        return NimbleBridge_FriendsList_isNull (this);
    }

    public string[] GetFriends () {
        List<string> friendsList = new List<string> ();
        // Reads a null-terminated array of string pointers: for entries a, b then zero, element 0
        // is read first, then element 1 at offset 1 times the pointer size (8 bytes on 64-bit),
        // adding a and b; element 2 is zero and ends the loop, giving two strings, and an array
        // holding only zero gives an empty result.
        IntPtr resultHandle = NimbleBridge_FriendsList_getFriends (this);
        IntPtr ptr = Marshal.ReadIntPtr (resultHandle);
        int index = 1;
        while (ptr != IntPtr.Zero) {
          friendsList.Add (Marshal.PtrToStringAuto (ptr));
          ptr = Marshal.ReadIntPtr (resultHandle, index * Marshal.SizeOf (typeof(IntPtr)));
          index++;
        }
        // The array is handed back only after every string has been copied into managed memory, so
        // copying must finish before this point.
        DeleteStringArray (resultHandle);
        return friendsList.ToArray ();
    }

    public NimbleBridge_User GetFriendProfile (string userId) {
        return new NimbleBridge_User (NimbleBridge_FriendsList_getFriendProfile (this, userId));
    }

    public int GetTotalFriendCount () {
        return NimbleBridge_FriendsList_getTotalFriendCount (this);
    }

    /// <summary>
    /// Bridges a native refresh completion back to a managed RefreshCallback, keeping the requested
    /// scope kind so the native pointers can be wrapped in the right classes.
    /// </summary>
    class RefreshCallbackConverter : NimbleBridge_Callback {
        private RefreshCallback m_callback = null;
        private RefreshScopeType m_refreshScopeType;

        [DllImport ("NimblePlugin")]
        private static extern void NimbleUnity_FriendsRefreshCallback_getData (IntPtr callback, out IntPtr friendsList, out IntPtr refreshScope, out IntPtr refreshResult);

        public RefreshCallbackConverter (RefreshCallback callback, RefreshScopeType scopeType) {
            m_callback = callback;
            m_refreshScopeType = scopeType;
        }

        public void Callback (IntPtr id) {
            if (m_callback != null) {
                IntPtr friendsList;
                IntPtr refreshScope;
                IntPtr refreshResult;
                // Fills the three out pointers from the callback data identified by id; each is
                // then wrapped in a new SafeHandle subclass that owns it.
                NimbleUnity_FriendsRefreshCallback_getData (id, out friendsList, out refreshScope, out refreshResult);
                NimbleBridge_FriendsList nmbFriendsList = new NimbleBridge_FriendsList (friendsList);
                NimbleBridge_FriendsRefreshScope nmbRefreshScope = null;
                NimbleBridge_FriendsRefreshResult nmbRefreshResult = null;
                // Basic info refreshes report a range result, while identity and image url
                // refreshes use the plain refresh result.
                if (m_refreshScopeType == RefreshScopeType.BASIC_INFO) {
                    nmbRefreshScope = new NimbleBridge_FriendsRefreshBasicInfo (refreshScope);
                    nmbRefreshResult = new NimbleBridge_FriendsRangeRefreshResult (refreshResult);
                } else if (m_refreshScopeType == RefreshScopeType.IDENTITY_INFO) {
                    nmbRefreshScope = new NimbleBridge_FriendsRefreshIdentityInfo (refreshScope);
                    nmbRefreshResult = new NimbleBridge_FriendsRefreshResult (refreshResult);
                } else if (m_refreshScopeType == RefreshScopeType.IMAGE_URL) {
                    nmbRefreshScope = new NimbleBridge_FriendsRefreshImageUrl (refreshScope);
                    nmbRefreshResult = new NimbleBridge_FriendsRefreshResult (refreshResult);
                }
                m_callback (nmbFriendsList, nmbRefreshScope, nmbRefreshResult);
            }
        }
    }

    public delegate void RefreshCallback(NimbleBridge_FriendsList friendsList, NimbleBridge_FriendsRefreshScope refreshScope, NimbleBridge_FriendsRefreshResult refreshResult);

    public void RefreshFriendsList (NimbleBridge_FriendsRefreshScope refreshScope, RefreshCallback callback) {
        RefreshCallbackConverter converter = null;
        // The scope kind is chosen by comparing the exact runtime type, so a class derived from
        // these scope classes matches none of the branches.
        if (refreshScope.GetType () == typeof(NimbleBridge_FriendsRefreshBasicInfo)) {
            converter = new RefreshCallbackConverter (callback, RefreshScopeType.BASIC_INFO);
        } else if (refreshScope.GetType () == typeof(NimbleBridge_FriendsRefreshIdentityInfo)) {
            converter = new RefreshCallbackConverter (callback, RefreshScopeType.IDENTITY_INFO);
        } else if (refreshScope.GetType () == typeof(NimbleBridge_FriendsRefreshImageUrl)) {
            converter = new RefreshCallbackConverter (callback, RefreshScopeType.IMAGE_URL);
        }
        // The converter is registered first so that the identifier returned by the callback helper
        // can be passed to the native refresh call.
        IntPtr callbackIdentifier = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
        NimbleUnity_FriendsList_refreshFriendsList (this, refreshScope, callbackIdentifier);
    }

    public int GetRefreshPageSize () {
        return NimbleBridge_FriendsList_getRefreshPageSize (this);
    }

    /// <summary>
    /// Records which scope class was requested; RefreshFriendsList sets it and the converter reads
    /// it to choose wrapper types.
    /// </summary>
    private enum RefreshScopeType {
        BASIC_INFO = 0,
        IDENTITY_INFO,
        IMAGE_URL,
    }
}
