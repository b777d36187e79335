using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// One view pane: the control that a render thread draws into, with its camera, the parameters of
/// its next frame and the texture it composes.
/// </summary>
public unsafe class PcvPanel : Panel
{
    public LockableCamera camera = new LockableCamera();
    public ThreadOpenGLParams rp = new ThreadOpenGLParams();
    public ModelArray vectorModelArray = new ModelArray();
    public PcvTexture pcvTexture;
    public PcvPanel UiPanel;
    public bool isActive;
    /// <summary>The pane's view: its zoom and perspective, and the pose and size of its last frame.</summary>
    public ProjectionImageData view;
    /// <summary>The row parity of the pane's top on screen, which the interlaced rows follow.</summary>
    public int screenParity;
    /// <summary>The drawings of each layer, as REQ_INIT_LAYER hands them over; compose draws them.</summary>
    public AfterDraw[][] layers = new AfterDraw[0][];

    private string recordDir;
    private int recordCounter;

    public PcvPanel()
    {
        UiPanel = this;
        BorderStyle = BorderStyle.None;
        Dock = DockStyle.Fill;
    }

    public void setRecordDir(string dir)
    {
        recordDir = dir;
    }

    public void resetRecordCounter()
    {
        recordCounter = 0;
    }

    /// <summary>
    /// Does a render thread's request for this pane. Without a composed frame there is nothing
    /// to draw or show, and a hidden pane draws nothing.
    /// </summary>
    public int draw(ThreadOpenGLMessage request, ThreadOpenGLParams parameters)
    {
        // A layer is kept for the frames to come, as REDRAW follows INIT_LAYER.
        if (request == ThreadOpenGLMessage.REQ_INIT_LAYER || request == ThreadOpenGLMessage.clearRectDrawExtraBuffers)
            setLayer(parameters.layerId, parameters.extraDraw);
        PcvTexture texture = pcvTexture;
        if (texture == null || !Visible || request == ThreadOpenGLMessage.REQ_INIT_LAYER)
            return 0;
        int result = 0;
        switch (request)
        {
            case ThreadOpenGLMessage.REQ_CLASSIFICATION_COLORS:
            case ThreadOpenGLMessage.REQ_HEIGHT_SCALE:
            case ThreadOpenGLMessage.REQ_PCV_REDEFINE_FROM_PTC:
            case ThreadOpenGLMessage.REQ_REGENERATE:
                // The engine's points changed: the last view is rendered again.
                ProjectionImageData again = view;
                result = render(&again, true);
                break;
            case ThreadOpenGLMessage.drawPlayBack:
                texture.takeImages(parameters.playBackL, parameters.playBackR);
                break;
            case ThreadOpenGLMessage.swapBuffers:
                texture.show(this);
                return 0;
        }
        // REQ_REDRAW, drawExtra, RequestRecompose and the requests above compose the frame again.
        compose();
        texture.show(this);
        return result;
    }

    void setLayer(int layerId, AfterDraw[] shapes)
    {
        if (layerId >= layers.Length)
            Array.Resize(ref layers, layerId + 1);
        layers[layerId] = shapes;
    }

    /// <summary>
    /// The engine renders the view into its frame and the texture takes it; a stereo texture takes
    /// both eyes. waitIdle waits until the engine is done, else the engine renders asynchronously.
    /// </summary>
    public int render(ProjectionImageData* v, bool waitIdle)
    {
        PcvTexture texture = pcvTexture;
        var watch = Stopwatch.StartNew();
        int result = 0;
        for (int eye = 0; eye < (texture.stereo ? 2 : 1); eye++)
        {
            v->eye = eye;
            result = waitIdle ? Module1.pcvSetViewWaitIdle(v) : Module1.pcvSetViewAsync(v);
            if (result != 0)
                texture.takeFrame(v, eye);
        }
        v->eye = 0;
        view = *v;
        texture.renderTime.add(watch.Elapsed.TotalMilliseconds);
        return result;
    }

