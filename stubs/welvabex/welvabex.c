/*
 * Stand-in for the welvabex SDK's native library, not the SDK: no ads are shown and no device is
 * reached. It exports the functions the game's binding calls, prints one line for each call, and
 * plays its part through the callbacks it is given. A bool crosses as a 4-byte int; strings are
 * UTF-8, written into the caller's buffer within the size it gives.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef void (*Callback)(void);
typedef void (*BoolCallback)(int value);
typedef void (*KeyedCallback)(int value, int key);

#define SAY(...) (printf("welvabex: " __VA_ARGS__), printf("\n"), fflush(stdout))

static Callback pauseMusic, resumeMusic, foreground, background, awaken;
static char lastAdCall[256];

/* Ads */

static void play(const char *position)
{
    snprintf(lastAdCall, sizeof lastAdCall, "openAd %s", position);
    if (pauseMusic)
        pauseMusic();
    SAY("ad %s plays", position);
}

static void endPlay(void)
{
    if (resumeMusic)
        resumeMusic();
}

void Welvabex_Ads_openAd(const char *position)
{
    SAY("Ads.openAd(%s)", position);
    play(position);
    endPlay();
}

void Welvabex_Ads_openAd_with_key(const char *position, KeyedCallback onOpenResult, KeyedCallback onClose, int key)
{
    SAY("Ads.openAd_with_key(%s, key %d)", position, key);
    play(position);
    onOpenResult(1, key);
    endPlay();
    SAY("ad %s closed, reward earned", position);
    onClose(1, key);
}

void Welvabex_Ads_closeAd(const char *position)
{
    SAY("Ads.closeAd(%s)", position);
    snprintf(lastAdCall, sizeof lastAdCall, "closeAd %s", position);
}

/* The stand-in's own, for the tests: the last ad call and its position, as "openAd POSITION" or "closeAd POSITION". */
void Welvabex_StandIn_lastAdCall(char *buffer, int size)
{
    snprintf(buffer, size, "%s", lastAdCall);
}

/* Games */

void Welvabex_Games_getSafeInsets(float *left, float *top, float *right, float *bottom)
{
    SAY("Games.getSafeInsets");
    *left = *top = *right = *bottom = 0;
}

void Welvabex_Games_onSplashScreenFinish(Callback listener)
{
    SAY("Games.onSplashScreenFinish");
    listener();
}

void Welvabex_Games_setOnBecameForegroundListener(Callback listener)
{
    SAY("Games.setOnBecameForegroundListener");
    foreground = listener;
}

void Welvabex_Games_setOnBecameBackgroundListener(Callback listener)
{
    SAY("Games.setOnBecameBackgroundListener");
    background = listener;
}

void Welvabex_Games_setOnAwakenListener(Callback listener)
{
    SAY("Games.setOnAwakenListener");
    awaken = listener;
}

/* The stand-in's own: the host raises "foreground", "background" or "awaken". */
void Welvabex_StandIn_raise(const char *event)
{
    Callback listener = !strcmp(event, "foreground") ? foreground : !strcmp(event, "background") ? background : !strcmp(event, "awaken") ? awaken : NULL;
    SAY("event %s", event);
    if (listener)
        listener();
}

void Welvabex_Games_showToast(const char *text)
{
    SAY("Games.showToast(%s)", text);
}

int Welvabex_Games_isExitGame(void)
{
    SAY("Games.isExitGame -> false");
    return 0;
}

void Welvabex_Games_openExitGame(BoolCallback onChoice)
{
    SAY("Games.openExitGame: the player confirms");
    onChoice(1);
}

int Welvabex_Games_isBadWord(const char *text)
{
    static const char *words[] = { "idiot", "stupid", "damn" };
    int bad = 0;
    for (size_t i = 0; i < sizeof words / sizeof *words; i++)
        bad |= strstr(text, words[i]) != NULL;
    SAY("Games.isBadWord(%s) -> %s", text, bad ? "true" : "false");
    return bad;
}

