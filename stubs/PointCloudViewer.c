/*
 * Stand-in for the point cloud engine (PointCloudViewer.dll) and its converter library. It is not
 * a renderer: it keeps what the viewer gives it and gives it back, so that the viewer's own code
 * runs. The entry points carry plain C names; App.config maps the decorated names onto them.
 * Strings from the viewer are UTF-16 (wchar_t on Windows), read here as uint16_t.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <stdio.h>
#include <stdarg.h>
#include <sys/stat.h>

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

/* UTF-16 from the viewer to UTF-8; backslashes become slashes, as Mono's paths have them. */
static void toUtf8(char *to, const uint16_t *from, size_t n)
{
    size_t k = 0;
    for (; from && *from && k + 4 < n; from++) {
        unsigned c = *from;
        if (c >= 0xd800 && c < 0xdc00 && from[1] >= 0xdc00 && from[1] < 0xe000)
            c = 0x10000 + ((c - 0xd800) << 10) + (*++from - 0xdc00);
        if (c == '\\') c = '/';
        if (c < 0x80) to[k++] = (char)c;
        else if (c < 0x800) { to[k++] = 0xc0 | c >> 6; to[k++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { to[k++] = 0xe0 | c >> 12; to[k++] = 0x80 | (c >> 6 & 63); to[k++] = 0x80 | (c & 63); }
        else { to[k++] = 0xf0 | c >> 18; to[k++] = 0x80 | (c >> 12 & 63); to[k++] = 0x80 | (c >> 6 & 63); to[k++] = 0x80 | (c & 63); }
    }
    to[k] = 0;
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

/* The middle of the project's bounds; returns the radius of the sphere around them. */
static double boundingSphere(double centre[3])
{
    double radius = 0;
    for (int i = 0; i < 3; i++) {
        centre[i] = (project.min[i] + project.max[i]) / 2;
        radius += (project.max[i] - project.min[i]) * (project.max[i] - project.min[i]);
    }
    return sqrt(radius) / 2;
}

/* The project's bounds fill the view, seen along its viewing direction. */
void pcvFitView(ProjectionImageData *v)
{
    double centre[3], radius = boundingSphere(centre), distance;
    if (radius <= 0)
        radius = 1;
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

/*
 * The conversion, channels, progress, errors, sessions and image list. Work that the engine does
 * on its own threads is done at once here: progress reads 100 when a call returns.
 */
static struct {
    char prjFile[1024];                 /* UTF-8 */
    uint64_t channels;                  /* the channels made, bit n for channel n */
    unsigned channel;                   /* the one shown */
    uint8_t mask[36];                   /* ClassificationMask256 */
    volatile int progress, interrupt;
    char status[256], error[512];
    char trajectoryFolder[1024];
    unsigned shadowBlockSize;
    int imagesEnabled, imageListAttached;
    char mission[1024], imageList[1024];
    unsigned conversions;               /* started, each with a new project */
} projects = { .progress = 100, .imagesEnabled = 1 };

static void toWide(uint16_t *to, const char *from, size_t n)
{
    const unsigned char *s = (const unsigned char *)from;
    size_t k = 0;
    while (*s && k + 2 < n) {
        unsigned c = *s++;
        if (c >= 0xf0) { c = (c & 7) << 18 | (s[0] & 63) << 12 | (s[1] & 63) << 6 | (s[2] & 63); s += 3; }
        else if (c >= 0xe0) { c = (c & 15) << 12 | (s[0] & 63) << 6 | (s[1] & 63); s += 2; }
        else if (c >= 0xc0) { c = (c & 31) << 6 | (s[0] & 63); s += 1; }
        if (c >= 0x10000) { to[k++] = 0xd800 + ((c - 0x10000) >> 10); c = 0xdc00 + ((c - 0x10000) & 0x3ff); }
        to[k++] = (uint16_t)c;
    }
    to[k] = 0;
}

static void setStatus(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vsnprintf(projects.status, sizeof projects.status, format, args);
    va_end(args);
}

/* Keeps the message for pcvGetError; the work ends with it. */
static int fail(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vsnprintf(projects.error, sizeof projects.error, format, args);
    va_end(args);
    projects.progress = 100;
    return 0;
}

static int64_t readLittle(const uint8_t *p, int bytes)
{
    int64_t v = 0;
    while (bytes--) v = v << 8 | p[bytes];
    return v;
}

static double readDouble(const uint8_t *p)
{
    double d;
    memcpy(&d, p, 8);
    return d;
}

static void extendBounds(const double lo[3], const double hi[3])
{
    for (int i = 0; i < 3; i++) {
        if (project.fileCount == 0 || lo[i] < project.min[i]) project.min[i] = lo[i];
        if (project.fileCount == 0 || hi[i] > project.max[i]) project.max[i] = hi[i];
    }
}

/*
 * A LAS file's public header: its point count (the 64-bit one from version 1.4 on), its bounds,
 * and where its point records start and how long each is.
 */
typedef struct {
    int64_t count;
    double lo[3], hi[3], scale[3], shift[3];
    uint32_t offset;
    uint16_t length;
} LasHeader;

/* Reads the header from the start of f; 1 when f is a LAS file. */
static int readLasHeader(FILE *f, LasHeader *las)
{
    uint8_t h[255] = { 0 };
    size_t got = fread(h, 1, sizeof h, f);
    if (got < 227 || memcmp(h, "LASF", 4) != 0)
        return 0;
    las->offset = (uint32_t)readLittle(h + 96, 4);
    las->length = (uint16_t)readLittle(h + 105, 2);
    las->count = readLittle(h + 107, 4);
    if (h[24] == 1 && h[25] >= 4 && got >= 255 && las->count == 0)
        las->count = readLittle(h + 247, 8);
    for (int i = 0; i < 3; i++) {
        las->scale[i] = readDouble(h + 131 + 8 * i);
        las->shift[i] = readDouble(h + 155 + 8 * i);
        las->hi[i] = readDouble(h + 179 + 16 * i);
        las->lo[i] = readDouble(h + 187 + 16 * i);
    }
    return 1;
}

/* Adds a point cloud file to the project: a LAS file by its header; an ASCII .ply is read vertex by vertex. */
static int addPointCloudFile(const char *path)
{
    LasHeader las = { 0 };
    char line[256];
    FILE *f = fopen(path, "rb");
    if (!f)
        return fail("Cannot open %s", path);
    if (!readLasHeader(f, &las)) {
        rewind(f);
        if (!fgets(line, sizeof line, f) || strcmp(line, "ply\n") != 0) {
            fclose(f);
            return fail("%s is not a LAS or PLY point cloud file", path);
        }
        int64_t vertices = 0;
        while (fgets(line, sizeof line, f) && strncmp(line, "end_header", 10) != 0)
            sscanf(line, "element vertex %lld", (long long *)&vertices);
        for (; las.count < vertices; las.count++) {
            double p[3];
            if (!fgets(line, sizeof line, f) || sscanf(line, "%lf %lf %lf", &p[0], &p[1], &p[2]) != 3)
                break;
            for (int i = 0; i < 3; i++) {
                if (las.count == 0 || p[i] < las.lo[i]) las.lo[i] = p[i];
                if (las.count == 0 || p[i] > las.hi[i]) las.hi[i] = p[i];
            }
        }
    }
    fclose(f);
    extendBounds(las.lo, las.hi);
    project.pointCount += las.count;
    strncpy(project.files[project.fileCount++], path, 1023);
    return 1;
}

/* A file that another one names: absolute, or relative to the other one's folder. */
static void besideFile(char *to, size_t n, const char *file, const char *name)
{
    const char *slash = strrchr(file, '/');
    int folder = name[0] == '/' || !slash ? 0 : (int)(slash + 1 - file);
    snprintf(to, n, "%.*s%s", folder, file, name);
}

/* The converted project's channels, in the folder "octree" beside the .prj; write or read them. */
static void octreeChannels(const char *mode)
{
    char path[1100];
    besideFile(path, sizeof path, projects.prjFile, "octree/channels");
    FILE *f = fopen(path, mode);
    if (!f) return;
    if (*mode == 'w') fprintf(f, "%llx\n", (unsigned long long)projects.channels);
    else {
        unsigned long long kept = 0;
        if (fscanf(f, "%llx", &kept) == 1) projects.channels |= kept;
    }
    fclose(f);
}

static void startWork(const char *status)
{
    projects.interrupt = 0;
    projects.error[0] = 0;
    projects.progress = 0;
    setStatus("%s", status);
}

/*
 * Loads the project that the .prj lists (one "Block=" line for each point cloud file, relative to
 * the .prj's folder or absolute), makes the asked channels besides those made before (all anew on
 * a reconversion) and shows the initial one, or the first made. The converted project's files go
 * to the folder "octree" beside the .prj.
 */
int pcvConvertTerraScanProject(const uint16_t *prjFile, uint64_t channels, const void *mask,
                               unsigned initialChannel, uint8_t reconvert, uint8_t shadow)
{
    char line[1200], path[1024];
    startWork("Reading the project file");
    engine.projectLoaded = 0;
    memset(&project, 0, sizeof project);
    projects.conversions++;
    toUtf8(projects.prjFile, prjFile, sizeof projects.prjFile);

    FILE *f = fopen(projects.prjFile, "r");
    if (!f)
        return fail("Cannot open the project file %s", projects.prjFile);
    int listed = 0;
    while (fgets(line, sizeof line, f))
        if (strncmp(line, "Block=", 6) == 0 && listed < 256) {
            line[strcspn(line, "\r\n")] = 0;
            for (char *c = line; *c; c++) if (*c == '\\') *c = '/';
            besideFile(project.files[listed++], sizeof project.files[0], projects.prjFile, line + 6);
        }
    fclose(f);
    if (listed == 0)
        return fail("The project file %s lists no point cloud files", projects.prjFile);
    for (int i = 0; i < listed; i++) {
        if (projects.interrupt)
            return fail("Interrupted");
        strcpy(path, project.files[i]);
        setStatus("Reading %s", path);
        if (!addPointCloudFile(path))
            return 0;
        projects.progress = (i + 1) * 100 / (listed + 1);
    }
    besideFile(path, sizeof path, projects.prjFile, "octree");
    mkdir(path, 0777);

    projects.channels = channels;
    if (!reconvert)
        octreeChannels("r");
    octreeChannels("w");
    projects.channel = initialChannel < 64 && (channels >> initialChannel & 1) ? initialChannel : 0;
    for (unsigned c = 1; c < 64 && projects.channel == 0; c++)
        if (channels >> c & 1) projects.channel = c;
    if (mask) memcpy(projects.mask, mask, sizeof projects.mask);
    engine.projectLoaded = 1;
    setStatus("%lld points in %d files", (long long)project.pointCount, project.fileCount);
    projects.progress = 100;
    return 1;
}

int pcvCalculateGetProgressStatus(void) { return projects.progress; }

void pcvCalculateGetProgressStatusDescription(uint16_t *text) { toWide(text, projects.status, 256); }

void pcvCalculateInterrupt(void) { projects.interrupt = 1; }

/* The error of the last work, once: it is cleared when it is read. */
uint8_t pcvGetError(uint16_t *text)
{
    if (projects.error[0] == 0)
        return 0;
    toWide(text, projects.error, 1024);
    projects.error[0] = 0;
    return 1;
}

void pcvGetAvailableChannels(uint64_t *channels, uint8_t refresh)
{
    *channels = engine.projectLoaded ? projects.channels : 0;
}

/* Any channel that the loaded project does not have yet can be made. */
uint8_t pcvGetCreatebleChannels(uint64_t *channels)
{
    *channels = engine.projectLoaded ? ~projects.channels & ~1ull : 0;
    return (uint8_t)engine.projectLoaded;
}

unsigned pcvChannelReflect(void) { return engine.projectLoaded ? projects.channel : 0; }

void pcvSetProjectChannel(unsigned channel, const void *mask)
{
    startWork("Loading the channel");
    if (!engine.projectLoaded || channel >= 64 || !(projects.channels >> channel & 1)) {
        fail("The project has no channel %u", channel);
        return;
    }
    projects.channel = channel;
    if (mask) memcpy(projects.mask, mask, sizeof projects.mask);
    projects.progress = 100;
}

int pcvCreateProjectChannel(const uint16_t *prjFile, unsigned channel, const void *mask)
{
    startWork("Creating the channel");
    if (!engine.projectLoaded || channel == 0 || channel >= 64)
        return fail("Channel %u cannot be made", channel);
    projects.channels |= 1ull << channel;
    octreeChannels("w");
    projects.channel = channel;
    if (mask) memcpy(projects.mask, mask, sizeof projects.mask);
    setStatus("%lld points", (long long)project.pointCount);
    projects.progress = 100;
    return 1;
}

void pcvSetTrajectoryOverideFolder(const uint16_t *folder)
{
    toUtf8(projects.trajectoryFolder, folder, sizeof projects.trajectoryFolder);
}

void pcvClearTrajectoryOverideFolder(void) { projects.trajectoryFolder[0] = 0; }

void pcvSetShadowBlockSize(unsigned mpoints) { projects.shadowBlockSize = mpoints; }

/* The stand-in moves no points, so there is no transformation to clear. */
void pcvClearTransformation(void) {}

/*
 * The converter's 3D Tiles call: the point tiles (.pnts) that the tileset names, each with its
 * positions (floats, plus RTC_CENTER where given), become one ASCII .ply. 0 is success.
 */
enum { gsOk, gsNoTileset, gsNoPoints, gsNoOutput };

static const char *gsErrors[] = { "no error", "the tileset cannot be read",
                                  "the tileset names no readable point tiles", "the output file cannot be written" };

const char *gs_error_string(int code)
{
    return code >= 0 && code <= gsNoOutput ? gsErrors[code] : "unknown error";
}

static char *readWhole(const char *path, long *size)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *data = malloc(*size + 1);
    *size = (long)fread(data, 1, *size, f);
    data[*size] = 0;
    fclose(f);
    return data;
}

int gs_convert_ex(const uint16_t *jsonFile, const uint16_t *plyFile, const void *options)
{
    char json[1024], ply[1024], path[2048];
    long size, tileSize;
    toUtf8(json, jsonFile, sizeof json);
    toUtf8(ply, plyFile, sizeof ply);
    char *tileset = readWhole(json, &size);
    if (!tileset)
        return gsNoTileset;

    char *points = NULL;
    size_t used = 0, room = 0;
    long count = 0;
    for (char *uri = strstr(tileset, "\"uri\""); uri; uri = strstr(uri + 5, "\"uri\"")) {
        char name[1024];
        if (sscanf(uri + 5, " : \"%1023[^\"]\"", name) != 1) continue;
        besideFile(path, sizeof path, json, name);
        uint8_t *tile = (uint8_t *)readWhole(path, &tileSize);
        if (!tile) continue;
        if (tileSize >= 28 && memcmp(tile, "pnts", 4) == 0) {
            long jsonLength = (long)readLittle(tile + 12, 4);
            char *table = malloc(jsonLength + 1);
            memcpy(table, tile + 28, jsonLength);
            table[jsonLength] = 0;
            const uint8_t *binary = tile + 28 + jsonLength;
            long n = 0, offset = 0;
            double center[3] = { 0, 0, 0 };
            char *key;
            if ((key = strstr(table, "\"POINTS_LENGTH\""))) sscanf(key + 15, " : %ld", &n);
            if ((key = strstr(table, "\"POSITION\"")) && (key = strstr(key, "\"byteOffset\""))) sscanf(key + 12, " : %ld", &offset);
            if ((key = strstr(table, "\"RTC_CENTER\""))) sscanf(key + 12, " : [ %lf , %lf , %lf", &center[0], &center[1], &center[2]);
            for (long i = 0; i < n && binary + offset + 12 * (i + 1) <= tile + tileSize; i++, count++) {
                float p[3];
                memcpy(p, binary + offset + 12 * i, 12);
                if (used + 100 > room) points = realloc(points, room = room * 2 + 4096);
                used += sprintf(points + used, "%.3f %.3f %.3f\n", p[0] + center[0], p[1] + center[1], p[2] + center[2]);
            }
            free(table);
        }
        free(tile);
    }
    free(tileset);
    if (count == 0) {
        free(points);
        return gsNoPoints;
    }
    FILE *f = fopen(ply, "w");
    if (!f) {
        free(points);
        return gsNoOutput;
    }
    fprintf(f, "ply\nformat ascii 1.0\nelement vertex %ld\nproperty double x\nproperty double y\n"
               "property double z\nend_header\n", count);
    fwrite(points, 1, used, f);
    fclose(f);
    free(points);
    return gsOk;
}

static void writeHex(FILE *f, const char *key, const uint8_t *data, size_t n)
{
    fprintf(f, "%s=", key);
    for (size_t i = 0; i < n; i++) fprintf(f, "%02x", data[i]);
    fputc('\n', f);
}

static void readHex(const char *text, uint8_t *data, size_t n)
{
    for (size_t i = 0; i < n && sscanf(text + 2 * i, "%2hhx", &data[i]) == 1; i++) {}
}

/*
 * A session file (.tss) holds one "key=value" line each: the project, the image mission and list,
 * the point class file, the class mask and the last view of each view id. The tool configuration
 * is the viewer's own.
 */
uint8_t pcvSaveSession(const uint16_t *sessionFile, const uint16_t *mission, const uint16_t *imageList,
                       void *toolConfig, const uint16_t *ptcFile)
{
    char name[1024], text[1024];
    if (!engine.projectLoaded)
        return fail("No project is loaded");
    toUtf8(name, sessionFile, sizeof name);
    FILE *f = fopen(name, "w");
    if (!f)
        return fail("Cannot write %s", name);
    fprintf(f, "project=%s\n", projects.prjFile);
    toUtf8(text, mission, sizeof text);
    fprintf(f, "mission=%s\n", text);
    toUtf8(text, imageList, sizeof text);
    fprintf(f, "imagelist=%s\n", text);
    toUtf8(text, ptcFile, sizeof text);
    fprintf(f, "ptc=%s\n", text);
    writeHex(f, "mask", projects.mask, sizeof projects.mask);
    writeHex(f, "view1", (const uint8_t *)&views.view[0], sizeof(ProjectionImageData));
    writeHex(f, "view2", (const uint8_t *)&views.view[1], sizeof(ProjectionImageData));
    fclose(f);
    return 1;
}

uint8_t pcvLoadSession(const uint16_t *sessionFile, uint16_t *prjFile, uint16_t *mission, uint16_t *imageList,
                       void *toolConfig, void *view1, void *view2, void *mask, void *snapMask, uint16_t *ptcFile)
{
    char name[1024], line[2 * sizeof(ProjectionImageData) + 16];
    toUtf8(name, sessionFile, sizeof name);
    FILE *f = fopen(name, "r");
    if (!f)
        return fail("Cannot open %s", name);
    prjFile[0] = mission[0] = imageList[0] = ptcFile[0] = 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *value = strchr(line, '=');
        if (!value) continue;
        *value++ = 0;
        if (strcmp(line, "project") == 0) toWide(prjFile, value, 1024);
        else if (strcmp(line, "mission") == 0) toWide(mission, value, 1024);
        else if (strcmp(line, "imagelist") == 0) toWide(imageList, value, 1024);
        else if (strcmp(line, "ptc") == 0) toWide(ptcFile, value, 1024);
        else if (strcmp(line, "mask") == 0) {
            readHex(value, mask, 36);
            memcpy(snapMask, mask, 36);
        }
        else if (strcmp(line, "view1") == 0) readHex(value, view1, sizeof(ProjectionImageData));
        else if (strcmp(line, "view2") == 0) readHex(value, view2, sizeof(ProjectionImageData));
    }
    fclose(f);
    return prjFile[0] != 0 ? 1 : fail("%s names no project", name);
}

void pcvEnableImageList(uint8_t on) { projects.imagesEnabled = on; }

int pcvAttachImageList(const uint16_t *mission, const uint16_t *imageList)
{
    struct stat s;
    toUtf8(projects.mission, mission, sizeof projects.mission);
    toUtf8(projects.imageList, imageList, sizeof projects.imageList);
    projects.imageListAttached = stat(projects.imageList, &s) == 0;
    return projects.imageListAttached;
}

void pcvDetachImageList(void) { projects.imageListAttached = 0; }

/* The image indexes that were assigned go to the project; the stand-in assigns none, so 0 go. */
int pcvCommitImageIndex(void) { return projects.imageListAttached ? 0 : -1; }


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
    memcpy(projects.mask, visible, sizeof projects.mask);   /* the mask in force, for a session */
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
    int64_t count;
    unsigned conversion;    /* the project's conversion that the points were read for */
} cloud;

/* The records of a LAS file: x, y and z lead each one, as integers scaled and offset by the header. */
static void readLas(const char *path)
{
    LasHeader las;
    FILE *f = fopen(path, "rb");
    if (!f)
        return;
    if (readLasHeader(f, &las) && las.length >= 12) {
        uint8_t record[las.length];
        cloud.points = realloc(cloud.points, (cloud.count + las.count) * 3 * sizeof(double));
        fseek(f, las.offset, SEEK_SET);
        for (int64_t i = 0; i < las.count && fread(record, 1, las.length, f) == las.length; i++, cloud.count++)
            for (int k = 0; k < 3; k++)
                cloud.points[3 * cloud.count + k] = (int32_t)readLittle(record + 4 * k, 4) * las.scale[k] + las.shift[k];
    }
    fclose(f);
}

static void readCloud(void)
{
    if (cloud.conversion == projects.conversions)
        return;
    cloud.count = 0;
    for (int i = 0; i < project.fileCount; i++)
        readLas(project.files[i]);
    cloud.conversion = projects.conversions;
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
    double centre[3], radius = boundingSphere(centre), depth = 0;
    for (int i = 0; i < 3; i++)
        depth += v->rot[6 + i] * (centre[i] - v->camPos[i]);
    return (float)(depth > 0 ? depth : radius + 1);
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
    if (cam >= 6)
        return 0;
    toUtf8(path, engine.settingsFolder, 1024);
    size_t n = strlen(path);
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
