// Tests of 003's native SDK bridges (the NimbleBridge_* classes and their wrappers) on the stand-in native
// libraries of stubs/NimbleNative. The native state is process-wide, so the tests share one class (run one at a
// time) and each puts back what it changed. Callbacks arrive before the native request returns.
using System.Collections.Generic;
using System.Linq;
using AntFarm;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts and ends with no account logged in, leaving the session on the Player persona;
/// a test that logs in as another account logs out before checking the Player side again. Objects
/// created in the native layer, such as groups, friendships and display names, are removed or set
/// back before the test returns.
/// </summary>
public class NimbleTests
{
    /// <summary>
    /// Player is the persona id the anonymous login maps to, Alice the persona after the alice
    /// account logs in, and Bob the id the friend and group tests log in as.
    /// </summary>
    private const string Player = "100000000001", Alice = "100000000002", Bob = "100000000003";

    /// <summary>
    /// Records each update as persona=status, in arrival order, for comparison as one sequence.
    /// </summary>
    private class Presence : IPresenceCallBack
    {
        public readonly List<string> Updates = new List<string>();
        public void PresenceCallback(string personaId, string statusString) { Updates.Add(personaId + "=" + statusString); }
    }

    private class Listener : NimbleBridge_MessagingNotificationListener
    {
        public NimbleBridge_MessagingService.DisconnectionReason? Reason;
        public void OnConnectionError(NimbleBridge_Error error) { }
        public void OnDisconnect(NimbleBridge_MessagingService.DisconnectionReason reason) { Reason = reason; }
    }

    /// <summary>
    /// Records which authenticator was logging in when the conductor's login hook ran.
    /// </summary>
    private class Migration : NimbleBridge_AuthenticationDrivenMigrationConductor
    {
        public string LoggingIn;
        public void HandleLogin(NimbleBridge_MigrationLoginResolver resolver) { LoggingIn = resolver.GetLoggingInAuthenticatorId(); }
        public void HandleLogout() { }
        public void HandlePendingMigration(NimbleBridge_PendingMigrationResolver resolver) { }
    }

    /// <summary>
    /// All test accounts share one password; the login counts only if the callback's error passes
    /// IsNull.
    /// </summary>
    private static void LogIn(string email)
    {
        NimbleBridge_Error error = null;
        NimbleBridge_NexusEAAccountService.GetComponent().LoginWithPassword(email, "secret", (data, e) => error = e);
        Assert.True(error.IsNull());
    }

    private static string[] Names(NimbleBridge_FriendsUser[] users) { return users.Select(u => u.DisplayName).ToArray(); }

    /// <summary>
    /// The group is kept only when the callback's error passes IsNull, so a failed creation fails
    /// the NotNull assert instead of returning null.
    /// </summary>
    private static NimbleBridge_GroupsGroup CreateGroup(string name)
    {
        NimbleBridge_GroupsGroup group = null;
        NimbleBridge_GroupService.GetComponent().CreateGroup(name, "TG", "clan", null, (g, e) => group = e.IsNull() ? g : null);
        Assert.NotNull(group);
        return group;
    }

