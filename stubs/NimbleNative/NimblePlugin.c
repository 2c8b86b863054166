/* Stand-in for the native platform SDK's Unity plugin (libNimblePlugin): the NimbleUnity_* functions that 003's
   bridge classes import. Requests change the state kept in libNimbleCInterface and answer through the callback id
   that NimbleBridge_CallbackHelper handed out: the handler set by NimbleUnity_setCallbackHandler is
   called with the id before the request returns, and the *_getData readers answer while it runs. Not the real SDK. */
#include "nimble.h"

typedef struct { int mode; char *typeId, *partialName; } GroupSearchRequest;
typedef struct { char *groupId, *messageContent; } OutgoingBroadcast;
typedef struct { char *name, *shortName, *groupType, *password; Map *attributes; } GroupCreateParams;
typedef struct { char *userId, *invitedBy, *nucleusId; int64_t timestamp; } GroupUser;
typedef struct { char *messageId, *senderId, *recipientId, *messageContent, *type, *version, *senderDisplayName; unsigned char read; } InboxMessage;
typedef struct { int length; char **keys; Persona *values; } PersonaMap;

#define OUTPUT_ERROR(e) if (e) *(e) = errorOf(r)

API void NimbleUnity_setCallbackHandler(void (*fn)(void *)) { dispatch = fn; }

/* Page [start, start + count) of n items into a NULL-terminated block; the page size goes to r->numbers[1]. */
static void **page(void **all, int n, int start, int count, Result *r)
{
    int k = 0; void **out = calloc((count > 0 ? count : 0) + 1, sizeof(void *));
    for (int i = start; i < n && k < count; i++) out[k++] = all[i];
    r->numbers[0] = start; r->numbers[1] = k; r->numbers[2] = n; r->pointers[0] = out;
    return out;
}

