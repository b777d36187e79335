/*
 * Stand-in for the point cloud engine (PointCloudViewer.dll) and its converter library. It is not
 * a renderer: it keeps what the viewer gives it and gives it back, so that the viewer's own code
 * runs. The entry points carry plain C names; App.config maps the decorated names onto them.
 * Strings from the viewer are UTF-16 (wchar_t on Windows), read here as uint16_t.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static struct {
    int initialized, debugLevel, cpuMode, directMode, stereo;
    int width, height;
    uint64_t gpuMemory, cpuMemoryLimit;
    unsigned imageMem, rgbInputWidth;
    uint16_t settingsFolder[1024], rootFolder[1024];
    void *dialogOwner;
    uint32_t *frame;
    int projectLoaded;
} engine;

/*
 * The loaded project: the conversion fills it from the files that the .prj lists (a LAS file's
 * public header gives its point count and bounds); the views and the point search read it.
 */
static struct {
    double min[3], max[3];
    int64_t pointCount;
    int fileCount;
    char files[256][1024];   /* UTF-8 paths */
} project;

static void copyWide(uint16_t *to, const uint16_t *from, size_t n)
{
    size_t i = 0;
    if (from)
        for (; i + 1 < n && from[i]; i++) to[i] = from[i];
    to[i] = 0;
}

void pcvDllInit(void) { engine.initialized = 1; }

void pcvInitDebug(int level) { engine.debugLevel = level; }

/* Returns 1 once the folder that holds the user settings is known. */
int pcvInitUserSettings(const uint16_t *folder)
{
    copyWide(engine.settingsFolder, folder, 1024);
    return folder != NULL;
}

void pcvSetCpuMode(uint8_t on) { engine.cpuMode = on; }

uint8_t pcvGetCpuMode(void) { return (uint8_t)engine.cpuMode; }

void pcvSetDirectMode(uint8_t on) { engine.directMode = on; }

/* Keeps the largest image size and the GPU memory, and returns the frame buffer of that size. */
uint32_t *pcvInit(int width, int height, uint64_t gpuMemory, uint8_t stereo, const uint16_t *root)
{
    engine.width = width > 0 ? width : 1;
    engine.height = height > 0 ? height : 1;
    engine.gpuMemory = gpuMemory;
    engine.stereo = stereo;
    copyWide(engine.rootFolder, root, 1024);
    free(engine.frame);
    engine.frame = calloc((size_t)engine.width * engine.height, sizeof(uint32_t));
    return engine.frame;
}

void pcvSetImageMem(unsigned megabytes) { engine.imageMem = megabytes; }

void pcvSetCpuMemoryUsageLimit(uint64_t megabytes) { engine.cpuMemoryLimit = megabytes; }

void pcvSetRgbInputWidth(unsigned bits) { engine.rgbInputWidth = bits; }

void pcvDlgSystemInit(void *owner) { engine.dialogOwner = owner; }

uint8_t pcvIsProjectLoaded(void) { return (uint8_t)engine.projectLoaded; }

/* The licence information is never given out: the call always refuses. */
int pcvGetLisenseInformation(uint16_t *a, uint16_t *b, uint16_t *c, uint16_t *d, uint16_t *e, uint16_t *f)
{
    return 0;
}

/* ---- Views ---- */

/* ---- Projects ---- */

/* ---- Classification ---- */

typedef struct { int32_t classes; uint32_t bits[8]; } ClassificationMask256;

/*
 * What the viewer gives the classification calls: the visible and snappable class masks, the
 * class colours with their highlights, the class that the selected points were given last, and
 * the group edits. Classifications and group edits wait until a commit writes them. Not static:
 * the tests read it.
 */
struct {
    ClassificationMask256 visible, snappable;
    int withGroups;
    uint32_t colors[256], highlight[256];
    uint32_t classifiedCode;
    int uncommitted, committed;
    int merges, splitsApplied, splitsReset, groupEdits, groupEditsCommitted;
} classification;

/* Returns the number of visible classes. */
int pcvSetFlagsWithClassification(const ClassificationMask256 *visible, const ClassificationMask256 *snappable, uint8_t withGroups)
{
    int i, n = 0;
    classification.visible = *visible;
    classification.snappable = *snappable;
    classification.withGroups = withGroups;
    for (i = 0; i < 256; i++)
        n += visible->bits[i >> 5] >> (i & 31) & 1;
    return n;
}

void pcvSetColorTable(const uint32_t *colors, const uint32_t *highlight)
{
    memcpy(classification.colors, colors, sizeof classification.colors);
    memcpy(classification.highlight, highlight, sizeof classification.highlight);
}

/* Returns the number of classifications that wait for a commit. */
int pcvClassifySelected(uint32_t code)
{
    classification.classifiedCode = code;
    return ++classification.uncommitted;
}

/* Returns the number of classifications written. */
int pcvCommitClassification(void)
{
    int n = classification.uncommitted;
    classification.committed += n;
    classification.uncommitted = 0;
    return n;
}

/* Returns the number of group edits that wait for a commit. */
int pcvMergeSelectedGroups(void)
{
    classification.merges++;
    return ++classification.groupEdits;
}

/* Ends the split of the current group: applied, it is a group edit; reset, it is dropped. */
void pcvSplitEnd(uint8_t apply)
{
    if (apply) {
        classification.splitsApplied++;
        classification.groupEdits++;
    } else
        classification.splitsReset++;
}

/* Returns the number of group edits written. */
int pcvCommitGroup(void)
{
    int n = classification.groupEdits;
    classification.groupEditsCommitted += n;
    classification.groupEdits = 0;
    return n;
}

/* ---- Shapes ---- */

/* ---- Input ---- */

/* ---- Dialogs ---- */
