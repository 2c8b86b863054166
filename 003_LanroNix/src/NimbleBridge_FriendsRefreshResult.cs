/*
 * Owns a native refresh result handle and reports whether the refresh succeeded, its error and the
 * friends it updated. The handle is disposed natively when the wrapper is released, and the range
 * result subclass adds paging details on top of the same handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class NimbleBridge_FriendsRefreshResult : SafeHandle {

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsRefreshResult_dispose (System.IntPtr wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern bool NimbleBridge_FriendsRefreshResult_isSuccess (NimbleBridge_FriendsRefreshResult wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern NimbleBridge_Error NimbleBridge_FriendsRefreshResult_getError (NimbleBridge_FriendsRefreshResult wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshResult_getUpdatedFriends (NimbleBridge_FriendsRefreshResult wrapper);

    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    internal NimbleBridge_FriendsRefreshResult (IntPtr handle) : base (IntPtr.Zero, true) {
        // Takes ownership of the given pointer; a zero pointer leaves the wrapper invalid and
        // nothing is disposed.
        SetHandle (handle);
    }

    /////////////////////////////////////////////////////////////////////////
    // SafeHandle Methods
    /////////////////////////////////////////////////////////////////////////

    public override bool IsInvalid {
        get  {
            return (IsClosed || handle == IntPtr.Zero);
        }
    }

    protected override bool ReleaseHandle () {
        NimbleBridge_FriendsRefreshResult_dispose (handle);
        return true;
    }

    /////////////////////////////////////////////////////////////////////////
    // Other Methods
    /////////////////////////////////////////////////////////////////////////

    public bool IsSuccess () {
        return NimbleBridge_FriendsRefreshResult_isSuccess (this);
    }

    public NimbleBridge_Error GetError () {
        return NimbleBridge_FriendsRefreshResult_getError (this);
    }

    public NimbleBridge_User[] GetUpdatedFriends () {
        List<NimbleBridge_User> friendsList = new List<NimbleBridge_User> ();
        // Walks a null-terminated array of user pointers and wraps each non-zero entry in a
        // NimbleBridge_User; with entries u1, u2 and a zero, the reads at elements 0, 1 and 2
        // yield two users.
        IntPtr resultHandle = NimbleBridge_FriendsRefreshResult_getUpdatedFriends (this);
        IntPtr ptr = Marshal.ReadIntPtr (resultHandle);
        int index = 1;
        while (ptr != IntPtr.Zero) {
          friendsList.Add (new NimbleBridge_User (ptr));
          ptr = Marshal.ReadIntPtr (resultHandle, index * Marshal.SizeOf (typeof(IntPtr)));
          index++;
        }
        // The array itself goes back through the friends list's shared delete helper once every
        // entry has been wrapped.
        NimbleBridge_FriendsList.DeleteUserArray(resultHandle);
        return friendsList.ToArray ();
    }
}
