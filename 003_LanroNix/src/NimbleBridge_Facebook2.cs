/*
 * Exposes the native Facebook2 component to the game. State queries, logout and token reads are
 * synchronous NimbleCInterface calls, while login, app requests, user info, friend requests and
 * state listeners are NimblePlugin calls that report back later. Each of those later-reporting
 * methods wraps the game's delegate in a converter and registers it with
 * NimbleBridge_CallbackHelper to get a pointer for the native side. Any permissions or parameters
 * are converted into unmanaged arrays or maps and released in a finally block right after the
 * call. When native code fires, the converter reads the result by id and turns it into either a
 * State value or a parsed JSON node plus a NimbleBridge_Error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using SimpleJSON;

/// <summary>
/// * A mediator component that interfaces into the native Facebook2 object.
/// * For documentation refer to the Facebook2.h file in the engine directory.
/// </summary>
public class NimbleBridge_Facebook2
{
    /// <summary>
    /// * Listener for state change events.
    /// </summary>
    public class StateChangedListener
    {
        /// <summary>
        /// Holds the opaque native handle returned when the listener was added, and
        /// RemoveStateChangedListener passes it back unchanged.
        /// </summary>
        internal IntPtr listener;
        /// <summary>
        /// Internal so that game code obtains listeners only from AddStateChangedListener.
        /// </summary>
        internal StateChangedListener(IntPtr listener)
        {
            this.listener = listener;
        }
    }
    /// <summary>
    /// * Defines the supported states of a Facebook object
    /// </summary>
    public enum State : int
    {
        /// <summary>
        /// By declaration order LOGGED_IN is 0 and LOGGED_OUT is 1. GetState and the state
        /// converter cast native ints straight to this enum, so reordering the members would swap
        /// their meanings.
        /// </summary>
        LOGGED_IN,
        LOGGED_OUT
    }

    /// <summary>
    /// * Executed on state changes (logging in and out of Facebook).
    /// </summary>
	public delegate void StateChangedCallback(State state);
    
    /// <summary>
    /// * Executed upon data results or errors for API requests.
    /// </summary>
	public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);

    /// <summary>
    /// * Gets an instance of the Facebook2 object.
    /// * @return an instance of the Facebook2 object.
    /// </summary>
    public static NimbleBridge_Facebook2 GetComponent()
    {
        // Returns a fresh wrapper each time, and since the class keeps no fields, all instances
        // act on the same native object.
        return new NimbleBridge_Facebook2();
    }
	
    /// <summary>
    /// * Adds a state callback event to trigger when the Facebook state changes. The callback is
    /// * automatically invoked when first registered with the current state.
    /// * @param callback the callback listener to invoke to notify on state changes.
    /// * @return the listener object representing this callback object (to be used later for de-registration).
    /// </summary>
    public StateChangedListener AddStateChangedListener(StateChangedCallback callback)
    {
        // The converter turns the native int state into the State enum before the game's delegate
        // sees it.
        StateChangedCallbackConverter convertedCallback = new StateChangedCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        // The native side returns its own listener handle, which is wrapped here so the caller can
        // unregister later.
        return new StateChangedListener(NimbleUnity_Facebook2_addStateChangedListener(callbackPointer));
    }
    /// <summary>
    /// * Adds a state callback event to trigger when the Facebook state changes. The callback is
    /// * automatically invoked when first registered with the current state.
    /// * @param callback the callback listener to invoke to notify on state changes.
    /// * @return the listener object representing this callback object (to be used later for de-registration).
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern IntPtr NimbleUnity_Facebook2_addStateChangedListener(IntPtr callback);

    /// <summary>
    /// * Removes a state callback listener from receiving further notifications.
    /// * @param listener the listener object containing the callback that was previously registered.
    /// </summary>
    public void RemoveStateChangedListener(StateChangedListener listener)
    {
        // A null listener throws as soon as its handle is read, before any native call is made.
        NimbleBridge_Facebook2_removeStateChangedListener(listener.listener);
    }
    /// <summary>
    /// * Removes a state callback listener from receiving further notifications.
    /// * @param listener the listener object containing the callback that was previously registered.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Facebook2_removeStateChangedListener(IntPtr listener);

    /// <summary>
    /// * Gets the current status of Facebook.
    /// * @return the current state (i.e. logged in or logged out).
    /// </summary>
    public State GetState()
    {
        // The cast does no range check, so a native value other than 0 or 1 becomes an undeclared
        // State value.
        return (State)NimbleBridge_Facebook2_getState();
    }
    /// <summary>
    /// * Gets the current status of Facebook.
    /// * @return the current state (i.e. logged in or logged out).
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_Facebook2_getState();

    /// <summary>
    /// * Attempts to establish a new session. A browser or native dialog will be open.
    /// * @param permissions an array of strings representing the request permissions to ask.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    public void Login(string[] permissions, RequestCallback callback)
    {
        // The callback pointer is obtained first, so both pointers are ready for the single native
        // login call.
        RequestCallbackConverter convertedCallback = new RequestCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        IntPtr permissionsPointer = IntPtr.Zero;
        try
        {
            // MarshalUtility builds the unmanaged string array. It is released in the finally
            // block as soon as the native call returns, so the native side must copy whatever it
            // keeps.
            permissionsPointer = MarshalUtility.ConvertArrayToPtr(permissions);
            NimbleUnity_Facebook2_login(permissionsPointer, callbackPointer);
        }
        finally
        {
            // Runs even if the conversion or the native call throws, in which case the pointer may
            // still be zero.
            MarshalUtility.DisposeStringArrayPtr(permissionsPointer);
        }
    }
    /// <summary>
    /// * Attempts to establish a new session. A browser or native dialog will be open.
    /// * @param permissions an array of strings representing the request permissions to ask.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook2_login(IntPtr permissions, IntPtr callbackData);

    /// <summary>
    /// * Logs out of the current facebook session.
    /// </summary>
    public void Logout()
    {
        NimbleBridge_Facebook2_logout();
    }
    /// <summary>
    /// * Logs out of the current facebook session.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Facebook2_logout();

    /// <summary>
    /// * Gets the access token for an established Facebook session.
    /// * @return the active access token if a session is open; null otherwise.
    /// </summary>
    public string GetAccessToken()
    {
        return NimbleBridge_Facebook2_getAccessToken();
    }
    /// <summary>
    /// * Gets the access token for an established Facebook session.
    /// * @return the active access token if a session is open; null otherwise.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_Facebook2_getAccessToken();

    /// <summary>
    /// * Sends an Facebook app request.
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param message the content of the request.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    public void SendAppRequest(Dictionary<string, string> parameters, string message, RequestCallback callback)
    {
        // The converted callback is registered first, and its pointer is passed along with the
        // parameters so the native side can report back.
        RequestCallbackConverter convertedCallback = new RequestCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        IntPtr parametersPointer = IntPtr.Zero;
        try
        {
            // The dictionary of custom parameters becomes an unmanaged map, while the extern
            // declaration marshals the message string, so it needs no manual release.
            parametersPointer = MarshalUtility.ConvertDictionaryToPtr(parameters);
            NimbleUnity_Facebook2_sendAppRequest(parametersPointer, message, callbackPointer);
        }
        finally
        {
            // The map memory is released right after the native call, pairing with
            // ConvertDictionaryToPtr.
            MarshalUtility.DisposeMapPtr(parametersPointer);
        }
    }
    /// <summary>
    /// * Sends an Facebook app request.
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param message the content of the request.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook2_sendAppRequest(IntPtr parameters, [MarshalAs(UnmanagedType.LPStr)] string message, IntPtr callbackData);

    /// <summary>
    /// * Request user information
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    public void RequestUserInfo(Dictionary<string, string> parameters, RequestCallback callback)
    {
        // Uses the same register, convert, call and dispose order as SendAppRequest, only without
        // a message.
        RequestCallbackConverter convertedCallback = new RequestCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        IntPtr parametersPointer = IntPtr.Zero;
        try
        {
            parametersPointer = MarshalUtility.ConvertDictionaryToPtr(parameters);
            NimbleUnity_Facebook2_requestUserInfo(parametersPointer, callbackPointer);
        }
        finally
        {
            MarshalUtility.DisposeMapPtr(parametersPointer);
        }
    }
    /// <summary>
    /// * Request user information
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook2_requestUserInfo(IntPtr parameters, IntPtr callback);

    /// <summary>
    /// * Request friend list information
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    public void RequestFriends(Dictionary<string, string> parameters, RequestCallback callback)
    {
        // Follows the same flow as RequestUserInfo, with only the native entry point different,
        // and results arrive as JSON through RequestCallback.
        RequestCallbackConverter convertedCallback = new RequestCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        IntPtr parametersPointer = IntPtr.Zero;
        try
        {
            parametersPointer = MarshalUtility.ConvertDictionaryToPtr(parameters);
            NimbleUnity_Facebook2_requestFriends(parametersPointer, callbackPointer);
        }
        finally
        {
            MarshalUtility.DisposeMapPtr(parametersPointer);
        }
    }
    /// <summary>
    /// * Request friend list information
    /// * @param parameters An array of key-value pairs of optional custom parameters.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook2_requestFriends(IntPtr parameters, IntPtr callback);

	/// <summary>
	/// Private so instances come only from GetComponent.
	/// </summary>
	private NimbleBridge_Facebook2()
    {
    }

    /// <summary>
    /// Bridges native state notifications: each time it fires, it reads the int state for the given
    /// id and casts it to State for the game's delegate.
    /// </summary>
    private class StateChangedCallbackConverter : NimbleBridge_Callback
    {
        private StateChangedCallback m_callback;
        public StateChangedCallbackConverter(StateChangedCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            // A null delegate means the native data is never read.
            if (m_callback != null)
            {
                int state;
                NimbleUnity_Facebook2StateChangedCallback_getData(id, out state);
                m_callback((State)state);
            }
        }

        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_Facebook2StateChangedCallback_getData(IntPtr callback,
                                   out int state);


    }
    /// <summary>
    /// Serves as the shared converter for login, app requests, user info and friends. It turns the
    /// native data pointer into a parsed JSONNode and wraps the error pointer.
    /// </summary>
    private class RequestCallbackConverter : NimbleBridge_Callback
    {
        private RequestCallback m_callback;
        public RequestCallbackConverter(RequestCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            if (m_callback != null)
            {
                IntPtr data;
                IntPtr error;
                // Fills the data and error pointers that the native side stored for this callback
                // id.
                NimbleUnity_Facebook2RequestCallback_getData(id, out data, out error);

                // A zero data pointer becomes an empty string rather than being read as text.
                string jsonStr = data == IntPtr.Zero ? string.Empty : Marshal.PtrToStringAuto(data);

                JSONNode node = JSON.Parse(jsonStr);

                // The error is wrapped even when data is present, so the delegate always receives
                // both arguments.
                m_callback(node, new NimbleBridge_Error(error));
            }
        }

        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_Facebook2RequestCallback_getData(IntPtr callback,
                                   out IntPtr data,
                                   out IntPtr error);
    }
}