    /// <summary>
    /// Composes the frame that the pane shows from the eyes' images: interlaced stereo takes the
    /// screen's even rows from one eye and the odd rows from the other.
    /// </summary>
    void compose()
    {
        PcvTexture texture = pcvTexture;
        var watch = Stopwatch.StartNew();
        lock (texture)
        {
            Bitmap left = texture.eyes[0];
            if (left == null)
                return;
            Bitmap right = texture.stereo && texture.eyes[1] != null ? texture.eyes[1] : left;
            if (texture.composed == null || texture.composed.Size != left.Size)
            {
                texture.composed?.Dispose();
                texture.composed = new Bitmap(left.Width, left.Height, PixelFormat.Format32bppPArgb);
            }
            int parity = screenParity;
            ProjectionImageData shown = view;
            using (Graphics g = Graphics.FromImage(texture.composed))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImageUnscaled(left, 0, 0);
                if (texture.interlace != 0)
                    for (int y = (texture.interlace == 1 ? 1 : 0) ^ parity; y < left.Height; y += 2)
                        g.DrawImage(right, new Rectangle(0, y, left.Width, 1), new Rectangle(0, y, left.Width, 1), GraphicsUnit.Pixel);
                g.CompositingMode = CompositingMode.SourceOver;
                // The shapes of the layers, and the one being digitized (rp.ad), over the frame.
                foreach (AfterDraw[] layer in layers)
                    if (layer != null)
                        foreach (AfterDraw shape in layer)
                            shape?.draw(g, &shown, vectorModelArray.labelScaling);
                rp.ad?.draw(g, &shown, vectorModelArray.labelScaling);
            }
            texture.composedParity = parity;
            texture.fillCapture();
        }
        texture.composeTime.add(watch.Elapsed.TotalMilliseconds);
    }

    /// <summary>Interlaced stereo: true when the pane moved on screen to rows of the other parity.</summary>
    public bool needsRecompose()
    {
        screenParity = PointToScreen(Point.Empty).Y & 1;
        PcvTexture texture = pcvTexture;
        return texture != null && texture.interlace != 0 && texture.composed != null && texture.composedParity != screenParity;
    }

    /// <summary>Paints the composed frame on the pane, on the window's thread.</summary>
    public void paintFrame()
    {
        PcvTexture texture = pcvTexture;
        if (texture == null)
            return;
        texture.paintPending = false;
        lock (texture)
            if (texture.composed != null)
                using (Graphics g = CreateGraphics())
                    g.DrawImageUnscaled(texture.composed, 0, 0);
    }

    /// <summary>
    /// Writes the pane's last frame into the record folder, numbered by the record counter:
    /// tstereoL*.jpg, and tstereoR*.jpg for the right eye of a stereo view.
    /// </summary>
    public void recordFrame()
    {
        PcvTexture texture = pcvTexture;
        string dir = recordDir ?? "";
        if (dir.Length > 0)
            Directory.CreateDirectory(dir);
        string number = recordCounter.ToString("D5", CultureInfo.InvariantCulture) + ".jpg";
        lock (texture)
        {
            texture.eyes[0]?.Save(Path.Combine(dir, "tstereoL" + number), ImageFormat.Jpeg);
            if (texture.stereo)
                texture.eyes[1]?.Save(Path.Combine(dir, "tstereoR" + number), ImageFormat.Jpeg);
        }
        recordCounter++;
    }
}

/// <summary>
/// The image a render thread composes for a pane: the engine's frame of each eye, the composed
/// frame that the pane shows, and the capture of one frame of it.
/// </summary>
public unsafe class PcvTexture
{
    public bool stereo;
    /// <summary>0, or the interlace mode of Form1.interlaceModeOf: 1 even rows left, 2 even rows right.</summary>
    public int interlace;
    public readonly AutoResetEvent captureDone = new AutoResetEvent(false);
    /// <summary>The captured frame: 32-bit pixels, B, G, R and A, rows from the top.</summary>
    public int captureWidth, captureHeight;
    public byte[] capturePixels;

    public readonly Bitmap[] eyes = new Bitmap[2];
    /// <summary>The frame that the pane shows; its pixels, like the eyes', are premultiplied, as GDI+ draws them.</summary>
    public Bitmap composed;
    public int composedParity;
    public bool paintPending;
    public HWND__* window;
    public readonly Timing renderTime = new Timing(), composeTime = new Timing();

    private enum Capture { Cancelled, Armed, Done }
    private Capture capture;
    private bool captureRight, captureComposed;
    private HDC__* dc;
    private HGLRC__* context;

