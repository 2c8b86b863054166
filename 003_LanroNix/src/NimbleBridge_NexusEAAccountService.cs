/*
 * Wraps the native account service: a state query, logout, and four asynchronous requests for
 * password login, code login, email registration and resending a registration code. Each request
 * wraps the caller's delegate in a RequestCallbackConverter, registers it with the shared callback
 * helper and passes the resulting handle to native code together with the string arguments. When
 * the reply arrives, the converter reads a data string and an error pointer, parses the string as
 * JSON and hands both to the delegate.
 */
using System;
using System.Runtime.InteropServices;
using NimbleBridgeUtils;
using SimpleJSON;

public class NimbleBridge_NexusEAAccountService {
  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern int NimbleBridge_NexusEAAccount_getState();

  /// <summary>
  /// The raw state integer is cast without a range check: 0 reads as LOGGED_IN, 1 (written as 1
  /// &lt;&lt; 0) as LOGGED_OUT, and any other value becomes an unnamed State.
  /// </summary>
  public enum State {
    LOGGED_IN = 0,
    LOGGED_OUT = 1 << 0,
  };

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_NexusEAAccount_loginWithPassword(string email,
                                                                string password,
                                                                IntPtr callbackData);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_NexusEAAccount_loginWithCode(string email,
                                                                string code,
                                                                IntPtr callbackData);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_NexusEAAccount_logout();

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_NexusEAAccount_registerEmail(string email,
                                                              string dob,
                                                              string languageCode,
                                                              string countryCode,
                                                              IntPtr callbackData);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_NexusEAAccount_resendRegistrationCode(string email,
                                                                       IntPtr callbackData);

  public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);

  private class RequestCallbackConverter :
          NimbleBridge_Callback {
    private RequestCallback m_callback;

    public RequestCallbackConverter(RequestCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_NexusEAAccountRequestCallback_getData(IntPtr callback,
                                                                        out IntPtr data,
                                                                        out IntPtr error);

    /// <summary>
    /// A null data pointer is turned into an empty string before parsing, so JSON.Parse is never
    /// given a null string; the error pointer is wrapped whatever its value. Nothing is fetched
    /// when no delegate was supplied.
    /// </summary>
    public void Callback(IntPtr id) {
      if (m_callback != null) {
        IntPtr pData, pError;
        NimbleUnity_NexusEAAccountRequestCallback_getData(id,
                                           out pData,
                                           out pError);
        string data = pData == IntPtr.Zero ? String.Empty : Marshal.PtrToStringAuto(pData);
        JSONNode jsonData = JSON.Parse(data);
        m_callback(jsonData, new NimbleBridge_Error(pError));
      }
    }
  }

  private NimbleBridge_NexusEAAccountService() {} // private constructor for singleton

  /// <summary>
  /// Returns a new instance on every call; the class has no instance state, so all instances act on
  /// the same native account service.
  /// </summary>
  public static NimbleBridge_NexusEAAccountService GetComponent() {
    return new NimbleBridge_NexusEAAccountService();
  }

  public State GetState() {
    return (State)NimbleBridge_NexusEAAccount_getState();
  }

  public void LoginWithPassword(string email,
                         string password,
                         RequestCallback callback) {
    // The converter is registered before the native call, so its handle already exists by the time
    // native code can reply.
    RequestCallbackConverter converter = new RequestCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    IntPtr placeholder = IntPtr.Zero;
    try {
      NimbleUnity_NexusEAAccount_loginWithPassword(email,
                                     password,
                                     cb);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(placeholder);
    }
  }

  public void LoginWithCode(string email,
                     string code,
                     RequestCallback callback) {
    RequestCallbackConverter converter = new RequestCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    IntPtr placeholder = IntPtr.Zero;
    try {
      NimbleUnity_NexusEAAccount_loginWithCode(email,
                                 code,
                                 cb);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(placeholder);
    }
  }

  public void Logout() {
    NimbleBridge_NexusEAAccount_logout();
  }

  /// <summary>
  /// dob, languageCode and countryCode go to native code exactly as given; no formatting or
  /// validation happens here.
  /// </summary>
  public void RegisterEmail(string email,
                     string dob,
                     string languageCode,
                     string countryCode,
                     RequestCallback callback) {
    RequestCallbackConverter converter = new RequestCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    IntPtr placeholder = IntPtr.Zero;
    try {
      NimbleUnity_NexusEAAccount_registerEmail(email,
                                 dob,
                                 languageCode,
                                 countryCode,
                                 cb);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(placeholder);
    }
  }

  /// <summary>
  /// Follows the same pattern as the other requests: one converter, one helper handle, and the
  /// reply delivered as JSON data plus an error.
  /// </summary>
  public void ResendRegistrationCode(string email, RequestCallback callback) {
    RequestCallbackConverter converter = new RequestCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    IntPtr placeholder = IntPtr.Zero;
    try {
      NimbleUnity_NexusEAAccount_resendRegistrationCode(email, cb);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(placeholder);
    }
  }
}
