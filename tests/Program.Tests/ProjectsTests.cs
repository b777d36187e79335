using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Gui;
using Xunit;

namespace Program.Tests
{
    public class ProjectsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "projects-" + Guid.NewGuid().ToString("N"));
        readonly List<Form1> forms = new List<Form1>();

        public ProjectsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            foreach (Form1 form in forms)
                form.Close();
            Application.DoEvents();
            Directory.Delete(folder, true);
        }

        // A LAS 1.2 file: the public header, then records of point format 0 (x, y, z in centimetres).
        string las(string name, params double[][] points)
        {
            string path = Path.Combine(folder, name);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("LASF"));
                w.Write(new byte[20]);
                w.Write((byte)1);
                w.Write((byte)2);
                w.Write(new byte[68]);
                w.Write((ushort)227);
                w.Write(227u);
                w.Write(0u);
                w.Write((byte)0);
                w.Write((ushort)20);
                w.Write((uint)points.Length);
                w.Write(new byte[20]);
                foreach (double v in new[] { 0.01, 0.01, 0.01, 0, 0, 0 })
                    w.Write(v);
                for (int i = 0; i < 3; i++)
                {
                    w.Write(points.Max(p => p[i]));
                    w.Write(points.Min(p => p[i]));
                }
                foreach (double[] p in points)
                {
                    foreach (double v in p)
                        w.Write((int)Math.Round(v * 100));
                    w.Write(new byte[8]);
                }
            }
            return path;
        }

        Form1 start(string project)
        {
            Gui.Program.parseArguments(new string[0]);
            Gui.Program.CommandLine.ProjectFile = project;
            Gui.Program.CommandLine.TerraStereoPath = typeof(Form1).Assembly.Location;
            var form = new Form1();
            forms.Add(form);
            form.Show();
            waitIdle(form);
            return form;
        }

        static void waitIdle(Form1 form)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (form.activeProcessingTaskId != ActiveProcessingTaskId.none && watch.ElapsedMilliseconds < 10000);
            Application.DoEvents();
        }

        static ToolStripMenuItem item(Form1 form, string name)
        {
            return (ToolStripMenuItem)form.MainMenuStrip.Items.Find(name, true)[0];
        }

        Form1 loaded(out string prj)
        {
            var form = start(null);
            prj = Path.Combine(folder, "site", "site.prj");
            Assert.Null(form.mcpCreateProject(new[] { las("a.las", new[] { 1.0, 2, 3 }, new[] { 5.0, 6, 7 }), las("b.las", new[] { 0.5, 8, 2 }) },
                null, prj, new Dictionary<string, object>()));
            waitIdle(form);
            return form;
        }

        [Fact]
        public void MissingFilesAndBusyGiveTheirMessages()
        {
            var form = start(null);
            string missing = Path.Combine(folder, "missing.las");
            Assert.Equal("Point cloud file not found: " + missing,
                form.mcpCreateProject(new[] { missing }, null, Path.Combine(folder, "p.prj"), new Dictionary<string, object>()));
            Assert.Equal("Session file not found: " + missing, form.mcpLoadSession(missing));

            form.activeProcessingTaskId = ActiveProcessingTaskId.loadProject;
            Assert.Equal("TerraStereo is busy with another task; wait until it has finished", form.mcpLoadSession(missing));
            form.activeProcessingTaskId = ActiveProcessingTaskId.none;
        }

        [Fact]
        public void AFailedLoadReportsItsErrorThroughTheLoadProgress()
        {
            var form = start(null);
            string notLas = Path.Combine(folder, "notes.las");
            File.WriteAllText(notLas, "not a point cloud");
            Assert.Null(form.mcpCreateProject(new[] { notLas }, null, Path.Combine(folder, "bad", "bad.prj"), new Dictionary<string, object>()));
            waitIdle(form);

            Dictionary<string, object> progress = form.mcpGetLoadProgress();
            Assert.False((bool)progress["loading"]);
            Assert.Equal(100, progress["percent"]);
            Assert.False((bool)progress["projectLoaded"]);
            Assert.Equal(notLas + " is not a LAS or PLY point cloud file", progress["error"]);
        }
    }
}
