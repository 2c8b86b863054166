using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

/**
 * Wrapper service for Nimble's NexusService. This object interfaces with its
 * cpp counterpart residing in the NimblePlugin namespace. The Plugin namespace
 * contains all the Cpp code that binds the C Interface code to the Unity3D
 * dynamic library that you just added.
 *
 * You can invoke NexusSocialService methods by calling them on the object
 * returned by GetComponent().
 */
public class NimbleBridge_NexusService {
    /**
     * The delete method for the helper object.
     *
     * @param personas pointer to NimbleBridge_NexusPersona * allocated in C++ code
     */
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_NexusService_deletePersonaArray(
        IntPtr personas);

    /**
     * Adds a listener object to the Nexus service. This listener object will
     * inform the Unity code when the Nexus state changes.
     *
     * @param callback A callback to receive Status Updates.
     * @return a status update listener
     */
    [DllImport("NimblePlugin")]
    private static extern System.IntPtr NimbleUnity_NexusService_addStatusUpdateListener(
        System.IntPtr callback);

    /**
     * Removes the listener object
     *
     * @param listener Returned status update listener from
     * the last addStatusUpdateListener call
     */
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_NexusService_removeStatusUpdateListener(
        System.IntPtr listener);
    /**
     * Initializes the Nexus service.
     *
     * Use getStatus() to verify this operation was successful.
     *
     * @param anonymousSecretKey the anonymous secret key
     * @param callback receipt of persona conflicts to be resolved asynchronously
     * @return a Nimble error
     */
    [DllImport("NimblePlugin")]
    private static extern NimbleBridge_Error NimbleUnity_NexusService_initialize(
        string anonymousSecretKey,
        System.IntPtr callback);

    /**
     * The getStatusInfo method wrapper
     *
     * @return the status information allocated in C++ code
     */
    [DllImport("NimbleCInterface")]
    static extern StatusInfoImpl NimbleBridge_NexusService_getStatusInfo();
    /**
     * Get the Nexus service status and pending conflict.
     *
     * If the status is not ready, then the caller needs to check the error
     * to receive additional information about the status. Initialize needs
     * to be called first before calling this function.
     *
     * Possible values are READY, OFFLINE, UNAVAILABLE, AUTHENTICATING.
     *
     * @return A struct containing the status information of the Nexus system
     */
    public NimbleBridge_NexusService.StatusInfo GetStatusInfo() {
        return NimbleBridge_NexusService_getStatusInfo().ToStatusInfo();
    }

    /**
     * The loggedInAuthenticators method wrapper
     *
     * @return pointer to a char *[] of logged in authenticators
     * terminated by a NULL pointer
     */
    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_NexusService_getLoggedInAuthenticators();
    /**
     * The loggedInAuthenticators method. The loggedInAuthenticators
     * method will return a list of login authenticator names.
     *
     * @return A set of authenticator names
     */
    public HashSet<string> GetLoggedInAuthenticators(){
        string[] authenticatorIds = MarshalUtility.ConvertPtrToArray(
                NimbleBridge_NexusService_getLoggedInAuthenticators());
        return new HashSet<string>(authenticatorIds);
    }

    /**
     * The accessToken method wrapper
     *
     * @return the access token from Nexus service
     */
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_NexusService_getAccessToken();

    /**
     * Returns the api access token.
     *
     * @return the access token from Nexus service
     */
    public String GetAccessToken() {
        return NimbleBridge_NexusService_getAccessToken();
    }

    /**
     * The getPersona method wrapper
     *
     * @return the persona from Nexus service
     */
    [DllImport("NimbleCInterface")]
    private static extern NimbleBridge_NexusPersona NimbleBridge_NexusService_getPersona();
    /**
     * Return the current Nexus persona.
     *
     * @return The current Nexus Persona object
     */
    public NimbleBridge_NexusPersona GetPersona() {
        return NimbleBridge_NexusService_getPersona();
    }

