using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;

namespace Program.Tests
{
    public unsafe class ViewsTests
    {
        static Form1 showForm()
        {
            Gui.Program.parseArguments(new string[0]);
            Gui.Program.CommandLine.TerraStereoPath = typeof(Form1).Assembly.Location;
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static T field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static string tempFolder()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        [Fact]
        public void FitTurnsTheCameraToTheOrientationAndResetRestoresZoomAndPerspective()
        {
            using (Form1 form = showForm())
            {
                var orientation = field<ComboBox>(form, "comboBoxOrientation");
                var fit = field<Button>(form, "buttonFit");
                orientation.SelectedIndex = 2;     // back: looking south, from the north
                fit.PerformClick();
                double north = form.pcvPanel.camera.camPos.y;
                orientation.SelectedIndex = 1;     // front: looking north
                fit.PerformClick();
                Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1, 0, 1, 0 }, form.pcvPanel.camera.rotMatrix);
                Assert.True(form.pcvPanel.camera.camPos.y < north);

                form.pcvPanel.view.zoom = 3;
                field<ToolStripMenuItem>(form, "resetZoomAndPerspectiveToolStripMenuItem").PerformClick();
                Assert.Equal(1, form.pcvPanel.view.zoom);
                Assert.Equal(60, form.pcvPanel.view.fieldOfView);
                form.Close();
            }
        }

        [Fact]
        public void CameraMovesAlongItsViewAndKeepsItsHeading()
        {
            var camera = new LockableCamera();
            var pane = new LockableCamera();
            camera.lockViews(pane, new LockableCamera());
            camera.setActive(0);
            camera.look(new double[] { 0, 0.6, -0.8 }, new double[] { 0, 0.8, 0.6 });

            camera.move(10, true);
            Assert.Equal(6, pane.camPos.y, 9);
            Assert.Equal(-8, pane.camPos.z, 9);
            camera.moveXY(5);
            Assert.Equal(11, pane.camPos.y, 9);
            Assert.Equal(-8, pane.camPos.z, 9);

            // Looking straight down, the heading is the camera's up axis; it survives both turns.
            camera.setViewTop();
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, -1 }, pane.rotMatrix);
            camera.moveXY(2);
            Assert.Equal(13, pane.camPos.y, 9);
            camera.setViewForward();
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1, 0, 1, 0 }, pane.rotMatrix);
            Assert.Equal(0, camera.camPos.y);
        }

        [Fact]
        public void HiresSnapshotWritesAnImageOfTheGivenSize()
        {
            string folder = tempFolder();
            using (Form1 form = showForm())
            {
                form.highResImage.setRecordDir(folder);
                var view = new ProjectionImageData { width = 100, height = 80, background = 0xFF204060 };
                form.highResImage.createHighResImage(170, 250, &view);
                form.Close();
            }
            string[] files = Directory.GetFiles(folder, "hires_*.png");
            Assert.Single(files);
            using (var image = new Bitmap(files[0]))
            {
                Assert.Equal(new Size(250, 170), image.Size);
                Assert.Equal(Color.FromArgb(0x20, 0x40, 0x60), image.GetPixel(249, 169));
            }
        }

        [Fact]
        public void SavePositionWritesTheActiveCamera()
        {
            string folder = tempFolder();
            using (Form1 form = showForm())
            {
                form.settings.textBoxRecordDir.Text = folder;
                form.pcvPanel.camera.camPos = new Point3Dd(1.5, -2, 300);
                form.pcvPanel.camera.look(new double[] { 0, 0, -1 }, new double[] { 0, 1, 0 });
                field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
                form.Close();
            }
            Assert.Equal(new[] { "1.5 -2 300 1 0 0 0 1 0 0 0 -1 0 -1 0" }, File.ReadAllLines(Path.Combine(folder, "position.txt")));
        }
    }
}
