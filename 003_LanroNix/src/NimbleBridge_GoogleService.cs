/*
 * Bridges Google sign-in, access-token retrieval and user-info requests from managed code to
 * native exports, with state queries and logout done synchronously. The asynchronous methods wrap
 * the delegate in a converter and register it with NimbleBridge_CallbackHelper. They then pass the
 * returned handle to native code. When Callback fires, the result string is read through a getData
 * export. RequestCallbackConverter parses that string as JSON with SimpleJSON, while
 * AccessTokenCallbackConverter passes the raw string on.
 */
using SimpleJSON;
using System;
using System.Runtime.InteropServices;



public class NimbleBridge_GoogleService {

	/// <summary>
	/// Member order matters: GetState casts the native integer directly, so 0 maps to LOGGED_IN, 1
	/// to LOGGED_OUT and 2 to LOGGING_IN.
	/// </summary>
	public enum State {
		LOGGED_IN,
		LOGGED_OUT,
		LOGGING_IN
	}

	/// <summary>
	/// Sent to native code as integers (PLUS is 0, GAMES is 1), so reordering the members changes
	/// what Login transmits.
	/// </summary>
	public enum NimbleGoogleApi
	{
		PLUS,
		GAMES
	}

	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
	public delegate void AccessTokenCallback(string token, NimbleBridge_Error error);

	private class RequestCallbackConverter : NimbleBridge_Callback {
		[DllImport("NimblePlugin")]
		private static extern void NimbleUnity_GoogleServiceRequestCallback_getData(IntPtr callback, out IntPtr data, out IntPtr error);
		public RequestCallbackConverter(RequestCallback callback) {
			m_callback = callback;
		}

		public void Callback(IntPtr id) {
			if (m_callback != null) {
				IntPtr data, error;
				NimbleUnity_GoogleServiceRequestCallback_getData(id, out data, out error);
				
				// A zero data pointer becomes an empty string before parsing; PtrToStringAuto
				// reads the text using the platform's default character set.
				string dataString = (data == IntPtr.Zero) ? string.Empty : Marshal.PtrToStringAuto(data);

				JSONNode dataJsonNode = JSON.Parse(dataString);

				m_callback(dataJsonNode, new NimbleBridge_Error(error));
			}
		}

		private RequestCallback m_callback;
	}

	private class AccessTokenCallbackConverter : NimbleBridge_Callback {
		[DllImport("NimblePlugin")]
		private static extern void NimbleUnity_GoogleServiceAccessTokenCallback_getData(IntPtr callback, out IntPtr data, out IntPtr error);
		public AccessTokenCallbackConverter(AccessTokenCallback callback) {
			m_callback = callback;
		}

		public void Callback(IntPtr id) {
			if (m_callback != null) {
				IntPtr data, error;
				NimbleUnity_GoogleServiceAccessTokenCallback_getData(id, out data, out error);
				
				string dataString = (data == IntPtr.Zero) ? string.Empty : Marshal.PtrToStringAuto(data);
				m_callback(dataString, new NimbleBridge_Error(error));
			}
		}

		private AccessTokenCallback m_callback;
	}

	/// <summary>
	/// State and logout are bound to a different native library than the callback-based calls.
	/// </summary>
	[DllImport ("NimbleCInterface")]
	static extern int NimbleBridge_GoogleService_getState();

	[DllImport ("NimblePlugin")]
	static extern void NimbleUnity_GoogleService_login(IntPtr apis, int size, IntPtr scopes, IntPtr callbackData);

	[DllImport ("NimbleCInterface")]
	static extern void NimbleBridge_GoogleService_logout();

	[DllImport ("NimblePlugin")]
	static extern void NimbleUnity_GoogleService_fetchAccessToken(IntPtr callbackData);
	
	[DllImport ("NimblePlugin")]
	static extern void NimbleUnity_GoogleService_getUserInfo(IntPtr callbackData);

	private NimbleBridge_GoogleService()
	{
	}

	public static NimbleBridge_GoogleService GetComponent()
	{
		return new NimbleBridge_GoogleService();
	}

	public NimbleBridge_GoogleService.State GetState()
	{
		// An integer outside 0 to 2 still casts without error, giving an unnamed State value.
		return (State)NimbleBridge_GoogleService_getState();
	}

	public void Login(NimbleGoogleApi[] apis, string[] scopes, RequestCallback callback)
	{
		IntPtr apiPtr = IntPtr.Zero;
		// Array.ConvertAll throws on a null apis array, before any callback is registered.
		int[] apisArray = Array.ConvertAll<NimbleGoogleApi, int>(apis, (value) => {
			return (int)value;
		});
		RequestCallbackConverter converter = new RequestCallbackConverter (callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
		IntPtr scopesPtr = IntPtr.Zero;
		try {
		    apiPtr = MarshalUtility.ConvertArrayToPtr(apisArray);
			scopesPtr = MarshalUtility.ConvertArrayToPtr(scopes);

			// apis.Length is passed as the API count; no count is passed for scopes.
			NimbleUnity_GoogleService_login (apiPtr, apis.Length, scopesPtr, callbackId);
		}
		finally {
			// Both buffers are released as soon as the native call returns, so native code must
			// copy anything it needs during the call; apiPtr is checked against zero because
			// ConvertArrayToPtr may not have run.
			MarshalUtility.DisposeStringArrayPtr(scopesPtr);
			if (apiPtr != IntPtr.Zero) {
				Marshal.FreeHGlobal(apiPtr);
			}
		}
	}

	public void Logout()
	{
		NimbleBridge_GoogleService_logout ();
	}

	public void FetchAccessToken(AccessTokenCallback callback)
	{
		AccessTokenCallbackConverter converter = new AccessTokenCallbackConverter (callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
		NimbleUnity_GoogleService_fetchAccessToken (callbackId);
	}

	public void GetUserInfo(RequestCallback callback)
	{
		RequestCallbackConverter converter = new RequestCallbackConverter (callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get ().AddCallback (converter);
		NimbleUnity_GoogleService_getUserInfo (callbackId);
	}
}
