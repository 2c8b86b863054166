/*
 * Wraps the native Facebook session functions for the game. Token, expiry, application ID and
 * session checks call NimbleCInterface externs synchronously, while login and app requests go
 * through NimblePlugin and report back through a registered callback. For those calls a converter
 * object is handed to NimbleBridge_CallbackHelper, which yields a pointer that the native side
 * carries. When the native side answers, the converter's Callback receives an id, reads the result
 * fields through a getData extern and invokes the game's delegate. Login also builds a
 * null-terminated array of C strings for the permissions and frees it as soon as the native call
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// * A mediator that mirrors the engine's Facebook object. Refer to the class Facebook.h
/// * in the engine directory for full documentation.
/// </summary>
public class NimbleBridge_Facebook
{
    /// <summary>
    /// * Gets an instance of the Facebook object.
    /// * Note: this is the same as calling NimbleBridge.getComponents().facebook()
    /// * @return an instance of the Facebook object.
    /// </summary>
    public static NimbleBridge_Facebook GetComponent()
    {
        // Each call returns a new wrapper, and because the class has no fields, every instance
        // acts on the same native session state.
        return new NimbleBridge_Facebook();
    }

    /// <summary>
    /// Private so that instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_Facebook()
    {
    }

    /// <summary>
    /// * Gets the access token for an established Facebook session.
    /// * @return the active access token if a session is open; null otherwise.
    /// </summary>
    public string GetAccessToken()
    {
        return NimbleBridge_Facebook_getAccessToken();
    }

    /// <summary>
    /// * Gets the expiration date of an established Facebook session.
    /// * @return the expiration date of the session if its open; zero otherwise.
    /// </summary>
    public double GetExpirationDate()
    {
        return NimbleBridge_Facebook_getExpirationDate();
    }

    /// <summary>
    /// * Gets the Facebook application ID.
    /// * @return the Facebook application ID.
    /// </summary>
    public string GetApplicationId()
    {
        return NimbleBridge_Facebook_getApplicationId();
    }

    /// <summary>
    /// * Chedks if an active session has been set.
    /// * @return true if an active session is open; false otherwise.
    /// </summary>
    public bool HasOpenSession()
    {
        return NimbleBridge_Facebook_hasOpenSession();
    }

    /// <summary>
    /// * Refreshes a session with the provided credentials.
    /// * @param accessToken the updated accessToken to set.
    /// * @param expirationDate the updated expiration date to set.
    /// </summary>
    public void RefreshSession(string accessToken, double expirationDate)
    {
        NimbleBridge_Facebook_refreshSession(accessToken, expirationDate);
    }

    /// <summary>
    /// * Gets the access token for an established Facebook session.
    /// * @return the active access token if a session is open; null otherwise.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_Facebook_getAccessToken();

    /// <summary>
    /// * Gets the expiration date of an established Facebook session.
    /// * @return the expiration date of the session if its open; zero otherwise.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern double NimbleBridge_Facebook_getExpirationDate();

    /// <summary>
    /// * Gets the Facebook application ID.
    /// * @return the Facebook application ID.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_Facebook_getApplicationId();

    /// <summary>
    /// * Checks if an active session has been set.
    /// * @return true if an active session is open; false otherwise.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern bool NimbleBridge_Facebook_hasOpenSession();

    /// <summary>
    /// * Refreshes a session with the provided credentials.
    /// * @param accessToken the updated accessToken to set.
    /// * @param expirationDate the updated expiration date to set.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Facebook_refreshSession([MarshalAs(UnmanagedType.LPStr)] string accessToken, double expirationDate);

    /// <summary>
    /// * Attempts to establish a new session. A browser or native dialog will be open.
    /// * @param permissions an array of strings representing the request permissions to ask.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    public void Login(string[] permissions, FacebookCallback callback)
    {
        // Generate C-strings
        IntPtr[] stringArrayPointer = null;
        // Both pointers start empty so the finally block can tell what was actually allocated if a
        // step throws.
        IntPtr permissionsPointer = IntPtr.Zero;
        try
        {
            if (permissions == null)
            {
                // A null list is treated as empty, which still yields a one-slot array holding
                // only the terminator.
                permissions = new string[] { };
            }
            // One extra slot holds the terminating zero pointer. For two permissions the array has
            // three entries, and the unmanaged block is 3 * IntPtr.Size bytes, which is 24 in a
            // 64-bit process.
            stringArrayPointer = new IntPtr[permissions.Length + 1];
            permissionsPointer = Marshal.AllocHGlobal(IntPtr.Size * stringArrayPointer.Length);
            for (int i = 0; i < permissions.Length; ++i)
            {
                stringArrayPointer[i] = Marshal.StringToHGlobalAnsi(permissions[i]);
            }

            // Set null on end of array.
            stringArrayPointer[permissions.Length] = IntPtr.Zero;
            // Copies the managed pointer array into the unmanaged block, so the native side
            // receives a char** that it can walk until it reaches the zero entry.
            Marshal.Copy(stringArrayPointer, 0, permissionsPointer, stringArrayPointer.Length);
            FacebookCallbackConverter convertedCallback = new FacebookCallbackConverter(callback);
            // Registering the converter yields the pointer that the native login carries back when
            // it reports its result.
            IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
            NimbleUnity_Facebook_login(permissionsPointer, callbackPointer);
        }
        finally
        {
            // This runs as soon as the native call returns, so the permission strings and the
            // array are freed at once, and the native side has to copy anything it keeps. Slots
            // not yet filled are still zero from array creation, so a failure partway through
            // frees only the strings that were allocated.
            if (stringArrayPointer != null)
            {
                // Cleanup char*'s in permission array
                for (int i = 0; i < permissions.Length; ++i)
                {
                    IntPtr permissionPointer = stringArrayPointer[i];
                    if (permissionPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(permissionPointer);
                }
            }
            // Cleanup char** permissions
            if (permissionsPointer != IntPtr.Zero)
                Marshal.FreeHGlobal(permissionsPointer);
        }
    }

    /// <summary>
    /// * Attempts to establish a new session. A browser or native dialog will be open.
    /// * @param permissions an array of strings representing the request permissions to ask.
    /// * @param callback the callback event to notify success or failures.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook_login(IntPtr permissions, IntPtr callbackData);

    /// <summary>
    /// * Sends an Facebook app request.
    /// * @param target if specified, the target of the request (e.g. fb uid).
    /// * @param message the content of the request.
    /// * @param callback the callback event to notify success or failures. Error will be "User cancelled app request" if the user went back on the dialog.
    /// </summary>
    public void SendAppRequest(string target, string message, FacebookCallback callback)
    {
        // No unmanaged strings are built here, because the extern declaration marshals target and
        // message as LPStr for the duration of the call.
        FacebookCallbackConverter convertedCallback = new FacebookCallbackConverter(callback);
        IntPtr callbackPointer = NimbleBridge_CallbackHelper.Get().AddCallback(convertedCallback);
        NimbleUnity_Facebook_sendAppRequest(target, message, callbackPointer);
    }

    /// <summary>
    /// * Sends an Facebook app request.
    /// * @param target if specified, the target of the request (e.g. fb uid).
    /// * @param message the content of the request.
    /// * @param callback the callback event to notify success or failures. Error will be "User cancelled app request" if the user went back on the dialog.
    /// </summary>
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_Facebook_sendAppRequest([MarshalAs(UnmanagedType.LPStr)] string target, [MarshalAs(UnmanagedType.LPStr)] string message, IntPtr callbackData);

    /// <summary>
    /// * Logs out of the current facebook session.
    /// </summary>
    public void Logout()
    {
        NimbleBridge_Facebook_logout();
    }

    /// <summary>
    /// * Logs out of the current facebook session.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Facebook_logout();
    /// <summary>
    /// Adapts the native callback protocol to FacebookCallback. It keeps the game's delegate and,
    /// when invoked with the native id, reads the success flag and error pointer for that id.
    /// </summary>
    private class FacebookCallbackConverter : NimbleBridge_Callback
    {
        private FacebookCallback m_callback;
        public FacebookCallbackConverter(FacebookCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            // When there is no delegate, the native result is never read.
            if (m_callback != null)
            {
                bool success;
                IntPtr error;
                NimbleUnity_FacebookCallback_getData(id, out success, out error);
                // The raw error pointer is wrapped in NimbleBridge_Error even on success, so the
                // delegate receives both values exactly as reported.
                m_callback(success, new NimbleBridge_Error(error));
            }
        }

        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_FacebookCallback_getData(IntPtr callback,
                                   out bool success,
                                   out IntPtr error);
    }
    /// <summary>
    /// Follows the same pattern as FacebookCallbackConverter, but the native result is JSON text
    /// listing friends, which is turned into a list of objects before the FacebookFriendsCallback
    /// runs.
    /// </summary>
    private class FacebookFriendsRequestCallbackConverter : NimbleBridge_Callback
    {
        private FacebookFriendsCallback m_callback;
        public FacebookFriendsRequestCallbackConverter(FacebookFriendsCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            if (m_callback != null)
            {
                IntPtr friendsJson;
                IntPtr error;
                NimbleUnity_FacebookFriendsRequestCallback_getData(id, out friendsJson, out error);

                // A zero data pointer is mapped to an empty string instead of being passed to
                // PtrToStringAuto.
                string jsonStr = friendsJson == IntPtr.Zero ? string.Empty : Marshal.PtrToStringAuto(friendsJson);

                SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(jsonStr);
                // The parsed root is cast to a JSON array, and MarshalUtility converts its
                // elements into a List<object> for the delegate.
                List<object> friends = MarshalUtility.ConvertJsonToList((SimpleJSON.JSONArray)node);

                m_callback(friends, new NimbleBridge_Error(error));
            }
        }

        /// <summary>
        /// Fills the friends JSON pointer and the error pointer for the given callback id.
        /// </summary>
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_FacebookFriendsRequestCallback_getData(IntPtr callback,
                                   out IntPtr friends,
                                   out IntPtr error);
    }
}
