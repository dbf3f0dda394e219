/*
 * Stand-in for Windows' user32.dll and dwmapi.dll, for running TaskbarDock.API under Mono on
 * Linux. Not a window manager: it keeps the few window facts that the library reads back
 * (extended style, owner, shown or hidden) per handle, finds no taskbar or drag-image window,
 * and writes posted messages to standard error, where the dock would receive them.
 * Built as libuser32.so (also libUser32.so) and libdwmapi.so beside TaskbarDock.API.dll (see
 * stubs.targets).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define GWL_HWNDPARENT (-8)
#define GWL_EXSTYLE (-20)
#define SW_HIDE 0

typedef struct Window
{
    void *hwnd;
    uint32_t exstyle;
    uint32_t owner;
    int shown;
    struct Window *next;
} Window;

static Window *windows;

static Window *find(void *hwnd, int create)
{
    Window *w;
    for (w = windows; w; w = w->next)
        if (w->hwnd == hwnd)
            return w;
    if (!create)
        return NULL;
    w = calloc(1, sizeof(Window));
    w->hwnd = hwnd;
    w->next = windows;
    windows = w;
    return w;
}

static uint32_t *field(Window *w, int index)
{
    switch (index)
    {
        case GWL_EXSTYLE: return &w->exstyle;
        case GWL_HWNDPARENT: return &w->owner;
        default: return NULL;
    }
}

/* Every handle that reaches here is a window of Mono's. */
int IsWindow(void *hwnd)
{
    return hwnd != NULL;
}

int IsWindowVisible(void *hwnd)
{
    Window *w = find(hwnd, 0);
    return w ? w->shown : 0;
}

int ShowWindow(void *hwnd, int show)
{
    Window *w = find(hwnd, 1);
    int was = w->shown;
    w->shown = show != SW_HIDE;
    return was;
}

int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, uint32_t flags)
{
    return 1;
}

uint32_t GetWindowLongA(void *hwnd, int index)
{
    Window *w = find(hwnd, 0);
    uint32_t *value = w ? field(w, index) : NULL;
    return value ? *value : 0;
}

uint32_t SetWindowLongA(void *hwnd, int index, uint32_t newValue)
{
    uint32_t *value = field(find(hwnd, 1), index);
    uint32_t old;
    if (!value)
        return 0;
    old = *value;
    *value = newValue;
    return old;
}

/* There is no taskbar or drag-image window here. */
void *FindWindowA(const char *className, const char *windowName)
{
    return NULL;
}

void *FindWindowW(const void *className, const void *windowName)
{
    return NULL;
}

static char **messageNames;
static int messageCount;

int RegisterWindowMessageA(const char *name)
{
    int i;
    for (i = 0; i < messageCount; i++)
        if (strcmp(messageNames[i], name) == 0)
            return 0xC000 + i;
    messageNames = realloc(messageNames, (messageCount + 1) * sizeof(char *));
    messageNames[messageCount] = strdup(name);
    return 0xC000 + messageCount++;
}

intptr_t PostMessageA(void *hwnd, int message, intptr_t wParam, intptr_t lParam)
{
    fprintf(stderr, "PostMessage: hwnd=0x%lx message=0x%x wParam=%ld lParam=%ld\n",
            (long)(intptr_t)hwnd, message, (long)wParam, (long)lParam);
    return 1;
}

/* dwmapi.dll */
int32_t DwmSetWindowAttribute(void *hwnd, int attribute, const void *value, int size)
{
    return 0;
}
