/* Stand-in for the native platform SDK's C interface (libNimbleCInterface): the NimbleBridge_* functions that
   003's bridge classes import, over a small in-memory state (one local account, a few users, friends, presence,
   groups, chat channels, an inbox). It also holds the state and helpers that libNimblePlugin uses. Not the real SDK. */
#include "nimble.h"

User users[MAX_USERS]; int userCount, localUser;
unsigned char relation[MAX_USERS][MAX_USERS];
Group groups[MAX_GROUPS]; Channel channels[MAX_CHANNELS]; InboxEntry inbox[MAX_INBOX_MESSAGES]; BroadcastRecord broadcasts[MAX_BROADCASTS]; int broadcastCount;
int accountLoggedIn, facebookSessionOpen, googleLoggedIn, autoRefresh = 1, birthdate, friendsConnected, messagingConnected, presenceConnected;
Authenticator authenticators[4] = { { "anonymous", 0 }, { "nucleus", &accountLoggedIn }, { "facebook", &facebookSessionOpen }, { "google", &googleLoggedIn } };
unsigned char presenceSubscribed[MAX_USERS];
char facebookToken[128]; double facebookExpiry; int connectorState[3] = { 1, 1, 1 }; char connectorParameters[3][3][64];
void *messagingErrorCallback, *messagingDisconnectedCallback, *conductor[3]; int conductorKind = -1;
void *listeners[LISTENER_KIND_COUNT][8];
void (*dispatch)(void *id);

typedef struct { int to, kind, from, type; Channel *channel; Message *message; } QueuedEvent;
static QueuedEvent eventQueue[256]; static int eventCount;
static struct { void *id; Result *r; } callbackStack[32]; static int callbackDepth;
static int idSequence;

