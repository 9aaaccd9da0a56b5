/*
 * MatchSDK.c - stand-in for the native match SDK behind [DllImport("MatchSDK")]: a local,
 * offline fake of the match server used by src/TallaRen/TallaRenEngine.cs. It exports the
 * functions of the engine's imports that the game calls (the others are never bound) and plays
 * one scripted rival, so a versus match can run without any network.
 *
 * Build: gcc -shared -fPIC -O2 -o libMatchSDK.so stubs/MatchSDK/MatchSDK.c
 *
 * All callbacks are queued. They go out only from Nativeupdate(), on the caller's thread, in
 * the order they were queued. One call first moves the rival's race on by one tick, then delivers
 * the events queued so far. Events the game queues from inside a callback wait for the next
 * call. Scripted flow:
 *   NativeGetUserInfo     -> onGetUserInfo(0, player info)
 *   NativeenterLobby      -> onLogin(0)
 *   NativeenterRoom       -> onRoomIn(room), onRoomOwner(player),
 *                            onRoomChange({player,0,0},{rival,0,1})
 *   NativegameReady       -> onRoomChange({player,0,1},{rival,0,1})
 *   NativegameStart       -> onGameStart(round), onRecv(rival, rival info packet {"t":0,...})
 *   Nativeupdate (race)   -> from the game start the rival runs its own race, one tick a call
 *                            (the game calls it every 3rd frame: 10 ticks a game second). It runs
 *                            12-14 m a second, kills a monster (100 points) every 25 s and takes
 *                            a coin every 4 s; it crashes after 85-105 s. UNITY_SEED (default
 *                            12345) and the round pick the pace and the crash. Every 5 ticks, as
 *                            often as the game sends its own, up to the crash:
 *                            onRecv(rival, {"t":1,"s":score,"k":kills,"c":coins}); a second after
 *                            the crash onRecv(rival, {"t":2}).
 *   NativesendData        -> nothing: the rival does not copy the player's packets
 *   NativegameOver        -> onGameOver([player score, rival's own score in ext[0]], 2)
 *   NativeexitLobby/NativeexitRoom/Nativeuninit drop the queue and the match state.
 * This library is not thread-safe. Call it from one thread only, the game's main thread.
 * Set MATCHSDK_NO_RIVAL for a room no rival joins (the game's match then times out).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

#define PLAYER_ID_DEFAULT 10001
#define RIVAL_ID          20002
#define ROOM_ID_DEFAULT   1
#define HERO_COUNT        4      /* the match view rolls hero heads 0..3 */
#define RACE_PACKET_TICKS 5      /* the game sends its score every 0.5 s, 5 Nativeupdate calls */
#define RACE_OVER_TICKS   10     /* the rival's {"t":2} comes a second after its last score */

/* Same bits as the TallaRenEngine.STATE_* constants. */
#define ST_INITED   1
#define ST_LOGINED  2
#define ST_IN_ROOM  4
#define ST_READIED  8
#define ST_STARTED  16

/* Layouts that match the managed structs (sequential layout, 4-byte ints, x86_64). */
typedef struct { int len; unsigned char buf[2048]; } MBuf;                 /* S_UTallaRenBuf */
typedef struct { int userId; MBuf token, nick, avatar, other; } MUserInfo; /* S_UTallaRenUserInfo */
typedef struct { int useId, roleId, state; } MUser;                        /* S_UTallaRenUser */
typedef struct {                                                           /* S_UTallaRenScore */
    int roundID, roomID, userID, status, a, b, c, extend_num;
    int ext[10];
} MScore;

/* S_UMatcsVSListener: 26 function pointers in declaration order (cdecl). */
typedef struct {
    void (*onGetUserInfo)(int code, void *userinfo);
    void (*onLogin)(int code);
    void (*onErr)(int ret);
    void (*onRecv)(int userid, void *msg);
    void (*onRecvPush)(int id, void *msg);
    void (*onRecvReliable)(int userid, void *msg);
    void (*onGameStart)(int round_id);
    void (*onGameOver)(void *score, int num);
    void (*onRoomDelay)(int room_id, void *delay, int num);
    void (*onRoomIn)(int ret);
    void (*onRoomChange)(void *ustat, int num);
    void (*onRoomOwner)(int userid);
    void (*onRoomNum)(int started, int readied, int normal);
    void (*onMessage)(void *msg);
    void (*onLogout)(void);
    void (*onUserRoomInBack)(int roomid, void *ustat, int num);
    void (*onCancelReady)(void);
    void (*onUserGameReady)(void *ustat, int num);
    void (*onGameReady)(void);
    void (*onUserCancelReady)(void *ustat, int num);
    void (*onRoomOutBack)(void);
    void (*onUserRoomOutBack)(void *ustat, int num);
    void (*onPayComplete)(int code);
    void (*onGotMyPacket)(int count, void *products);
    void (*onOrderStatus)(void *orderID, int status);
    void (*onGotFieldInfo)(int count, void *info);
} Listener;

