/* Stand-in for the native platform SDK's C interface (libNimbleCInterface): the NimbleBridge_* functions that
   003's bridge classes import, over a small in-memory state (one local account, a few users, friends, presence,
   groups, chat channels, an inbox). It also holds the state and helpers that libNimblePlugin uses. Not the real SDK. */
#include "nimble.h"

User users[MU]; int nusers, me;
unsigned char rel[MU][MU];
Group groups[MG]; Chan chans[MC]; Inbox inbox[MI]; Bc bcs[MB]; int nbcs;
int eaLogged, fbOpen, googleLogged, autoRefresh = 1, birthdate, connF, connM, connP;
Auth auths[4] = { { "anonymous", 0 }, { "nucleus", &eaLogged }, { "facebook", &fbOpen }, { "google", &googleLogged } };
unsigned char presSub[MU];
char fbToken[128]; double fbExpiry; int connector[3] = { 1, 1, 1 }; char connParams[3][3][64];
void *msgErrId, *msgDiscId, *conductor[3]; int conductorKind = -1;
void *lst[LK][8];
void (*dispatch)(void *id);

typedef struct { int to, kind, from, type; Chan *ch; Msg *m; } Ev;
static Ev evq[256]; static int nev;
static struct { void *id; Result *r; } stk[32]; static int sp;
static int seq;