char *copyString(const char *s) { return s ? strdup(s) : NULL; }
int64_t tick(void) { static int64_t t; int64_t n = (int64_t)time(NULL) * 1000; t = n > t ? n : t + 1; return t; }
int findUser(const char *id)
{
    for (int i = 0; id && i < userCount; i++)
        if (!strcmp(users[i].id, id)) return i;
    return -1;
}
int countStrings(const char **ids) { int n = 0; while (ids && ids[n]) n++; return n; }
Error *makeError(int code, const char *reason)
{
    Error *e = calloc(1, sizeof(Error));
    e->code = code; strcpy(e->domain, "NimbleStandIn"); snprintf(e->reason, sizeof e->reason, "%s", reason);
    return e;
}
void *errorOf(Result *r) { return r->errorCode ? makeError(r->errorCode, r->errorReason) : NULL; }
void fire(void *id, Result *r)
{
    if (!dispatch || !id) return;
    callbackStack[callbackDepth].id = id; callbackStack[callbackDepth++].r = r;
    dispatch(id);
    callbackDepth--;
}
Result *resultFor(void *id)
{
    static Result none;
    for (int i = callbackDepth - 1; i >= 0; i--)
        if (callbackStack[i].id == id) return callbackStack[i].r;
    memset(&none, 0, sizeof none); none.errorCode = 1; none.errorReason = "no result pending for this callback";
    return &none;
}
void answer(void *id, int ec, const char *er) { Result r = { 0 }; r.errorCode = ec; r.errorReason = er; fire(id, &r); }
void addListener(int kind, void *id)
{
    for (int i = 0; i < 8; i++)
        if (!listeners[kind][i]) { listeners[kind][i] = id; return; }
}
void removeListener(int kind, void *id)
{
    for (int i = 0; i < 8; i++)
        if (listeners[kind][i] == id) listeners[kind][i] = NULL;
}
void fireListeners(int kind, Result *r)
{
    for (int i = 0; i < 8; i++)
        if (listeners[kind][i]) fire(listeners[kind][i], r);
}
void event(int to, int kind, int from, int type, Channel *ch, Message *m)
{
    if (eventCount < 256) eventQueue[eventCount++] = (QueuedEvent){ to, kind, from, type, ch, m };
    flush();
}
void flush(void)
{
    static const int listenerOfEvent[] = { LISTENER_FRIENDS_NOTIFICATION, LISTENER_CHAT_INVITATION, LISTENER_MESSAGE_RECEIVED };
    for (int i = 0; i < eventCount; i++)
    {
        QueuedEvent e = eventQueue[i];
        int k = listenerOfEvent[e.kind], ready = e.to == localUser && (e.kind == EVENT_FRIEND ? friendsConnected : messagingConnected), any = 0;
        for (int j = 0; j < 8; j++) any |= listeners[k][j] != NULL;
        if (!ready || !any) continue;
        memmove(eventQueue + i, eventQueue + i + 1, (--eventCount - i) * sizeof(QueuedEvent)); i--;
        Result r = { { users[e.from].id, users[e.from].name, e.channel, e.message }, { e.type, e.from } };
        fireListeners(k, &r);
    }
}
void fillPersona(Persona *p, User *u, int dup)
{
    #define MAYBE_COPY(x) (dup ? copyString(x) : (char *)(x))
    char date[24]; snprintf(date, sizeof date, "%lld", (long long)u->created);
    p->personaId = MAYBE_COPY(u->id); p->pidId = MAYBE_COPY(u->id); p->name = MAYBE_COPY(u->name); p->displayName = MAYBE_COPY(u->name);
    p->namespaceName = MAYBE_COPY("cem_ea_id"); p->isVisible = 1; p->status = MAYBE_COPY("ACTIVE"); p->statusReasonCode = MAYBE_COPY("");
    p->privacyLevel = MAYBE_COPY("FRIENDS"); p->dateCreated = copyString(date); p->lastAuthenticated = copyString(u == &users[localUser] ? date : "");
    #undef MAYBE_COPY
}
char **newStringArray(int n) { return calloc(n + 1, sizeof(char *)); }
Map *newMap(int cap) { Map *m = calloc(1, sizeof *m); m->keys = newStringArray(cap); m->values = newStringArray(cap); return m; }
void mapPut(Map *m, char *k, char *v) { m->keys[m->length] = k; m->values[m->length++] = v; }
/* Whether authenticator i is listed: all are, or (loggedOnly) those logged in; anonymous always is. */
static int authenticatorListed(int i, int loggedOnly) { return !loggedOnly || !authenticators[i].loggedIn || *authenticators[i].loggedIn; }
char **authenticatorIds(int loggedOnly)
{
    char **a = newStringArray(4); int n = 0;
    for (int i = 0; i < 4; i++)
        if (authenticatorListed(i, loggedOnly)) a[n++] = authenticators[i].id;
    return a;
}
int isMember(Group *g, int x) { return g->roleOf[x] == 1 || g->roleOf[x] == 2; }
Message *newMessage(int kind, const char *text)
{
    Message *m = calloc(1, sizeof(Message));
    m->kind = kind; m->text = copyString(text); snprintf(m->id, sizeof m->id, "m%d", ++idSequence); m->timestamp = tick();
    return m;
}
Message *post(Channel *c, Message *src, int author)
{
    Message *m = newMessage(src->kind, src->text);
    m->notificationType = src->notificationType; m->recipient = copyString(src->recipient); m->customType = copyString(src->customType); m->payload = copyString(src->payload);
    strcpy(m->author, users[author].id); strcpy(m->authorName, users[author].name);
    if (c)
    {
        if (c->historyCount == MAX_CHANNEL_HISTORY) memmove(c->history, c->history + 1, (--c->historyCount) * sizeof(Message *));
        c->history[c->historyCount++] = m;
        Result r = { { c, m } };
        if (c->listener && !c->muted[author]) fire(c->listener, &r);
    }
    return m;
}
Channel *newChannel(int type, const char *name)
{
    for (int i = 0; i < MAX_CHANNELS; i++)
        if (!channels[i].used)
        {
            Channel *c = &channels[i]; memset(c, 0, sizeof *c);
            c->used = 1; c->type = type; snprintf(c->id, sizeof c->id, "c%d", ++idSequence); snprintf(c->name, sizeof c->name, "%s", name);
            return c;
        }
    return NULL;
}
void deliver(int to, int from, const char *type, const char *content)
{
    for (int i = 0; i < MAX_INBOX_MESSAGES; i++)
        if (!inbox[i].used)
        {
            InboxEntry *m = &inbox[i]; memset(m, 0, sizeof *m);
            m->used = 1; m->to = to; snprintf(m->id, sizeof m->id, "i%d", ++idSequence);
            strcpy(m->sender, from < 0 ? "system" : users[from].id); strcpy(m->senderName, from < 0 ? "System" : users[from].name);
            snprintf(m->content, sizeof m->content, "%s", content); snprintf(m->type, sizeof m->type, "%s", type);
            return;
        }
}
/* op: 0 invite, 1 accept, 2 decline, 3 cancel invite, 4 delete friend, 5 block, 6 unblock */
int friendAction(int op, const char *uid, const char **er)
{
    int x = findUser(uid); char text[128];
    if (x < 0 || x == localUser) { *er = x < 0 ? "no such user" : "that is you"; return 2; }
    unsigned char *mine = &relation[localUser][x], *theirs = &relation[x][localUser];
    switch (op)
    {
    case 0:
        if (*mine == 1) { *er = "already friends"; return 3; }
        if (*mine == 2) { *er = "invitation already sent"; return 3; }
        if (*mine == 3 || *theirs == 3) { *er = "user is blocked"; return 4; }
        *mine = 2; snprintf(text, sizeof text, "%s wants to be your friend", users[localUser].name);
        deliver(x, localUser, "FRIEND_INVITE", text); event(x, EVENT_FRIEND, localUser, 0, NULL, NULL);
        return 0;
    case 1: case 2:
        if (*theirs != 2) { *er = "no invitation from this user"; return 3; }
        *theirs = op == 1 ? 1 : 0; if (op == 1) *mine = 1;
        event(x, EVENT_FRIEND, localUser, op, NULL, NULL);
        return 0;
    case 3:
        if (*mine != 2) { *er = "no invitation to this user"; return 3; }
        *mine = 0; return 0;
    case 4:
        if (*mine != 1) { *er = "not a friend"; return 3; }
        *mine = *theirs = 0; event(x, EVENT_FRIEND, localUser, 3, NULL, NULL);
        return 0;
    case 5:
        *mine = 3; if (*theirs != 3) *theirs = 0; return 0;
    default:
        if (*mine != 3) { *er = "user is not blocked"; return 3; }
        *mine = 0; return 0;
    }
}
void switchUser(int u)
{
    int changed = u != localUser;
    localUser = u;
    Result r = { { 0 }, { 3, 0, changed } };
    fireListeners(LISTENER_NEXUS_STATUS, &r);
    flush();
}