    [Fact]
    public void IdentityAndLoginStateFollowTheAccountLoggedIn()
    {
        NimbleNexusWrapper nexus = new NimbleNexusWrapper();
        NimbleBridge_NexusEAAccountService account = NimbleBridge_NexusEAAccountService.GetComponent();
        // An empty key is refused with a non-zero error code, while a non-empty key initializes
        // with no error; after that the service is READY with exactly one authenticator logged in,
        // mapped to Player under anonymous.
        Assert.True(nexus.Initialize("", null).GetCode() != 0);
        Assert.True(nexus.Initialize("anonymous-key", null).IsNull());
        Assert.Equal(NimbleBridge_NexusService.StatusInfo.Status.READY, nexus.GetStatusInfo().status);
        Assert.Equal(NimbleBridge_NexusEAAccountService.State.LOGGED_OUT, account.GetState());
        Assert.Single(NimbleBridge_Identity.GetComponent().GetLoggedInAuthenticators());
        Assert.Equal(Player, NimbleBridge_Identity.GetComponent().GetPidMap()["anonymous"]);

        List<bool> changes = new List<bool>();
        // Each status update adds its hasPersonaIdChanged flag; the three account actions that
        // follow must produce exactly two updates, both with a changed persona id.
        NimbleBridge_NexusService.StatusUpdateListener listener = nexus.AddStatusUpdateListener(s => changes.Add(s.hasPersonaIdChanged));
        NimbleBridge_Error wrong = null;
        account.LoginWithPassword("nobody@local.invalid", "secret", (data, e) => wrong = e);
        Assert.False(wrong.IsNull());
        Migration conductor = new Migration();
        // The conductor is set before the successful login so its HandleLogin sees the nucleus
        // authenticator logging in.
        NimbleBridge_Identity.GetComponent().SetAuthenticationConductor(conductor);
        LogIn("alice@local.invalid");
        Assert.Equal("nucleus", conductor.LoggingIn);
        Assert.Equal(NimbleBridge_NexusEAAccountService.State.LOGGED_IN, account.GetState());
        Assert.Equal(Alice, nexus.GetPersona().personaId);
        Assert.Contains("nucleus", NimbleBridge_NexusService.GetComponent().GetLoggedInAuthenticators());
        Assert.Contains(Alice, nexus.GetAccessToken());
        account.Logout();
        // The listener is removed only after Logout, so the logout's own update can still reach
        // it.
        NimbleBridge_NexusService.GetComponent().RemoveStatusUpdateListener(listener);
        Assert.Equal(new[] { true, true }, changes);
        Assert.Equal(Player, nexus.GetPersona().personaId);
        Assert.DoesNotContain("nucleus", NimbleBridge_NexusService.GetComponent().GetLoggedInAuthenticators());
    }

    [Fact]
    public void DisplayNameIsSetOnThePersonaAndFoundBySearch()
    {
        NimbleNexusWrapper nexus = new NimbleNexusWrapper();
        // The name in place before the test is set back at the end.
        string original = nexus.GetPersona().displayName, set = null;
        NimbleBridge_Error error = null;
        // The name alice is refused, while Zed is accepted and returned to the callback.
        nexus.SetDisplayName("alice", (name, e) => error = e);
        Assert.False(error.IsNull());
        nexus.SetDisplayName("Zed", (name, e) => { set = name; error = e; });
        Assert.True(error.IsNull());
        Assert.Equal("Zed", set);
        Assert.Equal("Zed", NimbleBridge_NexusService.GetComponent().GetDisplayName());
        NimbleBridge_NexusPersona persona = default(NimbleBridge_NexusPersona);
        nexus.RequestPersona((p, e) => persona = p);
        Assert.Equal("Zed", persona.displayName);
        NimbleBridge_NexusPersona[] found = null;
        // Searching by the lowercase zed finds the Player persona named Zed, so the lookup here
        // matches regardless of case.
        nexus.GetPersonaByDisplayName("zed", (p, e) => found = p);
        Assert.Equal(Player, found.Single().personaId);
        nexus.SetDisplayName(original, (name, e) => error = e);
        Assert.Equal(original, nexus.GetPersona().displayName);
    }

    [Fact]
    public void FriendsInviteAcceptListAndRemove()
    {
        NimbleFriendsWrapper friends = new NimbleFriendsWrapper();
        NimbleBridge_Error error = null;
        // Player invites Bob; a second invitation to the same user is refused while the first is
        // still pending.
        friends.SendInvitation(Bob, e => error = e);
        Assert.True(error.IsNull());
        friends.SendInvitation(Bob, e => error = e);
        Assert.False(error.IsNull());

        LogIn("bob@local.invalid");
        // A new wrapper is made after logging in as Bob, and it sees exactly one inbound
        // invitation, from Player.
        NimbleFriendsWrapper bobs = new NimbleFriendsWrapper();
        string[] inbound = null;
        bobs.FetchInboundInvitations(0, 10, (start, count, total, users, e) => inbound = users.Select(u => u.UserId).ToArray());
        Assert.Equal(new[] { Player }, inbound);
        bobs.AcceptInvitation(Player, e => error = e);
        Assert.True(error.IsNull());
        NimbleBridge_NexusEAAccountService.GetComponent().Logout();

        string[] names = null;
        int total = -1;
        friends.FetchFriendListWithDisplayNames(0, 10, (start, count, all, users, e) => { names = Names(users); total = all; });
        Assert.Equal(new[] { "Bob" }, names);
        Assert.Equal(1, total);
        bool isFriend = false;
        friends.CheckFriendship(Bob, (f, e) => isFriend = f);
        Assert.True(isFriend);
        // After removal the list is empty, and deleting Bob again is refused, which leaves no
        // friendship behind for the other tests.
        friends.DeleteFriend(Bob, e => error = e);
        Assert.True(error.IsNull());
        friends.FetchFriendListWithDisplayNames(0, 10, (start, count, all, users, e) => names = Names(users));
        Assert.Empty(names);
        friends.DeleteFriend(Bob, e => error = e);
        Assert.False(error.IsNull());
    }