    /**
     * Initiate a request for the current persona. This will fire
     * the callback when the request is complete
     *
     * @param callback A NimbleBridge_NexusService.PersonaCallback typed callback.
     */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_requestPersona(
        System.IntPtr callback);

    /**
     * The getDisplayName method wrapper
     *
     * @return the display name from Nexus service
     */
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_NexusService_getDisplayName();
    /*
     * Returns the locally stored display name.
     *
     * @return The current display name
     */
    public String GetDisplayName() {
        return NimbleBridge_NexusService_getDisplayName();
    }

    /**
     * Request to set display name asynchronously.
     *
     * @param displayName A new display name.
     * @param callback A NimbleBridge_NexusService.DisplayNameCallback typed
     * callback.
     */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_setDisplayName(
        string displayName,
        System.IntPtr callback);


    /**
     * Request for authCode from nexus server.
     *
     * @param serverClientId client id from server-side.
     * @param scope request for Oauth2 scope.
     * @param callback A NimbleBridge_NexusService.AuthCodeCallback typed callback.
     */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_requestServerAuthCode(
        string serverClientId,
        string scope,
        System.IntPtr callback);

    /**
     * Request for a set of personas by persona id.
     *
     * @param personaIds the set of persona Ids.  IDs not
     * linked to a persona account may be missing from the persona map.
     * @param callback A NimbleBridge_NexusService.PersonasCallback typed callback.
    */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_requestPersonaForPersonaIds(
        System.IntPtr personaIds,
        System.IntPtr callback);

    /**
     * Request for a set of personas by authenticator type and ids.
     *
     * @param authenticatorType the type of authenticator
     * @param friendIds the set of ids. IDs without corresponding personas
     * may be missing from the result entirely
     * @param callback A NimbleBridge_NexusService.PersonasCallback typed callback.
     */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_requestPersonaForFriends(
        string authenticatorType,
        System.IntPtr friendIds,
        System.IntPtr callback);

    /**
     * Request for a list of personas matching the search string.
     *
     * @param searchString name for the persona in search
     * @param callback A NimbleBridge_PersonaListCallback callback.
    */
    [DllImport("NimblePlugin")]
    private static extern void NimbleUnity_NexusService_requestPersonaForDisplayName(
        string searchString,
        System.IntPtr callback);

    private NimbleBridge_NexusService(){}

    public static NimbleBridge_NexusService GetComponent() {
        return new NimbleBridge_NexusService();
    }

    /**
     * The StatusUpdateListenerObject that the client will referrer to.
     * The listener may be removed by this object.
     */
    public class StatusUpdateListener {
        internal IntPtr listener;

        internal StatusUpdateListener(IntPtr listener) {
            this.listener = listener;
        }
    }

    /**
     * Adds a status update listener.
     * You will need to invoke removeStatusUpdateListener(listener) in your unity
     * code to remove the listener
     *
     * @param callback A callback to receive Status Updates
     * @return a new StatusUpdateListener representing the listener added
     */
    public StatusUpdateListener AddStatusUpdateListener(StatusUpdateCallback callback) {
        StatusUpdateCallbackConverter callbackConverter =
            new StatusUpdateCallbackConverter(callback);
        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        return new StatusUpdateListener(
            NimbleUnity_NexusService_addStatusUpdateListener(callbackHandle));
    }

    /**
     * Removes the listener object
     *
     * @param listener Returned status update listener from
     * the last addStatusUpdateListener call
     */
    public void RemoveStatusUpdateListener(StatusUpdateListener listener) {
        NimbleBridge_NexusService_removeStatusUpdateListener(
            listener.listener);
    }

    /**
     * Description of the status information of a Nexus service.
     * Contains the state of the Nexus service and any pending persona conflict.
     */
    public struct StatusInfo {
        /**
         * The status of the Nexus service.
         *
         * Possible values are READY, OFFLINE,
         * UNAVAILABLE, AUTHENTICATING.
         */
        public Status status;

        /**
         * Whether a persona conflict is pending.
         *
         * TRUE if a persona conflict is pending.
         */
        public bool hasPersonaConflict;