_Static_assert(sizeof(Listener) == 26 * sizeof(void *), "listener is 26 function pointers");
_Static_assert(sizeof(MBuf) == 2052, "S_UTallaRenBuf is 2052 bytes");
_Static_assert(sizeof(MUserInfo) == 8212, "S_UTallaRenUserInfo is 8212 bytes");
_Static_assert(sizeof(MUser) == 12, "S_UTallaRenUser is 12 bytes");
_Static_assert(sizeof(MScore) == 72, "S_UTallaRenScore is 72 bytes");

enum {
    EV_USERINFO, EV_LOGIN, EV_ROOMIN, EV_OWNER, EV_ROOMCHANGE, EV_GAMESTART,
    EV_RECV, EV_GAMEOVER
};

typedef struct Event {
    struct Event *next;
    int kind;
    int arg;       /* code / id / count, depending on kind */
    void *data;    /* heap payload handed out by pointer, freed after delivery */
} Event;

static Listener g_cb;
static int g_state;
static int g_player = PLAYER_ID_DEFAULT;
static int g_room = ROOM_ID_DEFAULT;
static int g_round;                 /* keeps counting across re-inits */
static unsigned g_generation;       /* bumped by every reset, stops a batch in flight */
static int g_in_update;
static Event *g_head, *g_tail;
static int g_tick;                  /* the rival's race: ticks since the game start, */
static int g_pace;                  /* its metres a game second */
static int g_crash;                 /* and the tick of its crash */

static void free_events(Event *e)
{
    while (e) {
        Event *next = e->next;
        free(e->data);
        free(e);
        e = next;
    }
}

static void reset_all(int keep_login)
{
    free_events(g_head);
    g_head = g_tail = NULL;
    g_generation++;
    g_state &= keep_login ? (ST_INITED | ST_LOGINED) : ST_INITED;
}

/* Queue one event and take ownership of data. Calls made before NativeInit are dropped. */
static void push(int kind, int arg, void *data)
{
    Event *e;
    if (!(g_state & ST_INITED) || !(e = calloc(1, sizeof *e))) {
        free(data);
        return;
    }
    e->kind = kind;
    e->arg = arg;
    e->data = data;
    if (g_tail) g_tail->next = e; else g_head = e;
    g_tail = e;
}

static void set_buf(MBuf *b, const void *src, int len)
{
    if (len < 0) len = 0;
    if (len > (int)sizeof b->buf) len = (int)sizeof b->buf;
    if (len > 0) memcpy(b->buf, src, (size_t)len);
    b->len = len;
}

static void set_str(MBuf *b, const char *s) { set_buf(b, s, (int)strlen(s)); }

static void push_recv(int from, const void *bytes, int len)
{
    MBuf *b = calloc(1, sizeof *b);
    if (!b) return;
    set_buf(b, bytes, len);
    push(EV_RECV, from, b);
}

/* With MATCHSDK_NO_RIVAL set, no rival ever joins the room, so the game never starts. */
static void push_room_change(int player_state)
{
    int n = getenv("MATCHSDK_NO_RIVAL") ? 1 : 2;
    MUser *u = calloc(2, sizeof *u);
    if (!u) return;
    u[0].useId = g_player; u[0].roleId = 0; u[0].state = player_state;
    u[1].useId = RIVAL_ID; u[1].roleId = 0; u[1].state = 1;
    push(EV_ROOMCHANGE, n, u);
}

/* The rival's score, kills and coins at its race time (frozen from its crash on). */
static void rival_values(int *score, int *kills, int *coins)
{
    int t = g_tick < g_crash ? g_tick : g_crash;
    *kills = t / 250;
    *coins = t / 40;
    *score = t * g_pace / 10 + 100 * *kills;
}

/* One tick of the rival's race while the game runs: its score packet every RACE_PACKET_TICKS up
   to its crash, then its end. */
static void race_step(void)
{
    char json[96];
    int s, k, c;
    if (!(g_state & ST_STARTED) || g_tick >= g_crash + RACE_OVER_TICKS) return;
    g_tick++;
    if (g_tick == g_crash + RACE_OVER_TICKS) {
        push_recv(RIVAL_ID, "{\"t\":2}", 7);
    } else if (g_tick <= g_crash && g_tick % RACE_PACKET_TICKS == 0) {
        rival_values(&s, &k, &c);
        int n = snprintf(json, sizeof json, "{\"t\":1,\"s\":%d,\"k\":%d,\"c\":%d}", s, k, c);
        push_recv(RIVAL_ID, json, n);
    }
}

static void deliver(Event *e)
{
    const Listener *c = &g_cb;
    switch (e->kind) {
    case EV_USERINFO:   if (c->onGetUserInfo) c->onGetUserInfo(e->arg, e->data); break;
    case EV_LOGIN:      if (c->onLogin) c->onLogin(e->arg); break;
    case EV_ROOMIN:     if (c->onRoomIn) c->onRoomIn(e->arg); break;
    case EV_OWNER:      if (c->onRoomOwner) c->onRoomOwner(e->arg); break;
    case EV_ROOMCHANGE: if (c->onRoomChange) c->onRoomChange(e->data, e->arg); break;
    case EV_GAMESTART:  if (c->onGameStart) c->onGameStart(e->arg); break;
    case EV_RECV:       if (c->onRecv) c->onRecv(e->arg, e->data); break;
    case EV_GAMEOVER:   if (c->onGameOver) c->onGameOver(e->data, e->arg); break;
    }
}