    [Fact]
    public void SocialScreensSaveTheNameSendARequestAndTakeTheMenuEntries()
    {
        // The debug response component shares the menu's object; the fetch calls below add entries
        // to menu.Commands and write texts read through CarrotDebugResponse.Instance.
        CarrotCheatManager menu = new GameObject("DebugMenu", typeof(CarrotCheatManager), typeof(CarrotDebugResponse)).GetComponent<CarrotCheatManager>();
        AntFarmWrapper antFarm = new GameObject("AntFarm").AddComponent<AntFarmWrapper>();
        // Each Persist key names the PersistentData entry where AntFarmWrapper writes a result
        // that the asserts below read.
        antFarm.PersistDisplayNameKey = "name";
        antFarm.PersistNameHasError = "nameRefused";
        antFarm.PersistAddFriendRequestSuccess = "requestSent";
        antFarm.PersistAddFriendNameHasError = "nameNotFound";
        PersistentData data = SpawningSingletonMonoBehaviour<PersistentData>.Instance;
        string original = new NimbleNexusWrapper().GetPersona().displayName;
        Assert.False(antFarm.HasPersonaNameBeenSetByUser());
        // Saving Alice writes TRUE under the refusal key; saving Gardener then writes an empty
        // string there, and from then on the name counts as set by the user.
        data.Set("name", "Alice");
        antFarm.SaveSelectedDisplayName();
        Assert.Equal("TRUE", data.Get("nameRefused"));
        data.Set("name", "Gardener");
        antFarm.SaveSelectedDisplayName();
        Assert.Equal("", data.Get("nameRefused"));
        Assert.True(antFarm.HasPersonaNameBeenSetByUser());

        AddFriend addFriend = new GameObject("AddFriend").AddComponent<AddFriend>();
        addFriend.ButtonCancel = new GameObject("Cancel");
        addFriend.ButtonSubmit = new GameObject("Submit");
        addFriend.textEntryField = new GameObject("Name", typeof(Text));
        // The button fields are assigned before Start is sent, and Submit is created bare, so
        // clicking it through GetComponent<CarrotButton> relies on Start having added that
        // component.
        addFriend.gameObject.SendMessage("Start");
        addFriend.textEntryField.GetComponent<Text>().text = "Bob";
        addFriend.ButtonSubmit.GetComponent<CarrotButton>().Click();
        Assert.Equal("TRUE", data.Get("requestSent"));
        int answered = 0;
        // A request for an unknown name still calls its callback, and exactly once.
        antFarm.SendFriendRequest("Nobody", e => answered++);
        Assert.Equal(1, answered);
        antFarm.PersistNextSocialMenuKey = "next";
        antFarm.ShowInboundFriendInvite("Bob");
        Assert.Equal("MENU_ANTVIEW_SHOW_INBOUND_FRIEND", data.Get("next"));

        // Bob takes the invitation from his debug menu, then removes the new friend the same way.
        LogIn("bob@local.invalid");
        // Starting at 1 with a single invitation gives a page with none of the one user; the fetch
        // from 0 then adds exactly one Accept Invites command, whose callback accepts the
        // invitation and removes the entry.
        antFarm.FetchInboundInvitations(1, 10);
        Assert.StartsWith("==> Invitations Start (0 of 1 users)", CarrotDebugResponse.Instance.Texts["Invitations"]);
        antFarm.FetchInboundInvitations(0, 10);
        CarrotCheatManager.Command invitation = menu.Commands.Single(c => c.Category == "Accept Invites");
        invitation.Callback(invitation.Data);
        Assert.DoesNotContain(menu.Commands, c => c.Category == "Accept Invites");
        antFarm.FetchFriendsList(0, 10);
        CarrotCheatManager.Command friend = menu.Commands.Single(c => c.Category == "Remove Friends");
        // The Remove Friends entry carries the display name Player saved above, and running it
        // removes the friend.
        Assert.Equal("Gardener", friend.Label);
        friend.Callback(friend.Data);
        antFarm.FetchFriendsList(0, 10);
        Assert.DoesNotContain(menu.Commands, c => c.Category == "Remove Friends");
        NimbleBridge_NexusEAAccountService.GetComponent().Logout();

        // Player's display name is set back and the three test objects are destroyed.
        new NimbleNexusWrapper().SetDisplayName(original, (name, e) => { });
        new[] { menu.gameObject, antFarm.gameObject, addFriend.gameObject }.ToList().ForEach(Object.Destroy);
    }

