using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>The kind of a digitized shape; 2, 4, 8 and 9 are the planar ones.</summary>
public enum ShapeType
{
    singlePoint = 0, chain = 1, filledPolygon = 2, openPolygon = 4, length3D = 5, lengthXY = 6,
    zDifference = 7, surfaceArea = 8, xyProjectedArea = 9, angle = 10
}

/// <summary>What a new data point does, following the shape type.</summary>
public enum DigitizeMode { none, point, line, polygon, measure }

/// <summary>The unit in which angles are labelled.</summary>
public enum AngleType { angleInDegree, angleInGon }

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
    public static AngleType angleType = AngleType.angleInDegree;
    // The Cursor box's choices: the form of the cursor, shapes drawn as wireframe (0), filled (1)
    // or filled with outline (2), and a factor on the width of their lines.
    public static int cursorType;
    public static int fillMode = 2;
    public static float lineScale = 1;
    public static readonly float[] lineScales = { 0.5f, 1, 2, 3 };

    public ShapeType type;
    public string featureCode;
    public Point3Dm[] digiPoints = new Point3Dm[0];
    public AfterDraw refElement;
    public bool isCursorOnList;
    public bool isDragging;
    public int draggedPointIndex = -1;
    // The feature's attributes: colour as 0xRRGGBB, line weight and line style.
    public int color = 0xFFFF00;
    public int weight;
    public int style;
    // What the render worker draws with, made from the attributes by applyColor.
    public Color drawColor;
    public DashStyle dashStyle;

    public AfterDraw()
    {
        applyColor();
    }

    /// <summary>A shape without vertices with the type, feature code and attributes of template.</summary>
    public AfterDraw(AfterDraw template)
    {
        type = template.type;
        featureCode = template.featureCode;
        color = template.color;
        weight = template.weight;
        style = template.style;
        applyColor();
    }

    public void setShapeType(ShapeType type)
    {
        this.type = type;
    }

    /// <summary>What a new data point does: a single point, a line, a polygon or a measurement.</summary>
    public DigitizeMode getMode()
    {
        switch (type)
        {
            case ShapeType.singlePoint:
                return DigitizeMode.point;
            case ShapeType.chain:
                return DigitizeMode.line;
            case ShapeType.filledPolygon:
            case ShapeType.openPolygon:
                return DigitizeMode.polygon;
            default:
                return DigitizeMode.measure;
        }
    }

    public bool isPlanarType()
    {
        return type == ShapeType.filledPolygon || type == ShapeType.openPolygon
            || type == ShapeType.surfaceArea || type == ShapeType.xyProjectedArea;
    }

    /// <summary>Ends a vertex drag; the vertex stays where it was dragged to.</summary>
    public void drop()
    {
        isDragging = false;
        draggedPointIndex = -1;
    }

    /// <summary>The drawing colour and dashes from the feature's colour and style.</summary>
    public void applyColor()
    {
        drawColor = Color.FromArgb(255, Color.FromArgb(color));
        dashStyle = (DashStyle)(style % 5);
    }

    /// <summary>
    /// Draws the shape over a pane's frame, its vertices projected through the view: a point for
    /// each vertex of a single point, else the line through them, closed for the planar types; a
    /// filled polygon is filled through the tessellator. The measurement is written beside the
    /// last vertex. A shape with a vertex behind the camera is left out.
    /// </summary>
    public unsafe void draw(Graphics g, ProjectionImageData* view, float labelScaling)
    {
        Point3Dm[] points = digiPoints;
        int n = points.Length;
        if (n == 0)
            return;
        PointF[] pixels = new PointF[n];
        for (int i = 0; i < n; i++)
            if (!project(points[i].x, points[i].y, points[i].z, view, out pixels[i]))
                return;
        using (Pen pen = new Pen(drawColor, (ModelArray.lineWidth + weight) * lineScale))
        using (Brush brush = new SolidBrush(drawColor))
        {
            pen.DashStyle = dashStyle;
            if (type == ShapeType.filledPolygon && fillMode != 0 && n > 2)
                using (Brush fill = new SolidBrush(Color.FromArgb(fillMode == 1 ? 255 : 128, drawColor)))
                    lock (Tesselator.instance)
                    {
                        Tesselator.instance.tesselate(points);
                        for (int mode = 4; mode <= 6; mode++)
                            foreach (TesselationVertex[] element in Tesselator.instance.storage[mode].elements)
                                fillElement(g, fill, mode, element, view);
                    }
            if (type == ShapeType.singlePoint || n == 1)
            {
                float size = pen.Width + 2;
                foreach (PointF p in pixels)
                    g.FillRectangle(brush, p.X - size / 2, p.Y - size / 2, size, size);
            }
            else if (isPlanarType() && n > 2)
            {
                // Filled alone, a filled polygon has no outline.
                if (type != ShapeType.filledPolygon || fillMode != 1)
                    g.DrawPolygon(pen, pixels);
            }
            else
                g.DrawLines(pen, pixels);
            string label = measurement();
            if (label.Length > 0)
                using (Font font = new Font(FontFamily.GenericSansSerif, 10 * labelScaling))
                    g.DrawString(label, font, brush, pixels[n - 1].X + 6, pixels[n - 1].Y + 6);
        }
    }

    // A triangle list, strip or fan as GL_TRIANGLES, GL_TRIANGLE_STRIP or GL_TRIANGLE_FAN draw it.
    static unsafe void fillElement(Graphics g, Brush fill, int mode, TesselationVertex[] element, ProjectionImageData* view)
    {
        PointF[] triangle = new PointF[3];
        for (int i = 2; i < element.Length; i += mode == 4 ? 3 : 1)
        {
            TesselationVertex a = mode == 6 ? element[0] : element[i - 2], b = element[i - 1], c = element[i];
            if (project(a.x, a.y, a.z, view, out triangle[0]) && project(b.x, b.y, b.z, view, out triangle[1])
                && project(c.x, c.y, c.z, view, out triangle[2]))
                g.FillPolygon(fill, triangle);
        }
    }

    // The pixel of a point in the view's frame; false behind a perspective camera.
    public static unsafe bool project(double x, double y, double z, ProjectionImageData* view, out PointF pixel)
    {
        Point3Dd point = new Point3Dd(x, y, z);
        int px, py, pxRight;
        float depth, scale;
        Module1.pcvCalculateProjection(&px, &py, &pxRight, &depth, &scale, &point, view);
        pixel = new PointF(px, py);
        return scale > 0;
    }

    /// <summary>
    /// What a measuring shape measures, in the settings' units: the 3D or XY length, the height
    /// difference from the first to the last vertex, the surface or XY projected area, or the
    /// angle at the middle one of the last three vertices. Empty for the other types and while
    /// there are too few vertices.
    /// </summary>
    public string measurement()
    {
        Point3Dm[] p = digiPoints;
        int n = p.Length;
        double value = 0;
        switch (type)
        {
            case ShapeType.length3D:
            case ShapeType.lengthXY:
                if (n < 2)
                    return "";
                for (int i = 1; i < n; i++)
                {
                    double dx = p[i].x - p[i - 1].x, dy = p[i].y - p[i - 1].y;
                    double dz = type == ShapeType.length3D ? p[i].z - p[i - 1].z : 0;
                    value += Math.Sqrt(dx * dx + dy * dy + dz * dz);
                }
                return value.ToString("0.000 ") + unit;
            case ShapeType.zDifference:
                return n < 2 ? "" : (p[n - 1].z - p[0].z).ToString("0.000 ") + unit;
            case ShapeType.surfaceArea:
            case ShapeType.xyProjectedArea:
                if (n < 3)
                    return "";
                // Half the sum of the cross products of the vertices taken from the first one;
                // the XY projected area is its z part alone.
                double ax = 0, ay = 0, az = 0;
                for (int i = 2; i < n; i++)
                {
                    double ux = p[i - 1].x - p[0].x, uy = p[i - 1].y - p[0].y, uz = p[i - 1].z - p[0].z;
                    double vx = p[i].x - p[0].x, vy = p[i].y - p[0].y, vz = p[i].z - p[0].z;
                    ax += uy * vz - uz * vy;
                    ay += uz * vx - ux * vz;
                    az += ux * vy - uy * vx;
                }
                value = type == ShapeType.surfaceArea ? Math.Sqrt(ax * ax + ay * ay + az * az) : Math.Abs(az);
                return (value * 0.5).ToString("0.000 ") + unit + "\u00b2";
            case ShapeType.angle:
                if (n < 3)
                    return "";
                {
                    Point3Dm a = p[n - 3], b = p[n - 2], c = p[n - 1];
                    double ux = a.x - b.x, uy = a.y - b.y, uz = a.z - b.z;
                    double vx = c.x - b.x, vy = c.y - b.y, vz = c.z - b.z;
                    double cx = uy * vz - uz * vy, cy = uz * vx - ux * vz, cz = ux * vy - uy * vx;
                    value = Math.Atan2(Math.Sqrt(cx * cx + cy * cy + cz * cz), ux * vx + uy * vy + uz * vz);
                }
                return angleType == AngleType.angleInGon ? (value * 200 / Math.PI).ToString("0.0000 gon")
                                                         : (value * 180 / Math.PI).ToString("0.0000\u00b0");
        }
        return "";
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
    // Indexed by the primitive type that GLU's begin callback names: GL_TRIANGLES (4),
    // GL_TRIANGLE_STRIP (5) and GL_TRIANGLE_FAN (6).
    public TesselationStore[] storage = new TesselationStore[7];

    const uint GLU_TESS_BEGIN = 100100, GLU_TESS_VERTEX = 100101, GLU_TESS_END = 100102;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void BeginCallback(uint which);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void EndCallback();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void VertexCallback(void* data);

    // Module1's callbacks, kept alive for as long as GLU may call them.
    static readonly BeginCallback beginCB = Module1.tessBeginCB;
    static readonly EndCallback endCB = Module1.tessEndCB;
    static readonly VertexCallback vertexCB = Module1.tessVertexCB;

    public Tesselator()
    {
        for (int i = 0; i < storage.Length; i++)
            storage[i] = new TesselationStore();
    }

    /// <summary>
    /// Splits the polygon through points into triangles, which land in storage. The callbacks
    /// work on the one instance, so a caller holds its lock until it has read them.
    /// </summary>
    public void tesselate(Point3Dm[] points)
    {
        foreach (TesselationStore store in storage)
            store.elements.Clear();
        GLUtesselator* tess = Module1.gluNewTess();
        if (tess == null)
            return;
        Module1.gluTessCallback(tess, GLU_TESS_BEGIN, Marshal.GetFunctionPointerForDelegate(beginCB));
        Module1.gluTessCallback(tess, GLU_TESS_END, Marshal.GetFunctionPointerForDelegate(endCB));
        Module1.gluTessCallback(tess, GLU_TESS_VERTEX, Marshal.GetFunctionPointerForDelegate(vertexCB));
        // GLU keeps the vertex pointers until gluTessEndPolygon, so they live outside the heap.
        TesselationVertex* v = (TesselationVertex*)Module1.malloc((ulong)(points.Length * sizeof(TesselationVertex)));
        Module1.gluTessBeginPolygon(tess, null);
        Module1.gluTessBeginContour(tess);
        for (int i = 0; i < points.Length; i++)
        {
            v[i].x = points[i].x;
            v[i].y = points[i].y;
            v[i].z = points[i].z;
            Module1.gluTessVertex(tess, (double*)(v + i), v + i);
        }
        Module1.gluTessEndContour(tess);
        Module1.gluTessEndPolygon(tess);
        Module1.gluDeleteTess(tess);
        Module1.free(v);
    }

    public class TesselationStore
    {
        public List<TesselationVertex[]> elements = new List<TesselationVertex[]>();
        private List<TesselationVertex> current = new List<TesselationVertex>();

        public void startNewElem()
        {
            current.Clear();
        }

        public void endCurrentElem()
        {
            elements.Add(current.ToArray());
        }

        public void insertVertex(TesselationVertex* v)
        {
            current.Add(*v);
        }
    }
}

