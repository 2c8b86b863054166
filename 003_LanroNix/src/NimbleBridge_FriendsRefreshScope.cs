/*
 * Models the scope of a friends refresh as a family of SafeHandle wrappers over native scope
 * objects. The base class owns the handle and disposes it natively. Basic info scopes are created
 * natively, with or without a start index and size. Identity and image url scopes copy a managed
 * list of user ids into a temporary null-terminated array of ANSI strings for their native
 * constructor. The friends list chooses its callback handling from which of these concrete classes
 * a scope is, and the targeted ids can be read back as managed strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class NimbleBridge_FriendsRefreshScope : SafeHandle {

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsRefreshScope_dispose (System.IntPtr wrapper);


    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    private NimbleBridge_FriendsRefreshScope () : base (IntPtr.Zero, true) {}

    /// <summary>
    /// Takes ownership of the pointer; subclasses that build their native object later pass zero
    /// here and call SetHandle afterwards.
    /// </summary>
    internal NimbleBridge_FriendsRefreshScope (IntPtr handle) : base (IntPtr.Zero, true) {
        SetHandle (handle);
    }

    /////////////////////////////////////////////////////////////////////////
    // SafeHandle Methods
    /////////////////////////////////////////////////////////////////////////

    public override bool IsInvalid {
        get  {
            // Zero or closed handles are invalid, so ReleaseHandle is skipped for a scope whose
            // native constructor was never reached.
            return (IsClosed || handle == IntPtr.Zero);
        }
    }

    protected override bool ReleaseHandle () {
        NimbleBridge_FriendsRefreshScope_dispose (handle);
        return true;
    }
}

/// <summary>
/// Scope for refreshing basic friend info, optionally limited to a page described by a start index
/// and size.
/// </summary>
public class NimbleBridge_FriendsRefreshBasicInfo : NimbleBridge_FriendsRefreshScope {

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo ();

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo_Range (int startIndex, int size);

    [DllImport ("NimbleCInterface")]
    private static extern int NimbleBridge_FriendsRefreshBasicInfo_getStartIndex (NimbleBridge_FriendsRefreshBasicInfo wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern int NimbleBridge_FriendsRefreshBasicInfo_getRange (NimbleBridge_FriendsRefreshBasicInfo wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern bool NimbleBridge_FriendsRefreshBasicInfo_getNextPage (NimbleBridge_FriendsRefreshBasicInfo wrapper);

    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    public NimbleBridge_FriendsRefreshBasicInfo () : base (NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo ()) {}

    /// <summary>
    /// The range form is built by the native constructor from startIndex and size; this wrapper
    /// does no range checking itself.
    /// </summary>
    public NimbleBridge_FriendsRefreshBasicInfo (int startIndex, int size) : base (NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo_Range (startIndex, size)) {}

    internal NimbleBridge_FriendsRefreshBasicInfo (IntPtr handle) : base (handle) {}

    /////////////////////////////////////////////////////////////////////////
    // Other Methods
    /////////////////////////////////////////////////////////////////////////

    public int GetStartIndex () {
        return NimbleBridge_FriendsRefreshBasicInfo_getStartIndex (this);
    }

    public int GetRange () {
        return NimbleBridge_FriendsRefreshBasicInfo_getRange (this);
    }

    public bool GetNextPage () {
        return NimbleBridge_FriendsRefreshBasicInfo_getNextPage (this);
    }
}

/// <summary>
/// Scope that targets specific friends by id; the ids are copied into native memory only while the
/// object is being constructed.
/// </summary>
public class NimbleBridge_FriendsRefreshIdentityInfo : NimbleBridge_FriendsRefreshScope {

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshIdentityInfo_FriendsRefreshIdentityInfo (IntPtr userIds);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshIdentityInfo_getTargetedFriendIds (NimbleBridge_FriendsRefreshIdentityInfo wrapper);

    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    public NimbleBridge_FriendsRefreshIdentityInfo (string[] userIds) : base (IntPtr.Zero) {
        // A null list is treated as empty, which produces a native array holding just the
        // terminating zero.
        if (userIds == null)
          userIds = new string[0];

        IntPtr[] pointers = null;
        IntPtr arrayPtr = IntPtr.Zero;
        try {
            // One extra slot holds the zero terminator: for ids a and b the array has three slots,
            // taking 24 bytes with 8-byte pointers.
            pointers = new IntPtr[userIds.Length + 1];
            arrayPtr = Marshal.AllocHGlobal (pointers.Length * Marshal.SizeOf (typeof(IntPtr)));
            int index;
            for (index = 0; index < userIds.Length; index++) {
              // Each id is copied as a null-terminated ANSI string in unmanaged memory.
              pointers [index] = Marshal.StringToHGlobalAnsi (userIds[index]);
            }
            pointers [index] = IntPtr.Zero;
            // The filled pointer table is copied into the unmanaged block, so the native
            // constructor sees a plain array of string pointers.
            Marshal.Copy (pointers, 0, arrayPtr, pointers.Length);
            // The native constructor receives the array before the finally block frees it, so any
            // ids it keeps must be copied during this call.
            SetHandle (NimbleBridge_FriendsRefreshIdentityInfo_FriendsRefreshIdentityInfo (arrayPtr));
        } finally {
            // Cleanup runs even if allocation or conversion throws: slots not yet filled are still
            // zero and are skipped, and the block is freed only if it was allocated.
            if (pointers != null) {
                for (int i = 0; i < userIds.Length; i++) {
                    IntPtr ptr = pointers [i];
                    if (ptr != IntPtr.Zero) {
                        Marshal.FreeHGlobal (ptr);
                    }
                }
            }
            if (arrayPtr != IntPtr.Zero) {
                Marshal.FreeHGlobal (arrayPtr);
            }
        }
    }

    internal NimbleBridge_FriendsRefreshIdentityInfo (IntPtr handle) : base (handle) {}

    /////////////////////////////////////////////////////////////////////////
    // Other Methods
    /////////////////////////////////////////////////////////////////////////

    public string[] GetTargetedFriendIds () {
        List<string> friendIds = new List<string> ();
        // Reads the null-terminated string array returned by the native side, decodes each entry
        // with PtrToStringAuto, then hands the array back through the friends list's delete
        // helper.
        IntPtr resultHandle = NimbleBridge_FriendsRefreshIdentityInfo_getTargetedFriendIds (this);
        IntPtr ptr = Marshal.ReadIntPtr (resultHandle);
        int index = 1;
        while (ptr != IntPtr.Zero) {
          friendIds.Add (Marshal.PtrToStringAuto (ptr));
          ptr = Marshal.ReadIntPtr (resultHandle, index * Marshal.SizeOf (typeof(IntPtr)));
          index++;
        }
        NimbleBridge_FriendsList.DeleteStringArray (resultHandle);
        return friendIds.ToArray ();
    }
}

/// <summary>
/// Scope for refreshing friends' image urls; it copies its user ids into native memory in the same
/// way as the identity info scope.
/// </summary>
public class NimbleBridge_FriendsRefreshImageUrl : NimbleBridge_FriendsRefreshScope {

    /////////////////////////////////////////////////////////////////////////
    // Internal Methods
    /////////////////////////////////////////////////////////////////////////

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshImageUrl_FriendsRefreshImageUrl (IntPtr userIds);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FriendsRefreshImageUrl_getTargetedFriendIds (NimbleBridge_FriendsRefreshImageUrl wrapper);

    /////////////////////////////////////////////////////////////////////////
    // Constructor
    /////////////////////////////////////////////////////////////////////////

    public NimbleBridge_FriendsRefreshImageUrl (string[] userIds) : base (IntPtr.Zero) {
        if (userIds == null)
          userIds = new string[0];

        IntPtr[] pointers = null;
        IntPtr arrayPtr = IntPtr.Zero;
        try {
            // As in the identity info scope, one extra slot is reserved for the zero terminator
            // that ends the native array.
            pointers = new IntPtr[userIds.Length + 1];
            arrayPtr = Marshal.AllocHGlobal (pointers.Length * Marshal.SizeOf (typeof(IntPtr)));
            int index;
            for (index = 0; index < userIds.Length; index++) {
              pointers [index] = Marshal.StringToHGlobalAnsi (userIds[index]);
            }
            pointers [index] = IntPtr.Zero;
            Marshal.Copy (pointers, 0, arrayPtr, pointers.Length);
            // The temporary strings and array are freed in the finally block right after this
            // native call returns.
            SetHandle (NimbleBridge_FriendsRefreshImageUrl_FriendsRefreshImageUrl (arrayPtr));
        } finally {
            if (pointers != null) {
                for (int i = 0; i < userIds.Length; i++) {
                    IntPtr ptr = pointers [i];
                    if (ptr != IntPtr.Zero) {
                        Marshal.FreeHGlobal (ptr);
                    }
                }
            }
            if (arrayPtr != IntPtr.Zero) {
                Marshal.FreeHGlobal (arrayPtr);
            }
        }
    }

    internal NimbleBridge_FriendsRefreshImageUrl (IntPtr handle) : base (handle) {}

    /////////////////////////////////////////////////////////////////////////
    // Other Methods
    /////////////////////////////////////////////////////////////////////////

    public string[] GetTargetedFriendIds () {
        List<string> friendIds = new List<string> ();
        // Collects every string up to the zero entry before handing the native array back for
        // deletion.
        IntPtr resultHandle = NimbleBridge_FriendsRefreshImageUrl_getTargetedFriendIds (this);
        IntPtr ptr = Marshal.ReadIntPtr (resultHandle);
        int index = 1;
        while (ptr != IntPtr.Zero) {
          friendIds.Add (Marshal.PtrToStringAuto (ptr));
          ptr = Marshal.ReadIntPtr (resultHandle, index * Marshal.SizeOf (typeof(IntPtr)));
          index++;
        }
        NimbleBridge_FriendsList.DeleteStringArray (resultHandle);
        return friendIds.ToArray ();
    }
}
