/*
 * Wraps a native resolver that game code receives when a login needs a migration decision. The
 * migration conductor converter creates it from the pointer read in its login callback, and the
 * SafeHandle disposes that pointer natively when released. Game code can read the logged-in and
 * logging-in authenticator ids, then answer with Migrate, SwitchAuthenticators or Ignore. The
 * first two report their outcome later through a registered callback.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_MigrationLoginResolver : SafeHandle
{
    #region Generic SafeHandle members

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLoginResolver_dispose")]
    private static extern void NimbleBridge_MigrationLoginResolver_dispose(System.IntPtr wrapper);

    /// <summary>
    /// Gives the interop marshaler the parameterless constructor it needs; it leaves the handle
    /// zero and therefore invalid.
    /// </summary>
    private NimbleBridge_MigrationLoginResolver() : base(IntPtr.Zero, true)
    {
    }

    /// <summary>
    /// Takes ownership of a pointer obtained from the native plugin; ReleaseHandle later passes it
    /// to the native dispose call.
    /// </summary>
    internal NimbleBridge_MigrationLoginResolver(IntPtr handle) : base(IntPtr.Zero, true)
    {
        base.SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_MigrationLoginResolver_dispose(handle);
        return true;
    }
    #endregion

    public string[] GetLoggedInAuthenticatorIds()
    {
        // The native result is a pointer to a string array, and its conversion is left to
        // MarshalUtility.
        IntPtr pArray = NimbleBridge_MigrationLoginResolver_getLoggedInAuthenticatorIds(this);
        return MarshalUtility.ConvertPtrToArray(pArray);
    }

    public string GetLoggingInAuthenticatorId()
    {
        return Marshal.PtrToStringUTF8(NimbleBridge_MigrationLoginResolver_getLoggingInAuthenticatorId(this));
    }

    public void Migrate(NimbleBridge_Authenticator.Callback callback)
    {
        // A new converter is registered for each call, so each request gets its own callback id.
        var converter = new NimbleBridge_Authenticator.CallbackConverter(callback);
        var id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_MigrationLoginResolver_migrate(this, id);
    }

    public void SwitchAuthenticators(NimbleBridge_Authenticator.Callback callback)
    {
        var converter = new NimbleBridge_Authenticator.CallbackConverter(callback);
        var id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_MigrationLoginResolver_switchAuthenticators(this, id);
    }

    public void Ignore()
    {
        // Ignore reports nothing back, so no callback is registered.
        NimbleBridge_MigrationLoginResolver_ignore(this);
    }

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLoginResolver_getLoggedInAuthenticatorIds")]
    static extern IntPtr NimbleBridge_MigrationLoginResolver_getLoggedInAuthenticatorIds(NimbleBridge_MigrationLoginResolver wrapper);   // const char** (list of Authenticator IDs in const string array)

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLoginResolver_getLoggingInAuthenticatorId")]
    static extern IntPtr NimbleBridge_MigrationLoginResolver_getLoggingInAuthenticatorId(NimbleBridge_MigrationLoginResolver wrapper); // Authenticator ID in const string (type char*)

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_MigrationLoginResolver_migrate")]
    static extern void NimbleUnity_MigrationLoginResolver_migrate(NimbleBridge_MigrationLoginResolver wrapper, IntPtr callback);       // void

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_MigrationLoginResolver_switchAuthenticators")]
    static extern void NimbleUnity_MigrationLoginResolver_switchAuthenticators(NimbleBridge_MigrationLoginResolver wrapper, IntPtr callback); // void

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_MigrationLoginResolver_ignore")]
    static extern void NimbleBridge_MigrationLoginResolver_ignore(NimbleBridge_MigrationLoginResolver wrapper);   // void
}