static void addUser(const char *id, const char *name, const char *email, const char *status)
{
    User *u = &users[userCount++];
    strcpy(u->id, id); strcpy(u->name, name); strcpy(u->email, email); strcpy(u->status, status); u->created = tick();
}
__attribute__((constructor)) static void init(void)
{
    addUser("100000000001", "Player100000000001", "player@local.invalid", "offline");
    addUser("100000000002", "Alice", "alice@local.invalid", "online");
    addUser("100000000003", "Bob", "bob@local.invalid", "away");
    addUser("100000000004", "Carol", "carol@local.invalid", "offline");
    addUser("100000000005", "Dave", "dave@local.invalid", "online");
    const char *er;
    localUser = 1; friendAction(0, "100000000001", &er);   /* Alice has invited the local player */
    localUser = 0; deliver(0, -1, "WELCOME", "Welcome! Set your display name and add friends.");
}

/* Errors, authenticators and resolvers as the managed core (NimbleBridgeCore.cs) reads and releases them */
API int NimbleBridge_Error_getCode(Error *e) { return e ? e->code : 0; }
API char *NimbleBridge_Error_getDomain(Error *e) { return copyString(e ? e->domain : ""); }
API char *NimbleBridge_Error_getReason(Error *e) { return copyString(e ? e->reason : ""); }
API void NimbleBridge_Error_dispose(Error *e) { free(e); }
API void NimbleBridge_IdentityAuthenticator_deleteAuthenticatorArray(void *a) { free(a); }
API void NimbleBridge_IdentityAuthenticator_dispose(Authenticator *a) { (void)a; }
API void NimbleBridge_GenericLoginResolver_dispose(Resolver *r) { (void)r; }
API void NimbleBridge_GenericLogoutResolver_dispose(Resolver *r) { (void)r; }

