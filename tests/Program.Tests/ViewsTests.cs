/*
 * Tests of the main window's panes, camera, recording, playback, high-resolution snapshots and MCP
 * calls, driven through menu items, reflected fields and protected handlers. Messages are pumped
 * with the StartTests helpers. Each test instance owns a temporary folder and a list of windows:
 * show opens and registers a window, and load turns it into one with a two-point project, waiting
 * until the first pane has composed an image. Dispose closes the registered windows, deletes the
 * folder and removes the frames that record wrote for playback. Pixel reads go through pixel,
 * which holds the texture's lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    /// <summary>
    /// Marked unsafe because one test passes the address of a local ProjectionImageData. xUnit
    /// builds a fresh instance for each test and disposes it afterwards, so the folder and the
    /// window list belong to that test alone.
    /// </summary>
    public unsafe class ViewsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each instance gets a folder of its
        /// own under the temp path.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "views-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Only windows opened through show are listed here; a window built directly must be
        /// disposed by its test.
        /// </summary>
        readonly List<Form1> forms = new List<Form1>();

        public ViewsTests()
        {
            // Created at once because load, the snapshot tests and the position test write into it
            // without creating it.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            foreach (Form1 form in forms)
                form.Close();
            // Lets the close messages run before the folder goes, including the records subfolder
            // removed by the recursive delete.
            Application.DoEvents();
            Directory.Delete(folder, true);
            if (Directory.Exists(playbackFolder))
                foreach (string file in Directory.GetFiles(playbackFolder, "tstereo*.jpg"))
                    File.Delete(file);
        }

        // Mono keeps the playback handler's folder c:\terra64\data\ as the name of a folder in the
        // current one (the tests' own); the frames put there are removed again, the folder stays.
        const string playbackFolder = @"c:\terra64\data\";

        /// <summary>
        /// Each tuple names a frame suffix such as L00000 and its colour, and is saved as a solid
        /// 64 x 48 JPEG. JPEG is lossy, which is why the playback checks test a channel above 200
        /// rather than an exact colour.
        /// </summary>
        static void record(params Tuple<string, Color>[] frames)
        {
            Directory.CreateDirectory(playbackFolder);
            foreach (var frame in frames)
                using (var image = new Bitmap(64, 48))
                {
                    using (Graphics g = Graphics.FromImage(image))
                        g.Clear(frame.Item2);
                    image.Save(playbackFolder + "/tstereo" + frame.Item1 + ".jpg", ImageFormat.Jpeg);
                }
        }

        /// <summary>
        /// Every window opened here is closed by Dispose.
        /// </summary>
        Form1 show(Action<Form1> beforeShow = null)
        {
            var form = openForm(null, beforeShow);
            forms.Add(form);
            return form;
        }

        // A project of two points, (0, 0, 0) and (100, 80, 20), made and loaded as the MCP tool does.
        Form1 load(Form1 form)
        {
            string cloud = Path.Combine(folder, "cloud.ply");
            // The header declares two vertices, matching the two data lines. Their bounds, x
            // 0..100, y 0..80, z 0..20, give the centre (50, 40, 10) that the fit test checks.
            File.WriteAllText(cloud, "ply\nformat ascii 1.0\nelement vertex 2\nproperty float x\nproperty float y\nproperty float z\nend_header\n0 0 0\n100 80 20\n");
            // The test treats a null result as a created project; the empty dictionary passes no
            // options.
            Assert.Null(form.mcpCreateProject(new[] { cloud }, null, Path.Combine(folder, "site.prj"), new Dictionary<string, object>()));
            // Loading finishes on a task; a non-null composed image means the first pane has
            // rendered. Tests that read pixels or sizes rely on that.
            pump(() => form.activeProcessingTaskId == ActiveProcessingTaskId.none && form.pcvPanel.pcvTexture?.composed != null);
            return form;
        }

        /// <summary>
        /// Calls a static non-public method of the Module1 type by name through reflection.
        /// Arguments travel as an object array.
        /// </summary>
        static object module1(string name, params object[] args)
        {
            return typeof(Form1).Assembly.GetType("Module1").GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        /// <summary>
        /// Invokes a protected On... handler by name, with EventArgs.Empty when no args are given,
        /// so input is imitated without real messages.
        /// </summary>
        static void raise(Control control, string onEvent, EventArgs args = null)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args ?? EventArgs.Empty });
        }

        /// <summary>
        /// GetPixel runs under a lock on the texture object, so it does not overlap anything else
        /// holding that lock.
        /// </summary>
        static Color pixel(PcvPanel panel, int x, int y)
        {
            PcvTexture texture = panel.pcvTexture;
            lock (texture)
                return texture.composed.GetPixel(x, y);
        }

        [Fact]
        public void PanesRenderAtTheirSizeTheSecondShowsAndHidesAndTheMouseMakesItActive()
        {
            Form1 form = load(show());
            // The second pane may finish later than the first, so it is waited for before sizes
            // are compared.
            pump(() => form.pcvPanel2.pcvTexture?.composed?.Size == form.pcvPanel2.ClientSize);
            Assert.Equal(form.pcvPanel.ClientSize, form.pcvPanel.pcvTexture.composed.Size);

            var twoViews = item(form, "kViewToolStripMenuItem");
            // The first click hides the second pane. The first pane then grows and must render
            // again at its new client size; the second click brings the second pane back.
            twoViews.PerformClick();
            Assert.False(form.pcvPanel2.Visible);
            pump(() => form.pcvPanel.pcvTexture.composed.Size == form.pcvPanel.ClientSize);
            twoViews.PerformClick();
            pump(() => form.pcvPanel2.pcvTexture.composed.Size == form.pcvPanel2.ClientSize);

            raise(form.pcvPanel2, "OnMouseEnter");
            Assert.Same(form.pcvPanel2, form.pcvPanelActive);
            // Entering the second pane makes it active, and its view id is 1.
            Assert.Equal(1, form.activeViewId);
            // The frame loop shows the frame times.
            pump(() => field<ToolStripStatusLabel>(form, "toolStripStatusLabelCoordinates").Text.StartsWith("Frame "));

            // A click selects the second pane, which takes the frame: both render at their new sizes.
            raise(form.pcvPanel2, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // After the click both panes have re-rendered, and the second no longer fills its
            // parent's width.
            pump(() => Array.TrueForAll(new[] { form.pcvPanel, form.pcvPanel2 }, p => p.pcvTexture.composed.Size == p.ClientSize) && form.pcvPanel2.Width < form.pcvPanel2.Parent.Width);
        }

        [Fact]
        public void FitLooksAtTheProjectFromTheOrientationAndResetRestoresZoomAndPerspective()
        {
            Form1 form = load(show());
            var orientation = field<ComboBox>(form, "comboBoxOrientation");
            var fit = field<Button>(form, "buttonFit");
            orientation.SelectedIndex = 0;     // top: looking down, north up
            fit.PerformClick();
            LockableCamera camera = form.pcvPanel.camera;
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, -1 }, camera.rotMatrix);
            // The fit centres x and y on the cloud's centre (50, 40) and places the camera above
            // its top at z 20.
            Assert.Equal(50, camera.camPos.x, 6);
            Assert.Equal(40, camera.camPos.y, 6);
            Assert.True(camera.camPos.z > 20);
            orientation.SelectedIndex = 3;     // left: looking east, from the west
            fit.PerformClick();
            // Index 3 turns the view to face east. The camera is then west of the cloud, whose x
            // starts at 0, while y stays on the centre 40.
            Assert.Equal(new double[] { 0, -1, 0, 0, 0, 1, 1, 0, 0 }, camera.rotMatrix);
            Assert.True(camera.camPos.x < 0);
            Assert.Equal(40, camera.camPos.y, 6);
            Point3Dd fitted = camera.camPos;
            camera.camPos = new Point3Dd(500, 500, 500);
            // The menu item fits again with the orientation still on left, which brings back the
            // exact fitted position.
            item(form, "fitViewdclickWheelButtonToolStripMenuItem").PerformClick();
            Assert.Equal(fitted, camera.camPos);

            form.pcvPanel.view.zoom = 3;
            item(form, "resetZoomAndPerspectiveToolStripMenuItem").PerformClick();
            // Reset undoes the zoom of 3, back to 1, and sets the field of view to 60.
            Assert.Equal(1, form.pcvPanel.view.zoom);
            Assert.Equal(60, form.pcvPanel.view.fieldOfView);
        }

        /// <summary>
        /// Native function of libsiappdll.so; its result serves as the message number of the
        /// command events sent to WndProc.
        /// </summary>
        [DllImport("libsiappdll.so")] static extern int siStandInEvent(int type, int code);

        [Fact]
        public void SpaceMouseCommandsTurnTheSelectedPaneToTheTopAndFitIt()
        {
            Form1 form = load(show());
            LockableCamera camera = form.pcvPanelSelected.camera;
            // The camera faces north with z up and is moved far off, so a turn and a move can be
            // told apart.
            camera.look(new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 });
            camera.camPos = new Point3Dd(500, 500, 500);
            var wndProc = typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int code in new[] { 3, 2 })
            {
                wndProc.Invoke(form, new object[] { Message.Create(form.Handle, siStandInEvent(SiSpwEvent.SI_CMD_EVENT, code), IntPtr.Zero, IntPtr.Zero) });
                Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, -1 }, camera.rotMatrix);
                // Code 3 only turns to the top matrix, so x stays at 500; code 2 also fits, moving
                // x to the centre 50.
                Assert.Equal(code == 3 ? 500 : 50, camera.camPos.x, 6);
            }
            Assert.True(form.topDownMode);

            // With the second pane selected and the mouse over the first, the top view renders the selected one.
            raise(form.pcvPanel2, "OnMouseEnter");
            // Entering and clicking the second pane selects it; moving over the first makes the
            // first active.
            raise(form.pcvPanel2, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            raise(form.pcvPanel, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
            Assert.Same(form.pcvPanel, form.pcvPanelActive);
            form.pcvPanel2.camera.camPos = new Point3Dd(500, 500, 500);
            wndProc.Invoke(form, new object[] { Message.Create(form.Handle, siStandInEvent(SiSpwEvent.SI_CMD_EVENT, 3), IntPtr.Zero, IntPtr.Zero) });
            // Command 3 acts on the selected pane and only turns it, so the 500 just set stays in
            // its rendered view.
            Assert.Equal(500, form.pcvPanel2.view.camPos.x, 6);
        }

        [Fact]
        public void ToolbarMenuBarFullScreenAndBackShowTheViewsAlone()
        {
            Form1 form = load(show());
            var tabs = field<TabControl>(form, "tabLayers");
            // The toggle hides the tab control; a second click shows it again.
            item(form, "toggleToolbarshiftescToolStripMenuItem").PerformClick();
            Assert.False(tabs.Visible);
            item(form, "toggleToolbarshiftescToolStripMenuItem").PerformClick();
            Assert.True(tabs.Visible);

            var fullScreen = item(form, "fullScreenToolStripMenuItem");
            fullScreen.PerformClick();
            // Full screen hides the menu bar, the tabs and the second pane, and the first pane
            // re-renders at its larger size.
            Assert.False(form.MainMenuStrip.Visible || tabs.Visible || form.pcvPanel2.Visible);
            pump(() => form.pcvPanel.pcvTexture.composed.Size == form.pcvPanel.ClientSize);
            // F11, the item's shortcut, leaves it while the menu bar is hidden.
            var f11 = Message.Create(form.Handle, 0x100, (IntPtr)Keys.F11, IntPtr.Zero);
            // 0x100 is WM_KEYDOWN. The window must still handle the shortcut while the menu bar
            // that carries the item is hidden, and doing so restores all three parts.
            Assert.True(form.PreProcessMessage(ref f11));
            Assert.True(form.MainMenuStrip.Visible && tabs.Visible && form.pcvPanel2.Visible);

            // This toggle hides only the menu bar.
            item(form, "toggleMenubarVisibilityToolStripMenuItem").PerformClick();
            Assert.False(form.MainMenuStrip.Visible);
        }

        [Fact]
        public void ResampledRenderStaysOnScreenAndTheNearClipReachesTheEngine()
        {
            Form1 form = load(show());
            item(form, "toolStripMenuItem5").PerformClick();     // 2.5 x
            // With 2.5 x resampling, the image on screen still has the pane's client size.
            Assert.True(form.hiresImageOnScreen);
            Assert.Equal(form.pcvPanel.ClientSize, form.pcvPanel.pcvTexture.eyes[0].Size);

            var nearClip = field<TrackBar>(form, "trackBarNearClip");
            nearClip.Value = 7;
            // Setting Value does not raise Scroll, so the handler is called by hand.
            raise(nearClip, "OnScroll");
            Assert.Equal(7, form.settings.nearClip);
            // The null is wrapped in its own array so that it reaches the method as one argument
            // instead of standing for the whole argument array. The slider's scale for 7 must
            // equal the clip the engine reports.
            Assert.Equal(module1("SliderToScale", 7), module1("pcvGetRollingFrontClip", new object[] { null }));
            // The window writes it when it closes, and the next start shows it.
            File.Delete(Path.Combine(form.rootConfig, "settings.ini"));
            form.Close();
            Assert.Equal(7, field<TrackBar>(show(), "trackBarNearClip").Value);
        }

        [Fact]
        public void SnapshotAndRecordWriteFramesAndResetRestartsTheNumbering()
        {
            Form1 form = load(show());
            // At fine quality the frame loop renders no frame of its own.
            field<RadioButton>(form, "radioButtonRenderingFine").Checked = true;
            string records = Path.Combine(folder, "records");
            form.pcvPanel.setRecordDir(records);
            var snapshot = item(form, "takeASnapshotToolStripMenuItem");
            // The snapshot writes the pair L00000 and R00000.
            snapshot.PerformClick();
            var record = item(form, "recordViewToolStripMenuItem");
            record.Checked = true;
            // While recording is on, the fit renders one frame, which is saved as the pair 00001.
            field<Button>(form, "buttonFit").PerformClick();
            record.Checked = false;
            File.Delete(Path.Combine(records, "tstereoL00000.jpg"));
            // After L00000 is deleted and the numbering is reset, the next snapshot writes 00000
            // again. That restores L00000 and leaves exactly four files.
            item(form, "recordResetToolStripMenuItem").PerformClick();
            snapshot.PerformClick();

            string[] names = Array.ConvertAll(Directory.GetFiles(records), Path.GetFileName);
            // GetFiles gives no fixed order, so the names are sorted before being compared.
            Array.Sort(names, StringComparer.Ordinal);
            Assert.Equal(new[] { "tstereoL00000.jpg", "tstereoL00001.jpg", "tstereoR00000.jpg", "tstereoR00001.jpg" }, names);
            using (var frame = new Bitmap(Path.Combine(records, "tstereoL00000.jpg")))
                Assert.Equal(form.pcvPanel.ClientSize, frame.Size);
        }

        [Fact]
        public void HiresImageIsPutTogetherFromTilesOfTheViewsSize()
        {
            Form1 form = show();
            form.highResImage.setRecordDir(folder);
            // A 100 x 80 view with an opaque background whose colour channels are 0x20, 0x40 and
            // 0x60.
            var view = new ProjectionImageData { width = 100, height = 80, background = 0xFF204060 };
            // Height comes first and width second, as the 250 x 170 result shows. In tiles of the
            // view's size, 250 = 100 + 100 + 50 and 170 = 80 + 80 + 10.
            form.highResImage.createHighResImage(170, 250, &view);

            string[] files = Directory.GetFiles(folder, "hires_*.png");
            Assert.Single(files);
            using (var image = new Bitmap(files[0]))
            {
                Assert.Equal(new Size(250, 170), image.Size);
                // The far corner lies in the last, partial tile in both directions, and it shows
                // the background.
                Assert.Equal(Color.FromArgb(0x20, 0x40, 0x60), image.GetPixel(249, 169));
            }
            // From the menu, a width that is no number makes no image.
            answer<HiresSettings>(DialogResult.OK, d => d.textBoxWidth_pix.Text = "wide");
            click(form, "createAHiresSnapshotiToolStripMenuItem");
            Assert.Single(Directory.GetFiles(folder, "hires_*.png"));
        }

        [Fact]
        public void PlaybackShowsTheRecordedFramesOneAfterTheOther()
        {
            record(Tuple.Create("L00000", Color.Red), Tuple.Create("L00001", Color.Blue), Tuple.Create("R00000", Color.Green));
            Form1 form = load(show());
            item(form, "playbackARecordingToolStripMenuItem").PerformClick();
            Assert.False(form.pcvPanel2.Visible);
            // The red first frame must appear, then the blue second one; the second pane is hidden
            // during playback.
            pump(() => pixel(form.pcvPanel, 10, 10).R > 200);
            pump(() => pixel(form.pcvPanel, 10, 10).B > 200);
            form.activeProcessingTaskId = ActiveProcessingTaskId.none;
        }

        [Fact]
        public void SavePositionWritesTheActiveCamera()
        {
            Form1 form = show();
            // The text of the record folder box decides where position.txt is written.
            form.settings.textBoxRecordDir.Text = folder;
            form.pcvPanel.camera.camPos = new Point3Dd(1.5, -2, 300);
            form.pcvPanel.camera.look(new double[] { 0, 0, -1 }, new double[] { 0, 1, 0 });
            item(form, "saveToolStripMenuItem").PerformClick();
            // The three coordinates come first, followed by the nine values of the top-view matrix
            // that the other tests check, and then three more values.
            Assert.Equal(new[] { "1.5 -2 300 1 0 0 0 1 0 0 0 -1 0 -1 0" }, File.ReadAllLines(Path.Combine(folder, "position.txt")));
        }

        /// <summary>
        /// mcpCapture blocks for up to timeoutMs, so it runs on a pool thread while the test thread
        /// pumps the window's messages in wait. The tuple holds pixels, width, height and error.
        /// </summary>
        static Task<Tuple<byte[], int, int, string>> capture(Form1 form, int panel, bool rightEye, int timeoutMs)
        {
            return Task.Run(() =>
            {
                int width = 0, height = 0;
                string error = null;
                byte[] pixels = form.mcpCapture(panel, rightEye, true, timeoutMs, ref width, ref height, ref error);
                return Tuple.Create(pixels, width, height, error);
            });
        }

        static Tuple<byte[], int, int, string> wait(Task<Tuple<byte[], int, int, string>> task)
        {
            // Fails the test if the capture takes more than the 10 seconds of pump.
            pump(() => task.IsCompleted);
            return task.Result;
        }

        [Fact]
        public void McpRendersTimesAndCapturesAPaneFromAnotherThread()
        {
            Form1 form = load(show());
            PcvTexture texture = form.pcvPanel.pcvTexture;
            int frames = texture.composeTime.count;
            form.mcpRequestRender(1);
            // The frame count taken before the request shows that a new frame was composed for
            // pane 1.
            pump(() => texture.composeTime.count > frames);
            Assert.StartsWith("{\"frames\":", form.mcpGetTiming(1));
            Assert.Contains("\"render_ms\":{\"last\":", form.mcpGetTiming(1));

            var captured = wait(capture(form, 1, true, 5000));
            Assert.Null(captured.Item4);
            Assert.Equal(form.pcvPanel.ClientSize, new Size(captured.Item2, captured.Item3));
            // Four bytes per pixel.
            Assert.Equal(captured.Item2 * captured.Item3 * 4, captured.Item1.Length);
            int gray = form.settings.trackBarGray.Value;
            byte[] p = captured.Item1;
            // The corner pixel holds no point, so it shows the background gray from the slider,
            // fully opaque.
            Assert.Equal(new byte[] { (byte)gray, (byte)gray, (byte)gray, 255 }, new[] { p[0], p[1], p[2], p[3] });
        }

        [Fact]
        public void CaptureOfAMissingEyeOrAHiddenPaneGivesItsMessage()
        {
            // Clearing the stereo mode before the window is shown leaves it with one eye, so a
            // right-eye capture has nothing to return.
            Form1 form = load(show(f => f.settings.comboBoxStereoMode.SelectedIndex = -1));     // one eye only
            Assert.Equal("The view has no right eye image (not in stereo mode)", wait(capture(form, 1, true, 1000)).Item4);

            // A hidden pane renders no frame.
            item(form, "kViewToolStripMenuItem").PerformClick();
            // Waiting for the second render thread ensures no frame is still in flight when the
            // 300 ms capture starts.
            form.oglThread2.waitIdle();
            Assert.Equal("No frame was rendered within 300 ms (is a project loaded and the view visible?)", wait(capture(form, 2, false, 300)).Item4);
        }

        [Fact]
        public void InterlacedStereoTakesTheRowsOfEachEyeByTheirParityOnScreen()
        {
            record(Tuple.Create("L00000", Color.Red), Tuple.Create("R00000", Color.Blue));
            Form1 form = load(show(f => f.settings.comboBoxStereoMode.SelectedIndex = 3));   // even lines left
            Assert.NotNull(form.interlaceTimer);
            item(form, "playbackARecordingToolStripMenuItem").PerformClick();
            // Whether the pane's top row sits on an even screen row.
            Func<bool> evenTop = () => form.pcvPanel.PointToScreen(Point.Empty).Y % 2 == 0;
            Func<bool> evenRowsLeft = () =>
            {
                Color row10 = pixel(form.pcvPanel, 5, 10), row11 = pixel(form.pcvPanel, 5, 11);
                // For example, with the pane's top at screen row 101, row 10 lies on screen row
                // 111, which is odd. So it must show the right eye, blue, and row 11 the left eye,
                // red.
                return evenTop() ? row10.R > 200 && row11.B > 200 : row10.B > 200 && row11.R > 200;
            };
            pump(evenRowsLeft);

            // One row lower on screen, the rows change eyes.
            bool wasEven = evenTop();
            // Moving the window down by one pixel flips the parity, and the rows must swap eyes.
            form.Top += 1;
            pump(() => evenTop() != wasEven && evenRowsLeft());
            form.activeProcessingTaskId = ActiveProcessingTaskId.none;
        }

        [Fact]
        public void SlowFramesLeavePointsOutUntilAModifierKeyIsHeld()
        {
            Gui.Program.CommandLine.ProjectFile = null;
            using (var form = new Form1())     // not shown: no frame loop
            {
                // At 100 ms per low-resolution frame, two calls without a key leave the second
                // thread's point reduction at 2; Shift brings the first thread's back to 0.
                form.averageLoresRendering_ms = 100;
                form.fpsControl(Keys.None);
                form.fpsControl(Keys.None);
                Assert.Equal(2, form.oglThread2.PointReduction);
                form.fpsControl(Keys.Shift);
                Assert.Equal(0, form.oglThread.PointReduction);
            }
        }

        [Fact]
        public void CameraMovesAlongItsViewAndKeepsItsHeading()
        {
            var camera = new LockableCamera();
            var pane = new LockableCamera();
            // Moves of the camera go to the locked view chosen by setActive, here pane, while the
            // camera's own position stays at 0.
            camera.lockViews(pane, new LockableCamera());
            camera.setActive(0);
            // The view direction (0, 0.6, -0.8) and the up vector (0, 0.8, 0.6) are orthogonal
            // unit vectors.
            camera.look(new double[] { 0, 0.6, -0.8 }, new double[] { 0, 0.8, 0.6 });

            camera.move(10, true);
            // Moving 10 along the view adds 10 times (0, 0.6, -0.8), which is y 6 and z -8.
            Assert.Equal(6, pane.camPos.y, 9);
            Assert.Equal(-8, pane.camPos.z, 9);
            camera.moveXY(5);
            // moveXY goes 5 along the horizontal heading north, so y becomes 11 and z stays at -8.
            Assert.Equal(11, pane.camPos.y, 9);
            Assert.Equal(-8, pane.camPos.z, 9);

            // Looking straight down, the heading is the camera's up axis; it survives both turns.
            camera.setViewTop();
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, -1 }, pane.rotMatrix);
            camera.moveXY(2);
            // In the top view the heading is still north, so 2 more brings y to 13.
            Assert.Equal(13, pane.camPos.y, 9);
            camera.setViewForward();
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1, 0, 1, 0 }, pane.rotMatrix);
            Assert.Equal(0, camera.camPos.y);
        }
    }
}
