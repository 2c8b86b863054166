/*
 * Managed core of the Nimble native bridge: the two native library names, the error handle, the
 * callback helper, marshalling helpers, the authenticator and resolver handles, and the global
 * callback delegates of the group, inbox and Facebook services.
 *
 * Callbacks: on first use the helper hands the plugin one managed entry point
 * (NimbleUnity_setCallbackHandler); each AddCallback returns a fresh id, native code later calls the
 * entry point with that id, and the id's converter reads its data through a *_getData extern.
 * Registrations stay, since listeners and conductors are called back more than once.
 *
 * Native blocks: a string array is a zero-terminated block of UTF-8 string pointers, a pointer array
 * likewise; a string map is a NimbleBridge_Map whose keys and values are two such string arrays.
 * Blocks returned by native code stay owned by native code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AOT;

public static class NimbleBridge
{
    /// <summary>
    /// Older library: holds the dispose and getter entry points of the handles below.
    /// </summary>
    public const string D_LIBRARY_NAME = "NimbleCInterface";
    /// <summary>
    /// Newer plugin library: holds the callback-handler registration and the *_getData readers.
    /// </summary>
    public const string D_LIBRARY_NAME_NEW = "NimblePlugin";
}

/// <summary>
/// Owns one native error object. SafeHandle calls ReleaseHandle, and so NimbleBridge_Error_dispose,
/// once when the handle is disposed or finalized.
/// </summary>
public class NimbleBridge_Error : SafeHandle
{
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern void NimbleBridge_Error_dispose(System.IntPtr wrapper);
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern int NimbleBridge_Error_getCode(NimbleBridge_Error wrapper);
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern string NimbleBridge_Error_getReason(NimbleBridge_Error wrapper);
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern string NimbleBridge_Error_getDomain(NimbleBridge_Error wrapper);

    /// <summary>
    /// Parameterless constructor that lets the marshaller build an instance when a native call
    /// returns this type.
    /// </summary>
    private NimbleBridge_Error() : base(IntPtr.Zero, true)
    {
    }

    /// <summary>
    /// Takes ownership of handle. Passing IntPtr.Zero gives an error object that reads as empty and
    /// is never released.
    /// </summary>
    public NimbleBridge_Error(IntPtr handle) : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        // A zero handle counts as invalid, so ReleaseHandle never passes zero to the dispose call.
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_Error_dispose(handle);
        return true;
    }

    public bool IsNull()
    {
        return handle == IntPtr.Zero;
    }

    /// <summary>
    /// These null checks keep zero handles away from native code: a zero handle reads as code 0, an
    /// empty reason and an empty domain.
    /// </summary>
    public int GetCode()
    {
        return IsNull() ? 0 : NimbleBridge_Error_getCode(this);
    }

    public string GetReason()
    {
        return IsNull() ? string.Empty : NimbleBridge_Error_getReason(this);
    }

    public string GetDomain()
    {
        return IsNull() ? string.Empty : NimbleBridge_Error_getDomain(this);
    }
}

public class NimbleBridge_CallbackHelper
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void NativeCallback(IntPtr id);

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_setCallbackHandler(NativeCallback handler);

    private static NimbleBridge_CallbackHelper instance;
    /// <summary>
    /// Held in a static field so the delegate behind the function pointer given to native code
    /// stays reachable and is not collected while native code can still call it.
    /// </summary>
    private static readonly NativeCallback handler = OnNativeCallback;
    private readonly Dictionary<long, NimbleBridge_Callback> callbacks = new Dictionary<long, NimbleBridge_Callback>();
    private long nextId;

    /// <summary>
    /// The first call builds the helper and registers the handler with the plugin. OnNativeCallback
    /// reads instance, so Get must run before any native callback can arrive.
    /// </summary>
    public static NimbleBridge_CallbackHelper Get()
    {
        if (instance == null)
        {
            instance = new NimbleBridge_CallbackHelper();
            NimbleUnity_setCallbackHandler(handler);
        }
        return instance;
    }

    internal IntPtr AddCallback(NimbleBridge_Callback callback)
    {
        lock (callbacks)
        {
            // Pre-increment starts ids at 1, so IntPtr.Zero is never issued; the first two
            // registrations get 1 and 2. Ids are never reused or removed.
            callbacks[++nextId] = callback;
            return new IntPtr(nextId);
        }
    }

    /// <summary>
    /// Required for AOT builds such as IL2CPP, so that this static method can be handed to native
    /// code as a function pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(NativeCallback))]
    private static void OnNativeCallback(IntPtr id)
    {
        NimbleBridge_Callback callback;
        // The lookup happens under the same lock as AddCallback. The callback itself runs after
        // the lock is released, and an unknown id is ignored.
        lock (instance.callbacks)
        {
            instance.callbacks.TryGetValue(id.ToInt64(), out callback);
        }
        if (callback != null)
        {
            callback.Callback(id);
        }
    }
}

public static class MarshalUtility
{
    public static string[] ConvertPtrToArray(IntPtr array)
    {
        // Decodes each pointer of a zero-terminated block as a UTF-8 string.
        return ConvertPtrToArray(array, Marshal.PtrToStringUTF8);
    }

    public static T[] ConvertPtrToArray<T>(IntPtr array, Func<IntPtr, T> convert)
    {
        List<T> list = new List<T>();
        // Reads pointer-sized slots, 8 bytes apart in a 64-bit process, until the first zero slot.
        // A zero array gives an empty result, and a block [p0, p1, 0] gives two items.
        for (int i = 0; array != IntPtr.Zero && Marshal.ReadIntPtr(array, i * IntPtr.Size) != IntPtr.Zero; i++)
        {
            list.Add(convert(Marshal.ReadIntPtr(array, i * IntPtr.Size)));
        }
        return list.ToArray();
    }

    public static T[] ConvertPtrToArray<T>(int size, IntPtr array)
    {
        T[] result = new T[size];
        for (int i = 0; i < size; i++)
        {
            // IntPtr elements are read as pointer slots; any other T is read as a struct at a
            // stride of Marshal.SizeOf<T>(). With a 16-byte struct and size 3, the offsets are 0,
            // 16 and 32. No terminator is read, so size must be exact.
            result[i] = typeof(T) == typeof(IntPtr)
                ? (T)(object)Marshal.ReadIntPtr(array, i * IntPtr.Size)
                : Marshal.PtrToStructure<T>(array + i * Marshal.SizeOf<T>());
        }
        return result;
    }

    public static IntPtr ConvertArrayToPtr(IEnumerable<string> strings)
    {
        string[] items = strings.ToArray();
        // One extra slot holds the zero terminator, so two strings in a 64-bit process take 24
        // bytes. The block comes from AllocHGlobal and each string from CoTaskMem, and
        // DisposeStringArrayPtr frees each with the matching call.
        IntPtr array = Marshal.AllocHGlobal((items.Length + 1) * IntPtr.Size);
        for (int i = 0; i < items.Length; i++)
        {
            Marshal.WriteIntPtr(array, i * IntPtr.Size, Marshal.StringToCoTaskMemUTF8(items[i]));
        }
        Marshal.WriteIntPtr(array, items.Length * IntPtr.Size, IntPtr.Zero);
        return array;
    }

    public static IntPtr ConvertArrayToPtr(int[] values)
    {
        // No terminator or length is stored, so the count must travel separately. The block comes
        // from AllocHGlobal, which pairs with Marshal.FreeHGlobal.
        IntPtr array = Marshal.AllocHGlobal(values.Length * sizeof(int));
        Marshal.Copy(values, 0, array, values.Length);
        return array;
    }

    /// <summary>
    /// Frees with the same CoTaskMem and HGlobal calls that ConvertArrayToPtr(strings) allocates
    /// with, so it pairs only with blocks from that method; a zero pointer is ignored.
    /// </summary>
    public static void DisposeStringArrayPtr(IntPtr array)
    {
        if (array == IntPtr.Zero)
        {
            return;
        }
        for (int i = 0; Marshal.ReadIntPtr(array, i * IntPtr.Size) != IntPtr.Zero; i++)
        {
            Marshal.FreeCoTaskMem(Marshal.ReadIntPtr(array, i * IntPtr.Size));
        }
        Marshal.FreeHGlobal(array);
    }

    public static Dictionary<string, string> ConvertPtrToDictionary(IntPtr map)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        if (map != IntPtr.Zero)
        {
            // Copies the struct out and converts both arrays; the native map and its strings are
            // not freed here. keys[i] pairs with values[i] for the first native.length entries,
            // and a repeated key keeps its last value.
            NimbleBridge_Map native = Marshal.PtrToStructure<NimbleBridge_Map>(map);
            string[] keys = ConvertPtrToArray(native.keys);
            string[] values = ConvertPtrToArray(native.values);
            for (int i = 0; i < native.length; i++)
            {
                result[keys[i]] = values[i];
            }
        }
        return result;
    }

    public static IntPtr ConvertDictionaryToPtr(Dictionary<string, string> dictionary)
    {
        // Dictionary Keys and Values enumerate in the same order, so index i of the two arrays
        // forms one pair.
        NimbleBridge_Map native = new NimbleBridge_Map
        {
            length = dictionary.Count,
            keys = ConvertArrayToPtr(dictionary.Keys),
            values = ConvertArrayToPtr(dictionary.Values)
        };
        // The struct, its two arrays and every string are managed allocations, and DisposeMapPtr
        // releases them all.
        IntPtr map = Marshal.AllocHGlobal(Marshal.SizeOf<NimbleBridge_Map>());
        Marshal.StructureToPtr(native, map, false);
        return map;
    }

    public static void DisposeMapPtr(IntPtr map)
    {
        if (map == IntPtr.Zero)
        {
            return;
        }
        // Reads the struct back to reach both arrays before freeing the struct block itself; it
        // pairs only with results of ConvertDictionaryToPtr.
        NimbleBridge_Map native = Marshal.PtrToStructure<NimbleBridge_Map>(map);
        DisposeStringArrayPtr(native.keys);
        DisposeStringArrayPtr(native.values);
        Marshal.FreeHGlobal(map);
    }

    public static List<object> ConvertJsonToList(SimpleJSON.JSONArray array)
    {
        // Arrays become List<object> and objects become Dictionary<string, object>, recursively.
        // Every leaf becomes node.Value, a string, so numbers and booleans come back as text: 5
        // comes back as "5".
        return array.Children.Select(ConvertJson).ToList();
    }

    private static object ConvertJson(SimpleJSON.JSONNode node)
    {
        if (node is SimpleJSON.JSONArray)
        {
            return ConvertJsonToList((SimpleJSON.JSONArray)node);
        }
        if (node is SimpleJSON.JSONClass)
        {
            return ((SimpleJSON.JSONClass)node).ToDictionary(p => p.Key, p => ConvertJson(p.Value));
        }
        return node.Value;
    }
}

public class NimbleBridge_Authenticator : SafeHandle
{
    public delegate void Callback(NimbleBridge_Error error);
    public delegate void ServerAuthCodeCallback(string authCode, NimbleBridge_Error error);

    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern void NimbleBridge_IdentityAuthenticator_dispose(System.IntPtr wrapper);
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    internal static extern void NimbleBridge_IdentityAuthenticator_deleteAuthenticatorArray(IntPtr array);

    /// <summary>
    /// Parameterless constructor for the marshaller.
    /// </summary>
    private NimbleBridge_Authenticator() : base(IntPtr.Zero, true)
    {
    }

    internal NimbleBridge_Authenticator(IntPtr handle) : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_IdentityAuthenticator_dispose(handle);
        return true;
    }

    /// <summary>
    /// Registered through NimbleBridge_CallbackHelper.AddCallback. When native code calls back with
    /// its id, this reads the error out and hands it to the delegate as an owning
    /// NimbleBridge_Error.
    /// </summary>
    internal class CallbackConverter : NimbleBridge_Callback
    {
        [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
        private static extern void NimbleUnity_IdentityAuthenticatorCallback_getData(IntPtr callback, out IntPtr error);

        private readonly Callback m_callback;

        public CallbackConverter(Callback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            // With no delegate, the native data is never read.
            if (m_callback != null)
            {
                IntPtr error;
                NimbleUnity_IdentityAuthenticatorCallback_getData(id, out error);
                m_callback(new NimbleBridge_Error(error));
            }
        }
    }

    internal class ServerAuthCodeCallbackConverter : NimbleBridge_Callback
    {
        [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
        private static extern void NimbleUnity_IdentityServerAuthCodeCallback_getData(IntPtr callback, out IntPtr authCode, out IntPtr error);

        private readonly ServerAuthCodeCallback m_callback;

        public ServerAuthCodeCallbackConverter(ServerAuthCodeCallback callback)
        {
            m_callback = callback;
        }

        public void Callback(IntPtr id)
        {
            if (m_callback != null)
            {
                IntPtr authCode, error;
                NimbleUnity_IdentityServerAuthCodeCallback_getData(id, out authCode, out error);
                // The auth code is copied into a managed string, and a zero pointer gives null.
                m_callback(Marshal.PtrToStringUTF8(authCode), new NimbleBridge_Error(error));
            }
        }
    }
}

/// <summary>
/// Empty marker type that declares no members.
/// </summary>
public interface NimbleBridge_AuthenticationConductor
{
}

/// <summary>
/// Follows the same ownership pattern as the error handle, but has only an internal constructor, so
/// instances come only from this assembly.
/// </summary>
public class NimbleBridge_GenericLoginResolver : SafeHandle
{
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern void NimbleBridge_GenericLoginResolver_dispose(System.IntPtr wrapper);

    internal NimbleBridge_GenericLoginResolver(IntPtr handle) : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_GenericLoginResolver_dispose(handle);
        return true;
    }
}

/// <summary>
/// Mirrors the login resolver, with its own dispose call.
/// </summary>
public class NimbleBridge_GenericLogoutResolver : SafeHandle
{
    [DllImport(NimbleBridge.D_LIBRARY_NAME)]
    private static extern void NimbleBridge_GenericLogoutResolver_dispose(System.IntPtr wrapper);

    internal NimbleBridge_GenericLogoutResolver(IntPtr handle) : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle()
    {
        NimbleBridge_GenericLogoutResolver_dispose(handle);
        return true;
    }
}

// Handle types that the network and notification delegates only name.
public class NimbleBridge_SynergyRequest
{
}

public class NimbleBridge_NetworkConnectionHandle
{
}

public class NimbleBridge_SynergyNetworkConnectionHandle
{
}

public class NimbleBridge_NotificationListener
{
}

/// <summary>
/// Like every delegate below, this one receives a NimbleBridge_Error last; a zero handle there
/// reads as code 0 with an empty reason and domain.
/// </summary>
public delegate void GenericCallback(NimbleBridge_Error error);
public delegate void FacebookCallback(bool success, NimbleBridge_Error error);
public delegate void FacebookFriendsCallback(List<object> friends, NimbleBridge_Error error);
public delegate void GroupListCallback(int startIndex, int count, NimbleBridge_GroupsGroup[] groups, NimbleBridge_Error error);
public delegate void DetailedGroupListCallback(int startIndex, int count, NimbleBridge_GroupsDetailedGroup[] groups, NimbleBridge_Error error);
public delegate void GroupCreationCallback(NimbleBridge_GroupsGroup group, NimbleBridge_Error error);
public delegate void GroupDetailsCallback(NimbleBridge_GroupsDetailedGroup group, NimbleBridge_Error error);
public delegate void GroupUserCallback(NimbleBridge_GroupsGroup group, string userId, NimbleBridge_Error error);
public delegate void GroupJoinCallback(NimbleBridge_GroupsGroup group, string userId, NimbleBridge_JoinResult result, NimbleBridge_Error error);
public delegate void GroupJoinOptionsCallback(NimbleBridge_GroupsGroup group, NimbleBridge_GroupJoinOptions options, NimbleBridge_Error error);
public delegate void GroupUserListCallback(NimbleBridge_GroupsGroup group, int startIndex, int count, NimbleBridge_GroupsGroupUser[] users, NimbleBridge_Error error);
public delegate void InboxCallback(NimbleBridge_Error error);
public delegate void FetchInboxCallback(NimbleBridge_MessagingInboxMessage[] messages, NimbleBridge_InboxCursor cursor, NimbleBridge_Error error);
public delegate void BroadcastCallback(NimbleBridge_MessagingBroadcastMessage[] messages, NimbleBridge_Error error);
