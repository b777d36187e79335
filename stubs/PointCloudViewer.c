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

#include <math.h>

/*
 * A view, as ProjectionImageData in src/NativeTypes.cs (840 bytes): the camera pose (the rows of
 * rot are the camera's right, up and viewing direction in project coordinates), the projection,
 * the size of the frame and, for a tile of a larger image, where the tile lies in it.
 */
typedef struct {
    double camPos[3];
    double rot[9];
    double zoom;            /* perspective: magnifies the field of view; parallel: pixels per metre */
    double fieldOfView;     /* vertical, in degrees; 0 makes a parallel projection */
    double eyeDistance;     /* metres between the eyes of a stereo view */
    int width, height;
    int viewId, eye;        /* eye 0 is the left one (or the only one), 1 the right one */
    uint32_t background;    /* 0xAARRGGBB, the colour of the frame */
    int pointReduction;
    int tileX, tileY, imageWidth, imageHeight;
    uint8_t reserved[676];
} ProjectionImageData;

_Static_assert(sizeof(ProjectionImageData) == 840, "ProjectionImageData is 840 bytes");

static struct {
    ProjectionImageData view[2], defaultView;   /* the last view of each view id */
    int count, activeId, updateRequested;
    float rollingFrontClip;
} views;

/* The frame holds one image of the view's size, rows from the top, in the view's colour. */
static int renderView(ProjectionImageData *v)
{
    if (!engine.frame || v->width <= 0 || v->height <= 0 || v->width > engine.width || v->height > engine.height)
        return 0;
    views.view[v->viewId & 1] = *v;
    for (long i = 0, n = (long)v->width * v->height; i < n; i++)
        engine.frame[i] = v->background;
    return 1;
}

/* Each returns 1 once the frame of the view is rendered; the work finishes at once here. */
int pcvSetView(ProjectionImageData *v) { return renderView(v); }

int pcvSetViewAsync(ProjectionImageData *v) { return renderView(v); }

int pcvSetViewWaitIdle(ProjectionImageData *v) { return renderView(v); }

/* The frame of the last view; there is no Direct3D texture. */
int pcvGetDeviceFrame(ProjectionImageData *v, void **frame, void **shaderResourceView)
{
    *frame = engine.frame;
    if (shaderResourceView)
        *shaderResourceView = NULL;
    return engine.frame != NULL;
}

void pcvSetMultiWindow(int count, ProjectionImageData **v)
{
    views.count = count;
    for (int i = 0; i < count && i < 2; i++)
        views.view[i] = *v[i];
}

void pcvSetActiveViewId(int id) { views.activeId = id; }

void pcvSetDefaultView(ProjectionImageData *v) { views.defaultView = *v; }

/* Starts the frames again, with the same buffer; the views are to be rendered anew. */
uint32_t *pcvReInit(void)
{
    if (engine.frame)
        memset(engine.frame, 0, (size_t)engine.width * engine.height * sizeof(uint32_t));
    views.updateRequested = 1;
    return engine.frame;
}

/* 1 once after the engine's frames changed without a new view. */
int pcvUpdateRequested(void)
{
    int requested = views.updateRequested;
    views.updateRequested = 0;
    return requested;
}

void pcvSetRollingFrontClip(float distance) { views.rollingFrontClip = distance; }

float pcvGetRollingFrontClip(ProjectionImageData *v) { return views.rollingFrontClip; }

/* The project's bounds fill the view, seen along its viewing direction. */
void pcvFitView(ProjectionImageData *v)
{
    double centre[3], radius = 0, distance;
    for (int i = 0; i < 3; i++) {
        centre[i] = (project.min[i] + project.max[i]) / 2;
        radius += (project.max[i] - project.min[i]) * (project.max[i] - project.min[i]);
    }
    radius = radius > 0 ? sqrt(radius) / 2 : 1;
    if (v->fieldOfView > 0) {
        double halfAngle = atan(tan(v->fieldOfView * M_PI / 360) / (v->zoom > 0 ? v->zoom : 1));
        if (v->width < v->height)
            halfAngle = atan(tan(halfAngle) * v->width / v->height);
        distance = radius / sin(halfAngle);
    } else {
        distance = 2 * radius;
        v->zoom = (v->width < v->height ? v->width : v->height) / (2 * radius);
    }
    for (int i = 0; i < 3; i++)
        v->camPos[i] = centre[i] - v->rot[6 + i] * distance;
}