/* Nexus */
static void *conflictCallback;
API Error *NimbleUnity_NexusService_initialize(const char *key, void *cb)
{
    conflictCallback = cb;
    return key && *key ? NULL : makeError(1, "an anonymous secret key is required");
}
API void *NimbleUnity_NexusService_addStatusUpdateListener(void *cb) { addListener(LISTENER_NEXUS_STATUS, cb); return cb; }
API void NimbleUnity_NexusStatusUpdateCallback_getData(void *id, int *status)
{
    Result *r = resultFor(id);
    StatusInfo *s = (void *)status;
    s->status = (int)r->numbers[0]; s->conflict = 0; s->changed = r->numbers[2] != 0; s->error = NULL;
}
API void NimbleUnity_NexusPersonaConflictCallback_getData(void *id, void **resolver) { *resolver = resultFor(id)->pointers[0]; }
API void NimbleUnity_NexusService_requestPersona(void *cb) { Result r = { { &users[localUser] } }; fire(cb, &r); }
API void NimbleUnity_NexusPersonaCallback_getData(void *id, Persona *p, void **e)
{
    Result *r = resultFor(id);
    if (r->pointers[0]) fillPersona(p, r->pointers[0], 1); else memset(p, 0, sizeof *p);
    OUTPUT_ERROR(e);
}
API void NimbleUnity_NexusService_setDisplayName(const char *name, void *cb)
{
    Result r = { { 0 } };
    size_t len = name ? strlen(name) : 0;
    if (len < 3 || len > 32) { r.errorCode = 3; r.errorReason = "a display name has 3 to 32 characters"; }
    for (int i = 0; !r.errorCode && i < userCount; i++)
        if (i != localUser && !strcasecmp(users[i].name, name)) { r.errorCode = 4; r.errorReason = "display name already taken"; }
    if (!r.errorCode) snprintf(users[localUser].name, sizeof users[localUser].name, "%s", name);
    r.pointers[0] = users[localUser].name;
    fire(cb, &r);
}
API void NimbleUnity_NexusDisplayNameCallback_getData(void *id, void **name, void **e) { Result *r = resultFor(id); *name = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_NexusService_requestServerAuthCode(const char *client, const char *scope, void *cb)
{
    Result r = { { 0 } };
    if (!client || !*client) { r.errorCode = 3; r.errorReason = "a server client id is required"; }
    else snprintf(r.text, sizeof r.text, "code.%s.%s.%s", users[localUser].id, client, scope ? scope : "");
    r.pointers[0] = r.errorCode ? NULL : r.text;
    fire(cb, &r);
}
API void NimbleUnity_NexusServerAuthCodeCallback_getData(void *id, void **code, void **e) { Result *r = resultFor(id); *code = r->pointers[0]; OUTPUT_ERROR(e); }
static void personaMap(char **ids, void *cb)
{
    Result r = { { 0 } }; int n = 0, k = countStrings((const char **)ids);
    char **keys = newStringArray(k); Persona *vals = calloc(k + 1, sizeof(Persona));
    for (int i = 0; i < k; i++)
    {
        int x = findUser(ids[i]);
        if (x >= 0) { keys[n] = users[x].id; fillPersona(&vals[n++], &users[x], 0); }
    }
    r.pointers[0] = keys; r.pointers[1] = vals; r.numbers[0] = n;
    fire(cb, &r);
    free(keys);
}
API void NimbleUnity_NexusService_requestPersonaForPersonaIds(char **ids, void *cb) { personaMap(ids, cb); }
API void NimbleUnity_NexusService_requestPersonaForFriends(const char *auth, char **ids, void *cb) { (void)auth; personaMap(ids, cb); }
API void NimbleUnity_NexusPersonasCallback_getData(void *id, PersonaMap *m, void **e)
{
    Result *r = resultFor(id);
    m->length = (int)r->numbers[0]; m->keys = r->pointers[0]; m->values = r->pointers[1]; OUTPUT_ERROR(e);
}
API void NimbleUnity_NexusService_requestPersonaForDisplayName(const char *search, void *cb)
{
    Result r = { { 0 } }; int n = 0;
    Persona *found = calloc(MAX_USERS, sizeof(Persona));
    for (int pass = 0; search && *search && pass < 2; pass++)
        for (int i = 0; i < userCount; i++)
        {
            int exact = !strcasecmp(users[i].name, search);
            if (pass == 0 ? exact : !exact && strcasestr(users[i].name, search)) fillPersona(&found[n++], &users[i], 0);
        }
    if (!search || !*search) { r.errorCode = 3; r.errorReason = "empty search"; }
    r.pointers[0] = found; r.numbers[0] = n;
    fire(cb, &r);
}
API void NimbleUnity_NexusPersonaListCallback_getData(void *id, PointerArray *a, void **e) { Result *r = resultFor(id); a->size = (int)r->numbers[0]; a->pointer = r->pointers[0]; OUTPUT_ERROR(e); }

/* Nexus e-mail account: log in as the user with that e-mail, register a new one */
static void conductorLogin(void)
{
    if (conductorKind < 0) return;
    Resolver *res = calloc(1, sizeof *res); strcpy(res->authenticatorId, "nucleus"); strcpy(res->otherAuthenticatorId, "anonymous");
    Result r = { { res } };
    fire(conductor[0], &r);
}
static void accountAnswer(void *cb, int x, int ec, const char *er)
{
    Result r = { { 0 } }; r.errorCode = ec; r.errorReason = er;
    if (!ec) snprintf(r.text, sizeof r.text, "{\"personaId\":\"%s\",\"displayName\":\"%s\",\"email\":\"%s\"}", users[x].id, users[x].name, users[x].email);
    r.pointers[0] = ec ? NULL : r.text;
    fire(cb, &r);
}
static int findUserByEmail(const char *email)
{
    for (int i = 0; email && i < userCount; i++)
        if (!strcasecmp(users[i].email, email)) return i;
    return -1;
}
static void login(const char *email, const char *secret, int withCode, void *cb)
{
    int x = findUserByEmail(email);
    if (x < 0) { accountAnswer(cb, 0, 2, "no account with this e-mail"); return; }
    if (!secret || !*secret || (withCode && strcmp(secret, users[x].code))) { accountAnswer(cb, 0, 6, withCode ? "wrong code" : "password required"); return; }
    accountLoggedIn = 1;
    switchUser(x);
    conductorLogin();
    accountAnswer(cb, x, 0, NULL);
}
API void NimbleUnity_NexusEAAccount_loginWithPassword(const char *email, const char *pw, void *cb) { login(email, pw, 0, cb); }
API void NimbleUnity_NexusEAAccount_loginWithCode(const char *email, const char *code, void *cb) { login(email, code, 1, cb); }
API void NimbleUnity_NexusEAAccount_registerEmail(const char *email, const char *dob, const char *lang, const char *country, void *cb)
{
    (void)dob; (void)lang; (void)country;
    if (!email || !strchr(email, '@')) { accountAnswer(cb, 0, 3, "not an e-mail address"); return; }
    if (findUserByEmail(email) >= 0) { accountAnswer(cb, 0, 4, "e-mail already registered"); return; }
    if (userCount == MAX_USERS) { accountAnswer(cb, 0, 7, "no room for more accounts"); return; }
    User *u = &users[userCount];
    snprintf(u->id, sizeof u->id, "%lld", 100000000001LL + userCount); snprintf(u->email, sizeof u->email, "%s", email);
    snprintf(u->name, sizeof u->name, "Player%s", u->id); strcpy(u->status, "offline"); u->created = tick();
    snprintf(u->code, sizeof u->code, "%04d", (int)(u->created % 10000));
    accountAnswer(cb, userCount++, 0, NULL);
}
API void NimbleUnity_NexusEAAccount_resendRegistrationCode(const char *email, void *cb)
{
    int x = findUserByEmail(email);
    Result r = { { 0 } };
    if (x < 0 || !users[x].code[0]) { r.errorCode = 2; r.errorReason = "no registration for this e-mail"; }
    else { snprintf(r.text, sizeof r.text, "{\"code\":\"%s\"}", users[x].code); r.pointers[0] = r.text; }
    fire(cb, &r);
}
API void NimbleUnity_NexusEAAccountRequestCallback_getData(void *id, void **data, void **e) { Result *r = resultFor(id); *data = r->pointers[0]; OUTPUT_ERROR(e); }

/* Identity */
API void NimbleUnity_Identity_requestServerAuthCodeForLegacyOriginToken(const char *ocs, const char *server, const char *scope, void *cb)
{
    Result r = { { 0 } };
    if (!ocs || !*ocs) { r.errorCode = 3; r.errorReason = "a legacy token is required"; }
    else { snprintf(r.text, sizeof r.text, "code.%s.%s.%s", users[localUser].id, server ? server : "", scope ? scope : ""); r.pointers[0] = r.text; }
    fire(cb, &r);
}
API void NimbleUnity_IdentityServerAuthCodeCallback_getData(void *id, void **code, void **e) { Result *r = resultFor(id); *code = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_IdentityAuthenticatorCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
static void setConductor(int kind, void *in, void *out, void *pending) { conductorKind = kind; conductor[0] = in; conductor[1] = out; conductor[2] = pending; }
API void NimbleUnity_Identity_setAuthenticationConductor_plain(void *in, void *out) { setConductor(0, in, out, NULL); }
API void NimbleUnity_Identity_setAuthenticationConductor_generic(void *in, void *out) { setConductor(1, in, out, NULL); }
API void NimbleUnity_Identity_setAuthenticationConductor_migration(void *in, void *out, void *pending) { setConductor(2, in, out, pending); }
API void NimbleUnity_Identity_AuthenticationLoginCallback_getData(void *id, void **res) { *res = resultFor(id)->pointers[0]; }
API void NimbleUnity_Identity_AuthenticationPendingMigrationCallback_getData(void *id, void **res) { *res = resultFor(id)->pointers[0]; }
API void NimbleUnity_Identity_GenericLoginCallback_getData(void *id, void **res) { *res = resultFor(id)->pointers[0]; }
API void NimbleUnity_Identity_GenericLogoutCallback_getData(void *id, void **res) { *res = resultFor(id)->pointers[0]; }
static void resolve(Resolver *res, void *cb)
{
    extern Authenticator *NimbleBridge_Identity_getAuthenticatorById(const char *);
    Result r = { { NimbleBridge_Identity_getAuthenticatorById(res ? res->authenticatorId : NULL) } };
    if (!r.pointers[0]) { r.errorCode = 2; r.errorReason = "unknown authenticator"; }
    fire(cb, &r);
}
API void NimbleUnity_MigrationLoginResolver_migrate(Resolver *res, void *cb) { resolve(res, cb); }
API void NimbleUnity_MigrationLoginResolver_switchAuthenticators(Resolver *res, void *cb) { resolve(res, cb); }
API void NimbleUnity_PendingMigrationResolver_resume(Resolver *res, void *cb) { resolve(res, cb); }

/* Friends service */
static void userList(int which, int start, int count, int names, void *cb)
{
    Result r = { { 0 } }; void *all[MAX_USERS]; int n = 0;
    for (int i = 0; i < userCount; i++)
    {
        int hit = which == 0 ? relation[localUser][i] == 1 : which == 1 ? relation[i][localUser] == 2 : which == 2 ? relation[localUser][i] == 2 : relation[localUser][i] == 3;
        if (!hit) continue;
        FriendsUser *f = malloc(sizeof *f); f->user = &users[i]; f->withNames = names; all[n++] = f;
    }
    void **out = page(all, n, start, count, &r);
    for (int i = 0; i < n; i++)
    {
        int kept = 0;
        for (int k = 0; out[k]; k++) kept |= out[k] == all[i];
        if (!kept) free(all[i]);
    }
    fire(cb, &r);
}
API void NimbleUnity_FriendsService_fetchFriendList(int s, int c, int names, void *cb) { userList(0, s, c, names, cb); }
API void NimbleUnity_FriendsService_fetchInboundInvitations(int s, int c, int names, void *cb) { userList(1, s, c, names, cb); }
API void NimbleUnity_FriendsService_fetchOutboundInvitations(int s, int c, int names, void *cb) { userList(2, s, c, names, cb); }
API void NimbleUnity_FriendsService_fetchBlockedUserList(int s, int c, int names, void *cb) { userList(3, s, c, names, cb); }
API void NimbleUnity_FriendsUserListCallback_getData(void *id, int *start, int *count, int *total, void **usersOut, void **e)
{
    Result *r = resultFor(id);
    *start = (int)r->numbers[0]; *count = (int)r->numbers[1]; *total = (int)r->numbers[2]; *usersOut = r->pointers[0]; OUTPUT_ERROR(e);
}
static void answerFriendAction(int op, const char *uid, void *cb) { const char *er = NULL; int ec = friendAction(op, uid, &er); answer(cb, ec, er); }
API void NimbleUnity_FriendsService_sendInvitation(const char *u, void *cb) { answerFriendAction(0, u, cb); }
API void NimbleUnity_FriendsService_acceptInvitation(const char *u, void *cb) { answerFriendAction(1, u, cb); }
API void NimbleUnity_FriendsService_declineInvitation(const char *u, void *cb) { answerFriendAction(2, u, cb); }
API void NimbleUnity_FriendsService_cancelOutboundInvitation(const char *u, void *cb) { answerFriendAction(3, u, cb); }
API void NimbleUnity_FriendsService_deleteFriend(const char *u, void *cb) { answerFriendAction(4, u, cb); }
API void NimbleUnity_FriendsService_blockUser(const char *u, void *cb) { answerFriendAction(5, u, cb); }
API void NimbleUnity_FriendsService_unblockUser(const char *u, void *cb) { answerFriendAction(6, u, cb); }
API void NimbleUnity_FriendsService_checkFriendship(const char *u, void *cb)
{
    int x = findUser(u);
    Result r = { { 0 }, { x >= 0 && relation[localUser][x] == 1 } };
    if (x < 0) { r.errorCode = 2; r.errorReason = "no such user"; }
    fire(cb, &r);
}
API void NimbleUnity_FriendsCheckFriendshipCallback_getData(void *id, int *isFriend, void **e) { Result *r = resultFor(id); *isFriend = (int)r->numbers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_FriendsGenericCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }

/* Friends notifications */
API void NimbleUnity_FriendsNotificationService_connect(void *cb) { friendsConnected = 1; answer(cb, 0, NULL); flush(); }
API void *NimbleUnity_FriendsNotificationService_addFriendsNotificationListener(void *cb) { addListener(LISTENER_FRIENDS_NOTIFICATION, cb); flush(); return cb; }
API void *NimbleUnity_FriendsNotificationService_addFriendsDisconnectedListener(void *cb) { addListener(LISTENER_FRIENDS_DISCONNECTED, cb); return cb; }
API void NimbleUnity_FriendsConnectCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
API void NimbleUnity_FriendsDisconnectedCallback_getData(void *id, int *reason) { *reason = (int)resultFor(id)->numbers[0]; }
API void NimbleUnity_FriendsNotificationCallback_getData(void *id, void **n)
{
    Result *r = resultFor(id);
    struct { void *from, *name; int type; } *out = (void *)n;
    out->from = r->pointers[0]; out->name = r->pointers[1]; out->type = (int)r->numbers[0];
}

/* Old per-provider friends list */
API void NimbleUnity_FriendsList_refreshFriendsList(void *fl, Scope *s, void *cb)
{
    RefreshResult *res = calloc(1, sizeof *res);
    int total = 0, k = countStrings((const char **)s->ids);
    for (int i = 0; i < userCount; i++) total += relation[localUser][i] == 1;
    res->success = 1; res->total = total; res->ids = newStringArray(k > total ? k : total);
    if (s->kind == 0)
    {
        int n = 0, idx = 0;
        for (int i = 0; i < userCount; i++)
            if (relation[localUser][i] == 1 && idx++ >= s->start && n < s->size) res->ids[n++] = users[i].id;
        res->start = s->start; res->size = n; res->reachedEnd = s->start + n >= total;
    }
    else
        for (int i = 0, n = 0; i < k; i++)
        {
            int x = findUser(s->ids[i]);
            if (x >= 0 && relation[localUser][x] == 1) res->ids[n++] = users[x].id; else res->success = 0;
        }
    Result r = { { fl, s, res } };
    fire(cb, &r);
}
API void NimbleUnity_FriendsRefreshCallback_getData(void *id, void **fl, void **scope, void **result)
{
    Result *r = resultFor(id);
    *fl = r->pointers[0]; *scope = r->pointers[1]; *result = r->pointers[2];
}

/* Origin friends (search and invitations by pid) */
static void userArray(void *cb, int which, const char *q)
{
    Result r = { { 0 } }; void **a = calloc(MAX_USERS + 1, sizeof(void *)); int n = 0;
    for (int i = 0; i < userCount; i++)
    {
        int hit = which == 0 ? q && !strcasecmp(users[i].email, q)
                : which == 1 ? q && *q && !strncasecmp(users[i].name, q, strlen(q))
                : which == 2 ? relation[localUser][i] == 2 : relation[i][localUser] == 2;
        if (hit && i != localUser) a[n++] = &users[i];
    }
    r.pointers[0] = a;
    fire(cb, &r);
}
API void NimbleUnity_OriginFriendsService_searchUserByEmail(const char *email, void *cb) { userArray(cb, 0, email); }
API void NimbleUnity_OriginFriendsService_searchUserByDisplayName(const char *prefix, void *cb) { userArray(cb, 1, prefix); }
API void NimbleUnity_OriginFriendsService_listFriendInvitationsSent(void *cb) { userArray(cb, 2, NULL); }
API void NimbleUnity_OriginFriendsService_listFriendInvitationsReceived(void *cb) { userArray(cb, 3, NULL); }
API void NimbleUnity_NimbleUserSearchCallback_getData(void *id, void **usersOut, void **e) { Result *r = resultFor(id); *usersOut = r->pointers[0]; OUTPUT_ERROR(e); }
static void answerOriginFriendAction(int op, const char *pid, void *cb)
{
    const char *er = NULL; int ec = friendAction(op, pid, &er);
    Result r = { { 0 }, { !ec } }; r.errorCode = ec; r.errorReason = er;
    fire(cb, &r);
}
API void NimbleUnity_OriginFriendsService_sendFriendInvitation(const char *pid, const char *comment, void *cb) { (void)comment; answerOriginFriendAction(0, pid, cb); }
API void NimbleUnity_OriginFriendsService_acceptFriendInvitation(const char *pid, void *cb) { answerOriginFriendAction(1, pid, cb); }
API void NimbleUnity_OriginFriendsService_declineFriendInvitation(const char *pid, void *cb) { answerOriginFriendAction(2, pid, cb); }
static void answerInvitationByMessage(char **targets, void *cb)
{
    Result r = { { 0 }, { countStrings((const char **)targets) > 0 } };
    if (!r.numbers[0]) { r.errorCode = 3; r.errorReason = "no targets"; }
    fire(cb, &r);
}
API void NimbleUnity_OriginFriendsService_sendInvitationOverEmail(char **t, const char *title, const char *msg, void *cb) { (void)title; (void)msg; answerInvitationByMessage(t, cb); }
API void NimbleUnity_OriginFriendsService_sendInvitationOverSMS(char **t, const char *msg, void *cb) { (void)msg; answerInvitationByMessage(t, cb); }
API void NimbleUnity_NimbleFriendInvitationCallback_getData(void *id, int *sent, void **e) { Result *r = resultFor(id); *sent = (int)r->numbers[0]; OUTPUT_ERROR(e); }

/* Presence */
API void NimbleUnity_PresenceService_connect(void *cb) { presenceConnected = 1; answer(cb, 0, NULL); }
API void *NimbleUnity_PresenceService_addPresenceUpdatedListener(void *cb) { addListener(LISTENER_PRESENCE_UPDATED, cb); return cb; }
API void *NimbleUnity_PresenceService_addPresenceErrorListener(void *cb) { addListener(LISTENER_PRESENCE_ERROR, cb); return cb; }
API void NimbleUnity_PresenceCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
API void NimbleUnity_PresenceStatusCallback_getData(void *id, void **pid, void **status) { Result *r = resultFor(id); *pid = r->pointers[0]; *status = r->pointers[1]; }
API void NimbleUnity_PresenceErrorCallback_getData(void *id, void **e, void **data) { Result *r = resultFor(id); OUTPUT_ERROR(e); *data = r->pointers[1]; }

/* Groups */
static void notice(Group *g, int type, int who)
{
    if (!g->channel) return;
    Message n = { 1, type };
    g->channel->members[who] = type == 2;
    post(g->channel, &n, who);
}
static void setRole(Group *g, int x, int role)
{
    int was = isMember(g, x);
    g->roleOf[x] = role; g->roleSetBy[x] = localUser; g->roleSetAt[x] = tick(); g->lastAccess = g->roleSetAt[x];
    int is = isMember(g, x);
    if (was != is) notice(g, is ? 2 : role == 5 ? 3 : 4, x);
}
static Group *create(const char *name, const char *shortName, const char *type, const char *pw, Map *attrs, Result *r)
{
    if (!name || !*name) { r->errorCode = 3; r->errorReason = "a group needs a name"; return NULL; }
    for (int i = 0; i < MAX_GROUPS; i++)
        if (groups[i].used && !strcasecmp(groups[i].name, name)) { r->errorCode = 4; r->errorReason = "group name already taken"; return NULL; }
    for (int i = 0; i < MAX_GROUPS; i++)
        if (!groups[i].used)
        {
            Group *g = &groups[i]; memset(g, 0, sizeof *g);
            g->used = 1; g->creator = localUser; g->created = tick();
            snprintf(g->id, sizeof g->id, "g%d", i + 1); snprintf(g->inviteKey, sizeof g->inviteKey, "join-%s-%lld", g->id, (long long)(g->created % 100000));
            snprintf(g->name, sizeof g->name, "%s", name); snprintf(g->shortName, sizeof g->shortName, "%s", shortName ? shortName : "");
            snprintf(g->type, sizeof g->type, "%s", type ? type : ""); snprintf(g->password, sizeof g->password, "%s", pw ? pw : "");
            g->joinOptions[1] = !*g->password; g->joinOptions[2] = 1; g->joinOptions[3] = *g->password != 0; g->joinOptions[4] = 1;
            for (int k = 0; attrs && k < attrs->length && g->attributeCount < 8; k++, g->attributeCount++)
            {
                snprintf(g->attributes[g->attributeCount][0], 48, "%s", attrs->keys[k]); snprintf(g->attributes[g->attributeCount][1], 48, "%s", attrs->values[k]);
            }
            g->channel = newChannel(0, g->name);
            setRole(g, localUser, 2);
            return g;
        }
    r->errorCode = 7; r->errorReason = "no room for more groups";
    return NULL;
}
API void NimbleUnity_GroupService_createGroup(const char *name, const char *shortName, const char *type, const char *pw, void *cb)
{
    Result r = { { 0 } }; r.pointers[0] = create(name, shortName, type, pw, NULL, &r); fire(cb, &r);
}
API void NimbleUnity_GroupService_createGroupWithParams(GroupCreateParams p, void *cb)
{
    Result r = { { 0 } }; r.pointers[0] = create(p.name, p.shortName, p.groupType, p.password, p.attributes, &r); fire(cb, &r);
}
static void groupList(int role, int start, int count, const GroupSearchRequest *q, void *cb)
{
    Result r = { { 0 } }; void *all[MAX_GROUPS]; int n = 0;
    for (int i = 0; i < MAX_GROUPS; i++)
    {
        Group *g = &groups[i];
        if (!g->used) continue;
        int hit = q ? (!q->typeId || !*q->typeId || !strcmp(q->typeId, g->type)) && (!q->partialName || strcasestr(g->name, q->partialName))
                      && (q->mode != 1 || g->joinOptions[1]) && (q->mode != 2 || g->roleOf[localUser] != 5)
                    : role == 1 ? isMember(g, localUser) : g->roleOf[localUser] == role;
        if (hit) all[n++] = g;
    }
    page(all, n, start, count, &r);
    fire(cb, &r);
}
API void NimbleUnity_GroupService_fetchUserGroups(int s, int c, void *cb) { groupList(1, s, c, NULL, cb); }
API void NimbleUnity_GroupService_fetchUserInvitations(int s, int c, void *cb) { groupList(3, s, c, NULL, cb); }
API void NimbleUnity_GroupService_fetchUserJoinRequests(int s, int c, void *cb) { groupList(4, s, c, NULL, cb); }
API void NimbleUnity_GroupService_searchGroup(GroupSearchRequest q, int s, int c, void *cb) { groupList(0, s, c, &q, cb); }
API void NimbleUnity_GroupsGroupListCallback_getData(void *id, int *start, int *count, void **groupsOut, void **e)
{
    Result *r = resultFor(id); *start = (int)r->numbers[0]; *count = (int)r->numbers[1]; *groupsOut = r->pointers[0]; OUTPUT_ERROR(e);
}
API void NimbleUnity_GroupsDetailedGroupListCallback_getData(void *id, int *start, int *count, void **groupsOut, void **e)
{
    NimbleUnity_GroupsGroupListCallback_getData(id, start, count, groupsOut, e);
}
API void NimbleUnity_GroupsGroupCreationCallback_getData(void *id, void **g, void **e) { Result *r = resultFor(id); *g = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_GroupsGroupDetailsCallback_getData(void *id, void **g, void **e) { Result *r = resultFor(id); *g = r->pointers[0]; OUTPUT_ERROR(e); }
/* Checks shared by the group requests: the group exists, I own it (need 1) or am in it (need 2), the user exists. */
static int check(Group *g, int need, const char *uid, int *x, Result *r)
{
    r->pointers[0] = g; r->pointers[1] = (void *)(uid ? uid : users[localUser].id);
    if (!g || !g->used) { r->errorCode = 2; r->errorReason = "no such group"; }
    else if (need == 1 && g->roleOf[localUser] != 2) { r->errorCode = 8; r->errorReason = "only the owner may do this"; }
    else if (need == 2 && !isMember(g, localUser)) { r->errorCode = 8; r->errorReason = "not a member"; }
    else if (uid && (*x = findUser(uid)) < 0) { r->errorCode = 2; r->errorReason = "no such user"; }
    return !r->errorCode;
}
static void join(Group *g, int x, const char *pw, const char *key, int byOwner, void *cb)
{
    Result r = { { g, users[x].id }, { 2 } };
    if (!g || !g->used) { r.errorCode = 2; r.errorReason = "no such group"; }
    else if (g->roleOf[x] == 5) { r.errorCode = 8; r.errorReason = "banned from this group"; }
    else if (isMember(g, x)) { r.errorCode = 4; r.errorReason = "already a member"; }
    else if (!byOwner && g->joinOptions[3] && strcmp(pw ? pw : "", g->password) && strcmp(key ? key : "", g->inviteKey)) { r.errorCode = 6; r.errorReason = "wrong password"; }
    else if (byOwner || g->joinOptions[1] || g->roleOf[x] == 3 || (key && !strcmp(key, g->inviteKey)) || (g->joinOptions[3] && !strcmp(pw ? pw : "", g->password)))
    { setRole(g, x, 1); r.numbers[0] = 0; }
    else if (g->joinOptions[4]) { setRole(g, x, 4); r.numbers[0] = 1; }
    else { r.errorCode = 8; r.errorReason = "this group takes no new members"; }
    fire(cb, &r);
}
API void NimbleUnity_Group_join(Group *g, const char *pw, const char *key, void *cb) { join(g, localUser, pw, key, 0, cb); }
/* Called as AddUser(userId, password): the owner adds that user. */
API void NimbleUnity_Group_addUser(Group *g, const char *userId, const char *pw, void *cb)
{
    int x = -1; Result r = { { 0 } };
    (void)pw;
    if (!check(g, 1, userId, &x, &r)) { r.numbers[0] = 2; fire(cb, &r); return; }
    join(g, x, NULL, NULL, 1, cb);
}
API void NimbleUnity_GroupsGroupJoinCallback_getData(void *id, void **g, void **uid, int *result, void **e)
{
    Result *r = resultFor(id); *g = r->pointers[0]; *uid = r->pointers[1]; *result = (int)r->numbers[0]; OUTPUT_ERROR(e);
}
API void NimbleUnity_Group_leave(Group *g, void *cb)
{
    int x; Result r = { { 0 } };
    if (check(g, 2, NULL, &x, &r))
    {
        if (g->roleOf[localUser] == 2)
            for (int i = 0; i < userCount; i++)
                if (g->roleOf[i] == 1) { g->roleOf[i] = 2; break; }
        setRole(g, localUser, 0);
        int left = 0;
        for (int i = 0; i < userCount; i++) left += isMember(g, i);
        if (!left) { g->used = 0; if (g->channel) g->channel->used = 0; }
    }
    fire(cb, &r);
}
/* op on another user: needs role `from` (-1 = any but members), moves them to role `to`. */
static void moveUserRole(Group *g, const char *uid, int from, int to, void *cb)
{
    int x = -1; Result r = { { 0 } };
    if (check(g, to == 3 ? 2 : 1, uid, &x, &r))
    {
        if (to == 3 && !g->joinOptions[2] && g->roleOf[localUser] != 2) { r.errorCode = 8; r.errorReason = "members may not invite to this group"; }
        else if (from == -1 ? isMember(g, x) || g->roleOf[x] == to : from == 1 ? g->roleOf[x] != 1 : g->roleOf[x] != from)
        { r.errorCode = 3; r.errorReason = "the user is not in the right state for this"; }
        else setRole(g, x, to);
    }
    fire(cb, &r);
}
API void NimbleUnity_Group_removeUser(Group *g, const char *u, void *cb) { moveUserRole(g, u, 1, 0, cb); }
API void NimbleUnity_Group_inviteUser(Group *g, const char *u, void *cb) { moveUserRole(g, u, -1, 3, cb); }
API void NimbleUnity_Group_cancelInvitation(Group *g, const char *u, void *cb) { moveUserRole(g, u, 3, 0, cb); }
API void NimbleUnity_Group_approveJoinRequest(Group *g, const char *u, void *cb) { moveUserRole(g, u, 4, 1, cb); }
API void NimbleUnity_Group_denyJoinRequest(Group *g, const char *u, void *cb) { moveUserRole(g, u, 4, 0, cb); }
API void NimbleUnity_Group_unbanUser(Group *g, const char *u, void *cb) { moveUserRole(g, u, 5, 0, cb); }
API void NimbleUnity_Group_banUser(Group *g, const char *u, void *cb)
{
    int x = -1; Result r = { { 0 } };
    if (check(g, 1, u, &x, &r) && x != localUser) setRole(g, x, 5);
    else if (!r.errorCode) { r.errorCode = 3; r.errorReason = "cannot ban yourself"; }
    fire(cb, &r);
}
API void NimbleUnity_GroupsGroupUserCallback_getData(void *id, void **g, void **uid, void **e) { Result *r = resultFor(id); *g = r->pointers[0]; *uid = r->pointers[1]; OUTPUT_ERROR(e); }
static void fetchGroupUsers(Group *g, int role, int start, int count, void *cb)
{
    Result r = { { g } }; int x, n = 0, k = 0;
    GroupUser *all = calloc(MAX_USERS, sizeof(GroupUser));
    if (check(g, 2, NULL, &x, &r))
        for (int i = 0; i < userCount; i++)
        {
            if (role == 1 ? !isMember(g, i) : g->roleOf[i] != role) continue;
            if (n++ < start || k >= count) continue;
            all[k++] = (GroupUser){ users[i].id, g->roleSetBy[i] == i ? "" : users[g->roleSetBy[i]].id, users[i].id, g->roleSetAt[i] };
        }
    r.pointers[0] = g; r.pointers[1] = all; r.numbers[0] = start; r.numbers[1] = k;
    fire(cb, &r);
}
API void NimbleUnity_Group_fetchMembers(Group *g, int s, int c, void *cb) { fetchGroupUsers(g, 1, s, c, cb); }
API void NimbleUnity_Group_fetchInvitations(Group *g, int s, int c, void *cb) { fetchGroupUsers(g, 3, s, c, cb); }
API void NimbleUnity_Group_fetchJoinRequests(Group *g, int s, int c, void *cb) { fetchGroupUsers(g, 4, s, c, cb); }
API void NimbleUnity_Group_fetchBannedUsers(Group *g, int s, int c, void *cb) { fetchGroupUsers(g, 5, s, c, cb); }
API void NimbleUnity_GroupsGroupUserListCallback_getData(void *id, void **g, int *start, int *count, PointerArray *a, void **e)
{
    Result *r = resultFor(id); *g = r->pointers[0]; *start = (int)r->numbers[0]; *count = (int)r->numbers[1]; a->size = (int)r->numbers[1]; a->pointer = r->pointers[1]; OUTPUT_ERROR(e);
}
API void NimbleUnity_Group_remove(Group *g, void *cb)
{
    int x; Result r = { { 0 } };
    if (check(g, 1, NULL, &x, &r)) { g->used = 0; if (g->channel) g->channel->used = 0; }
    fire(cb, &r);
}
API void NimbleUnity_Group_setAttribute(Group *g, const char *k, const char *v, void *cb)
{
    int x, i = 0; Result r = { { 0 } };
    if (check(g, 1, NULL, &x, &r))
    {
        while (i < g->attributeCount && strcmp(g->attributes[i][0], k)) i++;
        if (i == 8) { r.errorCode = 7; r.errorReason = "no room for more attributes"; }
        else { snprintf(g->attributes[i][0], 48, "%s", k); snprintf(g->attributes[i][1], 48, "%s", v ? v : ""); if (i == g->attributeCount) g->attributeCount++; }
    }
    fire(cb, &r);
}
API void NimbleUnity_Group_updateJoinOptions(Group *g, int freeJoin, int canInvite, int pwd, int canRequest, void *cb)
{
    int x; Result r = { { 0 } };
    if (check(g, 1, NULL, &x, &r)) { g->joinOptions[0] = 1; g->joinOptions[1] = freeJoin; g->joinOptions[2] = canInvite; g->joinOptions[3] = pwd; g->joinOptions[4] = canRequest; }
    fire(cb, &r);
}
API void NimbleUnity_GroupsGenericCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
API void NimbleUnity_Group_fetchDetails(Group *g, void *cb) { int x; Result r = { { 0 } }; check(g, 0, NULL, &x, &r); fire(cb, &r); }
API void NimbleUnity_Group_fetchJoinOptions(Group *g, void *cb) { NimbleUnity_Group_fetchDetails(g, cb); }
API void NimbleUnity_GroupsGroupJoinOptionsCallback_getData(void *id, void **g, int *freeJoin, int *canInvite, int *pwd, int *canRequest, void **e)
{
    Result *r = resultFor(id); Group *gr = r->pointers[0];
    *g = gr; *freeJoin = gr && gr->joinOptions[1]; *canInvite = gr && gr->joinOptions[2]; *pwd = gr && gr->joinOptions[3]; *canRequest = gr && gr->joinOptions[4]; OUTPUT_ERROR(e);
}

/* Messaging service */
API void NimbleUnity_MessagingService_connect(void *cb, void *errId, void *discId)
{
    Result r = { { 0 } }; void **a = calloc(MAX_CHANNELS, sizeof(void *)); int n = 0;
    messagingConnected = 1; messagingErrorCallback = errId; messagingDisconnectedCallback = discId;
    for (int i = 0; i < MAX_CHANNELS; i++)
        if (channels[i].used && channels[i].members[localUser]) a[n++] = &channels[i];
    r.pointers[0] = a; r.numbers[0] = n;
    fire(cb, &r);
    flush();
}
API void NimbleUnity_MessagingConnectCallback_getData(void *id, PointerArray *a, void **e) { Result *r = resultFor(id); a->size = (int)r->numbers[0]; a->pointer = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_MessagingDisconnectedCallback_getData(void *id, int *reason) { *reason = (int)resultFor(id)->numbers[0]; }
API void NimbleUnity_MessagingGenericCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
API void *NimbleUnity_MessagingService_addChatInvitationReceivedListener(void *cb) { addListener(LISTENER_CHAT_INVITATION, cb); flush(); return cb; }
API void *NimbleUnity_MessagingService_addMessageReceivedListener(void *cb) { addListener(LISTENER_MESSAGE_RECEIVED, cb); flush(); return cb; }
API void NimbleUnity_MessagingService_initiateChat(char **ids, void *cb)
{
    int n = countStrings((const char **)ids), userIndexes[MAX_USERS], k = 0;
    if (!messagingConnected) { answer(cb, 5, "messaging not connected"); return; }
    for (int i = 0; i < n; i++)
        if ((userIndexes[k++] = findUser(ids[i])) < 0 || k == MAX_USERS) { answer(cb, 2, "no such user"); return; }
    if (!k) { answer(cb, 3, "nobody to chat with"); return; }
    char name[64]; snprintf(name, sizeof name, "Chat of %s", users[localUser].name);
    Channel *c = newChannel(1, name);
    if (!c) { answer(cb, 7, "no room for more channels"); return; }
    c->members[localUser] = 1;
    for (int i = 0; i < k; i++) c->members[userIndexes[i]] = 1;
    answer(cb, 0, NULL);
    for (int i = 0; i < k; i++)
        if (userIndexes[i] != localUser) event(userIndexes[i], EVENT_CHAT_INVITATION, localUser, 0, c, NULL);
}
API void NimbleUnity_ChatInvitationReceivedCallback_getData(void *id, void **inv)
{
    Result *r = resultFor(id); Channel *c = r->pointers[2];
    char **m = newStringArray(MAX_USERS); int n = 0;
    for (int i = 0; c && i < userCount; i++)
        if (c->members[i]) m[n++] = users[i].id;
    inv[0] = c; inv[1] = r->pointers[0]; inv[2] = m;
}
API void NimbleUnity_MessagingService_sendMessage(Message *m, void *cb)
{
    int x = m && m->kind == 2 ? findUser(m->recipient) : -1;
    if (!messagingConnected) { answer(cb, 5, "messaging not connected"); return; }
    if (x < 0) { answer(cb, 2, "a direct message needs a known recipient"); return; }
    Message *sent = post(NULL, m, localUser);
    answer(cb, 0, NULL);
    event(x, EVENT_MESSAGE, localUser, 0, NULL, sent);
}
API void NimbleUnity_MessageReceivedCallback_getData(void *id, void **m) { *m = resultFor(id)->pointers[3]; }

/* Messaging channels */
static int checkChannelMember(Channel *c, Result *r)
{
    r->pointers[0] = c;
    if (!c || !c->used) { r->errorCode = 2; r->errorReason = "no such channel"; }
    else if (!c->members[localUser]) { r->errorCode = 8; r->errorReason = "not a member of this channel"; }
    return !r->errorCode;
}
API void NimbleUnity_MessagingChannel_leave(Channel *c, void *cb)
{
    Result r = { { 0 } };
    if (checkChannelMember(c, &r)) { Message n = { 1, 4 }; post(c, &n, localUser); c->members[localUser] = 0; if (c->listenerOwner == localUser) c->listener = NULL; }
    fire(cb, &r);
}
API void NimbleUnity_MessagingChannel_subscribe(Channel *c, void *cb, void *listener)
{
    Result r = { { 0 } };
    if (checkChannelMember(c, &r)) { c->listener = listener; c->listenerOwner = localUser; }
    fire(cb, &r);
}
API void NimbleUnity_MessagingChannel_unsubscribe(Channel *c, void *cb)
{
    Result r = { { 0 } };
    if (checkChannelMember(c, &r)) c->listener = NULL;
    fire(cb, &r);
}
API void NimbleUnity_MessagingChannelCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
static void fetchHistory(Channel *c, int count, int64_t before, void *cb)
{
    Result r = { { 0 } };
    Message **out = calloc((count > 0 ? count : 0) + 1, sizeof(Message *));
    if (checkChannelMember(c, &r))
    {
        int end = c->historyCount, n = 0;
        while (end > 0 && before && c->history[end - 1]->timestamp >= before) end--;
        for (int i = end - count > 0 ? end - count : 0; i < end; i++) out[n++] = c->history[i];
    }
    r.pointers[1] = out;
    fire(cb, &r);
}
API void NimbleUnity_MessagingChannel_fetchMessageHistory(Channel *c, int count, void *cb) { fetchHistory(c, count, 0, cb); }
API void NimbleUnity_MessagingChannel_fetchMessageHistoryWithTimestamp(Channel *c, int count, int64_t ts, void *cb) { fetchHistory(c, count, ts, cb); }
API void NimbleUnity_MessagingFetchMessagesCallback_getData(void *id, void **c, void **msgs, void **e) { Result *r = resultFor(id); *c = r->pointers[0]; *msgs = r->pointers[1]; OUTPUT_ERROR(e); }
API void NimbleUnity_MessagingChannel_sendMessage(Channel *c, Message *m, void *cb)
{
    Result r = { { 0 } };
    if (checkChannelMember(c, &r))
    {
        if (!m) { r.errorCode = 3; r.errorReason = "no message"; }
        else r.pointers[1] = post(c, m, localUser);
    }
    if (!r.pointers[1]) r.pointers[1] = m;   /* the bridge reads a message back even when the send fails */
    fire(cb, &r);
}
API void NimbleUnity_MessagingSendMessageCallback_getData(void *id, void **c, void **m, void **e) { Result *r = resultFor(id); *c = r->pointers[0]; *m = r->pointers[1]; OUTPUT_ERROR(e); }
API void NimbleUnity_MessagingMessageReceivedCallback_getData(void *id, void **c, void **m) { Result *r = resultFor(id); *c = r->pointers[0]; *m = r->pointers[1]; }
static void mute(Channel *c, const char *uid, int on, void *cb)
{
    Result r = { { 0 } }; int x = findUser(uid);
    if (checkChannelMember(c, &r) && x < 0) { r.errorCode = 2; r.errorReason = "no such user"; }
    if (!r.errorCode) c->muted[x] = on;
    r.pointers[1] = (void *)uid;
    fire(cb, &r);
}
API void NimbleUnity_MessagingChannel_muteUser(Channel *c, const char *u, void *cb) { mute(c, u, 1, cb); }
API void NimbleUnity_MessagingChannel_unmuteUser(Channel *c, const char *u, void *cb) { mute(c, u, 0, cb); }
API void NimbleUnity_MessagingMuteUserCallback_getData(void *id, void **c, void **u, void **e) { Result *r = resultFor(id); *c = r->pointers[0]; *u = r->pointers[1]; OUTPUT_ERROR(e); }
API void NimbleUnity_MessagingChannel_fetchMembers(Channel *c, void *cb)
{
    Result r = { { 0 } }; char **m = newStringArray(MAX_USERS); int n = 0;
    if (checkChannelMember(c, &r))
        for (int i = 0; i < userCount; i++)
            if (c->members[i]) m[n++] = users[i].id;
    r.pointers[1] = m;
    fire(cb, &r);
    free(m);
}
API void NimbleUnity_MessagingChannelFetchMembersCallback_getData(void *id, void **c, void **m, void **e) { Result *r = resultFor(id); *c = r->pointers[0]; *m = r->pointers[1]; OUTPUT_ERROR(e); }

/* Inbox */
static void fetchInbox(void *cb, int offset, int max)
{
    Result r = { { 0 } }; int n = 0, k = 0;
    InboxMessage *out = calloc(max > 0 ? max : 1, sizeof(InboxMessage));
    for (int i = 0; i < MAX_INBOX_MESSAGES; i++)
    {
        InboxEntry *m = &inbox[i];
        if (!m->used || m->to != localUser) continue;
        if (n++ < offset || k >= max) continue;
        out[k++] = (InboxMessage){ m->id, m->sender, users[m->to].id, m->content, m->type, "1", m->senderName, (unsigned char)m->read };
    }
    r.pointers[0] = out; r.numbers[0] = k; r.numbers[1] = offset + k < n ? offset + k : -1;
    fire(cb, &r);
}
API void NimbleUnity_InboxService_fetchInboxMessages(void *cb, int max) { fetchInbox(cb, 0, max); }
API void NimbleUnity_InboxService_fetchInboxMessagesWithCursor(void *cb, Cursor *c, int max) { fetchInbox(cb, c ? c->offset : 0, max); }
API void NimbleUnity_MessagingFetchInboxCallback_getData(void *id, PointerArray *a, void **cursor, void **e)
{
    Result *r = resultFor(id); Cursor *c = NULL;
    if (r->numbers[1] >= 0 && r->pointers[0]) { c = malloc(sizeof *c); c->offset = (int)r->numbers[1]; }
    a->size = (int)r->numbers[0]; a->pointer = r->pointers[0]; *cursor = c; OUTPUT_ERROR(e);
}
static void updateInboxMessages(char **ids, int del, int read, void *cb)
{
    int idx[MAX_INBOX_MESSAGES], n = countStrings((const char **)ids);
    for (int i = 0; i < n; i++)
    {
        idx[i] = -1;
        for (int k = 0; k < MAX_INBOX_MESSAGES; k++)
            if (inbox[k].used && inbox[k].to == localUser && !strcmp(inbox[k].id, ids[i])) idx[i] = k;
        if (idx[i] < 0) { answer(cb, 2, "no such inbox message"); return; }
    }
    for (int i = 0; i < n; i++)
        if (del) inbox[idx[i]].used = 0; else inbox[idx[i]].read = read;
    answer(cb, 0, NULL);
}
API void NimbleUnity_InboxService_deleteMessages(char **ids, void *cb) { updateInboxMessages(ids, 1, 0, cb); }
API void NimbleUnity_InboxService_updateReadStatus(char **ids, int read, void *cb) { updateInboxMessages(ids, 0, read, cb); }
API void NimbleUnity_MessagingInboxCallback_getData(void *id, void **e) { Result *r = resultFor(id); OUTPUT_ERROR(e); }
static void broadcastAnswer(BroadcastRecord *b, void *cb, int ec, const char *er)
{
    Result r = { { 0 } }; r.errorCode = ec; r.errorReason = er;
    if (b)
    {
        Broadcast *out = calloc(1, sizeof *out);
        *out = (Broadcast){ b->id, b->sender, b->status, { 1, &b->event }, b->created, b->created };
        r.pointers[0] = out; r.numbers[0] = 1;
    }
    fire(cb, &r);
}
API void NimbleUnity_InboxService_sendBroadcastMessage(OutgoingBroadcast o, void *cb)
{
    Group *g = NULL;
    for (int i = 0; i < MAX_GROUPS; i++)
        if (groups[i].used && o.groupId && !strcmp(groups[i].id, o.groupId)) g = &groups[i];
    if (!g || !isMember(g, localUser)) { broadcastAnswer(NULL, cb, g ? 8 : 2, g ? "not a member of this group" : "no such group"); return; }
    if (broadcastCount == MAX_BROADCASTS) { broadcastAnswer(NULL, cb, 7, "no room for more broadcasts"); return; }
    BroadcastRecord *b = &broadcasts[broadcastCount++];
    snprintf(b->id, sizeof b->id, "b%d", broadcastCount); strcpy(b->sender, users[localUser].id); strcpy(b->group, g->id); strcpy(b->status, "SENT");
    b->created = tick(); b->event = (BroadcastEvent){ "SENT", b->created };
    for (int i = 0; i < userCount; i++)
        if (isMember(g, i)) deliver(i, localUser, "BROADCAST", o.messageContent ? o.messageContent : "");
    broadcastAnswer(b, cb, 0, NULL);
}
API void NimbleUnity_InboxService_fetchBroadcast(const char *bid, void *cb)
{
    for (int i = 0; i < broadcastCount; i++)
        if (bid && !strcmp(broadcasts[i].id, bid)) { broadcastAnswer(&broadcasts[i], cb, 0, NULL); return; }
    broadcastAnswer(NULL, cb, 2, "no such broadcast");
}
API void NimbleUnity_MessagingBroadcastCallback_getData(void *id, PointerArray *a, void **e) { Result *r = resultFor(id); a->size = (int)r->numbers[0]; a->pointer = r->pointers[0]; OUTPUT_ERROR(e); }

/* Facebook, Facebook 2 and Google sign-in */
static void facebookLogin(void)
{
    if (facebookSessionOpen) return;
    extern void NimbleBridge_Facebook_refreshSession(const char *, double);
    char t[64]; snprintf(t, sizeof t, "fb.%s", users[localUser].id);
    NimbleBridge_Facebook_refreshSession(t, (double)time(NULL) + 86400);
}
static void answerJson(void *cb, int ec, const char *er, const char *fmt, const char *a, const char *b)
{
    Result r = { { 0 } }; r.errorCode = ec; r.errorReason = er;
    if (!ec) { snprintf(r.text, sizeof r.text, fmt, a, b); r.pointers[0] = r.text; }
    fire(cb, &r);
}
API void NimbleUnity_Facebook_login(char **perms, void *cb) { (void)perms; facebookLogin(); Result r = { { 0 }, { 1 } }; fire(cb, &r); }
API void NimbleUnity_Facebook_sendAppRequest(const char *target, const char *msg, void *cb)
{
    (void)msg;
    Result r = { { 0 }, { facebookSessionOpen && target && *target } };
    if (!r.numbers[0]) { r.errorCode = facebookSessionOpen ? 3 : 5; r.errorReason = facebookSessionOpen ? "no target" : "no open Facebook session"; }
    fire(cb, &r);
}
API void NimbleUnity_FacebookCallback_getData(void *id, int *ok, void **e) { Result *r = resultFor(id); *ok = (int)r->numbers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_FacebookFriendsRequestCallback_getData(void *id, void **friends, void **e) { Result *r = resultFor(id); *friends = r->pointers[0]; OUTPUT_ERROR(e); }
API void *NimbleUnity_Facebook2_addStateChangedListener(void *cb) { addListener(LISTENER_FACEBOOK2_STATE, cb); return cb; }
API void NimbleUnity_Facebook2StateChangedCallback_getData(void *id, int *state) { *state = (int)resultFor(id)->numbers[0]; }
API void NimbleUnity_Facebook2_login(char **perms, void *cb) { (void)perms; facebookLogin(); answerJson(cb, 0, NULL, "{\"accessToken\":\"%s\",\"id\":\"%s\"}", facebookToken, users[localUser].id); }
API void NimbleUnity_Facebook2_requestUserInfo(char **params, void *cb)
{
    (void)params;
    answerJson(cb, facebookSessionOpen ? 0 : 5, "no open Facebook session", "{\"id\":\"%s\",\"name\":\"%s\"}", users[localUser].id, users[localUser].name);
}
API void NimbleUnity_Facebook2_requestFriends(char **params, void *cb)
{
    char list[200] = ""; size_t len = 0;
    (void)params;
    for (int i = 0; i < userCount && len < sizeof list - 40; i++)
        if (relation[localUser][i] == 1) len += snprintf(list + len, sizeof list - len, "%s{\"id\":\"%s\"}", len ? "," : "", users[i].id);
    answerJson(cb, facebookSessionOpen ? 0 : 5, "no open Facebook session", "{\"data\":[%s]%s}", list, "");
}
API void NimbleUnity_Facebook2_sendAppRequest(char **params, const char *msg, void *cb)
{
    (void)params;
    answerJson(cb, facebookSessionOpen ? 0 : 5, "no open Facebook session", "{\"request\":\"%s\",\"message\":\"%s\"}", users[localUser].id, msg ? msg : "");
}
API void NimbleUnity_Facebook2RequestCallback_getData(void *id, void **data, void **e) { Result *r = resultFor(id); *data = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_GoogleService_login(int *apis, int size, char **scopes, void *cb)
{
    (void)apis; (void)scopes;
    googleLoggedIn = 1;
    char n[8]; snprintf(n, sizeof n, "%d", size);
    answerJson(cb, 0, NULL, "{\"id\":\"%s\",\"apis\":%s}", users[localUser].id, n);
}
API void NimbleUnity_GoogleService_fetchAccessToken(void *cb) { answerJson(cb, googleLoggedIn ? 0 : 5, "not signed in to Google", "gp.%s%s", users[localUser].id, ""); }
API void NimbleUnity_GoogleService_getUserInfo(void *cb) { answerJson(cb, googleLoggedIn ? 0 : 5, "not signed in to Google", "{\"id\":\"%s\",\"displayName\":\"%s\"}", users[localUser].id, users[localUser].name); }
API void NimbleUnity_GoogleServiceAccessTokenCallback_getData(void *id, void **data, void **e) { Result *r = resultFor(id); *data = r->pointers[0]; OUTPUT_ERROR(e); }
API void NimbleUnity_GoogleServiceRequestCallback_getData(void *id, void **data, void **e) { Result *r = resultFor(id); *data = r->pointers[0]; OUTPUT_ERROR(e); }
