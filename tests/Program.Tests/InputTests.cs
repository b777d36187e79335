using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    public unsafe class InputTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "input-" + Guid.NewGuid().ToString("N"));
        Form1 form;

        public InputTests()
        {
            Directory.CreateDirectory(folder);
            form = openForm();
        }

        public void Dispose()
        {
            form.Close();
            Application.DoEvents();
            Directory.Delete(folder, true);
        }

        // A LAS 1.4 file (its point count in the 64-bit field) in millimetres from the offset
        // (100, 200, 10): ground every half metre over 10 by 10 metres, and a roof 2 metres above
        // it over x and y from 2 to 4 metres.
        string las()
        {
            var points = new List<int[]>();
            for (int x = 0; x <= 10000; x += 500)
                for (int y = 0; y <= 10000; y += 500)
                {
                    points.Add(new[] { x, y, 0 });
                    if (x >= 2000 && x <= 4000 && y >= 2000 && y <= 4000)
                        points.Add(new[] { x, y, 2000 });
                }
            byte[] header = new byte[375];
            Encoding.ASCII.GetBytes("LASF").CopyTo(header, 0);
            header[24] = 1;
            header[25] = 4;
            BitConverter.GetBytes(375u).CopyTo(header, 96);
            BitConverter.GetBytes((ushort)20).CopyTo(header, 105);
            double[] scaleOffsetBounds = { 0.001, 0.001, 0.001, 100, 200, 10, 110, 100, 210, 200, 12, 10 };
            for (int i = 0; i < scaleOffsetBounds.Length; i++)
                BitConverter.GetBytes(scaleOffsetBounds[i]).CopyTo(header, 131 + 8 * i);
            BitConverter.GetBytes((ulong)points.Count).CopyTo(header, 247);
            string path = Path.Combine(folder, "site.las");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(header);
                foreach (int[] p in points)
                {
                    foreach (int v in p)
                        writer.Write(v);
                    writer.Write(new byte[8]);
                }
            }
            return path;
        }

        // Loads the grid; the left view looks straight down at its middle, 20 pixels a metre.
        void load()
        {
            Assert.Null(form.mcpCreateProject(new[] { las() }, null, Path.Combine(folder, "site.prj"), new Dictionary<string, object>()));
            waitIdle(form);
            // The coordinates in the status bar, shown first, take their room from the views.
            mouse("MouseMove", MouseButtons.None, Point.Empty);
            Application.DoEvents();
            form.pcvPanel.view = new ProjectionImageData { zoom = 20 };
            form.pcvPanel.camera.camPos = new Point3Dd(105, 205, 60);
            form.pcvPanel.camera.look(new double[] { 0, 0, -1 }, new double[] { 0, 1, 0 });
        }

        // The pixel of the left view where a point at x, y lies, as loaded.
        Point pixel(double x, double y)
        {
            Size size = form.pcvPanel.ClientSize;
            return new Point((int)Math.Floor(size.Width / 2.0 + (x - 105) * 20), (int)Math.Floor(size.Height / 2.0 - (y - 205) * 20));
        }

        object handle(string handler, EventArgs e)
        {
            return typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form.pcvPanel, e });
        }

        // A key stroke, as the window gets it.
        void key(Keys keys)
        {
            handle("Form1_KeyDown", new KeyEventArgs(keys));
            handle("Form1_KeyUp", new KeyEventArgs(Keys.None));
        }

        void mouse(string handler, MouseButtons buttons, Point at, int delta = 0, int clicks = 1)
        {
            handle("pcvPanel_" + handler, new MouseEventArgs(buttons, clicks, at.X, at.Y, delta));
        }

        void drag(MouseButtons buttons, Point from, Point to)
        {
            mouse("MouseMove", MouseButtons.None, from);
            mouse("MouseDown", buttons, from);
            mouse("MouseMove", buttons, to);
            mouse("MouseUp", buttons, to);
        }

        void shiftClick(Point at)
        {
            mouse("MouseMove", MouseButtons.None, at);
            form.shiftPressed = true;
            mouse("MouseDown", MouseButtons.Left, at);
            mouse("MouseUp", MouseButtons.Left, at);
            form.shiftPressed = false;
        }

        static double[] xyz(Point3Dm p)
        {
            return new[] { Math.Round(p.x, 6), Math.Round(p.y, 6), Math.Round(p.z, 6) };
        }

        [Fact]
        public void TheMouseAndTheKeysMoveTheView()
        {
            load();
            LockableCamera camera = form.pcvPanel.camera;
            // A left drag pans: the ground under the mouse goes a metre to the right with it.
            Point ground = pixel(106, 205);
            drag(MouseButtons.Left, ground, new Point(ground.X + 20, ground.Y));
            Assert.Equal(104, camera.camPos.x, 6);
            // The wheel zooms a parallel view by a quarter.
            mouse("MouseWheel", MouseButtons.None, ground, 120);
            Assert.Equal(25, form.pcvPanel.view.zoom, 6);

            // In perspective it moves a fifth of the way to the point under the cursor, and
            // PageDown a wheel step back.
            form.pcvPanel.view = new ProjectionImageData { zoom = 1, fieldOfView = 60 };
            Point middle = new Point(form.pcvPanel.ClientSize.Width / 2, form.pcvPanel.ClientSize.Height / 2);
            mouse("MouseMove", MouseButtons.None, middle);
            mouse("MouseWheel", MouseButtons.None, middle, 120);
            Assert.Equal(50, camera.camPos.z, 4);
            key(Keys.PageDown);
            Assert.Equal(58, camera.camPos.z, 4);

            // Both buttons rotate around the point under the cursor, half a turn over the view's height.
            int height = form.pcvPanel.ClientSize.Height;
            drag(MouseButtons.Left | MouseButtons.Right, middle, new Point(middle.X + height / 4, middle.Y));
            double angle = -(height / 4) * Math.PI / height;
            Assert.Equal(new[] { Math.Cos(angle), Math.Sin(angle), 0 }, new[] { camera.rotMatrix[0], camera.rotMatrix[1], camera.rotMatrix[2] }, new Close());

            // H looks level; Shift+T down again, north up, from above the point under the cursor.
            var under = new Dictionary<string, object>();
            Assert.Null(form.mcpMouseMove(1, middle.X, middle.Y, under));
            key(Keys.H);
            Assert.Equal(0, camera.rotMatrix[8], 9);
            key(Keys.T | Keys.Shift);
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, -1 }, camera.rotMatrix, new Close());
            double[] point = (double[])under["point"];
            Assert.Equal(new[] { point[0], point[1] }, new[] { camera.camPos.x, camera.camPos.y }, new Close(1e-6));

            // A middle drag rolls a level view only once the horizon is not locked.
            key(Keys.H);
            drag(MouseButtons.Middle, middle, new Point(middle.X + 40, middle.Y));
            Assert.Equal(0, camera.rotMatrix[2], 9);
            item(form, "lockHorizonToolStripMenuItem").PerformClick();
            drag(MouseButtons.Middle, middle, new Point(middle.X + 40, middle.Y));
            Assert.NotEqual(0, camera.rotMatrix[2], 3);
        }

        [Fact]
        public void TheCenteredModesMoveTheViewUnderTheCursorAndAutomaticMovementRunsUntilDetach()
        {
            load();
            LockableCamera camera = form.pcvPanel.camera;
            Point middle = new Point(form.pcvPanel.ClientSize.Width / 2, form.pcvPanel.ClientSize.Height / 2);
            mouse("MouseMove", MouseButtons.None, middle);
            // Locked: the centered cursor goes where the mouse goes, a tenth as far with Shift held.
            Assert.Null(form.mcpSetMouseMode("locked", null));
            mouse("MouseMove", MouseButtons.None, new Point(middle.X + 20, middle.Y));
            Assert.Equal(106, camera.camPos.x, 6);
            form.shiftPressed = true;
            mouse("MouseMove", MouseButtons.None, new Point(middle.X + 40, middle.Y));
            form.shiftPressed = false;
            Assert.Equal(106.1, camera.camPos.x, 6);

            // Stealth: a left drag pans level, even in a tilted view.
            Assert.Null(form.mcpSetMouseMode("stealth", null));
            Assert.Equal(ControlMode.Static, form.controlMode());
            camera.look(new double[] { 0, 0.6, -0.8 }, new double[] { 0, 0.8, 0.6 });
            drag(MouseButtons.Left, middle, new Point(middle.X, middle.Y + 30));
            Assert.Equal(60, camera.camPos.z, 6);
            Assert.True(camera.camPos.y > 205);

            // Automatic movement goes on level along the heading, each frame, until detach.
            key(Keys.M);
            double y = camera.camPos.y, speed = form.gridVolume * 0.05 * 3;
            Assert.True(speed > 0);
            tick();
            Assert.Equal(y + speed, camera.camPos.y, 4);
            Assert.Equal(60, camera.camPos.z, 6);
            item(form, "detachToolStripMenuItem").PerformClick();
            Assert.False(item(form, "automaticMovementToolStripMenuItem").Checked);
            tick();
            Assert.Equal(y + speed, camera.camPos.y, 4);
        }

        // A frame of the frame loop.
        void tick()
        {
            typeof(Form1).GetMethod("timer2_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        [Fact]
        public void AClickAddsAVertexOnTheProjectsPointsWhichADragMovesAndADoubleClickSaves()
        {
            load();
            Assert.Null(form.mcpSetFeatureCode("EDGE"));
            key(Keys.E | Keys.Shift);
            // The point nearest to the camera: the roof over the ground at (103, 203).
            shiftClick(pixel(101, 201));
            shiftClick(pixel(103, 203));
            shiftClick(pixel(108, 202));
            Assert.Equal(ShapeType.chain, Form1.afterDraw.type);
            Assert.Equal(new[] { new[] { 101, 201, 10.0 }, new[] { 103, 203, 12.0 }, new[] { 108, 202, 10.0 } },
                Array.ConvertAll(Form1.afterDraw.digiPoints, xyz));

            // Dragged by the left button, the vertex lands on the point where the button comes up.
            drag(MouseButtons.Left, pixel(108, 202), pixel(108, 208));
            Assert.False(Form1.afterDraw.isDragging);
            Assert.Equal(new[] { 108, 208, 10.0 }, xyz(Form1.afterDraw.digiPoints[2]));

            // A right double click ends the shape: it goes into the layer of its code.
            mouse("MouseDown", MouseButtons.Right, pixel(105, 205), 0, 2);
            Assert.Empty(Form1.afterDraw.digiPoints);
            Dictionary<string, object> layer = (Dictionary<string, object>)form.mcpListShapes(new[] { "EDGE" }, false)[0];
            Assert.Equal(1, layer["shapes"]);
            Assert.Equal(3, layer["vertices"]);
        }

        [Fact]
        public void KeysDoWhatTheirMenuItemsDoAndEscTakesOneThingAwayShiftEscAll()
        {
            load();
            mouse("MouseMove", MouseButtons.None, pixel(105, 205));
            key(Keys.L);
            Assert.Equal(ShapeType.lengthXY, Form1.afterDraw.type);
            Assert.True(item(form, "xYToolStripMenuItem").Checked);
            form.settings.textBoxRecordDir.Text = folder;
            form.pcvPanel.setRecordDir(folder);
            key(Keys.S);
            Assert.True(File.Exists(Path.Combine(folder, "tstereoL00000.jpg")));
            key(Keys.R);
            Assert.True(item(form, "recordViewToolStripMenuItem").Checked);

            // Esc takes the view lock away, then the second view; Shift+Esc both at once.
            form.lockViewUpdate = true;
            key(Keys.Escape);
            Assert.False(form.lockViewUpdate);
            Assert.True(form.pcvPanel2.Visible);
            key(Keys.Escape);
            Assert.False(form.pcvPanel2.Visible);
            item(form, "kViewToolStripMenuItem").PerformClick();
            form.lockViewUpdate = true;
            key(Keys.Escape | Keys.Shift);
            Assert.False(form.lockViewUpdate);
            Assert.False(form.pcvPanel2.Visible);

            // A key without a binding, and one typed into a text box, do nothing.
            Point3Dd before = form.pcvPanel.camera.camPos;
            key(Keys.K);
            form.ActiveControl = field<TextBox>(form, "textBoxOffsetSlope");
            key(Keys.Z);
            Assert.Equal(ShapeType.lengthXY, Form1.afterDraw.type);
            Assert.Equal(before, form.pcvPanel.camera.camPos);
        }

        [Fact]
        public void TheMcpInputMethodsGoThroughTheHandlersAndGiveTheirMessages()
        {
            var result = new Dictionary<string, object>();
            load();
            Assert.Equal("Unknown key: Shift (use a System.Windows.Forms.Keys name such as Z, Escape, Delete, Return, F1)", form.mcpKey("Shift", false, false));
            Assert.Equal("mode must be standard, locked or stealth", form.mcpSetMouseMode("fly", true));
            Assert.False(item(form, "centeredVMouseModeToolStripMenuItem").Checked);
            Size size = form.pcvPanel.ClientSize;
            Assert.Equal("(-1, 5) is not in the view, of " + size.Width + " x " + size.Height + " pixels", form.mcpMouseMove(1, -1, 5, result));

            // Shift+Return is a data point at the cursor; mouse_move tells what is under it.
            Point roof = pixel(104, 202);
            Assert.Null(form.mcpMouseMove(1, roof.X, roof.Y, result));
            Assert.Equal(new[] { 104, 202, 12.0 }, Array.ConvertAll((double[])result["point"], v => Math.Round(v, 6)));
            Assert.True((bool)result["found"]);
            Assert.Null(form.mcpKey("Return", true, false));
            Assert.Null(form.mcpMouseMove(1, roof.X, roof.Y, result));
            Assert.Equal(0, result["vertex"]);

            Assert.Null(form.mcpSetMouseMode("stealth", true));
            Assert.True(item(form, "centeredVMouseModeToolStripMenuItem").Checked);
            Assert.Equal("Vertex dragging needs the standard mouse mode (set_mouse_mode standard)", form.mcpDrag(1, roof.X, roof.Y, 0, 0, 1, result));
            Assert.Null(form.mcpSetMouseMode("standard", null));
            Assert.Equal("No vertex of the active shape at (0, 0)", form.mcpDrag(1, 0, 0, 5, 5, 1, result));
            Point ground = pixel(107, 207);
            Assert.Null(form.mcpDrag(1, roof.X, roof.Y, ground.X, ground.Y, 3, result));
            Assert.Equal(new[] { 107, 207, 10.0 }, (double[])result["point"], new Close());
        }

        [Fact]
        public void UndoRedoDeleteAndADataPointOnASegment()
        {
            load();
            shiftClick(pixel(101, 201));
            shiftClick(pixel(109, 201));
            // On the segment, the vertex goes between its ends.
            shiftClick(pixel(105, 201));
            Assert.Equal(new[] { 101, 105, 109.0 }, Array.ConvertAll(Form1.afterDraw.digiPoints, p => p.x));
            // Delete takes the vertex under the cursor; Undo brings it back, Redo takes it again.
            key(Keys.Delete);
            Assert.Equal(new[] { 101, 109.0 }, Array.ConvertAll(Form1.afterDraw.digiPoints, p => p.x));
            key(Keys.Z | Keys.Control);
            Assert.Equal(3, Form1.afterDraw.digiPoints.Length);
            key(Keys.Z | Keys.Control);
            Assert.Equal(3, Form1.afterDraw.digiPoints.Length);
            key(Keys.R | Keys.Control);
            Assert.Equal(2, Form1.afterDraw.digiPoints.Length);
            key(Keys.Delete | Keys.Shift);
            Assert.Empty(Form1.afterDraw.digiPoints);
        }

        [Fact]
        public void TheCursorsSizeDecidesHowFarFromTheMouseAPointIsFound()
        {
            load();
            var result = new Dictionary<string, object>();
            // Five pixels from the ground point at (106, 206): within the 8 pixels of the cursor.
            Point near = pixel(106, 206);
            near.X += 5;
            Assert.Null(form.mcpMouseMove(1, near.X, near.Y, result));
            Assert.True((bool)result["found"]);
            // Ctrl and the wheel make the cursor smaller; without a point the cursor lies at the
            // depth of the middle of the project, under the mouse.
            form.ctrlPressed = true;
            mouse("MouseWheel", MouseButtons.None, near, -4 * 120);
            form.ctrlPressed = false;
            Assert.Null(form.mcpMouseMove(1, near.X, near.Y, result));
            Assert.False((bool)result["found"]);
            Assert.Equal(new[] { 106.25, 206, 11 }, (double[])result["point"], new Close(0.03));
        }

        // Equal within a tolerance.
        class Close : IEqualityComparer<double>
        {
            readonly double tolerance;

            public Close(double tolerance = 1e-9)
            {
                this.tolerance = tolerance;
            }

            public bool Equals(double a, double b)
            {
                return Math.Abs(a - b) <= tolerance;
            }

            public int GetHashCode(double value)
            {
                return 0;
            }
        }
    }
}