char *copyString(const char *s) { return s ? strdup(s) : NULL; }
int64_t tick(void) { static int64_t t; int64_t n = (int64_t)time(NULL) * 1000; t = n > t ? n : t + 1; return t; }
int ufind(const char *id)
{
    for (int i = 0; id && i < nusers; i++)
        if (!strcmp(users[i].id, id)) return i;
    return -1;
}
int ucount(const char **ids) { int n = 0; while (ids && ids[n]) n++; return n; }
Err *mkerr(int code, const char *reason)
{
    Err *e = calloc(1, sizeof(Err));
    e->code = code; strcpy(e->domain, "NimbleStandIn"); snprintf(e->reason, sizeof e->reason, "%s", reason);
    return e;
}
void *errorOf(Result *r) { return r->errorCode ? mkerr(r->errorCode, r->errorReason) : NULL; }
void fire(void *id, Result *r)
{
    if (!dispatch || !id) return;
    stk[sp].id = id; stk[sp++].r = r;
    dispatch(id);
    sp--;
}
Result *resultFor(void *id)
{
    static Result none;
    for (int i = sp - 1; i >= 0; i--)
        if (stk[i].id == id) return stk[i].r;
    memset(&none, 0, sizeof none); none.errorCode = 1; none.errorReason = "no result pending for this callback";
    return &none;
}
void answer(void *id, int ec, const char *er) { Result r = { 0 }; r.errorCode = ec; r.errorReason = er; fire(id, &r); }
void addL(int kind, void *id)
{
    for (int i = 0; i < 8; i++)
        if (!lst[kind][i]) { lst[kind][i] = id; return; }
}
void delL(int kind, void *id)
{
    for (int i = 0; i < 8; i++)
        if (lst[kind][i] == id) lst[kind][i] = NULL;
}
void fireL(int kind, Result *r)
{
    for (int i = 0; i < 8; i++)
        if (lst[kind][i]) fire(lst[kind][i], r);
}
void event(int to, int kind, int from, int type, Chan *ch, Msg *m)
{
    if (nev < 256) evq[nev++] = (Ev){ to, kind, from, type, ch, m };
    flush();
}
void flush(void)
{
    static const int lk[] = { L_FNOTIF, L_CHATINV, L_MSG };
    for (int i = 0; i < nev; i++)
    {
        Ev e = evq[i];
        int k = lk[e.kind], ready = e.to == me && (e.kind == EV_FRIEND ? connF : connM), any = 0;
        for (int j = 0; j < 8; j++) any |= lst[k][j] != NULL;
        if (!ready || !any) continue;
        memmove(evq + i, evq + i + 1, (--nev - i) * sizeof(Ev)); i--;
        Result r = { { users[e.from].id, users[e.from].name, e.ch, e.m }, { e.type, e.from } };
        fireL(k, &r);
    }
}
void fillPersona(Persona *p, User *u, int dup)
{
    #define D(x) (dup ? copyString(x) : (char *)(x))
    char date[24]; snprintf(date, sizeof date, "%lld", (long long)u->created);
    p->personaId = D(u->id); p->pidId = D(u->id); p->name = D(u->name); p->displayName = D(u->name);
    p->namespaceName = D("cem_ea_id"); p->isVisible = 1; p->status = D("ACTIVE"); p->statusReasonCode = D("");
    p->privacyLevel = D("FRIENDS"); p->dateCreated = copyString(date); p->lastAuthenticated = copyString(u == &users[me] ? date : "");
    #undef D
}
char **strs(int n) { return calloc(n + 1, sizeof(char *)); }
Map *newMap(int cap) { Map *m = calloc(1, sizeof *m); m->keys = strs(cap); m->values = strs(cap); return m; }
void mapPut(Map *m, char *k, char *v) { m->keys[m->length] = k; m->values[m->length++] = v; }
char **authIds(int loggedOnly)
{
    char **a = strs(4); int n = 0;
    for (int i = 0; i < 4; i++)
        if (!loggedOnly || !auths[i].on || *auths[i].on) a[n++] = auths[i].id;
    return a;
}
Msg *newMsg(int kind, const char *text)
{
    Msg *m = calloc(1, sizeof(Msg));
    m->kind = kind; m->text = copyString(text); snprintf(m->id, sizeof m->id, "m%d", ++seq); m->ts = tick();
    return m;
}
Msg *post(Chan *c, Msg *src, int author)
{
    Msg *m = newMsg(src->kind, src->text);
    m->ntype = src->ntype; m->recipient = copyString(src->recipient); m->ctype = copyString(src->ctype); m->payload = copyString(src->payload);
    strcpy(m->author, users[author].id); strcpy(m->authorName, users[author].name);
    if (c)
    {
        if (c->nh == MH) memmove(c->hist, c->hist + 1, (--c->nh) * sizeof(Msg *));
        c->hist[c->nh++] = m;
        Result r = { { c, m } };
        if (c->lid && !c->muted[author]) fire(c->lid, &r);
    }
    return m;
}
Chan *newChan(int type, const char *name)
{
    for (int i = 0; i < MC; i++)
        if (!chans[i].used)
        {
            Chan *c = &chans[i]; memset(c, 0, sizeof *c);
            c->used = 1; c->type = type; snprintf(c->id, sizeof c->id, "c%d", ++seq); snprintf(c->name, sizeof c->name, "%s", name);
            return c;
        }
    return NULL;
}
void deliver(int to, int from, const char *type, const char *content)
{
    for (int i = 0; i < MI; i++)
        if (!inbox[i].used)
        {
            Inbox *m = &inbox[i]; memset(m, 0, sizeof *m);
            m->used = 1; m->to = to; snprintf(m->id, sizeof m->id, "i%d", ++seq);
            strcpy(m->sender, from < 0 ? "system" : users[from].id); strcpy(m->senderName, from < 0 ? "System" : users[from].name);
            snprintf(m->content, sizeof m->content, "%s", content); snprintf(m->type, sizeof m->type, "%s", type);
            return;
        }
}
/* op: 0 invite, 1 accept, 2 decline, 3 cancel invite, 4 delete friend, 5 block, 6 unblock */
int friendAct(int op, const char *uid, const char **er)
{
    int x = ufind(uid); char text[128];
    if (x < 0 || x == me) { *er = x < 0 ? "no such user" : "that is you"; return 2; }
    unsigned char *mine = &rel[me][x], *theirs = &rel[x][me];
    switch (op)
    {
    case 0:
        if (*mine == 1) { *er = "already friends"; return 3; }
        if (*mine == 2) { *er = "invitation already sent"; return 3; }
        if (*mine == 3 || *theirs == 3) { *er = "user is blocked"; return 4; }
        *mine = 2; snprintf(text, sizeof text, "%s wants to be your friend", users[me].name);
        deliver(x, me, "FRIEND_INVITE", text); event(x, EV_FRIEND, me, 0, NULL, NULL);
        return 0;
    case 1: case 2:
        if (*theirs != 2) { *er = "no invitation from this user"; return 3; }
        *theirs = op == 1 ? 1 : 0; if (op == 1) *mine = 1;
        event(x, EV_FRIEND, me, op, NULL, NULL);
        return 0;
    case 3:
        if (*mine != 2) { *er = "no invitation to this user"; return 3; }
        *mine = 0; return 0;
    case 4:
        if (*mine != 1) { *er = "not a friend"; return 3; }
        *mine = *theirs = 0; event(x, EV_FRIEND, me, 3, NULL, NULL);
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
    int changed = u != me;
    me = u;
    Result r = { { 0 }, { 3, 0, changed } };
    fireL(L_NEXUS, &r);
    flush();
}

static void addUser(const char *id, const char *name, const char *email, const char *status)
{
    User *u = &users[nusers++];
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
    me = 1; friendAct(0, "100000000001", &er);   /* Alice has invited the local player */
    me = 0; deliver(0, -1, "WELCOME", "Welcome! Set your display name and add friends.");
}

/* Errors, authenticators and resolvers as the managed core (NimbleBridgeCore.cs) reads and releases them */
API int NimbleBridge_Error_getCode(Err *e) { return e ? e->code : 0; }
API char *NimbleBridge_Error_getDomain(Err *e) { return copyString(e ? e->domain : ""); }
API char *NimbleBridge_Error_getReason(Err *e) { return copyString(e ? e->reason : ""); }
API void NimbleBridge_Error_dispose(Err *e) { free(e); }
API void NimbleBridge_IdentityAuthenticator_deleteAuthenticatorArray(void *a) { free(a); }
API void NimbleBridge_IdentityAuthenticator_dispose(Auth *a) { (void)a; }
API void NimbleBridge_GenericLoginResolver_dispose(Resolver *r) { (void)r; }
API void NimbleBridge_GenericLogoutResolver_dispose(Resolver *r) { (void)r; }

/* Identity */
static void **authArray(int loggedOnly)
{
    void **a = calloc(5, sizeof(void *)); int n = 0;
    for (int i = 0; i < 4; i++)
        if (!loggedOnly || !auths[i].on || *auths[i].on) a[n++] = &auths[i];
    return a;
}
API void *NimbleBridge_Identity_getAuthenticators(void) { return authArray(0); }
API void *NimbleBridge_Identity_getLoggedInAuthenticators(void) { return authArray(1); }
API Auth *NimbleBridge_Identity_getAuthenticatorById(const char *id)
{
    for (int i = 0; id && i < 4; i++)
        if (!strcmp(auths[i].id, id)) return &auths[i];
    return NULL;
}
API int NimbleBridge_Identity_getState(void) { return 0; }
API int NimbleBridge_Identity_getAutoRefreshFlag(void) { return autoRefresh; }
API void NimbleBridge_Identity_setAutoRefreshFlag(int on) { autoRefresh = on; }
API Map *NimbleBridge_Identity_getPidMap(void)
{
    char **ids = authIds(1); Map *m = newMap(4);
    for (int i = 0; ids[i]; i++) mapPut(m, ids[i], users[me].id);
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
API char **NimbleBridge_MigrationLoginResolver_getLoggedInAuthenticatorIds(Resolver *r) { (void)r; return authIds(1); }
API char *NimbleBridge_MigrationLoginResolver_getLoggingInAuthenticatorId(Resolver *r) { return copyString(r ? r->a : ""); }
API void NimbleBridge_MigrationLoginResolver_ignore(Resolver *r) { (void)r; }
API void NimbleBridge_MigrationLoginResolver_dispose(Resolver *r) { (void)r; }
API char **NimbleBridge_MigrationLogoutResolver_getStillLoggedInAuthenticatorIds(Resolver *r) { (void)r; return authIds(1); }
API char *NimbleBridge_MigrationLogoutResolver_getLoggingOutAuthenticatorId(Resolver *r) { return copyString(r ? r->a : ""); }
API void NimbleBridge_MigrationLogoutResolver_resolve(Resolver *r, const char *main) { if (r && main) snprintf(r->b, sizeof r->b, "%s", main); }
API void NimbleBridge_MigrationLogoutResolver_dispose(Resolver *r) { (void)r; }
API char *NimbleBridge_PendingMigrationResolver_getMigrationSourceAuthenticatorId(Resolver *r) { return copyString(r ? r->a : ""); }
API char *NimbleBridge_PendingMigrationResolver_getMigrationTargetAuthenticatorId(Resolver *r) { return copyString(r ? r->b : ""); }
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
/* Bools as U1: 003's VariantBool fields can't be marshalled on .NET for Linux (see the README note). */
typedef struct { int status; unsigned char conflict, changed; void *error; } StatusInfo;
API StatusInfo NimbleBridge_NexusService_getStatusInfo(void) { return (StatusInfo){ 3, 0, 0, NULL }; }
API char **NimbleBridge_NexusService_getLoggedInAuthenticators(void) { return authIds(1); }
API char *NimbleBridge_NexusService_getAccessToken(void)
{
    char t[64]; snprintf(t, sizeof t, "at.%s.%s", users[me].id, eaLogged ? "nucleus" : "anonymous");
    return copyString(t);
}
API Persona NimbleBridge_NexusService_getPersona(void) { Persona p; fillPersona(&p, &users[me], 1); return p; }
API char *NimbleBridge_NexusService_getDisplayName(void) { return copyString(users[me].name); }
API void NimbleBridge_NexusService_deletePersonaArray(void *p) { free(p); }
API void NimbleBridge_NexusService_removeStatusUpdateListener(void *l) { delL(L_NEXUS, l); }
API void NimbleBridge_NexusPersonaArray_Dispose(Arr a) { free(a.ptr); }
API char **NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(void *r) { (void)r; return strs(0); }
API void NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(void *r) { (void)r; }
API void NimbleBridge_NexusPersonaConflictResolver_resolveConflict(void *r, const char *id) { (void)r; (void)id; }
API void NimbleBridge_NexusPersonaConflictResolver_dispose(void *r) { (void)r; }
API int NimbleBridge_NexusEAAccount_getState(void) { return eaLogged ? 0 : 1; }
API void NimbleBridge_NexusEAAccount_logout(void)
{
    if (!eaLogged) return;
    eaLogged = 0;
    Resolver *r = calloc(1, sizeof *r); strcpy(r->a, "nucleus");
    Result res = { { r } };
    if (conductorKind >= 0) fire(conductor[1], &res);
    switchUser(0);
}

/* Friends: users, the per-provider friends list and its refresh */
API char *NimbleBridge_FriendsUser_getUserId(FU *f) { return copyString(f->u->id); }
API char *NimbleBridge_FriendsUser_getDisplayName(FU *f) { return copyString(f->names ? f->u->name : ""); }
API void NimbleBridge_FriendsUser_dispose(FU *f) { free(f); }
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
    char **a = strs(MU); int n = 0;
    for (int i = 0; i < nusers; i++)
        if (rel[me][i] == 1) a[n++] = users[i].id;
    return a;
}
API void *NimbleBridge_Friends_getFriendsList(const char *auth, int playedOnly) { (void)playedOnly; return auth ? (void *)&users[0] : NULL; }
API int NimbleBridge_FriendsList_isNull(void *fl) { return fl == NULL; }
API char **NimbleBridge_FriendsList_getFriends(void *fl) { (void)fl; return friendIds(); }
API User *NimbleBridge_FriendsList_getFriendProfile(void *fl, const char *id) { int x = ufind(id); (void)fl; return x >= 0 && rel[me][x] == 1 ? &users[x] : NULL; }
API int NimbleBridge_FriendsList_getTotalFriendCount(void *fl) { char **a = friendIds(); int n = ucount((const char **)a); (void)fl; free(a); return n; }
API int NimbleBridge_FriendsList_getRefreshPageSize(void *fl) { (void)fl; return 20; }
API void NimbleBridge_FriendsList_deleteStringArray(void *a) { free(a); }
API void NimbleBridge_FriendsList_deleteUserArray(void *a) { free(a); }
API void NimbleBridge_FriendsList_dispose(void *fl) { (void)fl; }
static Scope *scope(int kind, int start, int size, char **ids)
{
    Scope *s = calloc(1, sizeof *s); int n = ucount((const char **)ids);
    s->kind = kind; s->start = start; s->size = size; s->ids = strs(n);
    for (int i = 0; i < n; i++) s->ids[i] = copyString(ids[i]);
    return s;
}
static char **copyIds(char **ids) { int n = ucount((const char **)ids); char **a = strs(n); memcpy(a, ids, n * sizeof(char *)); return a; }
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
API int NimbleBridge_FriendsRefreshResult_isSuccess(Refresh *r) { return r->ok; }
API Err *NimbleBridge_FriendsRefreshResult_getError(Refresh *r) { return r->ok ? NULL : mkerr(2, "some friends are unknown"); }
API char **NimbleBridge_FriendsRefreshResult_getUpdatedFriends(Refresh *r) { return copyIds(r->ids); }
API void NimbleBridge_FriendsRefreshResult_dispose(Refresh *r) { (void)r; }
API int NimbleBridge_FriendsRangeRefreshResult_getRefreshStartIndex(Refresh *r) { return r->start; }
API int NimbleBridge_FriendsRangeRefreshResult_getRefreshSize(Refresh *r) { return r->size; }
API int NimbleBridge_FriendsRangeRefreshResult_getTotalFriendCount(Refresh *r) { return r->total; }
API int NimbleBridge_FriendsRangeRefreshResult_isFriendListEndInRefresh(Refresh *r) { return r->end; }
API void NimbleBridge_FriendsNotificationService_disconnect(void)
{
    connF = 0;
    Result r = { { 0 }, { 0 } };
    fireL(L_FDISC, &r);
}
API void NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener(void *l) { delL(L_FNOTIF, l); }
API void NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener(void *l) { delL(L_FDISC, l); }

/* Presence */
static void presenceOf(int x) { Result r = { { users[x].id, users[x].status } }; if (presSub[x]) fireL(L_PRES, &r); }
API Err *NimbleBridge_PresenceService_updateStatus(const char *status)
{
    if (!connP) return mkerr(5, "presence service not connected");
    snprintf(users[me].status, sizeof users[me].status, "%s", status ? status : "");
    presenceOf(me);
    return NULL;
}
static Err *subscribe(char **ids, int on)
{
    if (!connP) return mkerr(5, "presence service not connected");
    Err *e = NULL;
    for (int i = 0; ids && ids[i]; i++)
    {
        int x = ufind(ids[i]);
        if (x < 0)
        {
            Result r = { { 0, (void *)ids[i] }, { 0 }, 2, "no such persona" };
            fireL(L_PERR, &r);
            if (!e) e = mkerr(2, "no such persona");
            continue;
        }
        presSub[x] = on;
        if (on) presenceOf(x);
    }
    return e;
}
API Err *NimbleBridge_PresenceService_subscribe(char **ids) { return subscribe(ids, 1); }
API Err *NimbleBridge_PresenceService_unsubscribe(char **ids) { return subscribe(ids, 0); }
API void NimbleBridge_PresenceService_disconnect(void) { connP = 0; }
API void NimbleBridge_PresenceService_removePresenceUpdatedListener(void *l) { delL(L_PRES, l); }
API void NimbleBridge_PresenceService_removePresenceErrorListener(void *l) { delL(L_PERR, l); }

/* Groups */
static const char *roleNames[] = { "", "member", "owner", "invited", "requested", "banned" };
typedef struct { char *maxICanBan, *maxICanKick, *maxICanPromote, *maxICanDemote, *name; char **activities; int obsoleted; } Role;
typedef struct { int64_t creator, dateCreated, size, lastAccessDate; char *groupTypeId; Map *attributes; Arr roles;
                 unsigned char hasOverridden, isFreeJoin, canInvite, isPwd, canRequest; char *shortName, *hashedPassword, *inviteURLKey, *password; } Details;
static char *ownerActs[] = { "invite", "kick", "ban", "promote", "demote", "setAttribute", NULL }, *memberActs[] = { "chat", "leave", NULL };
static Role roles[] = { { "member", "member", "member", "member", "owner", ownerActs, 0 }, { "", "", "", "", "member", memberActs, 0 } };
API char *NimbleBridge_Group_getGroupId(Group *g) { return copyString(g->id); }
API char *NimbleBridge_Group_getGroupName(Group *g) { return copyString(g->name); }
API char *NimbleBridge_Group_getRole(Group *g) { return copyString(roleNames[g->role[me]]); }
API void NimbleBridge_GroupsGroup_Dispose(Group *g) { (void)g; }
API void NimbleBridge_GroupsGroupUserArray_Dispose(Arr a) { free(a.ptr); }
API Details NimbleBridge_DetailedGroup_getDetails(Group *g)
{
    Details d = { 0 }; char hash[24]; unsigned long h = 5381; int size = 0;
    for (const char *c = g->password; *c; c++) h = h * 33 + (unsigned char)*c;
    for (int i = 0; i < nusers; i++) size += g->role[i] == 1 || g->role[i] == 2;
    snprintf(hash, sizeof hash, "%lx", *g->password ? h : 0);
    d.creator = atoll(users[g->creator].id); d.dateCreated = g->created; d.size = size; d.lastAccessDate = g->lastAccess;
    d.groupTypeId = copyString(g->type); d.attributes = newMap(g->nattr);
    for (int i = 0; i < g->nattr; i++) mapPut(d.attributes, g->attr[i][0], g->attr[i][1]);
    d.roles = (Arr){ 2, roles };
    d.hasOverridden = g->opt[0]; d.isFreeJoin = g->opt[1]; d.canInvite = g->opt[2]; d.isPwd = g->opt[3]; d.canRequest = g->opt[4];
    d.shortName = copyString(g->shortName); d.hashedPassword = copyString(hash); d.inviteURLKey = copyString(g->key);
    d.password = copyString(g->role[me] == 2 ? g->password : "");
    return d;
}

/* Messaging: channels and messages */
API char *NimbleBridge_MessagingChannel_getId(Chan *c) { return copyString(c->id); }
API char *NimbleBridge_MessagingChannel_getName(Chan *c) { return copyString(c->name); }
API int NimbleBridge_MessagingChannel_getType(Chan *c) { return c->type; }
API char **NimbleBridge_MessagingChannel_getMutedUsers(Chan *c)
{
    char **a = strs(MU); int n = 0;
    for (int i = 0; i < nusers; i++)
        if (c->muted[i]) a[n++] = users[i].id;
    return a;
}
API void NimbleBridge_MessagingChannel_dispose(Chan *c) { (void)c; }
API void NimbleBridge_MessagingChannelArray_Dispose(Arr a) { free(a.ptr); }
API void NimbleBridge_MessagingMessageArray_Dispose(void *a) { free(a); }
API void NimbleBridge_MessagingMessage_Dispose(Msg *m) { (void)m; }
API int NimbleBridge_MessagingMessage_getType(Msg *m) { return m->kind; }
API char *NimbleBridge_MessagingMessage_getMessageId(Msg *m) { return copyString(m->id); }
API char *NimbleBridge_MessagingMessage_getAuthorUserId(Msg *m) { return copyString(m->author); }
API char *NimbleBridge_MessagingMessage_getAuthorDisplayName(Msg *m) { return copyString(m->authorName); }
API int64_t NimbleBridge_MessagingMessage_getTimestamp(Msg *m) { return m->ts; }
API Msg *NimbleBridge_ChatMessage_ChatMessage(const char *text) { return newMsg(0, text); }
API char *NimbleBridge_ChatMessage_getText(Msg *m) { return copyString(m->text ? m->text : ""); }
API void NimbleBridge_ChatMessage_setText(Msg *m, const char *text) { free(m->text); m->text = copyString(text); }
API int NimbleBridge_ChatMessage_isChatMessage(Msg *m) { return m->kind == 0; }
API int NimbleBridge_NotificationMessage_isNotificationMessage(Msg *m) { return m->kind == 1; }
API int NimbleBridge_NotificationMessage_getNotificationType(Msg *m) { return m->ntype; }
API int NimbleBridge_CustomMessage_isCustomMessage(Msg *m) { return m->kind == 2; }
API Msg *NimbleBridge_CustomMessage_CustomMessage(const char *to, const char *type, const char *payload)
{
    Msg *m = newMsg(2, NULL);
    m->recipient = copyString(to); m->ctype = copyString(type); m->payload = copyString(payload);
    return m;
}
API char *NimbleBridge_CustomMessage_getRecipientUserId(Msg *m) { return copyString(m->recipient ? m->recipient : ""); }
API char *NimbleBridge_CustomMessage_getCustomType(Msg *m) { return copyString(m->ctype ? m->ctype : ""); }
API char *NimbleBridge_CustomMessage_getPayload(Msg *m) { return copyString(m->payload ? m->payload : ""); }
API void NimbleBridge_MessagingService_disconnect(void)
{
    if (!connM) return;
    connM = 0;
    Result r = { { 0 }, { 0 } };
    fire(msgDiscId, &r);
}
API void NimbleBridge_MessagingService_removeChatInvitationReceivedListener(void *l) { delL(L_CHATINV, l); }
API void NimbleBridge_MessagingService_removeMessageReceivedListener(void *l) { delL(L_MSG, l); }

/* Inbox */
API char *NimbleBridge_MessagingInboxCursor_getValue(Cursor *c) { char v[16]; snprintf(v, sizeof v, "%d", c->offset); return copyString(v); }
API Cursor *NimbleBridge_MessagingInboxCursor_clone(Cursor *c) { Cursor *n = malloc(sizeof *n); *n = *c; return n; }
API void NimbleBridge_MessagingInboxCursor_Dispose(Cursor *c) { free(c); }
API void NimbleBridge_MessagingInboxMessageArray_Dispose(Arr a) { free(a.ptr); }
API void NimbleBridge_MessagingBroadcastMessageArray_Dispose(Arr a) { free(a.ptr); }

/* Facebook, Google and Game Center connections */
API int NimbleBridge_Facebook_hasOpenSession(void) { return fbOpen; }
API double NimbleBridge_Facebook_getExpirationDate(void) { return fbOpen ? fbExpiry : 0; }
API char *NimbleBridge_Facebook_getAccessToken(void) { return copyString(fbOpen ? fbToken : ""); }
API char *NimbleBridge_Facebook_getApplicationId(void) { return copyString("standin-app"); }
API void NimbleBridge_Facebook_logout(void)
{
    if (!fbOpen) return;
    fbOpen = 0; fbToken[0] = 0;
    Result r = { { 0 }, { 1 } };
    fireL(L_FB2, &r);
}
API void NimbleBridge_Facebook_refreshSession(const char *token, double exp)
{
    snprintf(fbToken, sizeof fbToken, "%s", token ? token : ""); fbExpiry = exp;
    if (!fbOpen && *fbToken) { fbOpen = 1; Result r = { { 0 }, { 0 } }; fireL(L_FB2, &r); }
}
API int NimbleBridge_Facebook2_getState(void) { return fbOpen ? 0 : 1; }
API char *NimbleBridge_Facebook2_getAccessToken(void) { return NimbleBridge_Facebook_getAccessToken(); }
API void NimbleBridge_Facebook2_logout(void) { NimbleBridge_Facebook_logout(); }
API void NimbleBridge_Facebook2_removeStateChangedListener(void *l) { delL(L_FB2, l); }
API int NimbleBridge_GoogleService_getState(void) { return googleLogged ? 0 : 1; }
API void NimbleBridge_GoogleService_logout(void) { googleLogged = 0; }
static void connect3(int k, const char *a, const char *b, const char *c)
{
    connector[k] = 0;
    snprintf(connParams[k][0], 64, "%s", a ? a : ""); snprintf(connParams[k][1], 64, "%s", b ? b : ""); snprintf(connParams[k][2], 64, "%s", c ? c : "");
}
static Map *params(int k)
{
    static char *keys[] = { "token", "registrationSource", "authenticationSource" };
    Map *m = newMap(3);
    for (int i = 0; !connector[k] && i < 3; i++) mapPut(m, keys[i], connParams[k][i]);
    return m;
}
API void NimbleBridge_FacebookConnect(const char *t, const char *r, const char *a) { connect3(0, t, r, a); }
API void NimbleBridge_FacebookDisconnect(void) { connector[0] = 1; }
API int NimbleBridge_FacebookGetState(void) { return connector[0]; }
API Map *NimbleBridge_FacebookGetParameters(void) { return params(0); }
API void NimbleBridge_GoogleServicesConnect(const char *t, const char *r, const char *a) { connect3(1, t, r, a); }
API void NimbleBridge_GoogleServicesDisconnect(void) { connector[1] = 1; }
API int NimbleBridge_GoogleServicesGetState(void) { return connector[1]; }
API Map *NimbleBridge_GoogleServicesGetParameters(void) { return params(1); }
API void NimbleBridge_GameCenterConnect(const char *pid, const char *salt, const char *sig, const char *ts, const char *url, const char *r, const char *a)
{
    (void)salt; (void)sig; (void)ts; (void)url;
    connect3(2, pid, r, a);
}
API void NimbleBridge_GameCenterDisconnect(void) { connector[2] = 1; }
API int NimbleBridge_GameCenterGetState(void) { return connector[2]; }
API Map *NimbleBridge_GameCenterGetParameters(void) { return params(2); }
