/* Stand-in for the native platform SDK (sign-in and social service) behind the NimbleBridge_* classes:
   the state and helpers that libNimbleCInterface keeps and libNimblePlugin uses. Not the real SDK. */
#ifndef NIMBLE_STANDIN_H
#define _GNU_SOURCE
#define NIMBLE_STANDIN_H
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdio.h>
#include <time.h>

#define API __attribute__((visibility("default")))
#define MU 32
#define MG 16
#define MC 32
#define MI 128
#define MB 32
#define MH 128

typedef struct { int code; char domain[24]; char reason[160]; } Err;
typedef struct { char id[24], name[64], email[64], status[32], code[8]; int64_t created; } User;
typedef struct Msg { int kind, ntype; char id[16], author[24], authorName[64]; int64_t ts; char *text, *recipient, *ctype, *payload; } Msg;
typedef struct { int used, type, lidOwner; char id[16], name[64]; unsigned char mem[MU], muted[MU]; void *lid; Msg *hist[MH]; int nh; } Chan;
typedef struct { int used, creator; char id[16], name[64], shortName[32], type[32], password[32], key[24]; int64_t created, lastAccess;
                 unsigned char role[MU]; int by[MU]; int64_t ts[MU]; unsigned char opt[5]; char attr[8][2][48]; int nattr; Chan *chan; } Group;
typedef struct { int used, to, read; char id[16], sender[24], senderName[64], content[160], type[24]; } Inbox;
typedef struct { char *type; int64_t timestamp; } BEvent;
typedef struct { int size; void *ptr; } Arr;
typedef struct { int length; char **keys, **values; } Map;
typedef struct { char *broadcastId, *senderId, *status; Arr events; int64_t created, updated; } Broadcast;
typedef struct { char id[16], sender[24], group[16], status[16]; int64_t created; BEvent ev; } Bc;
typedef struct { User *u; int names; } FU;
typedef struct { int offset; } Cursor;
typedef struct { int kind; char a[24], b[24]; } Resolver;
typedef struct { char id[16]; int *on; } Auth;
typedef struct { int kind, start, size; char **ids; } Scope;
typedef struct { int ok, start, size, total, end; char **ids; } Refresh;
typedef struct { char *personaId, *pidId, *name, *displayName, *namespaceName; int isVisible; char *status, *statusReasonCode, *privacyLevel, *dateCreated, *lastAuthenticated; } Persona;

/* Result of an asynchronous call, read by the *_getData functions while the callback runs: the pointers and
   numbers they hand back, the error (code 0: none) and room for a text answer. */
typedef struct { void *pointers[6]; int64_t numbers[6]; int errorCode; const char *errorReason; char text[256]; } Result;

enum { L_NEXUS, L_FNOTIF, L_FDISC, L_PRES, L_PERR, L_CHATINV, L_MSG, L_FB2, LK };
enum { EV_FRIEND, EV_CHATINV, EV_MSG };

extern User users[MU]; extern int nusers, me;
extern unsigned char rel[MU][MU];   /* rel[a][b]: 0 none, 1 friend, 2 a invited b, 3 a blocked b */
extern Group groups[MG]; extern Chan chans[MC]; extern Inbox inbox[MI]; extern Bc bcs[MB]; extern int nbcs;
extern Auth auths[4]; extern int eaLogged, fbOpen, googleLogged, autoRefresh, birthdate, connF, connM, connP;
extern unsigned char presSub[MU];
extern char fbToken[128]; extern double fbExpiry; extern int connector[3]; extern char connParams[3][3][64];
extern void *msgErrId, *msgDiscId, *conductor[3]; extern int conductorKind;
extern void *lst[LK][8];
extern void (*dispatch)(void *id);

char *copyString(const char *s);
int64_t tick(void);
int ufind(const char *id);
int ucount(const char **ids);
Err *mkerr(int code, const char *reason);
void *errorOf(Result *r);
void fire(void *id, Result *r);
Result *resultFor(void *id);
void answer(void *id, int ec, const char *er);
void addL(int kind, void *id);
void delL(int kind, void *id);
void fireL(int kind, Result *r);
void event(int to, int kind, int from, int type, Chan *ch, Msg *m);
void flush(void);
void fillPersona(Persona *p, User *u, int dup);
char **strs(int n);
Map *newMap(int cap);
void mapPut(Map *m, char *k, char *v);
char **authIds(int loggedOnly);
Msg *newMsg(int kind, const char *text);
Msg *post(Chan *c, Msg *src, int author);
Chan *newChan(int type, const char *name);
void deliver(int to, int from, const char *type, const char *content);
int friendAct(int op, const char *uid, const char **er);
void switchUser(int u);
#endif
