/*
 * Stand-in for the few Win32 calls (kernel32.dll, user32.dll, gdi32.dll, and opengl32.dll's wgl
 * calls) that the viewer makes outside the engine, written on the C library.
 */
#include <stdint.h>
#include <stdlib.h>
#include <unistd.h>
#include <sched.h>
#include <time.h>

/* Sleep(0) gives up the rest of the time slice; otherwise it waits the milliseconds given. */
void Sleep(uint32_t ms)
{
    if (ms == 0)
        sched_yield();
    else
        usleep(ms * 1000u);
}

/*
 * user32, gdi32 and the wgl calls of opengl32 for the panes and full screen. There is no Win32
 * window here: a window's device context is the window itself, a window keeps the longs it is
 * given, and the screen's metrics are unknown (0). The OpenGL calls themselves go to Mesa, where
 * they do nothing without a current context.
 */
static struct { void *window; int index; int64_t value; } windowLongs[16];

void *GetDC(void *window) { return window; }
int ReleaseDC(void *window, void *dc) { return dc == window; }

static int64_t *windowLong(void *window, int index)
{
    for (int i = 0; i < 16; i++)
        if (windowLongs[i].window == window && windowLongs[i].index == index)
            return &windowLongs[i].value;
    for (int i = 0; i < 16; i++)
        if (!windowLongs[i].window) {
            windowLongs[i].window = window;
            windowLongs[i].index = index;
            return &windowLongs[i].value;
        }
    return NULL;
}

/* Returns the value that the window had before. */
int64_t SetWindowLongPtrW(void *window, int index, int64_t value)
{
    int64_t *kept = windowLong(window, index), before = kept ? *kept : 0;
    if (kept)
        *kept = value;
    return before;
}

int32_t GetWindowLongW(void *window, int index)
{
    int64_t *kept = windowLong(window, index);
    return kept ? (int32_t)*kept : 0;
}

int GetSystemMetrics(int index) { return 0; }

int SetWindowPos(void *window, void *after, int x, int y, int cx, int cy, uint32_t flags) { return window != NULL; }

/* The one pixel format, for a descriptor that asks for OpenGL (PFD_SUPPORT_OPENGL). */
int ChoosePixelFormat(void *dc, const uint8_t *descriptor)
{
    return dc && descriptor && (*(const uint32_t *)(descriptor + 4) & 0x20) ? 1 : 0;
}

int SetPixelFormat(void *dc, int format, const void *descriptor) { return dc && format == 1; }

/* A context remembers its device context; a thread has one current context. */
static __thread void *currentContext;

void *wglCreateContext(void *dc)
{
    void **context = dc ? malloc(sizeof(void *)) : NULL;
    if (context)
        *context = dc;
    return context;
}

int wglMakeCurrent(void *dc, void *context)
{
    currentContext = context;
    return !context || *(void **)context == dc;
}

int SwapBuffers(void *dc) { return currentContext && *(void **)currentContext == dc; }

/* The cursor shows while its display count is not negative; returns the new count. */
static int cursorCount;

int ShowCursor(int show) { return show ? ++cursorCount : --cursorCount; }

/* Milliseconds of the monotonic clock, wrapping at 2^32 as Windows' count does. */
uint32_t GetTickCount(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint32_t)(t.tv_sec * 1000 + t.tv_nsec / 1000000);
}
