/*
 * Stand-in for the few Win32 calls (kernel32.dll, user32.dll) that the viewer makes outside the
 * engine, written on the C library.
 */
#include <stdint.h>
#include <unistd.h>
#include <sched.h>

/* Sleep(0) gives up the rest of the time slice; otherwise it waits the milliseconds given. */
void Sleep(uint32_t ms)
{
    if (ms == 0)
        sched_yield();
    else
        usleep(ms * 1000u);
}

/* ---- Views ---- */

/* ---- Input ---- */

/* ---- Dialogs ---- */