void Welvabex_Games_onPauseMusic(Callback function)
{
    SAY("Games.onPauseMusic");
    pauseMusic = function;
}

void Welvabex_Games_onResumeMusic(Callback function)
{
    SAY("Games.onResumeMusic");
    resumeMusic = function;
}

int Welvabex_Games_hasVibrator(void)
{
    SAY("Games.hasVibrator -> true");
    return 1;
}

void Welvabex_Games_vibrate(int milliseconds, int amplitude)
{
    SAY("Games.vibrate(%d ms, amplitude %d)", milliseconds, amplitude);
}

void Welvabex_Games_cancelVibrate(void)
{
    SAY("Games.cancelVibrate");
}

void Welvabex_Games_getUserId(char *userId, int size)
{
    snprintf(userId, size, "standin-user-%d", (int)getpid());
    SAY("Games.getUserId -> %s", userId);
}

/* Promote app: each fetch keeps its position; the entry's texts are made from it. */

static char promoted[64][128];
static int promotedCount;

int Welvabex_Games_fetchPromoteAppData(const char *position)
{
    int id = 0;
    if (*position && promotedCount < 64)
    {
        snprintf(promoted[promotedCount], sizeof promoted[0], "%s", position);
        id = ++promotedCount;
    }
    SAY("Games.fetchPromoteAppData(%s) -> %d", position, id);
    return id;
}

static const char *promotedPosition(int id)
{
    return id > 0 && id <= promotedCount ? promoted[id - 1] : "";
}

void Welvabex_Games_getPromoteAppPosition(int id, char *buffer, int size)
{
    snprintf(buffer, size, "%s", promotedPosition(id));
    SAY("Games.getPromoteAppPosition(%d) -> %s", id, buffer);
}

void Welvabex_Games_getPromoteAppTitle(int id, char *buffer, int size)
{
    snprintf(buffer, size, "Game for %s", promotedPosition(id));
    SAY("Games.getPromoteAppTitle(%d) -> %s", id, buffer);
}

void Welvabex_Games_getPromoteAppDesc(int id, char *buffer, int size)
{
    snprintf(buffer, size, "A game promoted at %s", promotedPosition(id));
    SAY("Games.getPromoteAppDesc(%d) -> %s", id, buffer);
}

void Welvabex_Games_getPromoteAppIconUrl(int id, char *buffer, int size)
{
    snprintf(buffer, size, "icons/%s.png", promotedPosition(id));
    SAY("Games.getPromoteAppIconUrl(%d) -> %s", id, buffer);
}

int Welvabex_Games_openPromoteApp(int id)
{
    int known = *promotedPosition(id) != '\0';
    SAY("Games.openPromoteApp(%d) -> %s", id, known ? "true" : "false");
    return known;
}

/* EntryptInt: the value is masked with a key made from the instance's random, and hashed. */

static int mask(int random)
{
    return (int)((unsigned)random * 2654435761u);
}

static int hashOf(int encryptInt, int random)
{
    unsigned hash = 2166136261u;
    hash = (hash ^ (unsigned)encryptInt) * 16777619u;
    hash = (hash ^ (unsigned)random) * 16777619u;
    return (int)hash;
}

int Welvabex_EntryptInt_computeHash(int encryptInt, int random)
{
    SAY("EntryptInt.computeHash");
    return hashOf(encryptInt, random);
}

void Welvabex_EntryptInt_encryptValue(int value, int random, int *encryptInt, int *hash)
{
    SAY("EntryptInt.encryptValue");
    *encryptInt = value ^ mask(random);
    *hash = hashOf(*encryptInt, random);
}

void Welvabex_EntryptInt_decryptValue(int encryptInt, int random, int hash, int *value)
{
    SAY("EntryptInt.decryptValue");
    *value = encryptInt ^ mask(random);
}

int Welvabex_EntryptInt_verify(int encryptInt, int random, int hash)
{
    SAY("EntryptInt.verify");
    return hashOf(encryptInt, random) == hash;
}
