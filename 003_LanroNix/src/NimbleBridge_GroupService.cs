/*
 * Starts group-level requests in the NimblePlugin native library: listing the user's groups,
 * invitations and join requests, searching, and creating groups. Each request method wraps the
 * caller's delegate in a private converter and registers it with NimbleBridge_CallbackHelper. It
 * then passes the returned IntPtr to the native entry point, so results reach the delegate later
 * instead of coming back as return values. When the result is delivered, the converter's Callback
 * reads the result fields through its own getData export, wraps the group and error pointers in
 * managed objects, and invokes the original delegate. The service holds no fields, so no state is
 * shared between calls.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_GroupService
{

    private NimbleBridge_GroupService()
    {
    }
    /// <summary>
    /// Returns a fresh instance on every call; because the class has no fields, any two instances
    /// behave the same. The constructor is private, so this is the only way for outside code to get
    /// one.
    /// </summary>
    public static NimbleBridge_GroupService GetComponent()
    {
        return new NimbleBridge_GroupService();
    }

    public void FetchUserGroups(int startIndex, int count, GroupListCallback callback)
    {
        // The converter is registered before the native call because the handle AddCallback
        // returns is the argument that call needs.
        var callbackConverter = new GroupListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_GroupService_fetchUserGroups(startIndex, count, callbackId);
    }
    public void FetchUserInvitations(int startIndex, int count, DetailedGroupListCallback callback)
    {
        var callbackConverter = new DetailedGroupListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_GroupService_fetchUserInvitations(startIndex, count, callbackId);
    }
    public void FetchUserJoinRequests(int startIndex, int count, DetailedGroupListCallback callback)
    {
        var callbackConverter = new DetailedGroupListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_GroupService_fetchUserJoinRequests(startIndex, count, callbackId);
    }
    
    public void SearchGroup(NimbleBridge_GroupSearchRequest request, int startIndex, int count, DetailedGroupListCallback callback)
    {
        var callbackConverter = new DetailedGroupListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_GroupService_searchGroup(request, startIndex, count, callbackId);
    }

    public void CreateGroup(string name, string shortName, string typeId, string password, GroupCreationCallback callback)
    {
        var callbackConverter = new GroupCreationCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_GroupService_createGroup(name, shortName, typeId, password, callbackId);
    }

    public void CreateGroup(NimbleBridge_GroupCreateParams createParams, GroupCreationCallback callback)
    {
        var callbackConverter = new GroupCreationCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        // The public parameters are copied field by field into the native-layout struct.
        // attributes starts as IntPtr.Zero so the finally block can tell whether a native map was
        // actually allocated.
        NativeGroupCreateParams nativeParams = new NativeGroupCreateParams();
        nativeParams.name = createParams.name;
        nativeParams.shortName = createParams.shortName;
        nativeParams.groupType = createParams.groupType;
        nativeParams.password = createParams.password;
        nativeParams.attributes = IntPtr.Zero;
        try
        {
            // If the dictionary conversion throws, attributes stays IntPtr.Zero and nothing is
            // freed. If the native call throws, the map is still freed. Either way the map is
            // released as soon as createGroupWithParams returns, so it exists only for the length
            // of that call.
            nativeParams.attributes = MarshalUtility.ConvertDictionaryToPtr(createParams.Attributes);
            NimbleUnity_GroupService_createGroupWithParams(nativeParams, callbackId);
        }
        finally
        {
            if (nativeParams.attributes != IntPtr.Zero)
            {
                MarshalUtility.DisposeMapPtr(nativeParams.attributes);
            }
        }
    }

    private class GroupListCallbackConverter : NimbleBridge_Callback
    {
        private GroupListCallback m_callback;

        public GroupListCallbackConverter(GroupListCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupListCallback_getData(IntPtr callback, out int startIndex, out int count, out IntPtr groups, out IntPtr error);

        public void Callback(IntPtr id)
        {
            // With no delegate, the method returns before reading any result data from the native
            // side.
            if (m_callback == null) return;
            int start, count;
            IntPtr groupsPtr = IntPtr.Zero;
            IntPtr errorPtr;

            NimbleUnity_GroupsGroupListCallback_getData(id, out start, out count, out groupsPtr, out errorPtr);

            // Each element pointer becomes its own NimbleBridge_GroupsGroup handle, which owns
            // that native group and disposes it when the handle is released.
            var groups = MarshalUtility.ConvertPtrToArray<NimbleBridge_GroupsGroup>(groupsPtr, (IntPtr groupPtr) => { return new NimbleBridge_GroupsGroup(groupPtr); });



            // A new NimbleBridge_Error is built even when errorPtr is IntPtr.Zero, so the delegate
            // always receives a non-null error object and must inspect it, not test it for null.
            m_callback(start, count, groups, new NimbleBridge_Error(errorPtr));
        }
    }

    private class DetailedGroupListCallbackConverter : NimbleBridge_Callback
    {
        private DetailedGroupListCallback m_callback;

        public DetailedGroupListCallbackConverter(DetailedGroupListCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsDetailedGroupListCallback_getData(IntPtr callback, out int startIndex, out int count, out IntPtr groups, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            int start, count;
            IntPtr groupsPtr = IntPtr.Zero;
            IntPtr errorPtr;

            NimbleUnity_GroupsDetailedGroupListCallback_getData(id, out start, out count, out groupsPtr, out errorPtr);

            NimbleBridge_GroupsDetailedGroup[] groups = new NimbleBridge_GroupsDetailedGroup[0];

            // Detailed group pointers are wrapped as NimbleBridge_GroupsDetailedGroup; apart from
            // that, reading and delivery match GroupListCallbackConverter.
            groups = MarshalUtility.ConvertPtrToArray<NimbleBridge_GroupsDetailedGroup>(groupsPtr, (IntPtr groupPtr) => { return new NimbleBridge_GroupsDetailedGroup(groupPtr); });

            m_callback(start, count, groups, new NimbleBridge_Error(errorPtr));
        }

      
    }

    private class GroupCreationCallbackConverter : NimbleBridge_Callback
    {
        private GroupCreationCallback m_callback;

        public GroupCreationCallbackConverter(GroupCreationCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupCreationCallback_getData(IntPtr callback, out IntPtr group, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, errorPtr;

            NimbleUnity_GroupsGroupCreationCallback_getData(id, out groupPtr, out errorPtr);

            // The group pointer is wrapped even if creation failed; a zero pointer yields a
            // NimbleBridge_GroupsGroup whose IsInvalid is true.
            m_callback(new NimbleBridge_GroupsGroup(groupPtr), new NimbleBridge_Error(errorPtr));
        }
    }

    /// <summary>
    /// Field order is the layout native code reads, since C# structs are laid out sequentially by
    /// default. Reordering or inserting fields changes what createGroupWithParams sees. attributes
    /// holds the native map built from createParams.Attributes.
    /// </summary>
    private struct NativeGroupCreateParams
    {
        public string name;
        public string shortName;
        public string groupType;
        public string password;
        public IntPtr attributes;
    }
    #region C dll stuff

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_fetchUserGroups(int startIndex, int count, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_fetchUserInvitations(int startIndex, int count, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_fetchUserJoinRequests(int startIndex, int count, IntPtr callback);



    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_searchGroup(NimbleBridge_GroupSearchRequest searchRequest, int startIndex, int count, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_createGroup(string name, string shortName, string typeId, string password, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_GroupService_createGroupWithParams(NativeGroupCreateParams createParams, IntPtr callback);

    #endregion C dll stuff
}