    [Fact]
    public void PresenceOfSubscribedPersonasReachesTheListener()
    {
        NimblePresenceWrapper presence = new NimblePresenceWrapper();
        Presence listener = new Presence();
        // Listeners are refused until the service is connected, and a subscription naming an
        // unknown persona is refused.
        Assert.False(presence.AddPresenceListener(listener));
        presence.ConnectToPreseneService();
        Assert.True(presence.AddPresenceListener(listener));
        Assert.False(presence.SubscribeToUserPresenceUpdates(new List<string> { "nobody" }));
        // Subscribing reports each persona's current status at once, Alice online and Player
        // offline; Player's status change then arrives, and the offline change made after
        // unsubscribing does not.
        Assert.True(presence.SubscribeToUserPresenceUpdates(new List<string> { Alice, Player }));
        Assert.True(NimbleBridge_PresenceService.GetComponent().UpdateStatus("in a match").IsNull());
        Assert.True(presence.UnsubscribeToUserPresenceUpdates(new List<string> { Alice, Player }));
        NimbleBridge_PresenceService.GetComponent().UpdateStatus("offline");
        presence.DisconnectToPresenceService();
        Assert.Equal(new[] { Alice + "=online", Player + "=offline", Player + "=in a match" }, listener.Updates);
        Assert.False(NimbleBridge_PresenceService.GetComponent().UpdateStatus("away").IsNull());
    }

    [Fact]
    public void GroupsAreCreatedJoinedAndListMembers()
    {
        NimbleBridge_GroupsGroup group = CreateGroup("Test Guild");
        Assert.Equal("owner", group.GetRole());
        LogIn("bob@local.invalid");
        NimbleBridge_GroupsDetailedGroup[] found = null;
        // A search by partial, lowercase name finds the one group for Bob to join.
        NimbleBridge_GroupSearchRequest search = new NimbleBridge_GroupSearchRequest { partialName = "test guild" };
        NimbleBridge_GroupService.GetComponent().SearchGroup(search, 0, 10, (start, count, groups, e) => found = groups);
        NimbleBridge_JoinResult result = NimbleBridge_JoinResult.ERROR;
        found.Single().Join(null, null, (g, user, r, e) => result = r);
        Assert.Equal(NimbleBridge_JoinResult.JOINED, result);
        NimbleBridge_NexusEAAccountService.GetComponent().Logout();

        string[] members = null;
        group.FetchMembers(0, 10, (g, start, count, users, e) => members = users.Select(u => u.userId).ToArray());
        Assert.Equal(new[] { Player, Bob }, members);
        NimbleBridge_Error error = null;
        // The owner removes the group, after which it no longer appears among Player's groups.
        group.Remove(e => error = e);
        Assert.True(error.IsNull());
        int left = -1;
        NimbleBridge_GroupService.GetComponent().FetchUserGroups(0, 10, (start, count, groups, e) => left = groups.Count(g => g.GetGroupName() == "Test Guild"));
        Assert.Equal(0, left);
    }

