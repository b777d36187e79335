/*
 * Stand-in for the 3D mouse's driver (siappdll.dll): it opens one device, which sends nothing by
 * itself. siStandInEvent, a call of its own, hands the device one button or command event and
 * answers the message that the device then has for the window that SiOpenWinInit named; given
 * that message, SiGetEvent takes the event.
 */
#include <stdint.h>
#include <string.h>

enum { SPW_NO_ERROR, SPW_ERROR, SI_IS_EVENT, SI_NOT_EVENT };

/* A window's message, as SiGetEventWinInit is given it. */
typedef struct { uint32_t msg; uint64_t wParam; int64_t lParam; } SiGetEventData;

/* An event: its type (0 none, 1 a button, 2 a command) and the button's number or the command's code. */
typedef struct { int32_t type, code; } SiSpwEvent;

/* The device's message: the first of the numbers that Windows registers messages under. */
#define DEVICE_MESSAGE 0xC000u

static int initialized, device;
static SiSpwEvent pending;

int SiInitialize(void)
{
    initialized = 1;
    return SPW_NO_ERROR;
}

void SiTerminate(void)
{
    initialized = 0;
    pending.type = 0;
}

/* The open data begins with the window that the device's messages go to. */
void SiOpenWinInit(void *data, void *window) { memcpy(data, &window, sizeof window); }

/* The one device, for open data that names a window; the name, device, mask and mode are taken as they come. */
void *SiOpen(const char *name, int deviceId, void *mask, int mode, void *data)
{
    void *window;
    memcpy(&window, data, sizeof window);
    return initialized && window ? &device : NULL;
}

void SiGetEventWinInit(SiGetEventData *data, uint32_t msg, uint64_t wParam, int64_t lParam)
{
    data->msg = msg;
    data->wParam = wParam;
    data->lParam = lParam;
}

int SiGetEvent(void *handle, int flags, SiGetEventData *data, SiSpwEvent *event)
{
    if (handle != &device || data->msg != DEVICE_MESSAGE || !pending.type)
        return SI_NOT_EVENT;
    *event = pending;
    pending.type = 0;
    return SI_IS_EVENT;
}

uint32_t siStandInEvent(int type, int code)
{
    pending.type = type;
    pending.code = code;
    return DEVICE_MESSAGE;
}