/* Pixels per metre at depth 1 (perspective) or anywhere (parallel); 0 without a projection. */
static double focalLength(const ProjectionImageData *v)
{
    int height = v->imageHeight ? v->imageHeight : v->height;
    if (v->fieldOfView > 0)
        return v->zoom * height / 2 / tan(v->fieldOfView * M_PI / 360);
    return v->zoom;
}

/*
 * Projects a point: its pixel in the frame (x, y, and x in the right eye's frame), its depth
 * along the viewing direction and the pixels per metre there. 1 when it lies in the frame.
 */
static int project3(const ProjectionImageData *v, const double p[3], double *x, double *y, double *xRight,
                    double *depth, double *scale)
{
    double c[3];
    for (int i = 0; i < 3; i++)
        c[i] = v->rot[3 * i] * (p[0] - v->camPos[0]) + v->rot[3 * i + 1] * (p[1] - v->camPos[1])
             + v->rot[3 * i + 2] * (p[2] - v->camPos[2]);
    double f = focalLength(v);
    *scale = v->fieldOfView > 0 ? (c[2] > 0 ? f / c[2] : 0) : f;
    *x = (v->imageWidth ? v->imageWidth : v->width) / 2.0 - v->tileX + c[0] * *scale;
    *y = (v->imageHeight ? v->imageHeight : v->height) / 2.0 - v->tileY - c[1] * *scale;
    *xRight = *x - v->eyeDistance * *scale;
    *depth = c[2];
    return c[2] > 0 && *scale > 0 && *x >= 0 && *x < v->width && *y >= 0 && *y < v->height;
}

/* The point (single precision) to x, y, x of the right eye, depth and scale. */
int pcvCalculateProjectionF(double *x, double *y, double *xRight, double *depth, double *scale, const float *point,
                            ProjectionImageData *v)
{
    double p[3] = { point[0], point[1], point[2] };
    return project3(v, p, x, y, xRight, depth, scale);
}

/* The point (double precision) to whole pixels, depth and scale. */
int pcvCalculateProjectionD(int *x, int *y, int *xRight, float *depth, float *scale, const double *point,
                            ProjectionImageData *v)
{
    double fx, fy, fxRight, fdepth, fscale;
    int inFrame = project3(v, point, &fx, &fy, &fxRight, &fdepth, &fscale);
    *x = (int)floor(fx); *y = (int)floor(fy); *xRight = (int)floor(fxRight);
    *depth = (float)fdepth; *scale = (float)fscale;
    return inFrame;
}

/* A pixel (x, y) of the frame at a depth along the viewing direction back to its point. */
int pcvCalculateInverseProjectionF(const float *pixel, float *point, ProjectionImageData *v)
{
    double f = focalLength(v);
    if (f <= 0 || (v->fieldOfView > 0 && pixel[2] <= 0))
        return 0;
    double scale = v->fieldOfView > 0 ? f / pixel[2] : f;
    double c[3] = { (pixel[0] + v->tileX - (v->imageWidth ? v->imageWidth : v->width) / 2.0) / scale,
                    ((v->imageHeight ? v->imageHeight : v->height) / 2.0 - pixel[1] - v->tileY) / scale, pixel[2] };
    for (int i = 0; i < 3; i++)
        point[i] = (float)(v->camPos[i] + v->rot[i] * c[0] + v->rot[3 + i] * c[1] + v->rot[6 + i] * c[2]);
    return 1;
}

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
#include <stdio.h>

/* The settings dialog's estimates: the frame buffer of a width x height image in MB (with its
   depth buffer when asked), and the GPU memory, which here is what the viewer allocated. */
uint64_t pcvCalcFrameBufMemory(int height, int width, uint8_t withDepth)
{
    return ((uint64_t)height * width * (withDepth ? 8 : 4)) >> 20;
}

uint64_t pcvGetGPUDetectedMemory(void) { return engine.gpuMemory >> 20; }

/* The engine's telemetry window: the stand-in has no window, it writes the engine's state to the
   log (stderr; stdout may carry the MCP answers). */
void pcvTelemetryWindow(uint8_t show)
{
    if (show)
        fprintf(stderr, "telemetry: %dx%d frame, %llu MB GPU, %u MB images, %llu MB CPU limit, %lld points\n",
            engine.width, engine.height, (unsigned long long)(engine.gpuMemory >> 20), engine.imageMem,
            (unsigned long long)engine.cpuMemoryLimit, (long long)(engine.projectLoaded ? project.pointCount : 0));
}