        /**
         * Whether the currently logged-in user has a different
         * persona ID than the previously logged-in user.
         *
         * TRUE if the user has changed, false otherwise.
         */
        public bool hasPersonaIdChanged;

        /**
         * The error associated with the Nexus service.
         */
        public NimbleBridge_Error error;

        /**
         * Service status
         */
        public enum Status {
            UNAVAILABLE,
            OFFLINE,
            AUTHENTICATING,
            READY
        }
    }

    /**
     * A callback to receive Status Updates
     */
    public delegate void StatusUpdateCallback(StatusInfo statusInfo);

    [StructLayout(LayoutKind.Sequential)]
    private struct StatusInfoImpl {
        public int status;
        [MarshalAs(UnmanagedType.U1)]
        public bool hasPersonaConflict;
        [MarshalAs(UnmanagedType.U1)]
        public bool hasPersonaIdChanged;
        public System.IntPtr error;

        public StatusInfo ToStatusInfo() {
            return new StatusInfo() {
                status = (StatusInfo.Status)status,
                hasPersonaConflict = hasPersonaConflict,
                hasPersonaIdChanged = hasPersonaIdChanged,
                error = new NimbleBridge_Error(error)
            };
        }
    }

    private class StatusUpdateCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusStatusUpdateCallback_getData(
            System.IntPtr callback,
            out StatusInfoImpl statusInfo);

        private StatusUpdateCallback m_callback;

