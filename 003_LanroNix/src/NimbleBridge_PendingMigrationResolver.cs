/*
 * Wraps a native resolver that the migration conductor converter creates when a pending-migration
 * event arrives. It owns the pointer as a SafeHandle and disposes it natively when released. The
 * source and target authenticator ids can be read. Resuming the migration registers a callback
 * whose id native code uses to report the outcome.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_PendingMigrationResolver : SafeHandle
{
    #region Generic SafeHandle members

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_PendingMigrationResolver_dispose")]
    private static extern void NimbleBridge_PendingMigrationResolver_dispose(System.IntPtr wrapper);

    /// <summary>
    /// Parameterless constructor for the interop marshaler; it leaves the handle zero and invalid.
    /// </summary>
    private NimbleBridge_PendingMigrationResolver() : base(IntPtr.Zero, true)
    {
    }

    internal NimbleBridge_PendingMigrationResolver(IntPtr handle) : base(IntPtr.Zero, true)
    {
        base.SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_PendingMigrationResolver_dispose(handle);
        return true;
    }
    #endregion

    /// <summary>
    /// These private wrappers share names with the extern methods, but the argument this selects
    /// the one-parameter extern overload, so the call does not recurse.
    /// </summary>
    private string NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId()
    {
        return Marshal.PtrToStringUTF8(NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId(this));
    }

    private string NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId()
    {
        return Marshal.PtrToStringUTF8(NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId(this));
    }

    private void NimbleBridge_PendingMigrationResolver_resume(NimbleBridge_Authenticator.Callback callback)
    {
        // Each resume registers a new converter, so repeated calls get separate callback ids.
        var converter = new NimbleBridge_Authenticator.CallbackConverter(callback);
        var id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_PendingMigrationResolver_resume(this, id);
    }

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId")]
    static extern IntPtr NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId(NimbleBridge_PendingMigrationResolver wrapper); // Authenticator ID in const string (type char*)

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId")]
    static extern IntPtr NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId(NimbleBridge_PendingMigrationResolver wrapper); // Authenticator ID in const string (type char*)

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_PendingMigrationResolver_resume")]
    static extern void NimbleUnity_PendingMigrationResolver_resume(NimbleBridge_PendingMigrationResolver wrapper, IntPtr callback); // void
}
