/*
 * Wraps one native group pointer in a SafeHandle and exposes operations on that group. Id, name
 * and role are read synchronously from NimbleCInterface. Fetching details, join options and the
 * member, invitation, join-request and ban lists, and changing membership, attributes or join
 * options, are asynchronous calls into NimblePlugin. Each asynchronous method registers a private
 * converter with NimbleBridge_CallbackHelper and passes the returned IntPtr together with this
 * handle. The converter later reads its results through its own getData export, wraps any returned
 * group pointer in a new handle object and calls the delegate. The native group is freed through
 * NimbleBridge_GroupsGroup_Dispose when the handle is released.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_GroupsGroup : SafeHandle
{
    /// <summary>
    /// The base is given IntPtr.Zero as the invalid value and ownsHandle true, and SetHandle then
    /// stores the real pointer. From that point this object owns the native group and frees it
    /// once, through ReleaseHandle.
    /// </summary>
    internal NimbleBridge_GroupsGroup(IntPtr handle)
      : base (IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid
    {
        // A zero pointer counts as invalid, and SafeHandle skips ReleaseHandle for invalid
        // handles. So a wrapper built from a null native result never reaches the native dispose.
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    override protected bool ReleaseHandle()
    {
        // Returns true without checking the native dispose, so the release is always reported as
        // successful.
        NimbleBridge_GroupsGroup_Dispose(handle);
        return true;
    }

    public string GetGroupId()
    {
        // Passing this rather than the raw pointer lets the interop marshaller hold a reference on
        // the handle for the duration of the call, so it cannot be released mid-call. A closed
        // handle makes the call throw ObjectDisposedException.
        return NimbleBridge_Group_getGroupId(this);
    }
    public string GetGroupName()
    {
        return NimbleBridge_Group_getGroupName(this);
    }
    public string GetRole()
    {
        return NimbleBridge_Group_getRole(this);
    }

    public void FetchDetails(GroupDetailsCallback callback)
    {
        // Every asynchronous method here follows this pattern. The handle returned by AddCallback
        // is the only link between the native request and the caller's delegate.
        var callbackConverter = new GroupDetailsCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_fetchDetails(this, callbackId);
    }
    public void FetchJoinOptions(GroupJoinOptionsCallback callback)
    {
        var callbackConverter = new GroupJoinOptionsCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_fetchJoinOptions(this, callbackId);
    }
    public void FetchMembers(int startIndex, int count, GroupUserListCallback callback)
    {
        var callbackConverter = new GroupUserListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        // startIndex and count are forwarded unchanged. The start and count the delegate receives
        // are read back from the native result, not echoed from these arguments.
        NimbleUnity_Group_fetchMembers(this, startIndex, count, callbackId);
    }
    public void Join(string password, string inviteUrlKey, GroupJoinCallback callback)
    {
        var callbackConverter = new GroupJoinCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        // password and inviteUrlKey are forwarded as given; a null string is marshalled as a null
        // native pointer.
        NimbleUnity_Group_join(this, password, inviteUrlKey, callbackId);
    }
    public void Leave(GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_leave(this, callbackId);
    }
    public void AddUser(string userId, string password, GroupJoinCallback callback)
    { 
        var callbackConverter = new GroupJoinCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_addUser(this, userId, password, callbackId);
    }
    public void RemoveUser(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_removeUser(this, userId, callbackId);
    }
    public void InviteUser(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_inviteUser(this, userId, callbackId);
    }
    public void FetchInvitations(int startIndex, int count, GroupUserListCallback callback)
    {
        var callbackConverter = new GroupUserListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_fetchInvitations(this, startIndex, count, callbackId);
    }
    public void CancelInvitation(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_cancelInvitation(this, userId, callbackId);
    }
    public void FetchJoinRequests(int startIndex, int count, GroupUserListCallback callback)
    {
        var callbackConverter = new GroupUserListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_fetchJoinRequests(this, startIndex, count, callbackId);
    }
    public void ApproveJoinRequest(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_approveJoinRequest(this, userId, callbackId);
    }
    public void DenyJoinRequest(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_denyJoinRequest(this, userId, callbackId);
    }
    public void FetchBannedUsers(int startIndex, int count, GroupUserListCallback callback)
    {
        var callbackConverter = new GroupUserListCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_fetchBannedUsers(this, startIndex, count, callbackId);
    }
    public void BanUser(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_banUser(this, userId, callbackId);
    }
    public void UnbanUser(string userId, GroupUserCallback callback)
    {
        var callbackConverter = new GroupUserCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_unbanUser(this, userId, callbackId);
    }
    public void Remove(GenericCallback callback)
    {
        var callbackConverter = new GenericCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        // Deleting the group reports back only an error, through GenericCallbackConverter.
        NimbleUnity_Group_remove(this, callbackId);
    }

    public void SetAttribute(string key, string value, GenericCallback callback)
    {
        var callbackConverter = new GenericCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        NimbleUnity_Group_setAttribute(this, key, value, callbackId);
    }
    public void UpdateJoinOptions(bool isFreeJoin,
        bool canInviteToJoin,
        bool isPasswordProtected,
        bool canUserRequestMembership,
        GenericCallback callback)
    {
        var callbackConverter = new GenericCallbackConverter(callback);
        var callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(callbackConverter);
        // The four flags are passed in the order declared on the extern, each as a 4-byte BOOL
        // under default bool marshalling. Swapping arguments here changes which option the native
        // side sets.
        NimbleUnity_Group_updateJoinOptions(this,
            isFreeJoin,
            canInviteToJoin,
            isPasswordProtected,
            canUserRequestMembership,
            callbackId);
    }

    /// <summary>
    /// Shared by Remove, SetAttribute and UpdateJoinOptions, whose results carry nothing but an
    /// error.
    /// </summary>
    private class GenericCallbackConverter : NimbleBridge_Callback
    {
        private GenericCallback m_callback;

        public GenericCallbackConverter(GenericCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGenericCallback_getData(IntPtr callback, out IntPtr error);

        public void Callback(IntPtr id)
        {
            // Returns before calling getData when no delegate was supplied, so the result is never
            // read.
            if (m_callback == null) return;
            IntPtr errorPtr;
            NimbleUnity_GroupsGenericCallback_getData(id, out errorPtr);

            m_callback(new NimbleBridge_Error(errorPtr));
        }
    }

    private class GroupDetailsCallbackConverter : NimbleBridge_Callback
    {
        private GroupDetailsCallback m_callback;

        public GroupDetailsCallbackConverter(GroupDetailsCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupDetailsCallback_getData(IntPtr callback, out IntPtr group, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, errorPtr;
            NimbleUnity_GroupsGroupDetailsCallback_getData(id, out groupPtr, out errorPtr);

            // Details arrive as a separate NimbleBridge_GroupsDetailedGroup built from the
            // returned pointer; this handle itself is not updated.
            m_callback(new NimbleBridge_GroupsDetailedGroup(groupPtr), new NimbleBridge_Error(errorPtr));
        }
    }

    /// <summary>
    /// Shared by Leave, RemoveUser, InviteUser, CancelInvitation, ApproveJoinRequest,
    /// DenyJoinRequest, BanUser and UnbanUser.
    /// </summary>
    private class GroupUserCallbackConverter : NimbleBridge_Callback
    {
        private GroupUserCallback m_callback;

        public GroupUserCallbackConverter(GroupUserCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupUserCallback_getData(IntPtr callback, out IntPtr group, out IntPtr userId, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, userIdPtr, errorPtr;
            NimbleUnity_GroupsGroupUserCallback_getData(id, out groupPtr, out userIdPtr, out errorPtr);

            // Marshal.PtrToStringAuto returns null for a zero pointer, so the user id given to the
            // delegate can be null.
            m_callback(new NimbleBridge_GroupsDetailedGroup(groupPtr), Marshal.PtrToStringAuto(userIdPtr), new NimbleBridge_Error(errorPtr));
        }
    }

    /// <summary>
    /// Shared by Join and AddUser.
    /// </summary>
    private class GroupJoinCallbackConverter : NimbleBridge_Callback
    {
        private GroupJoinCallback m_callback;

        public GroupJoinCallbackConverter(GroupJoinCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupJoinCallback_getData(IntPtr callback, out IntPtr group, out IntPtr userId, out int result, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, userIdPtr, errorPtr;
            int result;
            NimbleUnity_GroupsGroupJoinCallback_getData(id, out groupPtr, out userIdPtr, out result, out errorPtr);

            // result is cast to NimbleBridge_JoinResult with no range check. A native value with
            // no matching enum member still reaches the delegate as that raw number.
            m_callback(new NimbleBridge_GroupsGroup(groupPtr),
                Marshal.PtrToStringAuto(userIdPtr),
                (NimbleBridge_JoinResult)result,
                new NimbleBridge_Error(errorPtr));
        }
    }


    /// <summary>
    /// Used by FetchJoinOptions.
    /// </summary>
    private class GroupJoinOptionsCallbackConverter : NimbleBridge_Callback
    {
        private GroupJoinOptionsCallback m_callback;

        public GroupJoinOptionsCallbackConverter(GroupJoinOptionsCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupJoinOptionsCallback_getData(IntPtr callback, 
            out IntPtr group, 
            out bool isFreeJoin, 
            out bool canInviteToJoin, 
            out bool isPasswordProtected, 
            out bool canUserRequestMembership,
            out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, errorPtr;
            bool isFreeJoin;
            bool canInviteToJoin;
            bool isPasswordProtected;
            bool canUserRequestMembership;

            // Default marshalling reads each out bool as a 4-byte BOOL, so any nonzero native
            // value becomes true.
            NimbleUnity_GroupsGroupJoinOptionsCallback_getData(id, 
                out groupPtr, 
                out isFreeJoin, 
                out canInviteToJoin, 
                out isPasswordProtected, 
                out canUserRequestMembership,
                out errorPtr);

            // The four flags are packed into one options object with the same fields
            // UpdateJoinOptions takes as arguments.
            var options = new NimbleBridge_GroupJoinOptions()
            {
                isFreeJoin = isFreeJoin,
                canInviteToJoin = canInviteToJoin,
                isPasswordProtected = isPasswordProtected,
                canUserRequestMembership = canUserRequestMembership
            };
            m_callback(new NimbleBridge_GroupsGroup(groupPtr), options, new NimbleBridge_Error(errorPtr));
        }
    }



    /// <summary>
    /// Shared by FetchMembers, FetchInvitations, FetchJoinRequests and FetchBannedUsers.
    /// </summary>
    private class GroupUserListCallbackConverter : NimbleBridge_Callback
    {
        private GroupUserListCallback m_callback;

        public GroupUserListCallbackConverter(GroupUserListCallback callback)
        {
            m_callback = callback;
        }

        [DllImport("NimblePlugin")]
        static extern void NimbleUnity_GroupsGroupUserListCallback_getData(IntPtr callback, out IntPtr group, out int startIndex, out int count, out NimbleBridge_GroupsGroupUserArray users, out IntPtr error);

        public void Callback(IntPtr id)
        {
            if (m_callback == null) return;
            IntPtr groupPtr, errorPtr;
            int start, count;

            // userArray is created before the try so the finally block has a value to pass to the
            // dispose call even if getData throws.
            var userArray = new NimbleBridge_GroupsGroupUserArray();

            NimbleBridge_GroupsGroupUser[] remoteUsers = new NimbleBridge_GroupsGroupUser[0];
            
            try
            {
                NimbleUnity_GroupsGroupUserListCallback_getData(id, out groupPtr, out start, out count, out userArray, out errorPtr);

                // The managed users are built from the native array's size and pointer before the
                // finally block frees that array. The delegate runs only after the free and
                // receives only the converted remoteUsers.
                remoteUsers = MarshalUtility.ConvertPtrToArray<NimbleBridge_GroupsGroupUser>(userArray.size, userArray.users);
            }
            finally
            {
                // As a nested type, the converter can call the outer class's private extern. The
                // array struct is passed back by value exactly as getData returned it.
                NimbleBridge_GroupsGroup.NimbleBridge_GroupsGroupUserArray_Dispose(userArray);
            }



            m_callback(new NimbleBridge_GroupsGroup(groupPtr), start, count, remoteUsers, new NimbleBridge_Error(errorPtr));
        }
    }
    #region C dll stuff

    /// <summary>
    /// Called only from ReleaseHandle, so each wrapper frees its native group once.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_GroupsGroup_Dispose(System.IntPtr wrapper);
    [DllImport("NimbleCInterface")]
    static extern void NimbleBridge_GroupsGroupUserArray_Dispose(NimbleBridge_GroupsGroupUserArray array);

    /// <summary>
    /// The getters bind to NimbleCInterface while the asynchronous operations bind to NimblePlugin.
    /// Both take the SafeHandle directly, and the runtime converts the returned native string into
    /// a managed string.
    /// </summary>
    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_Group_getGroupId(NimbleBridge_GroupsGroup wrapper);
    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_Group_getGroupName(NimbleBridge_GroupsGroup wrapper);


    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_Group_getRole(NimbleBridge_GroupsGroup wrapper);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchDetails(NimbleBridge_GroupsGroup wrapper, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchJoinOptions(NimbleBridge_GroupsGroup wrapper, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchMembers(NimbleBridge_GroupsGroup wrapper, int startIndex, int count, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_join(NimbleBridge_GroupsGroup wrapper, string password, string inviteUrlKey, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_leave(NimbleBridge_GroupsGroup wrapper, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_addUser(NimbleBridge_GroupsGroup wrapper, string password, string inviteUrlKey, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_removeUser(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_inviteUser(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchInvitations(NimbleBridge_GroupsGroup wrapper, int startIndex, int count, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_cancelInvitation(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchJoinRequests(NimbleBridge_GroupsGroup wrapper, int startIndex, int count, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_approveJoinRequest(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_denyJoinRequest(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_fetchBannedUsers(NimbleBridge_GroupsGroup wrapper, int startIndex, int count, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_banUser(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);
    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_unbanUser(NimbleBridge_GroupsGroup wrapper, string userId, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_remove(NimbleBridge_GroupsGroup wrapper, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_setAttribute(NimbleBridge_GroupsGroup wrapper, string key, string value, IntPtr callback);

    [DllImport("NimblePlugin")]
    static extern void NimbleUnity_Group_updateJoinOptions(NimbleBridge_GroupsGroup wrapper, 
        bool isFreeJoin,
        bool canInviteToJoin,
        bool isPasswordProtected,
        bool canUserRequestMembership,
        IntPtr callback);

    #endregion C dll stuff
}
