/* Stand-in for WebView2Export.dll, the native library that hosts a browser control (a renderer)
   for RWV (039). It draws nothing: each instance keeps the state the calls set, and the page
   answers every message the host sends by posting the same message back through the callback.
   Strings are UTF-16, as the C# side marshals them. Built by .ci/run with cc. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;
typedef void (*RWV_Callback)(const wchar16 *message, void *userData);

typedef struct {
    void *hInstance;
    wchar16 *webRoot, *userDataFolder, *language, *license, *machineName, *instanceID;
    RWV_Callback callback;
    void *userData;
    int visible, width, height;
} RWV;

static size_t len16(const wchar16 *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static wchar16 *dup16(const wchar16 *s)
{
    size_t n = len16(s);
    wchar16 *d = malloc((n + 1) * sizeof(wchar16));
    for (size_t i = 0; i < n; i++) d[i] = s[i];
    d[n] = 0;
    return d;
}

/* Appends an ASCII text or a UTF-16 string to the message being built. */
static size_t put(wchar16 *out, size_t at, const char *ascii, const wchar16 *text)
{
    while (ascii && *ascii) out[at++] = (wchar16)*ascii++;
    for (size_t i = 0; text && text[i]; i++) out[at++] = text[i];
    return at;
}

/* Posts {"name":"value",...} to the host, as the page echoes what it received. */
static void post(RWV *rwv, const char **names, wchar16 **values, int count)
{
    size_t n = 2;
    for (int i = 0; i < count; i++) n += 8 + strlen(names[i]) + len16(values[i]);
    wchar16 *msg = malloc(n * sizeof(wchar16));
    size_t at = put(msg, 0, "{", NULL);
    for (int i = 0; i < count; i++) {
        at = put(msg, at, i ? ",\"" : "\"", NULL);
        at = put(msg, at, names[i], NULL);
        at = put(msg, at, "\":\"", values[i]);
        at = put(msg, at, "\"", NULL);
    }
    at = put(msg, at, "}", NULL);
    msg[at] = 0;
    if (rwv->callback) rwv->callback(msg, rwv->userData);
    free(msg);
}

RWV *RWV_Create(void *hInstance, const wchar16 *webRoot, const wchar16 *userDataFolder, RWV_Callback callback)
{
    RWV *rwv = calloc(1, sizeof(RWV));
    rwv->hInstance = hInstance;
    rwv->webRoot = dup16(webRoot);
    rwv->userDataFolder = dup16(userDataFolder);
    rwv->callback = callback;
    return rwv;
}

void RWV_Destroy(RWV *rwv)
{
    free(rwv->webRoot); free(rwv->userDataFolder); free(rwv->language);
    free(rwv->license); free(rwv->machineName); free(rwv->instanceID);
    free(rwv);
}

/* The instance stands in for its window, so its address is the window handle. */
void *RWV_GetHwnd(RWV *rwv) { return rwv; }

void RWV_Show(RWV *rwv) { rwv->visible = 1; }

void RWV_Hide(RWV *rwv) { rwv->visible = 0; }

void RWV_Resize(RWV *rwv, int width, int height) { rwv->width = width; rwv->height = height; }

void RWV_SendLanguage(RWV *rwv, const wchar16 *language)
{
    free(rwv->language);
    rwv->language = dup16(language);
    const char *names[] = { "language" };
    post(rwv, names, &rwv->language, 1);
}

void RWV_SendTokenServiceInfo(RWV *rwv, const wchar16 *license, const wchar16 *machineName, const wchar16 *instanceID)
{
    free(rwv->license); free(rwv->machineName); free(rwv->instanceID);
    rwv->license = dup16(license);
    rwv->machineName = dup16(machineName);
    rwv->instanceID = dup16(instanceID);
    const char *names[] = { "license", "machineName", "instanceID" };
    wchar16 *values[] = { rwv->license, rwv->machineName, rwv->instanceID };
    post(rwv, names, values, 3);
}

void RWV_SetCallback(RWV *rwv, RWV_Callback callback, void *userData)
{
    rwv->callback = callback;
    rwv->userData = userData;
}