        public StatusUpdateCallbackConverter(StatusUpdateCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                StatusInfoImpl statusInfo;
                NimbleUnity_NexusStatusUpdateCallback_getData(id, out statusInfo);
                m_callback(statusInfo.ToStatusInfo());
            }
        }
    }

    /**
     * A callback to be called when there is a persona id conflict, which requires
     * an exact user intervation
     */
    public delegate void PersonaConflictCallback(
        NimbleBridge_NexusPersonaConflictResolver resolver);

    private class PersonaConflictCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusPersonaConflictCallback_getData(
            System.IntPtr callback,
            out System.IntPtr resolver);

        private PersonaConflictCallback m_callback;

        public PersonaConflictCallbackConverter(PersonaConflictCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                System.IntPtr resolver;
                NimbleUnity_NexusPersonaConflictCallback_getData(id, out resolver);
                m_callback(new NimbleBridge_NexusPersonaConflictResolver(resolver));
            }
        }
    }

    /**
     * Initialize the Nexus Social Service
     *
     * @param anonymousSecretKey the anonymous secret key
     * @param callback the persona conflict callback.
     * @return NimbleBridge_Error
     */
    public NimbleBridge_Error Initialize(
        string anonymousSecretKey,
        PersonaConflictCallback callback) {
        PersonaConflictCallbackConverter callbackObject =
            new PersonaConflictCallbackConverter(callback);
        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);
        return NimbleUnity_NexusService_initialize(
            anonymousSecretKey, callbackHandle);
    }

    /**
     * A callback to receive the status of a display name request. The displayName
     * is the result of the call, and the error should be null if the request
     * was successful.
     */
    public delegate void DisplayNameCallback(string displayName, NimbleBridge_Error error);

    public delegate void ServerAuthCodeCallback(string authCode, NimbleBridge_Error error);

    private class DisplayNameCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusDisplayNameCallback_getData(
            System.IntPtr callback,
            out System.IntPtr displayName,
            out System.IntPtr error);

        private DisplayNameCallback m_callback;

        public DisplayNameCallbackConverter(DisplayNameCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                System.IntPtr displayName;
                System.IntPtr error;
                NimbleUnity_NexusDisplayNameCallback_getData(id, out displayName, out error);
                m_callback(Marshal.PtrToStringAuto(displayName),
                           new NimbleBridge_Error(error));
            }
        }
    }

    /**
     * Request to set the display name asynchronously.
     * If the request is successful, the error should be null.
     */
    public void SetDisplayName(string displayName,  DisplayNameCallback callback) {
        DisplayNameCallbackConverter callbackObject =
            new DisplayNameCallbackConverter(callback);
        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);
        NimbleUnity_NexusService_setDisplayName(displayName, callbackHandle);
    }

    private class AuthCodeCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusServerAuthCodeCallback_getData(
            System.IntPtr callback,
            out System.IntPtr authCode,
            out System.IntPtr error);

        private ServerAuthCodeCallback m_callback;

        public AuthCodeCallbackConverter(ServerAuthCodeCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                System.IntPtr authCode;
                System.IntPtr error;
                NimbleUnity_NexusServerAuthCodeCallback_getData(id, out authCode, out error);
                m_callback(Marshal.PtrToStringAuto(authCode),
                           new NimbleBridge_Error(error));
            }
        }
    }

    /**
     * Request for a server auth code with callback.
     * If the request is successful, the error should be null.
     */
    public void RequestServerAuthCode(string serverClientId, string scope, ServerAuthCodeCallback callback) {
        AuthCodeCallbackConverter callbackObject =
            new AuthCodeCallbackConverter(callback);
        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);
        NimbleUnity_NexusService_requestServerAuthCode(serverClientId, scope, callbackHandle);
    }

    /**
     * A callback to receive the status of a persona request. The persona
     * is the result of the call, and the error should be null if the request
     * was successful.
     */
    public delegate void PersonaCallback(NimbleBridge_NexusPersona persona,
                                         NimbleBridge_Error error);

    private class PersonaCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusPersonaCallback_getData(
            System.IntPtr callback,
            out NimbleBridge_NexusPersona persona,
            out System.IntPtr error);

        private PersonaCallback m_callback;

        public PersonaCallbackConverter(PersonaCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                NimbleBridge_NexusPersona persona;
                System.IntPtr errorPtr;
                NimbleUnity_NexusPersonaCallback_getData(id, out persona, out errorPtr);
                m_callback(persona, new NimbleBridge_Error(errorPtr));
            }
        }
    }

    /**
     * Request for current persona with callback.
     * If the request is successful, the error should be null.
     */
    public void RequestPersona(PersonaCallback callback) {
        PersonaCallbackConverter callbackObject =
            new PersonaCallbackConverter(callback);
        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);
        NimbleUnity_NexusService_requestPersona(callbackHandle);
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct PersonaMap {
        public int length;
        public IntPtr keys;
        public IntPtr values;
    }

    /**
     * A callback to receive the status of a persona request. The personas
     * is the result of the call, and the error should be null if the request
     * was successful.
     */
    public delegate void PersonasCallback(
        Dictionary<string, NimbleBridge_NexusPersona> personaMap,
        NimbleBridge_Error error);

    private class PersonasCallbackConverter : NimbleBridge_Callback {

        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusPersonasCallback_getData(
            System.IntPtr callback,
            out PersonaMap personas,
            out System.IntPtr error);

        private PersonasCallback m_callback;

        public PersonasCallbackConverter(PersonasCallback callback) {
            m_callback = callback;

        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {

                PersonaMap personaMap;
                personaMap.length = 0;
                personaMap.keys = IntPtr.Zero;
                personaMap.values = IntPtr.Zero;
                IntPtr errorPtr;
                Dictionary<string, NimbleBridge_NexusPersona> personasResult =
                    new Dictionary<string, NimbleBridge_NexusPersona>();
                try {
                    NimbleUnity_NexusPersonasCallback_getData(id, out personaMap, out errorPtr);
                    string[] personaIds = MarshalUtility.ConvertPtrToArray(
                        personaMap.keys);
                    NimbleBridge_NexusPersona[] personas =
                        MarshalUtility.ConvertPtrToArray<NimbleBridge_NexusPersona>(
                            personaMap.length, personaMap.values);
                    for(int i = 0; i < personaIds.Length; i++) {
                        personasResult[personaIds[i]] = personas[i];
                    }
                } finally {
                    if (personaMap.values != IntPtr.Zero) {
                        NimbleBridge_NexusService_deletePersonaArray(personaMap.values);
                    }
                }
                m_callback(personasResult, new NimbleBridge_Error(errorPtr));
            }
        }
    }

    /**
     * Request for a set of personas by persona id.
     *
     * @param personaIds the set of nexus persona Ids.  IDs not
     * linked to a persona account may be missing from the persona map.
     * @param callback A NimbleBridge_NexusService.PersonasCallback typed callback.
     */
    public void RequestPersonaForPersonaIds(
        HashSet<string> personaIds,
        PersonasCallback callback) {

        PersonasCallbackConverter callbackObject =
            new PersonasCallbackConverter(callback);

        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);

        IntPtr personaIdsPtr = IntPtr.Zero;
        try {
            personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
            NimbleUnity_NexusService_requestPersonaForPersonaIds(personaIdsPtr, callbackHandle);
        } finally {
            MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
        }
    }

    /**
     * Request for a set of personas by authenticator type and ids.
     *
     * @param authenticatorType the type of authenticator
     * @param friendIds the set of ids. IDs without corresponding personas
     * may be missing from the result entirely
     * @param callback A NimbleBridge_NexusService.PersonasCallback typed callback.
     */
    public void RequestPersonaForFriends(
        string authenticatorType,
        HashSet<string> friendIds,
        NimbleBridge_NexusService.PersonasCallback callback) {

        PersonasCallbackConverter callbackObject =
            new PersonasCallbackConverter(callback);

        IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);

        IntPtr friendIdsPtr = IntPtr.Zero;
        try {
            friendIdsPtr = MarshalUtility.ConvertArrayToPtr(friendIds);
            NimbleUnity_NexusService_requestPersonaForFriends(authenticatorType,
                                                              friendIdsPtr,
                                                              callbackHandle);
        } finally {
            MarshalUtility.DisposeStringArrayPtr(friendIdsPtr);
        }
    }

    /**
     * A callback to receive the status of a persona request. The personas
     * is the result of the call, and the error should be null if the request
     * was successful.
     */
    public delegate void PersonaListCallback(NimbleBridge_NexusPersona[] personas,
                                             NimbleBridge_Error error);

    private class PersonaListCallbackConverter : NimbleBridge_Callback {
        [DllImport("NimblePlugin")]
        private static extern void NimbleUnity_NexusPersonaListCallback_getData(
            System.IntPtr callback,
            out NimbleBridge_NexusPersonaArray personas,
            out System.IntPtr error);

        private PersonaListCallback m_callback;

        public PersonaListCallbackConverter(PersonaListCallback callback) {
            m_callback = callback;
        }

        public void Callback(System.IntPtr id) {
            if (m_callback != null) {
                NimbleBridge_NexusPersonaArray personaArray;
                personaArray = new NimbleBridge_NexusPersonaArray();
                NimbleBridge_NexusPersona[] personas;
                System.IntPtr errorPtr;
                try {
                    NimbleUnity_NexusPersonaListCallback_getData(
                        id, out personaArray, out errorPtr);
                    personas = MarshalUtility.ConvertPtrToArray<NimbleBridge_NexusPersona>(
                        personaArray.Size, personaArray.Personas);
                } finally {
                    NimbleBridge_NexusPersonaArray.NimbleBridge_NexusPersonaArray_Dispose(personaArray);
                }
                m_callback(personas, new NimbleBridge_Error(errorPtr));
            }
        }
    }

    /**
     * Request for a list of personas by the given display name.
     *
     * @param searchString search string.
     * @param callback A NimbleBridge_NexusService.PersonaListCallback typed callback.
     */
    public void RequestPersonaForDisplayName(
        string searchString,
        NimbleBridge_NexusService.PersonaListCallback callback) {

        Debug.Log("RequestPersonaForDisplayName searchString: " + searchString);
        PersonaListCallbackConverter callbackObject =
            new PersonaListCallbackConverter(callback);

        System.IntPtr callbackHandle =
            NimbleBridge_CallbackHelper.Get().AddCallback(callbackObject);

        NimbleUnity_NexusService_requestPersonaForDisplayName(searchString, callbackHandle);
    }
}