/* Identity */
static void **authArray(int loggedOnly)
{
    void **a = calloc(5, sizeof(void *)); int n = 0;
    for (int i = 0; i < 4; i++)
        if (authenticatorListed(i, loggedOnly)) a[n++] = &authenticators[i];
    return a;
}
API void *NimbleBridge_Identity_getAuthenticators(void) { return authArray(0); }
API void *NimbleBridge_Identity_getLoggedInAuthenticators(void) { return authArray(1); }
API Authenticator *NimbleBridge_Identity_getAuthenticatorById(const char *id)
{
    for (int i = 0; id && i < 4; i++)
        if (!strcmp(authenticators[i].id, id)) return &authenticators[i];
    return NULL;
}
API int NimbleBridge_Identity_getState(void) { return 0; }
API int NimbleBridge_Identity_getAutoRefreshFlag(void) { return autoRefresh; }
API void NimbleBridge_Identity_setAutoRefreshFlag(int on) { autoRefresh = on; }
API Map *NimbleBridge_Identity_getPidMap(void)
{
    char **ids = authenticatorIds(1); Map *m = newMap(4);
    for (int i = 0; ids[i]; i++) mapPut(m, ids[i], users[localUser].id);
    free(ids);
    return m;
}
API void *NimbleBridge_IdentityLoginParams_LoginParams(void) { return calloc(1, 8); }
API void *NimbleBridge_IdentityLoginParams_LoginParamsFacebookAccessToken(const char *t, double exp) { (void)t; (void)exp; return calloc(1, 8); }
API void *NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect(void) { return calloc(1, 8); }
API void *NimbleBridge_IdentityLoginParams_LoginParamsFacebookConnect_permissions(char **p) { (void)p; return calloc(1, 8); }
API void *NimbleBridge_IdentityLoginParams_LoginParamsOriginAuthCode(const char *c) { (void)c; return calloc(1, 8); }
API void *NimbleBridge_IdentityLoginParams_LoginParamsOriginCredential(const char *u, const char *p) { (void)u; (void)p; return calloc(1, 8); }
API void NimbleBridge_IdentityLoginParams_dispose(void *p) { free(p); }
API char **NimbleBridge_MigrationLoginResolver_getLoggedInAuthenticatorIds(Resolver *r) { (void)r; return authenticatorIds(1); }
API const char *NimbleBridge_MigrationLoginResolver_getLoggingInAuthenticatorId(Resolver *r) { return r ? r->authenticatorId : ""; }
API void NimbleBridge_MigrationLoginResolver_ignore(Resolver *r) { (void)r; }
API void NimbleBridge_MigrationLoginResolver_dispose(Resolver *r) { (void)r; }
API char **NimbleBridge_MigrationLogoutResolver_getStillLoggedInAuthenticatorIds(Resolver *r) { (void)r; return authenticatorIds(1); }
API const char *NimbleBridge_MigrationLogoutResolver_getLoggingOutAuthenticatorId(Resolver *r) { return r ? r->authenticatorId : ""; }
API void NimbleBridge_MigrationLogoutResolver_resolve(Resolver *r, const char *main) { if (r && main) snprintf(r->otherAuthenticatorId, sizeof r->otherAuthenticatorId, "%s", main); }
API void NimbleBridge_MigrationLogoutResolver_dispose(Resolver *r) { (void)r; }
API const char *NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId(Resolver *r) { return r ? r->authenticatorId : ""; }
API const char *NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId(Resolver *r) { return r ? r->otherAuthenticatorId : ""; }
API void NimbleBridge_PendingMigrationResolver_dispose(Resolver *r) { (void)r; }
API int NimbleBridge_AgeCompliance_getBirthdate(void) { return birthdate; }
API void NimbleBridge_AgeCompliance_setBirthdate(int b) { birthdate = b; }
API int NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(int b)
{
    time_t t = b; struct tm born, now; time_t n = time(NULL);
    gmtime_r(&t, &born); gmtime_r(&n, &now);
    int age = now.tm_year - born.tm_year - (now.tm_yday < born.tm_yday);
    return age >= 13;
}

/* Nexus (account, persona, display name) */
API StatusInfo NimbleBridge_NexusService_getStatusInfo(void) { return (StatusInfo){ 3, 0, 0, NULL }; }
API char **NimbleBridge_NexusService_getLoggedInAuthenticators(void) { return authenticatorIds(1); }
API char *NimbleBridge_NexusService_getAccessToken(void)
{
    char t[64]; snprintf(t, sizeof t, "at.%s.%s", users[localUser].id, accountLoggedIn ? "nucleus" : "anonymous");
    return copyString(t);
}
API Persona NimbleBridge_NexusService_getPersona(void) { Persona p; fillPersona(&p, &users[localUser], 1); return p; }
API char *NimbleBridge_NexusService_getDisplayName(void) { return copyString(users[localUser].name); }
API void NimbleBridge_NexusService_deletePersonaArray(void *p) { free(p); }
API void NimbleBridge_NexusService_removeStatusUpdateListener(void *l) { removeListener(LISTENER_NEXUS_STATUS, l); }
API void NimbleBridge_NexusPersonaArray_Dispose(PointerArray a) { free(a.pointer); }
API char **NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(void *r) { (void)r; return newStringArray(0); }
API void NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(void *r) { (void)r; }
API void NimbleBridge_NexusPersonaConflictResolver_resolveConflict(void *r, const char *id) { (void)r; (void)id; }
API void NimbleBridge_NexusPersonaConflictResolver_dispose(void *r) { (void)r; }
API int NimbleBridge_NexusEAAccount_getState(void) { return accountLoggedIn ? 0 : 1; }
API void NimbleBridge_NexusEAAccount_logout(void)
{
    if (!accountLoggedIn) return;
    accountLoggedIn = 0;
    Resolver *r = calloc(1, sizeof *r); strcpy(r->authenticatorId, "nucleus");
    Result res = { { r } };
    if (conductorKind >= 0) fire(conductor[1], &res);
    switchUser(0);
}

