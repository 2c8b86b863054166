/*
 * Builds native login parameter objects for each sign-in kind and owns them through SafeHandle.
 * Every subclass calls a native factory and passes the returned pointer to the protected base
 * constructor. The base releases that pointer through the native dispose call once the handle is
 * closed or finalized. The permissions variant also builds a temporary, zero-terminated array of
 * unmanaged strings for its factory and frees it before the constructor returns.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_LoginParams : SafeHandle
{
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_dispose")]
    static extern void NimbleBridge_IdentityLoginParams_dispose(System.IntPtr wrapper);
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParams")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParams(); //NimbleBridge_LoginParams

    /// <summary>
    /// ownsHandle is true, so ReleaseHandle runs when the wrapper is disposed or finalized, unless
    /// IsInvalid reports a zero handle.
    /// </summary>
    protected NimbleBridge_LoginParams(IntPtr handle) : base(IntPtr.Zero, true)
    {
        base.SetHandle(handle);
    }

    public NimbleBridge_LoginParams() : this(NimbleBridge_IdentityLoginParams_LoginParams())
    {
    }

    public override bool IsInvalid
    {
        // A zero pointer from any factory counts as invalid, so no dispose call is ever made for
        // it.
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_IdentityLoginParams_dispose (handle);
        // Returning true tells SafeHandle that the release succeeded.
        return true;
    }
}
public class NimbleBridge_LoginParamsOriginCredential : NimbleBridge_LoginParams
{
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParamsOriginCredential")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParamsOriginCredential(string username, string password); //NimbleBridge_LoginParams


    public NimbleBridge_LoginParamsOriginCredential(string userName, string password) : base(NimbleBridge_IdentityLoginParams_LoginParamsOriginCredential(userName, password))
    {
    }

}
public class NimbleBridge_LoginParamsOriginAuthCode : NimbleBridge_LoginParams
{
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParamsOriginAuthCode")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParamsOriginAuthCode(string authCode); //NimbleBridge_LoginParams

    public NimbleBridge_LoginParamsOriginAuthCode(string authCode) : base(NimbleBridge_IdentityLoginParams_LoginParamsOriginAuthCode(authCode))
    {
    }

}
public class NimbleBridge_LoginParamsFacebookConnect : NimbleBridge_LoginParams
{
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect(); //NimbleBridge_LoginParams

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect_permissions")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect_permissions(IntPtr permissions); //NimbleBridge_LoginParams

    public NimbleBridge_LoginParamsFacebookConnect() : base(NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect())
    {
    }
    
    /// <summary>
    /// Starts with a zero handle and sets the real one only after the native call, so an exception
    /// on the way leaves the object invalid and nothing is disposed.
    /// </summary>
    public NimbleBridge_LoginParamsFacebookConnect(String[] permissions) : base(IntPtr.Zero)
    {
        // A null list becomes empty, so the native side then receives an array holding only the
        // terminating zero.
        if (permissions == null) permissions = new String[0];

        IntPtr[] arrayOfPtrs = null;
        IntPtr pointerToArrayOfPtrs = IntPtr.Zero;

        try
        {
            // +1 for last string which needs to be null (to indicate end-of-list to the dll)
            arrayOfPtrs = new IntPtr[permissions.Length + 1];

            // For two permissions the block holds three pointers, which is 24 bytes on a 64-bit
            // runtime.
            pointerToArrayOfPtrs = System.Runtime.InteropServices.Marshal.AllocHGlobal(arrayOfPtrs.Length * IntPtr.Size);

            for (int i = 0; i < permissions.Length; ++i)
            {
                arrayOfPtrs[i] = Marshal.StringToHGlobalAnsi(permissions[i]);
            }

            arrayOfPtrs[permissions.Length] = IntPtr.Zero;

            // The managed pointer array is copied into the unmanaged block because the native call
            // takes a single pointer to it.
            Marshal.Copy(arrayOfPtrs, 0, pointerToArrayOfPtrs, arrayOfPtrs.Length);

            SetHandle(NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect_permissions(pointerToArrayOfPtrs));
        }
        finally
        {
            // Every string and the block are freed whether or not the native call threw, so they
            // exist only for the duration of that call; slots never filled stay zero and are
            // skipped.
            if (arrayOfPtrs != null)
            {
                // clean up unmanaged pointers
                for (int i = 0; i < permissions.Length; ++i)
                {
                    IntPtr ptr = arrayOfPtrs[i];
                    if (ptr != IntPtr.Zero)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                    }
                }
            }
            if (pointerToArrayOfPtrs != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pointerToArrayOfPtrs);
            }
        }
    }
}
public class NimbleBridge_LoginParamsFacebookAccessToken : NimbleBridge_LoginParams
{
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_IdentityLoginParams_LoginParamsFacebookAccessToken")]
    static extern IntPtr NimbleBridge_IdentityLoginParams_LoginParamsFacebookAccessToken(string fbAccessToken, double expiryDate); //NimbleBridge_LoginParams

    /// <summary>
    /// The expiry value is passed through unchanged as a double.
    /// </summary>
    public NimbleBridge_LoginParamsFacebookAccessToken(string fbAccessToken, double expiryDate) : base(NimbleBridge_IdentityLoginParams_LoginParamsFacebookAccessToken(fbAccessToken, expiryDate))
    {
    }
}
