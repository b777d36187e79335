using System.Runtime.InteropServices;

// The native structures that Module1's imports pass by pointer. Where the managed code allocates
// or frees one, the size is the engine's own; the others are opaque handles and are never read
// from managed code.

/// <summary>
/// A view of the engine (840 bytes), laid out as in stubs/PointCloudViewer.c: the camera pose, the
/// projection, the size of the frame and, for a tile of a larger image, where the tile lies in it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 840)]
public unsafe struct ProjectionImageData
{
    public Point3Dd camPos;
    /// <summary>Rows: the camera's right, up and viewing direction in project coordinates.</summary>
    public fixed double rotMatrix[9];
    /// <summary>Perspective: magnifies the field of view; parallel: pixels per metre.</summary>
    public double zoom;
    /// <summary>Vertical, in degrees; 0 makes a parallel projection.</summary>
    public double fieldOfView;
    public double eyeDistance;
    public int width, height;
    /// <summary>Eye 0 is the left one (or the only one), 1 the right one.</summary>
    public int viewId, eye;
    /// <summary>0xAARRGGBB, the colour of the frame.</summary>
    public uint background;
    public int pointReduction;
    public int tileX, tileY, imageWidth, imageHeight;
}

/// <summary>
/// The engine's answer to a snap request under the cursor (456 bytes), laid out as in
/// stubs/PointCloudViewer.c: the pixel of the view's frame and the pixels around it that are
/// searched, and the point found there with its depth along the viewing direction.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 456)]
public struct SnapMouse
{
    public int x, y, radius;
    /// <summary>1 when the point is one of the project's points.</summary>
    public int found;
    public Point3Dd point;
    public double depth;
}

/// <summary>A point in project coordinates.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct Point3Dd
{
    public double x, y, z;

    public Point3Dd(double x, double y, double z)
    {
        this.x = x; this.y = y; this.z = z;
    }
}

/// <summary>A word telling whether the mask is in use, then one bit for each of 256 classes.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ClassificationMask256
{
    public int classes;
    public fixed uint bits[8];

    public bool has(uint code)
    {
        return (bits[code >> 5] & (1u << (int)(code & 31))) != 0;
    }

    public void set(uint code)
    {
        bits[code >> 5] |= 1u << (int)(code & 31);
    }
}

/// <summary>How the engine draws a feature: colour (0xRRGGBB), line weight and style (264 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 264)]
public struct DrawRecord264
{
    public int color, weight, style;
}

/// <summary>A feature of the engine's feature table, led by its code (576 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 576)]
public unsafe struct FeatureRecord576
{
    public fixed char code[16];
}

/// <summary>The SpaceMouse driver's open data (284 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 284)]
public struct SiOpenData { }

/// <summary>A message of the window, as SiGetEventWinInit puts it for SiGetEvent (24 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct SiGetEventData { }

public enum SpwRetVal { SPW_NO_ERROR = 0, SPW_ERROR = 1, SI_IS_EVENT = 2, SI_NOT_EVENT = 3 }

/// <summary>An event of the SpaceMouse: its type and the button's number or the command's code.</summary>
public struct SiSpwEvent
{
    public const int SI_BUTTON_EVENT = 1, SI_CMD_EVENT = 2;
    public int type, code;
}
public struct SiTypeMask { }
public struct GroupSearchResult { }
public struct GsConvertOptions { }
public struct LensCorrection { }
public struct PcvTrajPos { }
public struct PointCloudSummary { }
public struct SessionToolConfig { }
public struct GLUtesselator { }
public struct FT_FaceRec_ { }
public struct FT_LibraryRec_ { }
public struct HDC__ { }
public struct HGLRC__ { }
public struct HINSTANCE__ { }
public struct HMONITOR__ { }
public struct HWND__ { }
public struct _LARGE_INTEGER { public long QuadPart; }
public struct _OVERLAPPED { }
public struct _SECURITY_ATTRIBUTES { }
public struct __std_exception_data { }
public struct _EXCEPTION_POINTERS { }
public struct _iobuf { }
public struct _s__ThrowInfo { }
public struct tagMONITORINFO { }
public struct tagMSG { }
/// <summary>The pixel format asked of a window (40 bytes); the fields that the panes set.</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct tagPIXELFORMATDESCRIPTOR
{
    public ushort nSize, nVersion;
    public uint dwFlags;
    public byte iPixelType, cColorBits;
}
public struct tagPOINT { public int x, y; }
public struct tagRECT { public int left, top, right, bottom; }

/// <summary>Three floats.</summary>
public struct Point3Df { public float x, y, z; }

namespace glm
{
    /// <summary>Three doubles.</summary>
    public struct Vec3d { public double x, y, z; }
}