/* Friends: users, the per-provider friends list and its refresh */
API char *NimbleBridge_FriendsUser_getUserId(FriendsUser *f) { return copyString(f->user->id); }
API char *NimbleBridge_FriendsUser_getDisplayName(FriendsUser *f) { return copyString(f->withNames ? f->user->name : ""); }
API void NimbleBridge_FriendsUser_dispose(FriendsUser *f) { free(f); }
API char *NimbleBridge_User_getDisplayName(User *u) { return copyString(u->name); }
API char *NimbleBridge_User_getAuthenticatorId(User *u) { (void)u; return copyString("nucleus"); }
API char *NimbleBridge_User_getUserId(User *u) { return copyString(u->id); }
API char *NimbleBridge_User_getPid(User *u) { return copyString(u->id); }
API char *NimbleBridge_User_getPersonaId(User *u) { return copyString(u->id); }
API char *NimbleBridge_User_getImageUrl(User *u) { (void)u; return copyString(""); }
API int NimbleBridge_User_getPlayedCurrentGame(User *u) { (void)u; return 1; }
API double NimbleBridge_User_getRefreshTimestamp(User *u) { return u->created / 1000.0; }
API Map *NimbleBridge_User_getExtraInfo(User *u)
{
    Map *m = newMap(2); mapPut(m, "email", u->email); mapPut(m, "status", u->status);
    return m;
}
API void NimbleBridge_User_dispose(User *u) { (void)u; }
API void NimbleBridge_OriginFriendsService_deleteUserArray(void *a) { free(a); }
static char **friendIds(void)
{
    char **a = newStringArray(MAX_USERS); int n = 0;
    for (int i = 0; i < userCount; i++)
        if (relation[localUser][i] == 1) a[n++] = users[i].id;
    return a;
}
API void *NimbleBridge_Friends_getFriendsList(const char *auth, int playedOnly) { (void)playedOnly; return auth ? (void *)&users[0] : NULL; }
API int NimbleBridge_FriendsList_isNull(void *fl) { return fl == NULL; }
API char **NimbleBridge_FriendsList_getFriends(void *fl) { (void)fl; return friendIds(); }
API User *NimbleBridge_FriendsList_getFriendProfile(void *fl, const char *id) { int x = findUser(id); (void)fl; return x >= 0 && relation[localUser][x] == 1 ? &users[x] : NULL; }
API int NimbleBridge_FriendsList_getTotalFriendCount(void *fl) { char **a = friendIds(); int n = countStrings((const char **)a); (void)fl; free(a); return n; }
API int NimbleBridge_FriendsList_getRefreshPageSize(void *fl) { (void)fl; return 20; }
API void NimbleBridge_FriendsList_deleteStringArray(void *a) { free(a); }
API void NimbleBridge_FriendsList_deleteUserArray(void *a) { free(a); }
API void NimbleBridge_FriendsList_dispose(void *fl) { (void)fl; }
static Scope *scope(int kind, int start, int size, char **ids)
{
    Scope *s = calloc(1, sizeof *s); int n = countStrings((const char **)ids);
    s->kind = kind; s->start = start; s->size = size; s->ids = newStringArray(n);
    for (int i = 0; i < n; i++) s->ids[i] = copyString(ids[i]);
    return s;
}
static char **copyIds(char **ids) { int n = countStrings((const char **)ids); char **a = newStringArray(n); memcpy(a, ids, n * sizeof(char *)); return a; }
API Scope *NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo(void) { return scope(0, 0, 20, NULL); }
API Scope *NimbleBridge_FriendsRefreshBasicInfo_FriendsRefreshBasicInfo_Range(int start, int size) { return scope(0, start, size, NULL); }
API Scope *NimbleBridge_FriendsRefreshIdentityInfo_FriendsRefreshIdentityInfo(char **ids) { return scope(1, 0, 0, ids); }
API Scope *NimbleBridge_FriendsRefreshImageUrl_FriendsRefreshImageUrl(char **ids) { return scope(2, 0, 0, ids); }
API char **NimbleBridge_FriendsRefreshIdentityInfo_getTargetedFriendIds(Scope *s) { return copyIds(s->ids); }
API char **NimbleBridge_FriendsRefreshImageUrl_getTargetedFriendIds(Scope *s) { return copyIds(s->ids); }
API int NimbleBridge_FriendsRefreshBasicInfo_getNextPage(Scope *s)
{
    s->start += s->size;
    return s->start < NimbleBridge_FriendsList_getTotalFriendCount(NULL);
}
API int NimbleBridge_FriendsRefreshBasicInfo_getRange(Scope *s) { return s->size; }
API int NimbleBridge_FriendsRefreshBasicInfo_getStartIndex(Scope *s) { return s->start; }
API void NimbleBridge_FriendsRefreshScope_dispose(Scope *s) { (void)s; }
API int NimbleBridge_FriendsRefreshResult_isSuccess(RefreshResult *r) { return r->success; }
API Error *NimbleBridge_FriendsRefreshResult_getError(RefreshResult *r) { return r->success ? NULL : makeError(2, "some friends are unknown"); }
API char **NimbleBridge_FriendsRefreshResult_getUpdatedFriends(RefreshResult *r) { return copyIds(r->ids); }
API void NimbleBridge_FriendsRefreshResult_dispose(RefreshResult *r) { (void)r; }
API int NimbleBridge_FriendsRangeRefreshResult_getRefreshStartIndex(RefreshResult *r) { return r->start; }
API int NimbleBridge_FriendsRangeRefreshResult_getRefreshSize(RefreshResult *r) { return r->size; }
API int NimbleBridge_FriendsRangeRefreshResult_getTotalFriendCount(RefreshResult *r) { return r->total; }
API int NimbleBridge_FriendsRangeRefreshResult_isFriendListEndInRefresh(RefreshResult *r) { return r->reachedEnd; }
API void NimbleBridge_FriendsNotificationService_disconnect(void)
{
    friendsConnected = 0;
    Result r = { { 0 }, { 0 } };
    fireListeners(LISTENER_FRIENDS_DISCONNECTED, &r);
}
API void NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener(void *l) { removeListener(LISTENER_FRIENDS_NOTIFICATION, l); }
API void NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener(void *l) { removeListener(LISTENER_FRIENDS_DISCONNECTED, l); }