/*
 * The loaded project's information: its files (one a line), its point count, its lowest and
 * highest elevation in mm, its file count, and the width and depth of its area in whole units.
 */
uint8_t pcvGetProjectInfo(char **files, int64_t *points, int64_t *minZ_mm, int64_t *maxZ_mm,
    int *fileCount, int *width, int *depth)
{
    static char text[sizeof project.files + 1];
    size_t n = 0;
    if (!engine.projectLoaded)
        return 0;
    text[0] = 0;
    for (int i = 0; i < project.fileCount && i < 256; i++)
        n += snprintf(text + n, sizeof text - n, "%s\n", project.files[i]);
    *files = text;
    *points = project.pointCount;
    *minZ_mm = (int64_t)(project.min[2] * 1000);
    *maxZ_mm = (int64_t)(project.max[2] * 1000);
    *fileCount = project.fileCount;
    *width = (int)(project.max[0] - project.min[0] + 0.5);
    *depth = (int)(project.max[1] - project.min[1] + 0.5);
    return 1;
}

/* The cameras of the stereo set: whether each is on, and its corrections (attitude, principal
   point, lever arm) as the camera tabs gave them. */
static struct {
    int enabled;
    float attitude[3];
    double principalPoint[3], leverArm[3];
} cameras[6];

void pcvSetCameraEnable(unsigned cam, uint8_t on)
{
    if (cam < 6)
        cameras[cam].enabled = on;
}

int pcvAdjustCameraCorrection(unsigned cam, const float *attitude, const double *principalPoint, const double *leverArm)
{
    if (cam >= 6)
        return 0;
    memcpy(cameras[cam].attitude, attitude, sizeof cameras[cam].attitude);
    memcpy(cameras[cam].principalPoint, principalPoint, sizeof cameras[cam].principalPoint);
    memcpy(cameras[cam].leverArm, leverArm, sizeof cameras[cam].leverArm);
    return 1;
}

/* Gives back a camera's corrections. The calibration that they correct (the last two vectors and
   the lens) comes with a project's camera files, which this stand-in does not read. */
int pcvGetCameraCorrections(float *attitude, double *principalPoint, double *leverArm, double *calibration1,
    double *calibration2, void *lens, int cam)
{
    if (cam < 0 || cam >= 6)
        return 0;
    memcpy(attitude, cameras[cam].attitude, sizeof cameras[cam].attitude);
    memcpy(principalPoint, cameras[cam].principalPoint, sizeof cameras[cam].principalPoint);
    memcpy(leverArm, cameras[cam].leverArm, sizeof cameras[cam].leverArm);
    return 1;
}

/* Writes a camera's state and corrections to camera<N>.txt in the user settings folder. */
int pcvSaveCamera(unsigned cam)
{
    char path[1100];
    size_t n = 0;
    if (cam >= 6)
        return 0;
    /* The folder is UTF-16 with the viewer's backslashes; written out as UTF-8 with slashes. */
    for (const uint16_t *c = engine.settingsFolder; *c && n + 4 < 1024; c++) {
        if (*c < 0x80) path[n++] = *c == '\\' ? '/' : (char)*c;
        else if (*c < 0x800) { path[n++] = (char)(0xC0 | *c >> 6); path[n++] = (char)(0x80 | (*c & 0x3F)); }
        else { path[n++] = (char)(0xE0 | *c >> 12); path[n++] = (char)(0x80 | (*c >> 6 & 0x3F)); path[n++] = (char)(0x80 | (*c & 0x3F)); }
    }
    snprintf(path + n, sizeof path - n, "%scamera%u.txt", n && path[n - 1] != '/' ? "/" : "", cam);
    FILE *f = fopen(path, "w");
    if (!f)
        return 0;
    fprintf(f, "enabled=%d\nattitude=%.9g %.9g %.9g\nprincipalPoint=%.9g %.9g %.9g\nleverArm=%.9g %.9g %.9g\n",
        cameras[cam].enabled, cameras[cam].attitude[0], cameras[cam].attitude[1], cameras[cam].attitude[2],
        cameras[cam].principalPoint[0], cameras[cam].principalPoint[1], cameras[cam].principalPoint[2],
        cameras[cam].leverArm[0], cameras[cam].leverArm[1], cameras[cam].leverArm[2]);
    return fclose(f) == 0;
}

/* Frees the images that the engine holds; the stand-in loads none. */
void pcvFlushImageMemory(uint8_t all) { }