/* ---- exported API ---- */

EXPORT int NativeInit(const Listener *listener, int mode)
{
    if (!listener) return 0;
    g_state = ST_INITED;
    reset_all(0);
    g_cb = *listener;
    g_player = PLAYER_ID_DEFAULT;
    g_room = ROOM_ID_DEFAULT;
    (void)mode;
    return 1;
}

EXPORT void Nativeuninit(int state)
{
    (void)state;
    reset_all(0);
    g_state = 0;
    memset(&g_cb, 0, sizeof g_cb);
}

EXPORT void Nativeupdate(void)
{
    if (g_in_update) return;
    race_step();
    /* Detach the current batch. Anything queued from a callback starts a new queue. */
    Event *e = g_head;
    unsigned gen = g_generation;
    g_head = g_tail = NULL;
    g_in_update = 1;
    while (e) {
        Event *next = e->next;
        deliver(e);
        free(e->data);
        free(e);
        e = next;
        if (gen != g_generation) {   /* exit/uninit/re-init inside a callback: drop the rest */
            free_events(e);
            break;
        }
    }
    g_in_update = 0;
}

EXPORT void NativeGetUserInfo(int type)
{
    MUserInfo *u = calloc(1, sizeof *u);
    if (!u) return;
    (void)type;
    u->userId = g_player;
    set_str(&u->token, "local-token");
    set_str(&u->nick, "Player");
    set_str(&u->avatar, "avatar0");
    set_str(&u->other, "0");
    push(EV_USERINFO, 0, u);
}

EXPORT void NativeenterLobby(int developID, int userID, int gameID, int gameVersion)
{
    (void)developID; (void)gameID; (void)gameVersion;
    if (!(g_state & ST_INITED)) return;
    g_player = userID > 0 ? userID : PLAYER_ID_DEFAULT;
    g_state |= ST_LOGINED;
    push(EV_LOGIN, 0, NULL);
}

EXPORT void NativeexitLobby(void)
{
    reset_all(0);
}

EXPORT void NativeenterRoom(int roomID)
{
    if (!(g_state & ST_INITED)) return;
    g_room = roomID > 0 ? roomID : ROOM_ID_DEFAULT;
    g_state = (g_state | ST_IN_ROOM) & ~(ST_READIED | ST_STARTED);
    push(EV_ROOMIN, g_room, NULL);
    push(EV_OWNER, g_player, NULL);   /* the player is the room master */
    push_room_change(0);              /* player not ready, rival already ready */
}

EXPORT void NativeexitRoom(int roomID)
{
    (void)roomID;
    reset_all(1);
}

EXPORT void NativegameReady(void)
{
    if (!(g_state & ST_IN_ROOM)) return;
    g_state |= ST_READIED;
    push_room_change(1);
}

EXPORT void NativegameStart(void)
{
    char json[256];
    static const char *names[HERO_COUNT] = { "Swift Fox", "Iron Owl", "Red Comet", "Night Hawk" };
    const char *seed = getenv("UNITY_SEED");
    if (!(g_state & ST_IN_ROOM) || (g_state & ST_STARTED)) return;
    g_state |= ST_STARTED;
    g_round++;
    int pick = (g_round - 1) % HERO_COUNT;
    unsigned h = (unsigned)(seed ? atoi(seed) : 12345) * 2654435761u + (unsigned)g_round * 40503u;
    h ^= h >> 15;
    g_tick = 0;
    g_pace = 12 + (int)(h % 3);
    g_crash = RACE_PACKET_TICKS * (170 + (int)(h / 3 % 41));   /* 85-105 s */
    push(EV_GAMESTART, g_round, NULL);
    int n = snprintf(json, sizeof json,
                     "{\"t\":0,\"userID\":\"%d\",\"userName\":\"%s\",\"avatar\":\"avatar%d\",\"heroID\":\"%d\"}",
                     RIVAL_ID, names[pick], pick, pick);
    push_recv(RIVAL_ID, json, n);
}

/* The player's packets reach the rival, which runs its own race and does not answer them. */
EXPORT void NativesendData(const MUser *to, const unsigned char *data, int len)
{
    (void)to; (void)data; (void)len;
}

EXPORT void NativegameOver(const MScore *score)
{
    MScore *s;
    int kills, coins;
    if (!score || !(g_state & ST_INITED) || !(s = calloc(2, sizeof *s))) return;
    s[0] = *score;
    s[1] = *score;
    s[1].userID = RIVAL_ID;
    s[1].a = score->b;   /* the rival won what the player lost */
    s[1].b = score->a;
    rival_values(&s[1].ext[0], &kills, &coins);
    g_state &= ~(ST_READIED | ST_STARTED);
    push(EV_GAMEOVER, 2, s);
}