/* Presence */
static void presenceOf(int x) { Result r = { { users[x].id, users[x].status } }; if (presenceSubscribed[x]) fireListeners(LISTENER_PRESENCE_UPDATED, &r); }
API Error *NimbleBridge_PresenceService_updateStatus(const char *status)
{
    if (!presenceConnected) return makeError(5, "presence service not connected");
    snprintf(users[localUser].status, sizeof users[localUser].status, "%s", status ? status : "");
    presenceOf(localUser);
    return NULL;
}
static Error *subscribe(char **ids, int on)
{
    if (!presenceConnected) return makeError(5, "presence service not connected");
    Error *e = NULL;
    for (int i = 0; ids && ids[i]; i++)
    {
        int x = findUser(ids[i]);
        if (x < 0)
        {
            Result r = { { 0, (void *)ids[i] }, { 0 }, 2, "no such persona" };
            fireListeners(LISTENER_PRESENCE_ERROR, &r);
            if (!e) e = makeError(2, "no such persona");
            continue;
        }
        presenceSubscribed[x] = on;
        if (on) presenceOf(x);
    }
    return e;
}
API Error *NimbleBridge_PresenceService_subscribe(char **ids) { return subscribe(ids, 1); }
API Error *NimbleBridge_PresenceService_unsubscribe(char **ids) { return subscribe(ids, 0); }
API void NimbleBridge_PresenceService_disconnect(void) { presenceConnected = 0; }
API void NimbleBridge_PresenceService_removePresenceUpdatedListener(void *l) { removeListener(LISTENER_PRESENCE_UPDATED, l); }
API void NimbleBridge_PresenceService_removePresenceErrorListener(void *l) { removeListener(LISTENER_PRESENCE_ERROR, l); }

/* Groups */
static const char *roleNames[] = { "", "member", "owner", "invited", "requested", "banned" };
typedef struct { char *maxICanBan, *maxICanKick, *maxICanPromote, *maxICanDemote, *name; char **activities; int obsoleted; } Role;
typedef struct { int64_t creator, dateCreated, size, lastAccessDate; char *groupTypeId; Map *attributes; PointerArray roles;
                 unsigned char hasOverridenJoinOptions, isFreeJoin, canInviteToJoin, isPasswordProtected, canUserRequestMembership; char *shortName, *hashedPassword, *inviteURLKey, *password; } Details;
