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

/* ---- Shapes ---- */

/*
 * The feature table: each code that the viewer asks for is kept with the drawing attributes
 * (colour, weight, style) that came with it the first time, and given back after that. The
 * feature dialog is the engine's own window and is not shown; its selection is the feature
 * given last.
 */
typedef struct { uint16_t code[16]; uint8_t rest[576 - 32]; } FeatureRecord;
typedef struct { int32_t color, weight, style; uint8_t rest[264 - 12]; } DrawRecord;

static struct {
    int count, selected;
    FeatureRecord feature[256];
    DrawRecord draw[256];
} features = { 0, -1 };

/* Codes are kept to 15 characters, as the viewer's codes are. */
static int sameCode(const uint16_t *kept, const uint16_t *code)
{
    int k = 0;
    for (; k < 15 && kept[k] && kept[k] == code[k]; k++)
        ;
    return k == 15 || kept[k] == code[k];
}

/*
 * The feature of code: its record, its drawing attributes and its index. A code that is not in
 * the table yet is added with the attributes that *draw points to.
 */
uint8_t pcvGetFeature(FeatureRecord *fea, DrawRecord **draw, int *index, const uint16_t *code)
{
    int i;
    if (!code || !code[0])
        return 0;
    for (i = 0; i < features.count && !sameCode(features.feature[i].code, code); i++)
        ;
    if (i == features.count) {
        if (i == 256)
            return 0;
        copyWide(features.feature[i].code, code, 16);
        if (*draw)
            features.draw[i] = **draw;
        features.count++;
    }
    *fea = features.feature[i];
    *draw = &features.draw[i];
    *index = i;
    features.selected = i;
    return 1;
}

void pcvOpenFeatureDlg(void) { }

/* The feature selected in the dialog, or -1 when there is none. */
int pcvGetSelectedFeature(FeatureRecord *fea, DrawRecord **draw)
{
    if (features.selected < 0)
        return -1;
    *fea = features.feature[features.selected];
    *draw = &features.draw[features.selected];
    return features.selected;
}

/* ---- Input ---- */

/* ---- Dialogs ---- */
