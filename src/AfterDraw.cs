using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>The kind of a digitized shape; 2, 4, 8 and 9 are the planar ones.</summary>
public enum ShapeType
{
    singlePoint = 0, chain = 1, filledPolygon = 2, openPolygon = 4, length3D = 5, lengthXY = 6,
    zDifference = 7, surfaceArea = 8, xyProjectedArea = 9, angle = 10
}

/// <summary>What a new data point does, following the shape type.</summary>
public enum DigitizeMode { none, point, line, polygon, measure }

/// <summary>The unit in which angles are labelled.</summary>
public enum AngleType { angleInRad, angleInGon }

/// <summary>How a vertex of a linear offset shape was placed.</summary>
public enum LinearOffsetPointType { snap, standard, cornerFirst, cornerInsert, cornerLast }

/// <summary>A digitized vertex: project coordinates and an optional link to another shape's vertex.</summary>
public class Point3Dm
{
    public double x, y, z;
    public int reference = -1;
    public LinearOffsetPointType pointType;

    public Point3Dm clone()
    {
        return (Point3Dm)MemberwiseClone();
    }
}

/// <summary>
/// A shape drawn over the point cloud after each frame: its type, feature code and vertices.
/// </summary>
public class AfterDraw
{
    public static string unit = "m";
    public static AngleType angleType = AngleType.angleInRad;

    public ShapeType type;
    public string featureCode;
    public Point3Dm[] digiPoints = new Point3Dm[0];
    public AfterDraw refElement;
    public bool isCursorOnList;
    public bool isDragging;
    public int draggedPointIndex = -1;
    public int color;
    public int weight;
    public int style;

    public void setShapeType(ShapeType type)
    {
        throw new NotImplementedException("Shapes and input");
    }

    public DigitizeMode getMode()
    {
        throw new NotImplementedException("Shapes and input");
    }

    public bool isPlanarType()
    {
        throw new NotImplementedException("Shapes and input");
    }

    public void drop()
    {
        throw new NotImplementedException("Shapes and input");
    }

    public void applyColor()
    {
        throw new NotImplementedException("Shapes and input");
    }
}

/// <summary>A vertex handed to the GLU tessellator: three doubles first, as glVertex3dv reads them.</summary>
public struct TesselationVertex
{
    public double x, y, z;
}

/// <summary>Collects the triangles that the GLU tessellator emits, one store per primitive type.</summary>
public unsafe class Tesselator
{
    public static Tesselator instance = new Tesselator();

    public TesselationStore active;
    public TesselationStore[] storage;

    public class TesselationStore
    {
        public void startNewElem()
        {
            throw new NotImplementedException("Shapes and input");
        }

        public void endCurrentElem()
        {
            throw new NotImplementedException("Shapes and input");
        }

        public void insertVertex(TesselationVertex* v)
        {
            throw new NotImplementedException("Shapes and input");
        }
    }
}

/// <summary>Reads and writes shapes and recorded camera positions.</summary>
public static class PointExport
{
    public static AfterDraw[][] readShapes(int layerCount, string fileName, AfterDraw template)
    {
        throw new NotImplementedException("Shapes and input");
    }

    public static bool writeAllShapes(string fileName, AfterDraw[][] shapeSets)
    {
        throw new NotImplementedException("Shapes and input");
    }

    /// <summary>
    /// Adds a line to position.txt in the folder: the camera position, the nine values of its
    /// rotation, the trajectory index, the pole index and the pole position.
    /// </summary>
    public static void writePosition(string folder, Point3Dd camPos, double[] rotMatrix, int trajIndex, int poleIndex, double polePos)
    {
        var values = new List<double> { camPos.x, camPos.y, camPos.z };
        values.AddRange(rotMatrix);
        values.AddRange(new double[] { trajIndex, poleIndex, polePos });
        if (folder.Length > 0)
            Directory.CreateDirectory(folder);
        File.AppendAllText(Path.Combine(folder, "position.txt"),
            string.Join(" ", values.ConvertAll(v => v.ToString("R", CultureInfo.InvariantCulture))) + Environment.NewLine);
    }
}