static char *ownerActivities[] = { "invite", "kick", "ban", "promote", "demote", "setAttribute", NULL }, *memberActivities[] = { "chat", "leave", NULL };
static Role roles[] = { { "member", "member", "member", "member", "owner", ownerActivities, 0 }, { "", "", "", "", "member", memberActivities, 0 } };
API char *NimbleBridge_Group_getGroupId(Group *g) { return copyString(g->id); }
API char *NimbleBridge_Group_getGroupName(Group *g) { return copyString(g->name); }
API char *NimbleBridge_Group_getRole(Group *g) { return copyString(roleNames[g->roleOf[localUser]]); }
API void NimbleBridge_GroupsGroup_Dispose(Group *g) { (void)g; }
API void NimbleBridge_GroupsGroupUserArray_Dispose(PointerArray a) { free(a.pointer); }
API Details NimbleBridge_DetailedGroup_getDetails(Group *g)
{
    Details d = { 0 }; char hash[24]; unsigned long h = 5381; int size = 0;
    for (const char *c = g->password; *c; c++) h = h * 33 + (unsigned char)*c;
    for (int i = 0; i < userCount; i++) size += isMember(g, i);
    snprintf(hash, sizeof hash, "%lx", *g->password ? h : 0);
    d.creator = atoll(users[g->creator].id); d.dateCreated = g->created; d.size = size; d.lastAccessDate = g->lastAccess;
    d.groupTypeId = copyString(g->type); d.attributes = newMap(g->attributeCount);
    for (int i = 0; i < g->attributeCount; i++) mapPut(d.attributes, g->attributes[i][0], g->attributes[i][1]);
    d.roles = (PointerArray){ 2, roles };
    d.hasOverridenJoinOptions = g->joinOptions[0]; d.isFreeJoin = g->joinOptions[1]; d.canInviteToJoin = g->joinOptions[2]; d.isPasswordProtected = g->joinOptions[3]; d.canUserRequestMembership = g->joinOptions[4];
    d.shortName = copyString(g->shortName); d.hashedPassword = copyString(hash); d.inviteURLKey = copyString(g->inviteKey);
    d.password = copyString(g->roleOf[localUser] == 2 ? g->password : "");
    return d;
}

/* Messaging: channels and messages */
API char *NimbleBridge_MessagingChannel_getId(Channel *c) { return copyString(c->id); }
API char *NimbleBridge_MessagingChannel_getName(Channel *c) { return copyString(c->name); }
API int NimbleBridge_MessagingChannel_getType(Channel *c) { return c->type; }
API char **NimbleBridge_MessagingChannel_getMutedUsers(Channel *c)
{
    char **a = newStringArray(MAX_USERS); int n = 0;
    for (int i = 0; i < userCount; i++)
        if (c->muted[i]) a[n++] = users[i].id;
    return a;
}
API void NimbleBridge_MessagingChannel_dispose(Channel *c) { (void)c; }
API void NimbleBridge_MessagingChannelArray_Dispose(PointerArray a) { free(a.pointer); }
API void NimbleBridge_MessagingMessageArray_Dispose(void *a) { free(a); }
API void NimbleBridge_MessagingMessage_Dispose(Message *m) { (void)m; }
API int NimbleBridge_MessagingMessage_getType(Message *m) { return m->kind; }
API char *NimbleBridge_MessagingMessage_getMessageId(Message *m) { return copyString(m->id); }
API char *NimbleBridge_MessagingMessage_getAuthorUserId(Message *m) { return copyString(m->author); }
API char *NimbleBridge_MessagingMessage_getAuthorDisplayName(Message *m) { return copyString(m->authorName); }
API int64_t NimbleBridge_MessagingMessage_getTimestamp(Message *m) { return m->timestamp; }
API Message *NimbleBridge_ChatMessage_ChatMessage(const char *text) { return newMessage(0, text); }
API char *NimbleBridge_ChatMessage_getText(Message *m) { return copyString(m->text ? m->text : ""); }
API void NimbleBridge_ChatMessage_setText(Message *m, const char *text) { free(m->text); m->text = copyString(text); }
API int NimbleBridge_ChatMessage_isChatMessage(Message *m) { return m->kind == 0; }
API int NimbleBridge_NotificationMessage_isNotificationMessage(Message *m) { return m->kind == 1; }
API int NimbleBridge_NotificationMessage_getNotificationType(Message *m) { return m->notificationType; }
API int NimbleBridge_CustomMessage_isCustomMessage(Message *m) { return m->kind == 2; }
API Message *NimbleBridge_CustomMessage_CustomMessage(const char *to, const char *type, const char *payload)
{
    Message *m = newMessage(2, NULL);
    m->recipient = copyString(to); m->customType = copyString(type); m->payload = copyString(payload);
    return m;
}
API char *NimbleBridge_CustomMessage_getRecipientUserId(Message *m) { return copyString(m->recipient ? m->recipient : ""); }
API char *NimbleBridge_CustomMessage_getCustomType(Message *m) { return copyString(m->customType ? m->customType : ""); }
API char *NimbleBridge_CustomMessage_getPayload(Message *m) { return copyString(m->payload ? m->payload : ""); }
API void NimbleBridge_MessagingService_disconnect(void)
{
    if (!messagingConnected) return;
    messagingConnected = 0;
    Result r = { { 0 }, { 0 } };
    fire(messagingDisconnectedCallback, &r);
}
API void NimbleBridge_MessagingService_removeChatInvitationReceivedListener(void *l) { removeListener(LISTENER_CHAT_INVITATION, l); }
API void NimbleBridge_MessagingService_removeMessageReceivedListener(void *l) { removeListener(LISTENER_MESSAGE_RECEIVED, l); }