    [Fact]
    public void ChannelMessagesAreSentAndReadBackInHistory()
    {
        NimbleBridge_GroupsGroup group = CreateGroup("Chat Guild");
        NimbleBridge_MessagingChannel channel = null;
        Listener listener = new Listener();
        // Connecting lists the channels, and the group's channel is found by the group's name; the
        // listener gets the later disconnect reason.
        NimbleBridge_MessagingService.GetComponent().Connect((channels, e) => channel = channels.SingleOrDefault(c => c.Name == "Chat Guild"), listener);
        NimbleBridge_Error error = null;
        channel.SendMessage(new NimbleBridge_ChatMessage("hello guild"), (c, m, e) => error = e);
        Assert.True(error.IsNull());
        string[] texts = null;
        channel.FetchMessageHistory(10, (c, messages, e) => texts = messages.OfType<NimbleBridge_ChatMessage>().Select(m => m.GetAuthorUserId() + ":" + m.GetText()).ToArray());
        Assert.Equal(new[] { Player + ":hello guild" }, texts);
        NimbleBridge_MessagingService.GetComponent().Disconnect();
        Assert.Equal(NimbleBridge_MessagingService.DisconnectionReason.EXPLICIT_DISCONNECT, listener.Reason);
        // After the disconnect and the group's removal, sending to the channel fails.
        group.Remove(e => error = e);
        channel.SendMessage(new NimbleBridge_ChatMessage("anyone?"), (c, m, e) => error = e);
        Assert.False(error.IsNull());
    }

    // Reads the whole inbox a message at a time, each page from a clone of the last page's cursor.
    private static List<NimbleBridge_MessagingInboxMessage> Inbox()
    {
        List<NimbleBridge_MessagingInboxMessage> all = new List<NimbleBridge_MessagingInboxMessage>();
        NimbleBridge_InboxCursor next = null;
        // The first fetch takes no cursor; each fetch hands back the cursor for the next page, and
        // the loop ends when that cursor is invalid.
        NimbleBridge_InboxService.GetComponent().FetchInboxMessages((messages, cursor, e) => { all.AddRange(messages); next = cursor; }, 1);
        while (!next.IsInvalid)
        {
            // The clone is made before the last cursor is disposed, so the next request gets a
            // cursor that is still alive.
            NimbleBridge_InboxCursor page = next.Clone();
            next.Dispose();
            NimbleBridge_InboxService.GetComponent().FetchInboxMessages((messages, cursor, e) => { all.AddRange(messages); next = cursor; }, page, 1);
        }
        return all;
    }

    [Fact]
    public void InboxMessagesAreFetchedMarkedReadAndDeleted()
    {
        NimbleBridge_GroupsGroup group = CreateGroup("Mail Guild");
        NimbleBridge_InboxService inbox = NimbleBridge_InboxService.GetComponent();
        NimbleBridge_Error error = null;
        inbox.SendBroadcastMessage(new NimbleBridge_OutgoingBroadcast(group.GetGroupId(), "raid at nine"), (b, e) => error = e);
        Assert.True(error.IsNull());
        // The group is removed right after the broadcast, yet the message stays in the inbox.
        group.Remove(e => error = e);
        NimbleBridge_MessagingInboxMessage mail = Inbox().Single(m => m.messageContent == "raid at nine");
        Assert.False(mail.read);
        // Marking the message read shows up on a fresh read of the whole inbox.
        inbox.UpdateReadStatus(new[] { mail.messageId }, true, e => error = e);
        Assert.True(error.IsNull());
        Assert.True(Inbox().Single(m => m.messageId == mail.messageId).read);
        inbox.DeleteMessages(new[] { mail.messageId }, e => error = e);
        Assert.True(error.IsNull());
        Assert.DoesNotContain(Inbox(), m => m.messageId == mail.messageId);
        inbox.DeleteMessages(new[] { mail.messageId }, e => error = e);
        Assert.False(error.IsNull());
    }
}
