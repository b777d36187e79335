using System;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// One view pane: the control that a render thread draws into, with its camera, the parameters of
/// its next frame and the texture it composes.
/// </summary>
public class PcvPanel : Panel
{
    public LockableCamera camera = new LockableCamera();
    public ThreadOpenGLParams rp = new ThreadOpenGLParams();
    public ModelArray vectorModelArray = new ModelArray();
    public PcvTexture pcvTexture;
    public PcvPanel UiPanel;
    public bool isActive;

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
    /// to draw or show.
    /// </summary>
    public int draw(ThreadOpenGLMessage request, ThreadOpenGLParams parameters)
    {
        if (pcvTexture == null)
            return 0;
        throw new NotImplementedException("Views");
    }

    public bool needsRecompose()
    {
        throw new NotImplementedException("Views");
    }
}

/// <summary>The image a render thread composes for a pane, and the capture of one frame of it.</summary>
public class PcvTexture
{
    public bool stereo;
    public readonly AutoResetEvent captureDone = new AutoResetEvent(false);
    public int captureWidth, captureHeight;
    public byte[] capturePixels;

    public string getTimingSummary()
    {
        throw new NotImplementedException("Views");
    }

    public void captureArm(bool rightEye, bool composed)
    {
        throw new NotImplementedException("Views");
    }

    public void captureCancel()
    {
        throw new NotImplementedException("Views");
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
    public double[] rotMatrix = new double[9];
}

/// <summary>The camera of the views, which can be locked to a trajectory or a stereo pair.</summary>
public class LockableCamera : DualBufferCamera
{
    public bool D3Dif;
    private int activeId;

    public void setActive(int id)
    {
        activeId = id;
    }

    public void move(float speed, bool forward)
    {
        throw new NotImplementedException("Views");
    }

    public void moveXY(float speed)
    {
        throw new NotImplementedException("Views");
    }

    public void setViewTop()
    {
        throw new NotImplementedException("Views");
    }

    public void setViewForward()
    {
        throw new NotImplementedException("Views");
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

    public void createHighResImage(uint height, uint width, ProjectionImageData* view)
    {
        throw new NotImplementedException("Views");
    }
}