/* Inbox */
API char *NimbleBridge_MessagingInboxCursor_getValue(Cursor *c) { char v[16]; snprintf(v, sizeof v, "%d", c->offset); return copyString(v); }
API Cursor *NimbleBridge_MessagingInboxCursor_clone(Cursor *c) { Cursor *n = malloc(sizeof *n); *n = *c; return n; }
API void NimbleBridge_MessagingInboxCursor_Dispose(Cursor *c) { free(c); }
API void NimbleBridge_MessagingInboxMessageArray_Dispose(PointerArray a) { free(a.pointer); }
API void NimbleBridge_MessagingBroadcastMessageArray_Dispose(PointerArray a) { free(a.pointer); }

/* Facebook, Google and Game Center connections */
API int NimbleBridge_Facebook_hasOpenSession(void) { return facebookSessionOpen; }
API double NimbleBridge_Facebook_getExpirationDate(void) { return facebookSessionOpen ? facebookExpiry : 0; }
API char *NimbleBridge_Facebook_getAccessToken(void) { return copyString(facebookSessionOpen ? facebookToken : ""); }
API char *NimbleBridge_Facebook_getApplicationId(void) { return copyString("standin-app"); }
API void NimbleBridge_Facebook_logout(void)
{
    if (!facebookSessionOpen) return;
    facebookSessionOpen = 0; facebookToken[0] = 0;
    Result r = { { 0 }, { 1 } };
    fireListeners(LISTENER_FACEBOOK2_STATE, &r);
}
API void NimbleBridge_Facebook_refreshSession(const char *token, double exp)
{
    snprintf(facebookToken, sizeof facebookToken, "%s", token ? token : ""); facebookExpiry = exp;
    if (!facebookSessionOpen && *facebookToken) { facebookSessionOpen = 1; Result r = { { 0 }, { 0 } }; fireListeners(LISTENER_FACEBOOK2_STATE, &r); }
}
API int NimbleBridge_Facebook2_getState(void) { return facebookSessionOpen ? 0 : 1; }
API char *NimbleBridge_Facebook2_getAccessToken(void) { return NimbleBridge_Facebook_getAccessToken(); }
API void NimbleBridge_Facebook2_logout(void) { NimbleBridge_Facebook_logout(); }
API void NimbleBridge_Facebook2_removeStateChangedListener(void *l) { removeListener(LISTENER_FACEBOOK2_STATE, l); }
API int NimbleBridge_GoogleService_getState(void) { return googleLoggedIn ? 0 : 1; }
API void NimbleBridge_GoogleService_logout(void) { googleLoggedIn = 0; }
static void connectService(int k, const char *a, const char *b, const char *c)
{
    connectorState[k] = 0;
    snprintf(connectorParameters[k][0], 64, "%s", a ? a : ""); snprintf(connectorParameters[k][1], 64, "%s", b ? b : ""); snprintf(connectorParameters[k][2], 64, "%s", c ? c : "");
}
static Map *connectorParametersOf(int k)
{
    static char *keys[] = { "token", "registrationSource", "authenticationSource" };
    Map *m = newMap(3);
    for (int i = 0; !connectorState[k] && i < 3; i++) mapPut(m, keys[i], connectorParameters[k][i]);
    return m;
}
API void NimbleBridge_FacebookConnect(const char *t, const char *r, const char *a) { connectService(0, t, r, a); }
API void NimbleBridge_FacebookDisconnect(void) { connectorState[0] = 1; }
API int NimbleBridge_FacebookGetState(void) { return connectorState[0]; }
API Map *NimbleBridge_FacebookGetParameters(void) { return connectorParametersOf(0); }
API void NimbleBridge_GoogleServicesConnect(const char *t, const char *r, const char *a) { connectService(1, t, r, a); }
API void NimbleBridge_GoogleServicesDisconnect(void) { connectorState[1] = 1; }
API int NimbleBridge_GoogleServicesGetState(void) { return connectorState[1]; }
API Map *NimbleBridge_GoogleServicesGetParameters(void) { return connectorParametersOf(1); }
API void NimbleBridge_GameCenterConnect(const char *pid, const char *salt, const char *sig, const char *ts, const char *url, const char *r, const char *a)
{
    (void)salt; (void)sig; (void)ts; (void)url;
    connectService(2, pid, r, a);
}
API void NimbleBridge_GameCenterDisconnect(void) { connectorState[2] = 1; }
API int NimbleBridge_GameCenterGetState(void) { return connectorState[2]; }
API Map *NimbleBridge_GameCenterGetParameters(void) { return connectorParametersOf(2); }