    /// <summary>Copies the engine's frame of the view into the image of the eye.</summary>
    public void takeFrame(ProjectionImageData* v, int eye)
    {
        void* frame, resourceView;
        if (Module1.pcvGetDeviceFrame(v, &frame, &resourceView) == 0)
            return;
        lock (this)
        {
            Bitmap image = imageOf(eye, v->width, v->height);
            BitmapData data = image.LockBits(new Rectangle(0, 0, v->width, v->height), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            copyFrame(frame, data);
            image.UnlockBits(data);
        }
    }

    /// <summary>Copies an engine frame, rows of 32-bit pixels from the top, into the locked part of a bitmap.</summary>
    public static void copyFrame(void* frame, BitmapData data)
    {
        for (int y = 0; y < data.Height; y++)
            Buffer.MemoryCopy((uint*)frame + y * data.Width, (byte*)data.Scan0 + y * data.Stride, data.Width * 4, data.Width * 4);
    }

    /// <summary>
    /// Takes whole images (playback, resampled render) as the eyes' frames, at the frame's size:
    /// a larger image is smoothed down, a smaller one keeps its pixels as they are.
    /// </summary>
    public void takeImages(Bitmap left, Bitmap right)
    {
        lock (this)
        {
            Size size = eyes[0] != null ? eyes[0].Size : left.Size;
            for (int eye = 0; eye < (stereo ? 2 : 1); eye++)
                using (Graphics g = Graphics.FromImage(imageOf(eye, size.Width, size.Height)))
                {
                    g.InterpolationMode = left.Width > size.Width ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                    g.DrawImage(eye == 1 && right != null ? right : left, 0, 0, size.Width, size.Height);
                }
        }
    }

    Bitmap imageOf(int eye, int width, int height)
    {
        if (eyes[eye] == null || eyes[eye].Width != width || eyes[eye].Height != height)
        {
            eyes[eye]?.Dispose();
            eyes[eye] = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
        }
        return eyes[eye];
    }

    /// <summary>
    /// Shows the composed frame: OpenGL draws it into the pane's context (which Mesa leaves
    /// undone here, without one), and GDI+ paints it on the pane from the window's thread.
    /// </summary>
    public void show(PcvPanel panel)
    {
        lock (this)
        {
            if (composed == null)
                return;
            if (context == null)
            {
                var format = new tagPIXELFORMATDESCRIPTOR { nSize = 40, nVersion = 1, dwFlags = 0x25, cColorBits = 32 };
                dc = Module1.GetDC(window);
                Module1.SetPixelFormat(dc, Module1.ChoosePixelFormat(dc, &format), &format);
                context = Module1.wglCreateContext(dc);
            }
            BitmapData data = composed.LockBits(new Rectangle(Point.Empty, composed.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
            Module1.wglMakeCurrent(dc, context);
            Module1.glViewport(0, 0, data.Width, data.Height);
            Module1.glDrawPixels(data.Width, data.Height, 0x80E1 /* GL_BGRA */, 0x1401 /* GL_UNSIGNED_BYTE */, data.Scan0.ToPointer());
            Module1.SwapBuffers(dc);
            composed.UnlockBits(data);
        }
        // One paint waits at a time, and paints the latest frame.
        if (!paintPending)
        {
            paintPending = true;
            panel.BeginInvoke(new Action(panel.paintFrame));
        }
    }

    public string getTimingSummary()
    {
        return string.Format(CultureInfo.InvariantCulture,
            "{{\"frames\":{0},\"render_ms\":{1},\"compose_ms\":{2},\"width\":{3},\"height\":{4}}}",
            composeTime.count, renderTime, composeTime, eyes[0]?.Width ?? 0, eyes[0]?.Height ?? 0);
    }

    /// <summary>The next composed frame fills the capture: the eye's image, or the composed frame.</summary>
    public void captureArm(bool rightEye, bool composed)
    {
        lock (this)
        {
            captureRight = rightEye;
            captureComposed = composed;
            captureDone.Reset();
            capture = Capture.Armed;
        }
    }

    public void captureCancel()
    {
        lock (this)
        {
            capture = Capture.Cancelled;
            captureDone.Reset();
        }
    }

    /// <summary>Called with the texture locked, after each compose.</summary>
    public void fillCapture()
    {
        if (capture != Capture.Armed)
            return;
        Bitmap image = captureComposed ? composed : eyes[captureRight ? 1 : 0];
        BitmapData data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
        capturePixels = new byte[image.Width * image.Height * 4];
        for (int y = 0; y < image.Height; y++)
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, capturePixels, y * image.Width * 4, image.Width * 4);
        image.UnlockBits(data);
        captureWidth = image.Width;
        captureHeight = image.Height;
        capture = Capture.Done;
        captureDone.Set();
    }

    /// <summary>The times of the frames: the last one and the average, in milliseconds.</summary>
    public class Timing
    {
        public int count;
        double last, total;

        public void add(double ms)
        {
            count++;
            last = ms;
            total += ms;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{{\"last\":{0:0.###},\"average\":{1:0.###}}}",
                last, count > 0 ? total / count : 0);
        }
    }
}

/// <summary>The vector models drawn over a pane.</summary>
public class ModelArray
{
    public static float lineWidth = 2.1f;
    public float labelScaling = 1.0f;
}

/// <summary>A camera pose on a trajectory, kept twice so that the render thread reads a whole one.</summary>
public class DualBufferCamera
{
    public bool trjAttached;
    public int trjCnt;
    public int trjIndex;
    public int poleIndex;
    public double polePos;
    public Point3Dd camPos;
    /// <summary>Rows: the camera's right, up and viewing direction in project coordinates.</summary>
    public double[] rotMatrix = new double[9];
}

/// <summary>
/// The camera of the views, which can be locked to a trajectory or a stereo pair. Form1's camera
/// steers the camera of the active view; a pane's own camera moves itself.
/// </summary>
public class LockableCamera : DualBufferCamera
{
    public bool D3Dif;
    private int activeId;
    private LockableCamera[] views;

    public void setActive(int id)
    {
        activeId = id;
    }

    /// <summary>The cameras of the views, by view id, that this camera moves while their view is active.</summary>
    public void lockViews(params LockableCamera[] cameras)
    {
        views = cameras;
    }

    DualBufferCamera pose
    {
        get { return views != null ? views[activeId] : this; }
    }

    /// <summary>Moves along the viewing direction, forward or back.</summary>
    public void move(float speed, bool forward)
    {
        DualBufferCamera c = pose;
        double step = forward ? speed : -speed;
        c.camPos = new Point3Dd(c.camPos.x + c.rotMatrix[6] * step, c.camPos.y + c.rotMatrix[7] * step, c.camPos.z + c.rotMatrix[8] * step);
    }

    /// <summary>Moves level, along the heading, at the same height.</summary>
    public void moveXY(float speed)
    {
        DualBufferCamera c = pose;
        double[] heading = this.heading(c);
        c.camPos = new Point3Dd(c.camPos.x + heading[0] * speed, c.camPos.y + heading[1] * speed, c.camPos.z);
    }

    /// <summary>Looks straight down, the heading up on screen.</summary>
    public void setViewTop()
    {
        DualBufferCamera c = pose;
        look(c, new double[] { 0, 0, -1 }, heading(c));
    }

    /// <summary>Looks level, along the heading.</summary>
    public void setViewForward()
    {
        DualBufferCamera c = pose;
        look(c, heading(c), new double[] { 0, 0, 1 });
    }

    /// <summary>
    /// Moves along the camera's right and up axes; level keeps the height, moving along the right
    /// axis and the heading laid flat.
    /// </summary>
    public void pan(double right, double up, bool level)
    {
        DualBufferCamera c = pose;
        double[] r = c.rotMatrix, u = level ? heading(c) : new double[] { r[3], r[4], r[5] };
        double[] x = level ? new double[] { u[1], -u[0], 0 } : new double[] { r[0], r[1], r[2] };
        c.camPos = new Point3Dd(c.camPos.x + x[0] * right + u[0] * up, c.camPos.y + x[1] * right + u[1] * up, c.camPos.z + x[2] * right + u[2] * up);
    }

    /// <summary>Turns the camera by angle (radians, counterclockwise) about the unit axis through centre.</summary>
    public void rotate(Point3Dd centre, double[] axis, double angle)
    {
        DualBufferCamera c = pose;
        double[] p = turn(new double[] { c.camPos.x - centre.x, c.camPos.y - centre.y, c.camPos.z - centre.z }, axis, angle);
        c.camPos = new Point3Dd(centre.x + p[0], centre.y + p[1], centre.z + p[2]);
        for (int row = 0; row < 9; row += 3)
            Array.Copy(turn(new double[] { c.rotMatrix[row], c.rotMatrix[row + 1], c.rotMatrix[row + 2] }, axis, angle), 0, c.rotMatrix, row, 3);
    }

    // Rodrigues' rotation of v about the unit axis k.
    static double[] turn(double[] v, double[] k, double angle)
    {
        double cos = Math.Cos(angle), sin = Math.Sin(angle), along = (k[0] * v[0] + k[1] * v[1] + k[2] * v[2]) * (1 - cos);
        return new double[] { v[0] * cos + (k[1] * v[2] - k[2] * v[1]) * sin + k[0] * along,
            v[1] * cos + (k[2] * v[0] - k[0] * v[2]) * sin + k[1] * along,
            v[2] * cos + (k[0] * v[1] - k[1] * v[0]) * sin + k[2] * along };
    }

    /// <summary>Looks along forward with up as the up axis (both unit vectors, at right angles).</summary>
    public void look(double[] forward, double[] up)
    {
        look(pose, forward, up);
    }

    static void look(DualBufferCamera c, double[] forward, double[] up)
    {
        double[] right = { forward[1] * up[2] - forward[2] * up[1], forward[2] * up[0] - forward[0] * up[2], forward[0] * up[1] - forward[1] * up[0] };
        Array.Copy(right, 0, c.rotMatrix, 0, 3);
        Array.Copy(up, 0, c.rotMatrix, 3, 3);
        Array.Copy(forward, 0, c.rotMatrix, 6, 3);
    }

    /// <summary>The level direction the camera heads in: its viewing direction, or its up axis when it looks straight down.</summary>
    double[] heading(DualBufferCamera c)
    {
        double[] r = c.rotMatrix;
        double x = r[6], y = r[7];
        if (x * x + y * y < 1e-12)
        {
            x = r[3];
            y = r[4];
        }
        double length = Math.Sqrt(x * x + y * y);
        return length > 0 ? new double[] { x / length, y / length, 0 } : new double[] { 0, 1, 0 };
    }
}

/// <summary>Renders a view into an image larger than the screen.</summary>
public unsafe class HighResolutionImage
{
    private string recordDir;

    public void setRecordDir(string dir)
    {
        recordDir = dir;
    }

    /// <summary>Writes the view, rendered at width x height, into the record folder as hires_*.png.</summary>
    public void createHighResImage(uint height, uint width, ProjectionImageData* view)
    {
        string dir = recordDir ?? "";
        if (dir.Length > 0)
            Directory.CreateDirectory(dir);
        using (Bitmap image = render(height, width, view))
            image.Save(Path.Combine(dir, "hires_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".png"), ImageFormat.Png);
    }

    /// <summary>
    /// The view at width x height: the engine renders it in tiles of the view's own size, each
    /// a part of the whole image.
    /// </summary>
    public Bitmap render(uint height, uint width, ProjectionImageData* view)
    {
        var image = new Bitmap((int)width, (int)height, PixelFormat.Format32bppArgb);
        if (view->width <= 0 || view->height <= 0)
            return image;
        ProjectionImageData tile = *view;
        tile.imageWidth = (int)width;
        tile.imageHeight = (int)height;
        for (tile.tileY = 0; tile.tileY < height; tile.tileY += view->height)
            for (tile.tileX = 0; tile.tileX < width; tile.tileX += view->width)
            {
                tile.width = Math.Min(view->width, (int)width - tile.tileX);
                tile.height = Math.Min(view->height, (int)height - tile.tileY);
                void* frame, resourceView;
                if (Module1.pcvSetView(&tile) == 0 || Module1.pcvGetDeviceFrame(&tile, &frame, &resourceView) == 0)
                    continue;
                BitmapData data = image.LockBits(new Rectangle(tile.tileX, tile.tileY, tile.width, tile.height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                PcvTexture.copyFrame(frame, data);
                image.UnlockBits(data);
            }
        return image;
    }
}
