/*
 * Scene-wide singleton that drives the social menus and friend operations through the Nexus and
 * friends wrappers it builds in Awake. Each operation first reads the Nexus status and takes a
 * failure path unless it is READY; otherwise it calls the service with a private callback. The
 * callbacks move the UI by sending menu action strings and writing flags under inspector-set
 * PersistentData keys. Adding a friend chains a display-name lookup, an invitation to the first
 * persona found, and one answer to the caller. Fetched pages replace FriendsDatabase contents, and
 * debug builds rebuild cheat commands carrying "userId*displayName".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AntFarm;

[AddComponentMenu("AntFarm/Nimble Farm Internal Listener")]
public class AntFarmWrapper : SingletonMonoBehaviour<AntFarmWrapper>
{
    /// <summary>
    /// PersistentData key under which ShowNameEntry, ShowAddFriend and ShowInboundFriendInvite
    /// record the menu action they are about to send.
    /// </summary>
    public string PersistNextSocialMenuKey;

    private NimbleNexusWrapper nimbleNexus;
    private NimbleFriendsWrapper nimbleFriends;
    /// <summary>
    /// Holds at most one pending SendFriendRequest callback; a second request started before the
    /// first is answered replaces it.
    /// </summary>
    private SendFriendRequestDelegate sendFriendRequestDelegate;
    /// <summary>
    /// Set by ShowNameEntry when its flow begins and run by OnNameEntryValid after each successful
    /// SetDisplayName; it is never cleared, so it runs again on later successes until it is
    /// replaced.
    /// </summary>
    private System.Action succesfullNameEntryFlowAction;

    public string PersistAddFriendRequestSuccess;

    /// <summary>
    /// User id carried from DeleteFriend to CheckFriendshipCallback_DeleteFriend, whose callback
    /// receives no id; a second checked delete before the first answer overwrites it.
    /// </summary>
    private string cachedUserId;
    public string PersistDisplayNameKey;
    public string PersistNameHasError;

    public string PersistAddFriendNameHasError;


    /// <summary>
    /// Runs the base singleton Awake first, then builds the wrappers; constructing
    /// NimbleFriendsWrapper starts the friends notification connection immediately.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        nimbleNexus = new NimbleNexusWrapper();
        nimbleFriends = new NimbleFriendsWrapper();
        sendFriendRequestDelegate = new SendFriendRequestDelegate();
    }

    /// <summary>
    /// Starts up the flow anterior to the name entry flagged by TryToConnect's result.
    /// Entry point for name entry flow.
    /// </summary>
    /// <param name="allowConnectionFailureScreen"> if set to <c>true</c> [allow connection failure screen].</param>
    public void ShowNameEntry(bool allowConnectionFailureScreen, System.Action successfulNameEnteredAction)
    {
        // The next-menu key is written before the connection check, so it names name entry even
        // when TryToConnect shows the not-connected menu instead.
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistNextSocialMenuKey, "MENU_ANTVIEW_NAME_ENTRY");

        bool bootflowCanBegin = true;
        // With allowConnectionFailureScreen false no status is checked, and the name entry menu is
        // always sent.
        if (allowConnectionFailureScreen)
        {
            bootflowCanBegin = TryToConnect();
        }
        if (bootflowCanBegin)
        {
            // The success action is stored only when the menu is actually sent.
            this.succesfullNameEntryFlowAction = successfulNameEnteredAction;
            CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_NAME_ENTRY");
        }
    }

    /// <summary>
    /// Returns null when no CarrotDataCore exists; the fetch callbacks then skip the database
    /// update.
    /// </summary>
    private FriendsDatabase GetFriendsDatabase()
    {
        if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
        else
            return null;
    }
    private FriendsDatabase GetInvitationsDatabase()
    {
        if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
        else
            return null;
    }
    /// <summary>
    /// Same pattern as ShowNameEntry without a success action: mark add-friend as the next menu,
    /// optionally gate on TryToConnect, then send it.
    /// </summary>
    public void ShowAddFriend(bool allowConnectionFailureScreen)
    {
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistNextSocialMenuKey, "MENU_ANTVIEW_ADD_FRIEND");

        bool bootflowCanBegin = true;
        if (allowConnectionFailureScreen)
        {
            bootflowCanBegin = TryToConnect();
        }
        if (bootflowCanBegin)
        {
            CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_ADD_FRIEND");
        }
    }

    /// <summary>
    /// Entry point of the add-friend chain used by AddFriend. The callback is answered once by
    /// AnswerFriendRequest: here with a null error when Nexus is not READY, or later from the
    /// persona lookup or invitation callback.
    /// </summary>
    public void SendFriendRequest(string displayName, System.Action<NimbleBridge_Error> callback)
    {
        // Stored before the status check because both paths answer through AnswerFriendRequest,
        // which reads it from this field.
        sendFriendRequestDelegate.callback = callback;

        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnAddFriendInvalid();
            AnswerFriendRequest(null);
        }
        else
        {
            // The result arrives in GetPersonaByDisplayNameCallback_FriendRequest, which continues
            // with SendInvitation.
            nimbleNexus.GetPersonaByDisplayName(displayName, GetPersonaByDisplayNameCallback_FriendRequest);
        }
    }

    /// <summary>
    /// Also answers any pending SendFriendRequest callback, either on the not-READY path here or in
    /// SendInvitationCallback; with no callback pending, that answer does nothing.
    /// </summary>
    public void SendInvitation(string userId)
    {
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnAddFriendInvalid();
            AnswerFriendRequest(null);
        }
        else
        {

            nimbleFriends.SendInvitation(userId, SendInvitationCallback);
        }
    }

    /// <summary>
    /// With checkFriendship true, the delete runs only after CheckFriendship confirms the
    /// friendship; with false, it deletes directly. Every failure sends the delete-friend menu
    /// through OnDeleteFriendInvalid.
    /// </summary>
    public void DeleteFriend(string userId, bool checkFriendship = false)
    {
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnDeleteFriendInvalid();
        }
        else if (checkFriendship == false)
        {
            nimbleFriends.DeleteFriend(userId, DeleteFriendCallback);
        }
        else
        {
            cachedUserId = userId;
            nimbleFriends.CheckFriendship(userId, CheckFriendshipCallback_DeleteFriend);
        }
    }

    public void AcceptInvitation(string userId)
    {
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnAcceptInvitationInvalid();
        }
        else
        {
            nimbleFriends.AcceptInvitation(userId, AcceptInvitationCallback);
        }
    }
    /// <summary>
    /// Cheat command handler: userId is the "userId*displayName" payload built in
    /// FetchInboundInvitationsCallback, where index 1 names the cheat command to remove and index 0
    /// is the id to accept.
    /// </summary>
    public void AcceptInvitation_Cheat(string userId)
    {
        string[] splitData = userId.Split('*');

        SingletonMonoBehaviour<CarrotCheatManager>.Instance.UnsubscribeSingle("AntFarmTestMain", splitData[1]);
        AcceptInvitation(splitData[0]);
    }

    public void DeclineInvitation(string userId)
    {
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnDeclineInvitationInvalid();
        }
        else
        {
            nimbleFriends.DeclineInvitation(userId, DeclineInvitationCallback);
        }
    }
    /// <summary>
    /// Only when Nexus is READY is the inbound-friend menu stored as next and sent; otherwise
    /// nothing happens.
    /// </summary>
    public void ShowInboundFriendInvite(string displayName)
    {
        if (nimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistNextSocialMenuKey, "MENU_ANTVIEW_SHOW_INBOUND_FRIEND");
            CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_SHOW_INBOUND_FRIEND");
        }
    }

    /// <summary>
    /// Results arrive in FetchFriendsCallback, which replaces the Friends database with this page.
    /// </summary>
    public void FetchFriendsList(int startIndex, int count)
    {
        nimbleFriends.FetchFriendListWithDisplayNames(startIndex, count, FetchFriendsCallback);
    }

    public void FetchFriendsListSortedByPresence(int startIndex, int count)
    {

    }

    /// <summary>
    /// Results arrive in FetchInboundInvitationsCallback, which replaces the Invitations database
    /// with this page.
    /// </summary>
    public void FetchInboundInvitations(int startIndex, int count)
    {
        nimbleFriends.FetchInboundInvitations(startIndex, count, FetchInboundInvitationsCallback);
    }

    /// <summary>
    /// Cheat handler for the Remove Friends commands; it splits the payload like
    /// AcceptInvitation_Cheat and deletes without the friendship check.
    /// </summary>
    private void RemoveFriend_Cheat(string data)
    {
        string[] splitData = data.Split('*');
        SingletonMonoBehaviour<CarrotCheatManager>.Instance.UnsubscribeSingle("AntFarmTestMain", splitData[1]);

        this.DeleteFriend(splitData[0]);
    }

    #region NimbleBridge_Callbacks
    private void GetPersonaByDisplayNameCallback_FriendRequest(
        NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error)
    {
        // && binds before ||, so this reads (real error) or (no personas): an empty result with a
        // null-object error still takes the failure path and answers the caller with that error.
        if (error != null && !error.IsNull() || personas.Length == 0)
        {
            AntFarmLog.LogError("=> Persona Get By Display Name Error: " + error.GetReason());
            OnGetPersonaByNameInvalid();
            AnswerFriendRequest(error);
        }
        else
        {
            // Only the first matching persona is invited; any further matches are ignored.
            AntFarmLog.Log("=> Send Invitation: " + personas[0].displayName + ", PID: " + personas[0].personaId);
            SendInvitation(personas[0].personaId);
        }
    }

    private void SendInvitationCallback(NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("=> Send Invitation Error: " + error.GetReason());
            OnAddFriendInvalid();
        }
        else
        {
            OnSendInvitationSuccess();
        }
        // Answered on both branches after the UI step, so the caller hears back only once the
        // add-friend menu has been sent.
        AnswerFriendRequest(error);
    }

    // Hands the pending friend request's callback its answer, once.
    private void AnswerFriendRequest(NimbleBridge_Error error)
    {
        if (sendFriendRequestDelegate.callback != null)
        {
            sendFriendRequestDelegate.callback(error);
            // Clearing it turns later answers into no-ops, for example a direct SendInvitation
            // call after a finished request.
            sendFriendRequestDelegate.callback = null;
        }
    }

    private void DeleteFriendCallback(NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("=> Delete Friend Error: " + error.GetReason());
            OnDeleteFriendInvalid();
        }
        else
        {
            AntFarmLog.Log("=> Successfully removed friend");
        }
    }

    private void AcceptInvitationCallback(NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("==> Accept Invitation Error: " + error.GetReason());
            OnAcceptInvitationInvalid();
        }
        else
        {
            AntFarmLog.Log("=> Successfully accepted invitation");
        }
    }

    private void DeclineInvitationCallback(NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("==> Decline Invitation Error: " + error.GetReason());
            OnDeclineInvitationInvalid();
        }
        else
        {
            AntFarmLog.Log("=> Successfully decline invitation");
        }
    }

    /// <summary>
    /// Success replaces the whole Friends database with this page, so fetching 0..10 and then
    /// 10..10 leaves only the second ten users. Failure only logs and leaves the database
    /// untouched.
    /// </summary>
    private void FetchFriendsCallback(
        int startIndex,
        int count,
        int totalCount,
        NimbleBridge_FriendsUser[] users,
        NimbleBridge_Error error)
    {
        AntFarmLog.Log("Handling response in FetchFriendsCallback");
        if (error.IsNull())
        {
            var database = this.GetFriendsDatabase();
            if (database != null)
            {
                database.Clear();
                database.Add(users);
            }

            // Debug extras run only in debug builds that have a CarrotCheatManager. The Remove
            // Friends category is emptied first so that commands from an earlier fetch do not pile
            // up, then one command is added per user.
            if (Debug.isDebugBuild && SingletonMonoBehaviour<CarrotCheatManager>.Exists)
            {
                SingletonMonoBehaviour<CarrotCheatManager>.Instance.UnsubscribeCategory("Remove Friends");

                // print out test text
                AntFarmLog.Log("Friend Count: " + startIndex + " : " + totalCount + " : " + count + " : " + users.Length);

                string outputMessage = "==> Friends Start (" + users.Length + " of " + totalCount + " total friends):\n";

                for (int i = 0; i < users.Length; i++)
                {
                    outputMessage += "#" + i + ": " + NimbleNexusUtilities.FriendsUserToString(users[i]) + "\n";
                    // The "UserId*DisplayName" payload is split apart again by RemoveFriend_Cheat.
                    SingletonMonoBehaviour<CarrotCheatManager>.Instance.SubscribeCommand("AntFarmTestMain", "Remove Friends", users[i].DisplayName, this.RemoveFriend_Cheat, users[i].UserId + "*" + users[i].DisplayName);
                }
                outputMessage += "==> Friends End";
                SingletonMonoBehaviour<CarrotDebugResponse>.Instance.SetText("Friends", outputMessage);

                AntFarmLog.Log(outputMessage);
            }
        }
        else
        {
            AntFarmLog.LogError("FetchFriendList failed due to " + error.GetReason());
        }
    }

    /// <summary>
    /// Same flow as FetchFriendsCallback, but for the Invitations database and the Accept Invites
    /// cheat category.
    /// </summary>
    private void FetchInboundInvitationsCallback(
        int startIndex,
        int count,
        int totalCount,
        NimbleBridge_FriendsUser[] users,
        NimbleBridge_Error error)
    {
        AntFarmLog.Log("Handling response in FetchInboundInvitationsCallback");
        if (error.IsNull())
        {
            var database = this.GetInvitationsDatabase();
            if (database != null)
            {
                database.Clear();
                database.Add(users);
            }

            if (Debug.isDebugBuild && SingletonMonoBehaviour<CarrotCheatManager>.Exists)
            {
                SingletonMonoBehaviour<CarrotCheatManager>.Instance.UnsubscribeCategory("Accept Invites");

                // print out test text
                string outputMessage = "==> Invitations Start (" + count + " of " + totalCount + " users):\n";
                for (int i = 0; i < users.Length; i++)
                {
                    outputMessage += "#" + i + ": " + NimbleNexusUtilities.FriendsUserToString(users[i]);
                    // The payload is split apart again by AcceptInvitation_Cheat, which removes
                    // this command by display name.
                    SingletonMonoBehaviour<CarrotCheatManager>.Instance.SubscribeCommand("AntFarmTestMain", "Accept Invites", users[i].DisplayName, this.AcceptInvitation_Cheat, users[i].UserId + "*" + users[i].DisplayName);
                }
                outputMessage += "==> Invitations End";
                SingletonMonoBehaviour<CarrotDebugResponse>.Instance.SetText("Invitations", outputMessage);

                AntFarmLog.Log(outputMessage);
            }

        }
        else
        {
            AntFarmLog.LogError("FetchInboundInvitaions failed due to " + error.GetReason());
        }
    }

    private void CheckFriendshipCallback_DeleteFriend(bool isFriend, NimbleBridge_Error error)
    {
        // The status is read again because it may have changed since DeleteFriend; a non-READY
        // status, a non-friend or an error all end in OnDeleteFriendInvalid.
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY
            || !isFriend
            || error != null && !error.IsNull())
        {
            OnDeleteFriendInvalid();
        }
        else
        {
            nimbleFriends.DeleteFriend(cachedUserId, DeleteFriendCallback);
        }
    }
    #endregion

    #region Friend_Callbacks
    private void OnAddFriendInvalid()
    {
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_ADD_FRIEND");
    }

    /// <summary>
    /// Records success under PersistAddFriendRequestSuccess, then sends the same add-friend action
    /// as the failure path; the flag is the only difference between them.
    /// </summary>
    private void OnSendInvitationSuccess()
    {
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistAddFriendRequestSuccess, "TRUE");
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_ADD_FRIEND");
    }

    private void OnDeleteFriendInvalid()
    {
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_DELETE_FRIEND");
    }

    private void OnAcceptInvitationInvalid()
    {
    }

    private void OnDeclineInvitationInvalid()
    {
    }
    #endregion

    #region NAL_Entry
    /// <summary>
    /// Only OFFLINE and UNAVAILABLE count as not connected: they send the not-connected menu and
    /// return false. Any other status, READY or not, returns true, and each operation checks READY
    /// on its own.
    /// </summary>
    public bool TryToConnect()
    {
        if (nimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.OFFLINE ||
            nimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.UNAVAILABLE)
        {
            CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_NOT_CONNECTED");
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// True only for READY without a persona conflict.
    /// </summary>
    public bool IsPersonaAvailable()
    {
        NimbleBridge_NexusService.StatusInfo statusInfo = nimbleNexus.GetStatusInfo();
        return statusInfo.status == NimbleBridge_NexusService.StatusInfo.Status.READY && !statusInfo.hasPersonaConflict;
    }


    /// <summary>
    /// A display name of 16 or more characters counts as not chosen by the user.
    /// CheatResetPersonaName, for example, produces "cheat" plus 11 digits, which is 16 characters,
    /// so this returns false. A non-READY or conflicted status also returns false.
    /// </summary>
    public bool HasPersonaNameBeenSetByUser()
    {
        NimbleBridge_NexusService.StatusInfo statusInfo = nimbleNexus.GetStatusInfo();
        if (statusInfo.status == NimbleBridge_NexusService.StatusInfo.Status.READY && !statusInfo.hasPersonaConflict)
        {
            var persona = nimbleNexus.GetPersona();
            if (persona.displayName.Length >= 16)
            {
                return false;
            }

            else
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// FOR TESTING ONLY!! ALWAYS FORCES THE USERNAME NAME TO INVALID.
    /// </summary>
    public void CheatResetPersonaName()
    {
        // The ticks value is written out as decimal digits and only the first 11 are kept, so the
        // name is always 5 + 11 = 16 characters.
        long lineageTime = System.DateTime.Now.Ticks;
        string name = lineageTime.ToString();
        name = "cheat" + name.Substring(0, 11);
        nimbleNexus.SetDisplayName(name, this.PersonaSetDisplayNameCallback);
    }

    /// <summary>
    /// Copies the live persona name under PersistDisplayNameKey only when Nexus is READY without a
    /// conflict and the persona status string is "ACTIVE"; otherwise the stored value stays as it
    /// was.
    /// </summary>
    public void PersistCurrentPersonaDisplayName()
    {
        NimbleBridge_NexusService.StatusInfo statusInfo = nimbleNexus.GetStatusInfo();
        if (statusInfo.status == NimbleBridge_NexusService.StatusInfo.Status.READY && !statusInfo.hasPersonaConflict)
        {
            var persona = nimbleNexus.GetPersona();
            if (persona.status == "ACTIVE")
            {
                SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistDisplayNameKey, persona.displayName);
            }
        }
    }
    /// <summary>
    /// Saves the persisted display name to the current persona.
    /// </summary>
    public void SaveSelectedDisplayName()
    {
        // A non-READY status goes straight to OnNameEntryInvalid; otherwise the value stored under
        // PersistDisplayNameKey is sent, and PersonaSetDisplayNameCallback chooses between the
        // valid and invalid name-entry paths.
        if (nimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
        {
            OnNameEntryInvalid();
        }
        else
        {
            string displayName = SpawningSingletonMonoBehaviour<PersistentData>.Instance.Get(this.PersistDisplayNameKey);
            nimbleNexus.SetDisplayName(displayName, this.PersonaSetDisplayNameCallback);
        }
    }

    /// <summary>
    /// Sets or clears the add-friend name error flag from a lookup result, without touching any
    /// pending friend request.
    /// </summary>
    private void GetPersonaByDisplayNameCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("=> Persona Get By Display Name Error: " + error.GetReason());
            OnGetPersonaByNameInvalid();
        }
        else
        {
            OnGetPersonaByNameValid();
        }
    }

    private void PersonaSetDisplayNameCallback(string displayName, NimbleBridge_Error error)
    {
        if (error != null && !error.IsNull())
        {
            AntFarmLog.LogError("=> Persona Set Display Name Error: " + error.GetReason());
            OnNameEntryInvalid();
        }
        else
        {
            OnNameEntryValid();
        }
    }

    /// <summary>
    /// Flags the error under PersistNameHasError and sends the name entry menu again.
    /// </summary>
    private void OnNameEntryInvalid()
    {
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistNameHasError, "TRUE");
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_NAME_ENTRY");
    }

    /// <summary>
    /// Runs the stored success action before clearing the name error flag.
    /// </summary>
    private void OnNameEntryValid()
    {
        if (this.succesfullNameEntryFlowAction != null)
        {
            this.succesfullNameEntryFlowAction();
        }
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistNameHasError, string.Empty);
    }
    #endregion

    #region Add_Friend
    /// <summary>
    /// Lookup failure: flags the add-friend name error and sends the add-friend menu again.
    /// </summary>
    private void OnGetPersonaByNameInvalid()
    {
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistAddFriendNameHasError, "TRUE");
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_ADD_FRIEND");
    }

    private void OnGetPersonaByNameValid()
    {
        SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(this.PersistAddFriendNameHasError, string.Empty);
    }
    #endregion
}

/// <summary>
/// Database element wrapping one friends-service user; its key is the display name, not the user
/// id.
/// </summary>
public class FriendRecord : ICarrotDatabaseElement
{
    public NimbleBridge_FriendsUser User;
    public FriendRecord(NimbleBridge_FriendsUser user)
    {
        this.User = user;
    }

    public string Key { get { return User.DisplayName; } }
}

[AddComponentMenu("AntFarm/Friends Database")]
public class FriendsDatabase : CarrotDatabase
{
    /// <summary>
    /// Value returned by the Key property; the default matches the name GetFriendsDatabase passes
    /// to Find.
    /// </summary>
    public string DatabaseKey = "Friends";
    List<FriendRecord> Friends = new List<FriendRecord>();

    public override string Key { get { return this.DatabaseKey; } }


    /// <summary>
    /// Query and Find both return a new empty list, whatever arguments they get.
    /// </summary>
    public override List<ICarrotDatabaseElement> Query(string queryName)
    {
        return new List<ICarrotDatabaseElement>();
    }

    public override List<ICarrotDatabaseElement> Find(string key, string secondaryKey)
    {
        return new List<ICarrotDatabaseElement>();
    }



    public void Clear()
    {
        this.Friends.Clear();
    }
    public void Add(NimbleBridge_FriendsUser user)
    {
        this.Friends.Add(new FriendRecord(user));
    }
    /// <summary>
    /// Appends one FriendRecord per user in array order; the fetch callbacks call Clear first so
    /// that a page replaces the contents instead of adding to them.
    /// </summary>
    public void Add(NimbleBridge_FriendsUser[] users)
    {
        this.Friends.AddRange(users.Select(user => new FriendRecord(user)));
    }
}

/// <summary>
/// Mutable holder for the single pending SendFriendRequest callback, which AnswerFriendRequest
/// invokes and then sets to null.
/// </summary>
public class SendFriendRequestDelegate
{
    public System.Action<NimbleBridge_Error> callback;
}
