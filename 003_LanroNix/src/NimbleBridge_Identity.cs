/*
 * Exposes the native identity service to game code through P/Invoke calls into two native
 * libraries. Authenticator lists arrive as zero-terminated pointer blocks: each entry is wrapped,
 * then the block is released. State, the auto-refresh flag and the PID map are read directly.
 * Asynchronous results and conductor events come back through NimbleBridge_CallbackHelper: a
 * managed object is registered, its IntPtr id goes to native code, and later callbacks carry that
 * id back. SetAuthenticationConductor picks one of three converters by the conductor's runtime
 * type, and each converter tells its events apart only by comparing the incoming id with the ids
 * it stored.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
#pragma warning disable 109

public class NimbleBridge_Identity
{
    /// <summary>
    /// Returns a fresh instance on every call; the class has no instance fields, so all instances
    /// behave alike and every call goes straight to the native service.
    /// </summary>
    public static NimbleBridge_Identity GetComponent()
    {
        return new NimbleBridge_Identity();
    }

    public NimbleBridge_Authenticator[] GetAuthenticators()
    {
        List<NimbleBridge_Authenticator> list = new List<NimbleBridge_Authenticator>();

        // The native result is a block of pointers ending in a zero entry; a zero block means no
        // list and yields an empty array.
        IntPtr pArray = NimbleBridge_Identity_getAuthenticators();
        if (pArray != IntPtr.Zero)
        {
            IntPtr pItem = Marshal.ReadIntPtr(pArray);

            // index is the next slot to read; for a list of two, the reads hit offsets
            // 0, 8 and 16 on a 64-bit runtime, and the zero at offset 16 ends the loop with two
            // items.
            int index = 1;
            while (pItem != IntPtr.Zero)
            {
                list.Add(new NimbleBridge_Authenticator(pItem));
                pItem = Marshal.ReadIntPtr(pArray, index * Marshal.SizeOf(typeof(IntPtr)));
                index++;
            }
            // The pointer block is released only after every entry has been wrapped, and only when
            // a block was returned.
            NimbleBridge_Authenticator.NimbleBridge_IdentityAuthenticator_deleteAuthenticatorArray(pArray);
        }

        return list.ToArray();
    }

    public NimbleBridge_Authenticator[] GetLoggedInAuthenticators()
    {
        List<NimbleBridge_Authenticator> list = new List<NimbleBridge_Authenticator>();

        // Same walk as GetAuthenticators, over the authenticators the native side reports as
        // logged in.
        IntPtr pArray = NimbleBridge_Identity_getLoggedInAuthenticators();
        if (pArray != IntPtr.Zero)
        {
            IntPtr pItem = Marshal.ReadIntPtr(pArray);

            int index = 1;
            while (pItem != IntPtr.Zero)
            {
                list.Add(new NimbleBridge_Authenticator(pItem));
                pItem = Marshal.ReadIntPtr(pArray, index * Marshal.SizeOf(typeof(IntPtr)));
                index++;
            }
            NimbleBridge_Authenticator.NimbleBridge_IdentityAuthenticator_deleteAuthenticatorArray(pArray);
        }

        return list.ToArray();
    }

    public NimbleBridge_Authenticator GetAuthenticatorById(string authenticatorId)
    {
        // The native call returns the wrapper type directly, so there is no pointer block to walk
        // or free here.
        return NimbleBridge_Identity_getAuthenticatorById(authenticatorId);
    }

    #region Properties
    /// <summary>
    /// Private so that instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_Identity()
    {
    }
    #endregion

    public State GetState()
    {
        // The native int is cast without a check, so a value outside 0 to 2 becomes an unnamed
        // State value rather than an error.
        return (State)NimbleBridge_Identity_getState();
    }

    public void SetAutoRefreshFlag(bool enable)
    {
        NimbleBridge_Identity_setAutoRefreshFlag(enable);
    }

    public bool GetAutoRefreshFlag()
    {
        return NimbleBridge_Identity_getAutoRefreshFlag();
    }

    public void RequestServerAuthCodeForLegacyOriginToken(string ocsToken, string serverId, string scope, NimbleBridge_Authenticator.ServerAuthCodeCallback callback)
    {
        // The converter adapts the delegate to NimbleBridge_Callback; native code receives the
        // helper's id in place of the delegate and uses it to report the result.
        var converter = new NimbleBridge_Authenticator.ServerAuthCodeCallbackConverter(callback);
        var id = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
        NimbleUnity_Identity_requestServerAuthCodeForLegacyOriginToken(ocsToken, serverId, scope, id);
    }

    public Dictionary<string, string> GetPidMap()
    {
        IntPtr pPidMap = NimbleBridge_Identity_getPidMap();
        // Conversion of the native string map is left wholly to MarshalUtility.
        return MarshalUtility.ConvertPtrToDictionary(pPidMap);
    }

    public void SetAuthenticationConductor(NimbleBridge_AuthenticationConductor conductor)
    {
        // Conductor types are tried in a fixed order: plain, generic, then migration. A conductor
        // that is none of these ends in the exception below, and so does null, because as yields
        // null.
        var helper = NimbleBridge_CallbackHelper.Get();

        var plainConductor = conductor as NimbleBridge_PlainAuthenticationConductor;
        if (plainConductor != null)
        {
            var converter = new PlainConductorConverter(plainConductor);
            // One converter is registered twice so the two callbacks get distinct ids, which is
            // the only way Callback can tell login from logout.
            IntPtr loginId = helper.AddCallback(converter);
            IntPtr logoutId = helper.AddCallback(converter);
            // The ids are stored before the native registration, so the converter can match any
            // callback the native side raises once registered.
            converter.SetIds(loginId, logoutId);
            NimbleUnity_Identity_setAuthenticationConductor_plain(loginId, logoutId);
            return;
        }

        var genericConductor = conductor as NimbleBridge_GenericAuthenticationConductor;
        if (genericConductor != null)
        {
            var converter = new GenericConductorConverter(genericConductor);
            IntPtr loginId = helper.AddCallback(converter);
            IntPtr logoutId = helper.AddCallback(converter);
            converter.SetIds(loginId, logoutId);
            NimbleUnity_Identity_setAuthenticationConductor_generic(loginId, logoutId);
            return;
        }

        var migrationConductor = conductor as NimbleBridge_AuthenticationDrivenMigrationConductor;
        if (migrationConductor != null)
        {
            var converter = new AuthenticationConductorConverter(migrationConductor);
            IntPtr loginId = helper.AddCallback(converter);
            IntPtr logoutId = helper.AddCallback(converter);
            // A third registration adds the pending-migration event, which only this conductor
            // kind handles.
            IntPtr pendingMigrationId = helper.AddCallback(converter);
            converter.SetIds(loginId, logoutId, pendingMigrationId);
            NimbleUnity_Identity_setAuthenticationConductor_migration(loginId, logoutId, pendingMigrationId);
            return;
        }

        throw new Exception("Invalid AuthenticationConductor type");
    }

    /// <summary>
    /// Forwards login and logout events to a plain conductor with no resolver data; an id matching
    /// neither stored id is ignored.
    /// </summary>
    private class PlainConductorConverter : NimbleBridge_Callback
    {
        private NimbleBridge_PlainAuthenticationConductor m_conductor;
        private IntPtr m_loginId;
        private IntPtr m_logoutId;

        public PlainConductorConverter(NimbleBridge_PlainAuthenticationConductor conductor)
        {
            m_conductor = conductor;
        }

        public void SetIds(IntPtr loginId, IntPtr logoutId)
        {
            m_loginId = loginId;
            m_logoutId = logoutId;
        }

        public void Callback(IntPtr id)
        {
            if (id == m_loginId)
            {
                m_conductor.HandleLogin();
            }
            else if (id == m_logoutId)
            {
                m_conductor.HandleLogout();
            }
        }
    }

    /// <summary>
    /// Like the plain converter, but before calling the conductor it asks the native plugin for a
    /// resolver pointer tied to the event and wraps it for game code.
    /// </summary>
    private class GenericConductorConverter : NimbleBridge_Callback
    {
        private NimbleBridge_GenericAuthenticationConductor m_conductor;
        private IntPtr m_loginId;
        private IntPtr m_logoutId;

        [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_GenericLoginCallback_getData")]
        private static extern void NimbleUnity_Identity_GenericLoginCallback_getData(IntPtr callback, out IntPtr resolver);   // GenericConductorLoginCallback*

        [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_GenericLogoutCallback_getData")]
        private static extern void NimbleUnity_Identity_GenericLogoutCallback_getData(IntPtr callback, out IntPtr resolver);   // GenericConductorLogoutCallback*


        public GenericConductorConverter(NimbleBridge_GenericAuthenticationConductor conductor)
        {
            m_conductor = conductor;
        }

        public void SetIds(IntPtr loginId, IntPtr logoutId)
        {
            m_loginId = loginId;
            m_logoutId = logoutId;
        }

        public void Callback(IntPtr id)
        {
            if (id == m_loginId)
            {
                IntPtr resolver;
                // The callback id doubles as the native handle from which the resolver pointer is
                // read.
                NimbleUnity_Identity_GenericLoginCallback_getData(id, out resolver);
                m_conductor.HandleLogin(new NimbleBridge_GenericLoginResolver(resolver));
            }
            else if (id == m_logoutId)
            {
                IntPtr resolver;
                NimbleUnity_Identity_GenericLogoutCallback_getData(id, out resolver);
                m_conductor.HandleLogout(new NimbleBridge_GenericLogoutResolver(resolver));
            }
        }
    }

    /// <summary>
    /// Handles the migration-driven conductor: login and pending-migration events come with
    /// resolvers read from the plugin, while logout carries no data.
    /// </summary>
    private class AuthenticationConductorConverter : NimbleBridge_Callback
    {
        private NimbleBridge_AuthenticationDrivenMigrationConductor m_conductor;
        private IntPtr m_loginId;
        private IntPtr m_logoutId;
        private IntPtr m_pendingMigrationId;

        [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_AuthenticationLoginCallback_getData")]
        private static extern void NimbleUnity_Identity_AuthenticationLoginCallback_getData(IntPtr callback, out IntPtr resolver);           // MigrationLoginResolver*

        [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_AuthenticationPendingMigrationCallback_getData")]
        private static extern void NimbleUnity_Identity_AuthenticationPendingMigrationCallback_getData(IntPtr callback, out IntPtr resolver); // PendingMigrationResolver*

        public AuthenticationConductorConverter(NimbleBridge_AuthenticationDrivenMigrationConductor conductor)
        {
            m_conductor = conductor;
        }

        public void SetIds(IntPtr loginId, IntPtr logoutId, IntPtr pendingMigrationId)
        {
            m_loginId = loginId;
            m_logoutId = logoutId;
            m_pendingMigrationId = pendingMigrationId;
        }

        public void Callback(IntPtr id)
        {
            if (id == m_loginId)
            {
                IntPtr resolver;
                NimbleUnity_Identity_AuthenticationLoginCallback_getData(id, out resolver);
                // The pointer is wrapped in a NimbleBridge_MigrationLoginResolver, whose
                // ReleaseHandle hands it to the native dispose call.
                m_conductor.HandleLogin(new NimbleBridge_MigrationLoginResolver(resolver));
            }
            else if (id == m_logoutId)
            {
                m_conductor.HandleLogout();
            }
            else if (id == m_pendingMigrationId)
            {
                IntPtr resolver;
                NimbleUnity_Identity_AuthenticationPendingMigrationCallback_getData(id, out resolver);
                m_conductor.HandlePendingMigration(new NimbleBridge_PendingMigrationResolver(resolver));
            }
        }
    }

    #region API Methods

    /// <summary>
    /// NimbleCInterface entry points take or return plain values, while every NimblePlugin entry
    /// point in this class takes callback ids from NimbleBridge_CallbackHelper.
    /// </summary>
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getAuthenticators")]
    static extern IntPtr NimbleBridge_Identity_getAuthenticators(); //NimbleBridge_Authenticator[]

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getLoggedInAuthenticators")]
    static extern IntPtr NimbleBridge_Identity_getLoggedInAuthenticators(); //NimbleBridge_Authenticator[]

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getAuthenticatorById")]
    static extern NimbleBridge_Authenticator NimbleBridge_Identity_getAuthenticatorById(string authenticatorId); //NimbleBridge_Authenticator

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getState")]
    static extern int NimbleBridge_Identity_getState(); //int

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_setAutoRefreshFlag")]
    static extern void NimbleBridge_Identity_setAutoRefreshFlag(bool enable); //void

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getAutoRefreshFlag")]
    static extern bool NimbleBridge_Identity_getAutoRefreshFlag();  //bool

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_requestServerAuthCodeForLegacyOriginToken")]
    static extern void NimbleUnity_Identity_requestServerAuthCodeForLegacyOriginToken(string ocsToken, string serverId, string scope, IntPtr callback); //void

    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_Identity_getPidMap")]
    static extern IntPtr NimbleBridge_Identity_getPidMap(); //StringDictionary

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_setAuthenticationConductor_plain")]
    static extern void NimbleUnity_Identity_setAuthenticationConductor_plain(IntPtr loginCallback, IntPtr logoutCallback); //void

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_setAuthenticationConductor_generic")]
    static extern void NimbleUnity_Identity_setAuthenticationConductor_generic(IntPtr loginCallback, IntPtr logoutCallback); //void

    [DllImport("NimblePlugin", EntryPoint = "NimbleUnity_Identity_setAuthenticationConductor_migration")]
    static extern void NimbleUnity_Identity_setAuthenticationConductor_migration(IntPtr loginCallback, IntPtr logoutCallback, IntPtr pendingMigrationCallback); //void

    #endregion

    #region Enums
    //These need to match up with nimble_identity.h
    public enum State
    {
        /// <summary>
        /// Values start at zero and count up, so the order of the members fixes the int that each
        /// one maps to in GetState.
        /// </summary>
        NIMBLE_IDENTITY_READY = 0,
        NIMBLE_IDENTITY_AUTHENTICATING,
        NIMBLE_IDENTITY_UNAVAILABLE
    };
    #endregion

    #region Strings from nimble_identity.h

    public const string NOTIFICATION_UPDATE = "nimble.notification.identity.update";
    #endregion
}
