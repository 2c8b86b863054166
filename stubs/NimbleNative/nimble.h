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
#define MAX_USERS 32
#define MAX_GROUPS 16
#define MAX_CHANNELS 32
#define MAX_INBOX_MESSAGES 128
#define MAX_BROADCASTS 32
#define MAX_CHANNEL_HISTORY 128

typedef struct { int code; char domain[24]; char reason[160]; } Error;
typedef struct { char id[24], name[64], email[64], status[32], code[8]; int64_t created; } User;
typedef struct Message { int kind, notificationType; char id[16], author[24], authorName[64]; int64_t timestamp; char *text, *recipient, *customType, *payload; } Message;
typedef struct { int used, type, listenerOwner; char id[16], name[64]; unsigned char members[MAX_USERS], muted[MAX_USERS]; void *listener; Message *history[MAX_CHANNEL_HISTORY]; int historyCount; } Channel;
typedef struct { int used, creator; char id[16], name[64], shortName[32], type[32], password[32], inviteKey[24]; int64_t created, lastAccess;
                 unsigned char roleOf[MAX_USERS]; int roleSetBy[MAX_USERS]; int64_t roleSetAt[MAX_USERS]; unsigned char joinOptions[5]; char attributes[8][2][48]; int attributeCount; Channel *channel; } Group;
typedef struct { int used, to, read; char id[16], sender[24], senderName[64], content[160], type[24]; } InboxEntry;
typedef struct { char *type; int64_t timestamp; } BroadcastEvent;
typedef struct { int size; void *pointer; } PointerArray;
typedef struct { int length; char **keys, **values; } Map;
typedef struct { char *broadcastId, *senderId, *status; PointerArray events; int64_t created, updated; } Broadcast;
typedef struct { char id[16], sender[24], group[16], status[16]; int64_t created; BroadcastEvent event; } BroadcastRecord;
typedef struct { User *user; int withNames; } FriendsUser;
typedef struct { int offset; } Cursor;
typedef struct { int kind; char authenticatorId[24], otherAuthenticatorId[24]; } Resolver;
typedef struct { char id[16]; int *loggedIn; } Authenticator;
typedef struct { int kind, start, size; char **ids; } Scope;
typedef struct { int success, start, size, total, reachedEnd; char **ids; } RefreshResult;
typedef struct { char *personaId, *pidId, *name, *displayName, *namespaceName; int isVisible; char *status, *statusReasonCode, *privacyLevel, *dateCreated, *lastAuthenticated; } Persona;
/* Bools as U1: 003's VariantBool fields can't be marshalled on .NET for Linux (see the README note). */
typedef struct { int status; unsigned char conflict, changed; void *error; } StatusInfo;

/* Result of an asynchronous call, read by the *_getData functions while the callback runs: the pointers and
   numbers they hand back, the error (code 0: none) and room for a text answer. */
typedef struct { void *pointers[6]; int64_t numbers[6]; int errorCode; const char *errorReason; char text[256]; } Result;

enum { LISTENER_NEXUS_STATUS, LISTENER_FRIENDS_NOTIFICATION, LISTENER_FRIENDS_DISCONNECTED, LISTENER_PRESENCE_UPDATED, LISTENER_PRESENCE_ERROR, LISTENER_CHAT_INVITATION, LISTENER_MESSAGE_RECEIVED, LISTENER_FACEBOOK2_STATE, LISTENER_KIND_COUNT };
enum { EVENT_FRIEND, EVENT_CHAT_INVITATION, EVENT_MESSAGE };

extern User users[MAX_USERS]; extern int userCount, localUser;
extern unsigned char relation[MAX_USERS][MAX_USERS];   /* relation[a][b]: 0 none, 1 friend, 2 a invited b, 3 a blocked b */
extern Group groups[MAX_GROUPS]; extern Channel channels[MAX_CHANNELS]; extern InboxEntry inbox[MAX_INBOX_MESSAGES]; extern BroadcastRecord broadcasts[MAX_BROADCASTS]; extern int broadcastCount;
extern Authenticator authenticators[4]; extern int accountLoggedIn, facebookSessionOpen, googleLoggedIn, autoRefresh, birthdate, friendsConnected, messagingConnected, presenceConnected;
extern unsigned char presenceSubscribed[MAX_USERS];
extern char facebookToken[128]; extern double facebookExpiry; extern int connectorState[3]; extern char connectorParameters[3][3][64];
extern void *messagingErrorCallback, *messagingDisconnectedCallback, *conductor[3]; extern int conductorKind;
extern void *listeners[LISTENER_KIND_COUNT][8];
extern void (*dispatch)(void *id);

char *copyString(const char *s);
int64_t tick(void);
int findUser(const char *id);
int countStrings(const char **ids);
Error *makeError(int code, const char *reason);
void *errorOf(Result *r);
void fire(void *id, Result *r);
Result *resultFor(void *id);
void answer(void *id, int ec, const char *er);
void addListener(int kind, void *id);
void removeListener(int kind, void *id);
void fireListeners(int kind, Result *r);
void event(int to, int kind, int from, int type, Channel *ch, Message *m);
void flush(void);
void fillPersona(Persona *p, User *u, int dup);
char **newStringArray(int n);
Map *newMap(int cap);
void mapPut(Map *m, char *k, char *v);
char **authenticatorIds(int loggedOnly);
int isMember(Group *g, int x);
Message *newMessage(int kind, const char *text);
Message *post(Channel *c, Message *src, int author);
Channel *newChannel(int type, const char *name);
void deliver(int to, int from, const char *type, const char *content);
int friendAction(int op, const char *uid, const char **er);
void switchUser(int u);
#endif
