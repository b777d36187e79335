/*
 * Tests for digitized shapes: shape-type menus, measurement text, polygon filling, saving shapes
 * into feature-code layers, shape files, import and listing, and the linear offset tool. The
 * static helpers build points, shapes and a top-down view. The main window's current shape is the
 * static Form1.afterDraw, and the fill mode, line scale and angle unit are static on AfterDraw.
 * Tests that change one of these statics set it back before they end. Tests that render use
 * giveFrame to give the left pane a fixed 200 by 100 frame, then read pixels through pixel once
 * the render threads are idle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    public class ShapesTests
    {
        static bool isChecked(Form1 form, string name)
        {
            return item(form, name).Checked;
        }

        // Without a project, the left pane gets a frame of 200 by 100 pixels seen from above, 10
        // pixels a metre, with the origin in its middle.
        static unsafe ProjectionImageData topView()
        {
            // Camera 100 above the origin looking straight down: the rotation matrix is the
            // diagonal (1, 1, -1), which flips z.
            var view = new ProjectionImageData { width = 200, height = 100, zoom = 10, camPos = new Point3Dd(0, 0, 100) };
            view.rotMatrix[0] = 1;
            view.rotMatrix[4] = 1;
            view.rotMatrix[8] = -1;
            return view;
        }

        static unsafe PcvTexture giveFrame(Form1 form)
        {
            // The texture is bound to the left pane's window handle, and takeImages gives it a 200
            // by 100 bitmap to compose into.
            var texture = new PcvTexture { window = (HWND__*)form.pcvPanel.Handle.ToPointer() };
            texture.takeImages(new Bitmap(200, 100), null);
            form.pcvPanel.view = topView();
            form.pcvPanel.pcvTexture = texture;
            return texture;
        }

        static Color pixel(PcvTexture texture, int x, int y)
        {
            // Reading pixels before the render threads are idle could see an older frame. The lock
            // keeps the read from overlapping other code that locks the same texture.
            ThreadOpenGL.waitIdleAll();
            lock (texture)
                return texture.composed.GetPixel(x, y);
        }

        static Point3Dm point(double x, double y, double z, int reference = -1)
        {
            // A reference of -1 is the default for points that carry no reference.
            return new Point3Dm { x = x, y = y, z = z, reference = reference };
        }

        static AfterDraw shape(string code, ShapeType type, params Point3Dm[] points)
        {
            var shape = new AfterDraw { featureCode = code, digiPoints = points };
            // The type is set through setShapeType rather than by assignment.
            shape.setShapeType(type);
            return shape;
        }

        [Fact]
        public void ShapeMenuSetsTheTypeAndRefusesAPlanarTypeForANonPlanarShape()
        {
            using (Form1 form = StartTests.openForm())
            {
                var items = new Dictionary<string, ShapeType>
                {
                    { "singlePointToolStripMenuItem", ShapeType.singlePoint }, { "chainToolStripMenuItem", ShapeType.chain },
                    { "openPolygonToolStripMenuItem", ShapeType.openPolygon }, { "filledPolygonToolStripMenuItem", ShapeType.filledPolygon },
                    { "dToolStripMenuItem", ShapeType.length3D }, { "xYToolStripMenuItem", ShapeType.lengthXY },
                    { "zToolStripMenuItem", ShapeType.zDifference }, { "surfaceToolStripMenuItem1", ShapeType.surfaceArea },
                    { "xYProjectedToolStripMenuItem", ShapeType.xyProjectedArea }, { "angleToolStripMenuItem", ShapeType.angle }
                };
                // Clicking each item sets the current shape type and leaves only that item
                // checked, so the type menu acts as a radio group.
                foreach (var item in items)
                {
                    click(form, item.Key);
                    Assert.Equal(item.Value, Form1.afterDraw.type);
                    foreach (string other in items.Keys)
                        Assert.Equal(other == item.Key, isChecked(form, other));
                }
                // The loop ends on the angle item, which leaves the form in measure mode, while
                // chain switches it to line mode.
                Assert.Equal(DigitizeMode.measure, form.digitizeMode);

                click(form, "chainToolStripMenuItem");
                Assert.Equal(DigitizeMode.line, form.digitizeMode);
                Form1.afterDraw.digiPoints = new[] { point(0, 0, 0), point(1, 0, 0) };
                string message = null;
                // Captures the message box text from its private msgbox_text field through
                // reflection, and answers the box with OK.
                answer<Form>(DialogResult.OK, box => message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                click(form, "filledPolygonToolStripMenuItem");
                // The two-point chain is refused as a filled polygon, and its type stays chain.
                Assert.Equal("Cannot change a non-planar shape to a planar shape type.\n", message);
                Assert.Equal(ShapeType.chain, Form1.afterDraw.type);

                // A planar shape may change to another planar type.
                Form1.afterDraw.setShapeType(ShapeType.openPolygon);
                click(form, "xYProjectedToolStripMenuItem");
                Assert.Equal(ShapeType.xyProjectedArea, Form1.afterDraw.type);
                Assert.Equal(DigitizeMode.measure, form.digitizeMode);
                form.Close();
            }
        }

        [Fact]
        public void MeasurementsAreInTheSettingsUnits()
        {
            // Segments of 5 in XY and 12 straight up: 3D length 5 + 12 = 17, XY length 5, height
            // difference 12.
            Point3Dm[] path = { point(0, 0, 0), point(3, 4, 0), point(3, 4, 12) };
            Assert.Equal(17.0.ToString("0.000 ") + "m", shape("M", ShapeType.length3D, path).measurement());
            Assert.Equal(5.0.ToString("0.000 ") + "m", shape("M", ShapeType.lengthXY, path).measurement());
            Assert.Equal(12.0.ToString("0.000 ") + "m", shape("M", ShapeType.zDifference, path).measurement());
            // A single point has no length, so the measurement is an empty string.
            Assert.Equal("", shape("M", ShapeType.length3D, point(1, 1, 1)).measurement());

            // A 4 by 3 rectangle tilted 3 up over its 4 side: 5 by 3 in its plane, 4 by 3 seen from above.
            Point3Dm[] tilted = { point(0, 0, 0), point(4, 0, 3), point(4, 3, 3), point(0, 3, 0) };
            Assert.Equal(15.0.ToString("0.000 ") + "m\u00b2", shape("A", ShapeType.surfaceArea, tilted).measurement());
            Assert.Equal(12.0.ToString("0.000 ") + "m\u00b2", shape("A", ShapeType.xyProjectedArea, tilted).measurement());

            // The angle at the middle one of the last three vertices.
            AfterDraw angle = shape("A", ShapeType.angle, point(9, 9, 9), point(1, 0, 0), point(0, 0, 0), point(0, 2, 0));
            Assert.Equal(90.0.ToString("0.0000") + "\u00b0", angle.measurement());
            AfterDraw.angleType = AngleType.angleInGon;
            Assert.Equal(100.0.ToString("0.0000") + " gon", angle.measurement());
            // angleType is static, so it is set back to degrees for other tests.
            AfterDraw.angleType = AngleType.angleInDegree;
        }

        [Fact]
        public unsafe void AFilledPolygonIsFilledThroughTheTessellator()
        {
            // An L of three square metres, 300 pixels; the square of (1, 1) to (2, 2) is left out.
            AfterDraw l = shape("L", ShapeType.filledPolygon, point(1, 1, 5), point(1, 2, 5), point(0, 2, 5), point(0, 0, 5), point(2, 0, 5), point(2, 1, 5));
            ProjectionImageData view = topView();
            using (var frame = new Bitmap(200, 100))
            {
                // fillMode 1 is used for this draw, and the static is set back to 2 afterwards.
                AfterDraw.fillMode = 1;
                using (Graphics g = Graphics.FromImage(frame))
                    l.draw(g, &view, 1);
                AfterDraw.fillMode = 2;
                int filled = 0;
                for (int x = 0; x < 200; x++)
                    for (int y = 0; y < 100; y++)
                        if (frame.GetPixel(x, y).A == 255)
                            filled++;
                Assert.InRange(filled, 290, 330);
                // The origin sits at pixel (100, 50), with rows counted down from the top. Pixel
                // (105, 35) is the point (0.5, 1.5), inside the L, while (115, 35) is (1.5, 1.5),
                // in the left-out square.
                Assert.Equal(255, frame.GetPixel(105, 35).A);
                Assert.Equal(0, frame.GetPixel(115, 35).A);
            }
        }

        [Fact]
        public void TheMiddleOfTheLastTwoPointsReplacesThem()
        {
            using (Form1 form = StartTests.openForm())
            {
                // The midpoint of (0,0,0) and (2,4,6) is (1,2,3). It replaces those two, leaving
                // two points.
                Form1.afterDraw.digiPoints = new[] { point(5, 5, 5), point(0, 0, 0), point(2, 4, 6) };
                click(form, "betweenLastTwoPointsToolStripMenuItem");
                Assert.Equal(2, Form1.afterDraw.digiPoints.Length);
                Assert.Equal(new[] { 1.0, 2, 3 }, new[] { Form1.afterDraw.digiPoints[1].x, Form1.afterDraw.digiPoints[1].y, Form1.afterDraw.digiPoints[1].z });
                form.Close();
            }
        }

        [Fact]
        public void SavedPointsLandInTheLayerOfTheirFeatureCode()
        {
            using (Form1 form = StartTests.openForm())
            {
                PcvTexture texture = giveFrame(form);
                // A blank code and a 16-character code are both refused.
                Assert.Equal("code must be 1 to 15 characters", form.mcpSetFeatureCode(" "));
                Assert.Equal("code must be 1 to 15 characters", form.mcpSetFeatureCode("0123456789ABCDEF"));
                Form1.afterDraw.color = 0x00FF00;
                Form1.afterDraw.weight = 2;
                Assert.Null(form.mcpSetFeatureCode("SAVED"));
                Assert.Equal("SAVED", Form1.afterDraw.featureCode);

                // The engine keeps a code's attributes from its first use and gives them back.
                Form1.afterDraw.color = 0xFF0000;
                click(form, "chainToolStripMenuItem");
                Form1.afterDraw.digiPoints = new[] { point(0, 0, 0), point(1, 0, 0) };
                click(form, "saveRecordedPointsToolStripMenuItem");
                AfterDraw[] layer = Array.Find(form.refDraw, l => l.Length > 0 && l[0].featureCode == "SAVED");
                Assert.Single(layer);
                Assert.Equal(2, layer[0].digiPoints.Length);
                Assert.Equal(0x00FF00, layer[0].color);
                Assert.Equal(2, layer[0].weight);
                // The chain from x 0 to 1 m covers pixels 100 to 110 on row 50, so (105, 50) is
                // green, while (105, 60) lies 1 m away from it.
                Assert.Equal(Color.FromArgb(0, 255, 0), pixel(texture, 105, 50));
                Assert.NotEqual(Color.FromArgb(0, 255, 0), pixel(texture, 105, 60));

                // The next shape starts empty, with the same type and code.
                Assert.Empty(Form1.afterDraw.digiPoints);
                Assert.Equal(ShapeType.chain, Form1.afterDraw.type);
                Assert.Equal("SAVED", Form1.afterDraw.featureCode);

                // Select shape saves what is pending first.
                Form1.afterDraw.digiPoints = new[] { point(0, 1, 0) };
                // The single pending point is saved as a second shape in the SAVED layer before
                // select mode switches the operation to measure.
                click(form, "selectShapeToolStripMenuItem");
                Assert.Equal(2, Array.Find(form.refDraw, l => l.Length > 0 && l[0].featureCode == "SAVED").Length);
                Assert.Equal(ActiveOperationMode.measure, form.activeOperationMode);
                form.Close();
            }
        }

        [Fact]
        public void ShapeFilesAreWrittenAndReadBackLayerByLayer()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // An empty first layer, a code with spaces, large and tiny coordinates, a reference of
            // 3, a non-default point type and a shape without points all have to survive the round
            // trip exactly.
            AfterDraw[][] sets =
            {
                new AfterDraw[0],
                new[] { shape(" a code ", ShapeType.filledPolygon, point(6000000.125, 2500000.5, 12.25, 3), point(1e-9, -2, 3)),
                        shape("B", ShapeType.singlePoint, point(1, 2, 3)) },
                new[] { shape("C", ShapeType.angle) }
            };
            sets[1][0].digiPoints[1].pointType = LinearOffsetPointType.cornerLast;
            Assert.True(PointExport.writeAllShapes(file, sets));

            // Asking for 5 layers from a file of 3 gives 5 arrays, and the two extra ones are
            // empty.
            AfterDraw[][] read = PointExport.readShapes(5, file, new AfterDraw());
            Assert.Equal(5, read.Length);
            for (int k = 0; k < read.Length; k++)
            {
                AfterDraw[] expected = k < sets.Length ? sets[k] : new AfterDraw[0];
                Assert.Equal(expected.Length, read[k].Length);
                for (int s = 0; s < expected.Length; s++)
                {
                    Assert.Equal(expected[s].featureCode, read[k][s].featureCode);
                    Assert.Equal(expected[s].type, read[k][s].type);
                    Assert.Equal(expected[s].digiPoints.Length, read[k][s].digiPoints.Length);
                    for (int i = 0; i < expected[s].digiPoints.Length; i++)
                    {
                        Point3Dm p = expected[s].digiPoints[i], q = read[k][s].digiPoints[i];
                        Assert.Equal(new object[] { p.x, p.y, p.z, p.reference, p.pointType }, new object[] { q.x, q.y, q.z, q.reference, q.pointType });
                    }
                }
            }
            // A path below a file cannot be created, so writeAllShapes returns false instead of
            // throwing.
            Assert.False(PointExport.writeAllShapes(Path.Combine(file, "no folder", "x"), sets));
            File.Delete(file);
        }

        [Fact]
        public void ImportedShapesAreListedAndTheExportStopsAtTheLicence()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "road.txt");
            // Two EDGE chains with 3 + 2 = 5 vertices. Their XY length is 5 + 0 + 1 = 6 and their
            // 3D length is 5 + 12 + 1 = 18, with a maximum corner of (10, 4, 12).
            PointExport.writeAllShapes(file, new[]
            {
                new[] { shape("EDGE", ShapeType.chain, point(0, 0, 0), point(3, 4, 0), point(3, 4, 12)),
                        shape("EDGE", ShapeType.chain, point(10, 0, 1), point(10, 1, 1)) },
                new[] { shape("SIGN", ShapeType.singlePoint, point(7, 8, 9)) }
            });
            using (Form1 form = StartTests.openForm())
            {
                Assert.Null(form.mcpImportShapes(file));
                // Importing also remembers the file's folder as the default shape folder.
                Assert.Equal(folder, form.settings.defaultShapeFileDir);

                var listed = form.mcpListShapes(new[] { "EDGE" }, true);
                var edge = (Dictionary<string, object>)Assert.Single(listed);
                Assert.Equal(2, edge["shapes"]);
                Assert.Equal(5, edge["vertices"]);
                Assert.Equal(6.0, edge["length2d"]);
                Assert.Equal(18.0, edge["length3d"]);
                Assert.Equal(new double[] { 10, 4, 12 }, edge["max"]);
                Assert.Equal(2, ((List<object>)edge["shapeList"]).Count);
                Assert.Empty(form.mcpListShapes(new[] { "NONE" }, false));

                // The licence refusal comes for a new file. For an existing file the overwrite
                // check answers first.
                Assert.Equal("No valid license: TerraStereo does not export shapes",
                    form.mcpExportShapes(Path.Combine(folder, "out.txt"), null, false));
                Assert.Equal("The file exists already (pass overwrite = true to replace it): " + file,
                    form.mcpExportShapes(file, null, false));
                form.Close();
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OnlyShapeFilesAreImported()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string text = Path.Combine(folder, "notes.txt"), empty = Path.Combine(folder, "empty.txt"), missing = Path.Combine(folder, "missing.txt");
            // Text with a layer line but no shape records yields no shapes, and a file whose only
            // layer is empty yields none either.
            File.WriteAllText(text, "Layer\t1\nnot a shape\n");
            PointExport.writeAllShapes(empty, new[] { new AfterDraw[0] });
            using (Form1 form = StartTests.openForm())
            {
                Assert.Equal("File not found: " + missing, form.mcpImportShapes(missing));
                Assert.Equal("No shapes could be read from " + text, form.mcpImportShapes(text));
                Assert.Equal("No shapes could be read from " + empty, form.mcpImportShapes(empty));
                form.Close();
            }
            File.WriteAllText(text, "Shapes 1\nLayer\t1\nShape\t1\t2\tX\n1\t2\t3\t-1\t0\n");
            // This hand-written file with a Shapes header still gives null from readShapes instead
            // of layers.
            Assert.Null(PointExport.readShapes(1, text, new AfterDraw()));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OffsetToolTakesItsParametersAndDerivesTheSlope()
        {
            using (Form1 form = StartTests.openForm())
            {
                // Arguments are offset X and Z in millimetres, slope in percent, upwards-left,
                // adjust-for-dz, and finally whether to derive the slope.
                Assert.Null(form.mcpSetOffsetParams(250, -40, 2.5, true, false, false));
                var parameters = form.mcpGetOffsetParams();
                Assert.Equal(250.0, parameters["offsetX_mm"]);
                Assert.Equal(-40.0, parameters["offsetZ_mm"]);
                Assert.Equal(2.5, parameters["slope_percent"]);
                Assert.Equal(true, parameters["upwardsLeft"]);
                Assert.Equal(false, parameters["adjustForDz"]);
                // A NaN slope is refused as a whole, so the offset X of 250 stays.
                Assert.Equal("slope_percent must be a finite number", form.mcpSetOffsetParams(1, null, double.NaN, null, null, false));
                Assert.Equal(250.0, form.mcpGetOffsetParams()["offsetX_mm"]);
                Assert.StartsWith("Derive needs the linear offset tool", form.mcpSetOffsetParams(null, null, null, null, null, true));

                // A vertex 2 to the right of a line along x and 0.1 higher: the ground rises 5 % to the right.
                form.subOperationMode = SubOperationMode.offset;
                Form1.afterDraw.refElement = shape("EDGE", ShapeType.chain, point(0, 0, 10), point(10, 0, 10));
                Form1.afterDraw.digiPoints = new[] { point(4, -2, 10.1) };
                Assert.Null(form.mcpSetOffsetParams(null, null, null, true, null, true));
                Assert.Equal(5.0, form.mcpGetOffsetParams()["slope_percent"]);
                Assert.Equal(false, form.mcpGetOffsetParams()["upwardsLeft"]);
                Assert.Equal(250.0, form.mcpGetOffsetParams()["offsetX_mm"]);

                ((ComboBox)form.Controls.Find("comboBoxShapes", true)[0]).SelectedIndex = 0;
                ((ComboBox)form.Controls.Find("comboBoxLines", true)[0]).SelectedIndex = 3;
                // The shapes combo index maps to fillMode and the lines index to lineScale. Both
                // are set back to indexes 2 and 1 afterwards because these statics are shared by
                // all tests.
                Assert.Equal(0, AfterDraw.fillMode);
                Assert.Equal(3, AfterDraw.lineScale);
                ((ComboBox)form.Controls.Find("comboBoxShapes", true)[0]).SelectedIndex = 2;
                ((ComboBox)form.Controls.Find("comboBoxLines", true)[0]).SelectedIndex = 1;
                form.Close();
            }
        }
    }
}