/// <summary>Reads and writes shapes and recorded camera positions.</summary>
public static class PointExport
{
    // A shape file: this line, then for each layer in order a "Layer" line with its number of
    // shapes, each shape as a "Shape" line with its type, vertex count and feature code (last, as
    // it may hold spaces), and a line for each vertex: x, y, z, reference and point type.
    const string shapeFileHeader = "Shapes 1";

    /// <summary>
    /// The layers of a shape file, at least layerCount of them; each shape takes its attributes
    /// from template. Null when the file is not a shape file.
    /// </summary>
    public static AfterDraw[][] readShapes(int layerCount, string fileName, AfterDraw template)
    {
        List<AfterDraw[]> layers = new List<AfterDraw[]>();
        using (StreamReader reader = new StreamReader(fileName))
        {
            if (reader.ReadLine() != shapeFileHeader)
                return null;
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] layer = line.Split('\t');
                    if (layer[0] != "Layer")
                        return null;
                    AfterDraw[] shapes = new AfterDraw[int.Parse(layer[1])];
                    for (int s = 0; s < shapes.Length; s++)
                    {
                        string[] head = reader.ReadLine().Split(new[] { '\t' }, 4);
                        if (head[0] != "Shape")
                            return null;
                        AfterDraw shape = new AfterDraw(template);
                        shape.setShapeType((ShapeType)int.Parse(head[1]));
                        shape.featureCode = head[3];
                        shape.digiPoints = new Point3Dm[int.Parse(head[2])];
                        for (int i = 0; i < shape.digiPoints.Length; i++)
                        {
                            string[] v = reader.ReadLine().Split('\t');
                            Point3Dm p = new Point3Dm();
                            p.x = double.Parse(v[0], CultureInfo.InvariantCulture);
                            p.y = double.Parse(v[1], CultureInfo.InvariantCulture);
                            p.z = double.Parse(v[2], CultureInfo.InvariantCulture);
                            p.reference = int.Parse(v[3]);
                            p.pointType = (LinearOffsetPointType)int.Parse(v[4]);
                            shape.digiPoints[i] = p;
                        }
                        shapes[s] = shape;
                    }
                    layers.Add(shapes);
                }
            }
            catch (Exception x) when (x is FormatException || x is OverflowException || x is IndexOutOfRangeException || x is NullReferenceException)
            {
                return null;
            }
        }
        while (layers.Count < layerCount)
            layers.Add(new AfterDraw[0]);
        return layers.ToArray();
    }

    /// <summary>Writes the layers of shapes in order; false when the file cannot be written.</summary>
    public static bool writeAllShapes(string fileName, AfterDraw[][] shapeSets)
    {
        try
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine(shapeFileHeader);
                foreach (AfterDraw[] shapes in shapeSets)
                {
                    writer.WriteLine("Layer\t" + shapes.Length);
                    foreach (AfterDraw shape in shapes)
                    {
                        writer.WriteLine("Shape\t" + (int)shape.type + "\t" + shape.digiPoints.Length + "\t" + shape.featureCode);
                        foreach (Point3Dm p in shape.digiPoints)
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:R}\t{1:R}\t{2:R}\t{3}\t{4}",
                                p.x, p.y, p.z, p.reference, (int)p.pointType));
                    }
                }
            }
            return true;
        }
        catch (Exception x) when (x is IOException || x is UnauthorizedAccessException)
        {
            return false;
        }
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
