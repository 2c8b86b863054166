/*
 * Wraps a native friends-user pointer as an owned SafeHandle. The constructor takes ownership, and
 * ReleaseHandle passes the pointer to the native dispose function. UserId and DisplayName fetch
 * strings from native code on every access.
 */
using System.Runtime.InteropServices;

public class NimbleBridge_FriendsUser : SafeHandle
{
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_FriendsUser_dispose (System.IntPtr wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_FriendsUser_getUserId (NimbleBridge_FriendsUser wrapper);

    [DllImport ("NimbleCInterface")]
    private static extern string NimbleBridge_FriendsUser_getDisplayName (NimbleBridge_FriendsUser wrapper);

    internal NimbleBridge_FriendsUser (System.IntPtr handle) : base(System.IntPtr.Zero, true)
    {
        SetHandle (handle);
    }

    public override bool IsInvalid
    {
        get
        {
            // Zero or closed handles count as invalid, so ReleaseHandle is never called with a
            // zero pointer.
            return IsClosed || handle == System.IntPtr.Zero;
        }
    }

    protected override bool ReleaseHandle ()
    {
        NimbleBridge_FriendsUser_dispose (handle);
        return true;
    }

    public string UserId
    {
        get
        {
            return NimbleBridge_FriendsUser_getUserId(this);
        }
    }

    public string DisplayName
    {
        get
        {
            return NimbleBridge_FriendsUser_getDisplayName (this);
        }
    }
}
