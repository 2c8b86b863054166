/*
 * Wraps a native resolver for a logout decision. Game code reads the id of the authenticator
 * logging out and the ids still logged in, then answers with Resolve and a main authenticator id.
 * It owns its pointer as a SafeHandle and disposes it natively when released. Resolve returns
 * nothing and registers no callback.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_MigrationLogoutResolver : SafeHandle
{
    #region Generic SafeHandle members

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLogoutResolver_dispose")]
    private static extern void NimbleBridge_MigrationLogoutResolver_dispose(System.IntPtr wrapper);

    /// <summary>
    /// Parameterless constructor for the interop marshaler; it leaves the handle zero and invalid.
    /// </summary>
    private NimbleBridge_MigrationLogoutResolver() : base(IntPtr.Zero, true)
    {
    }

    /// <summary>
    /// Takes ownership of a native pointer; disposal happens in ReleaseHandle.
    /// </summary>
    internal NimbleBridge_MigrationLogoutResolver(IntPtr handle) : base(IntPtr.Zero, true)
    {
        base.SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_MigrationLogoutResolver_dispose(handle);
        return true;
    }
    #endregion

    public string[] GetStillLoggedInAuthenticatorIds()
    {
        // Conversion of the returned string array pointer is left to MarshalUtility.
        IntPtr pArray = NimbleBridge_MigrationLogoutResolver_getStillLoggedInAuthenticatorIds(this);
        return MarshalUtility.ConvertPtrToArray(pArray);
    }

    public string GetLoggingOutAuthenticatorId()
    {
        return Marshal.PtrToStringUTF8(NimbleBridge_MigrationLogoutResolver_getLoggingOutAuthenticatorId(this));
    }

    public void Resolve(string mainAuthenticatorId)
    {
        // The chosen id is passed to native code as a string.
        NimbleBridge_MigrationLogoutResolver_resolve(this, mainAuthenticatorId);
    }

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLogoutResolver_getStillLoggedInAuthenticatorIds")]
    static extern IntPtr NimbleBridge_MigrationLogoutResolver_getStillLoggedInAuthenticatorIds(NimbleBridge_MigrationLogoutResolver wrapper);  // const char** (list of Authenticator IDs in const string array)

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLogoutResolver_getLoggingOutAuthenticatorId")]
    static extern IntPtr NimbleBridge_MigrationLogoutResolver_getLoggingOutAuthenticatorId(NimbleBridge_MigrationLogoutResolver wrapper);    // Authenticator ID in const string (type char*)

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLogoutResolver_resolve")]
    static extern void NimbleBridge_MigrationLogoutResolver_resolve(NimbleBridge_MigrationLogoutResolver wrapper, string mainAuthenticatorId);    // void
}
