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

#include <stdio.h>

/*
 * Point finding on the loaded project: the points of its LAS files, read once for each project,
 * are seen through the view as pcvCalculateProjection sees them (project3 above).
 */
typedef struct {
    int x, y, radius;       /* the pixel of the view's frame and the pixels around it searched */
    int found;              /* 1 when the point is one of the project's points */
    double point[3];
    double depth;           /* along the viewing direction */
    uint8_t reserved[456 - 48];
} SnapMouse;

_Static_assert(sizeof(SnapMouse) == 456, "SnapMouse is 456 bytes");

static struct {
    double *points;         /* x, y and z of each point */
    int64_t count, projectCount;
    char files[256][1024];  /* the files the points were read from */
} cloud;

/* The records of a LAS file: x, y and z lead each one, as integers scaled and offset by the header. */
static void readLas(const char *path)
{
    uint8_t h[255];
    FILE *f = fopen(path, "rb");
    if (!f)
        return;
    if (fread(h, 1, sizeof h, f) >= 227 && memcmp(h, "LASF", 4) == 0) {
        uint32_t offset, count32;
        uint16_t length;
        uint64_t count64 = 0;
        double scale[3], shift[3];
        memcpy(&offset, h + 96, 4);
        memcpy(&length, h + 105, 2);
        memcpy(&count32, h + 107, 4);
        if (h[24] == 1 && h[25] >= 4)
            memcpy(&count64, h + 247, 8);
        memcpy(scale, h + 131, 24);
        memcpy(shift, h + 155, 24);
        int64_t count = count32 ? count32 : (int64_t)count64;
        uint8_t record[length >= 12 ? length : 12];
        cloud.points = realloc(cloud.points, (cloud.count + count) * 3 * sizeof(double));
        fseek(f, offset, SEEK_SET);
        for (int64_t i = 0; length >= 12 && i < count && fread(record, 1, length, f) == length; i++, cloud.count++)
            for (int k = 0; k < 3; k++) {
                int32_t v;
                memcpy(&v, record + 4 * k, 4);
                cloud.points[3 * cloud.count + k] = v * scale[k] + shift[k];
            }
    }
    fclose(f);
}

static void readCloud(void)
{
    if (cloud.projectCount == project.pointCount && memcmp(cloud.files, project.files, sizeof cloud.files) == 0)
        return;
    cloud.count = 0;
    for (int i = 0; i < project.fileCount; i++)
        readLas(project.files[i]);
    cloud.projectCount = project.pointCount;
    memcpy(cloud.files, project.files, sizeof cloud.files);
}

/* The point nearest to the camera within the radius around the pixel; 1 when there is one. */
uint8_t pcvFindPoint(ProjectionImageData *v, SnapMouse *s)
{
    double x, y, xRight, depth, scale, r = s->radius;
    readCloud();
    s->found = 0;
    for (int64_t i = 0; i < cloud.count; i++) {
        double *p = cloud.points + 3 * i;
        if (!project3(v, p, &x, &y, &xRight, &depth, &scale) || (s->found && depth >= s->depth))
            continue;
        x -= s->x + 0.5;
        y -= s->y + 0.5;
        if (x * x + y * y > r * r)
            continue;
        memcpy(s->point, p, sizeof s->point);
        s->depth = depth;
        s->found = 1;
    }
    return (uint8_t)s->found;
}

/*
 * The highest point below s->point within the radius around it: the radius in pixels of the
 * view at s->point, measured level. 1 when there is one.
 */
uint8_t pcvFindPointBelow(ProjectionImageData *v, SnapMouse *s)
{
    double x, y, xRight, depth, scale, here[3];
    memcpy(here, s->point, sizeof here);
    project3(v, here, &x, &y, &xRight, &depth, &scale);
    double r = scale > 0 ? s->radius / scale : 0;
    readCloud();
    s->found = 0;
    for (int64_t i = 0; i < cloud.count; i++) {
        double *p = cloud.points + 3 * i, dx = p[0] - here[0], dy = p[1] - here[1];
        if (p[2] > here[2] || (s->found && p[2] <= s->point[2]) || dx * dx + dy * dy > r * r)
            continue;
        memcpy(s->point, p, sizeof s->point);
        s->found = 1;
    }
    if (s->found)
        project3(v, s->point, &x, &y, &xRight, &s->depth, &scale);
    return (uint8_t)s->found;
}

/* The depth of the middle of the project's bounds along the view, or their radius behind the camera. */
float pcvGetDepthEstimation(ProjectionImageData *v)
{
    double depth = 0, radius = 0;
    for (int i = 0; i < 3; i++) {
        depth += v->rot[6 + i] * ((project.min[i] + project.max[i]) / 2 - v->camPos[i]);
        radius += (project.max[i] - project.min[i]) * (project.max[i] - project.min[i]) / 4;
    }
    return (float)(depth > 0 ? depth : sqrt(radius) + 1);
}

/*
 * The edge of the grid's cells at a level: at level 0 a cell of the project's bounds holds one
 * point on average, and each level up doubles the edge. 0 without points.
 */
double pcvGetVolume(int level)
{
    double volume = 1;
    int sides = 0;
    for (int i = 0; i < 3; i++)
        if (project.max[i] > project.min[i]) {
            volume *= project.max[i] - project.min[i];
            sides++;
        }
    return project.pointCount > 0 && sides > 0 ? pow(volume / project.pointCount, 1.0 / sides) * ldexp(1, level) : 0;
}

/* The mouse moved over a view: the engine's hover drawing, which the stand-in does not draw. */
void pcvSetMouseMove(void) { }

/*
 * The fixed clips of each view id. The engine's own tools set them; the viewer asks for them and
 * clears them.
 */
static struct { uint8_t front[2], rear[2]; } clips;

uint8_t pcvIsFixedFrontClipSet(ProjectionImageData *v) { return clips.front[v->viewId & 1]; }

uint8_t pcvIsFixedRearClipSet(ProjectionImageData *v) { return clips.rear[v->viewId & 1]; }

void pcvClearFixedFrontClip(ProjectionImageData *v) { clips.front[v->viewId & 1] = 0; }

void pcvClearFixedRearClip(ProjectionImageData *v) { clips.rear[v->viewId & 1] = 0; }

/* ---- Dialogs ---- */
