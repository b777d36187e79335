/*
 * Integration tests that drive the main window through its MCP-style methods and menu items to
 * create, load, reconvert and restore point cloud projects. Each test starts a form with start or
 * loaded. The helpers register the form so Dispose closes it. Dispose then deletes the
 * per-instance temporary folder that las writes its input files into. Loads run in the background,
 * so each call that starts one is followed by waitIdle before its results are checked. A null
 * return from an mcp method means it succeeded, and a string return is the error message shown to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    public class ProjectsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, named with a fresh GUID, so parallel or repeated
        /// runs never share input or converted files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "projects-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every form opened through start, so Dispose can close the ones a test left open.
        /// </summary>
        readonly List<Form1> forms = new List<Form1>();

        public ProjectsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Tests close some forms themselves, and closing an already disposed form is skipped.
            foreach (Form1 form in forms)
                if (!form.IsDisposed)
                    form.Close();
            // Pumps the pending window messages so the closes are processed before the folder is
            // removed recursively.
            Application.DoEvents();
            Directory.Delete(folder, true);
        }

        // A LAS 1.2 file: the public header, then records of point format 0 (x, y, z in centimetres).
        internal string las(string name, params double[][] points)
        {
            // The file is written into the test folder, and its path is returned so callers can
            // pass it straight to mcpCreateProject.
            string path = Path.Combine(folder, name);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // Signature, then 20 zero bytes for the fields up to the version, then version
                // 1.2.
                w.Write(Encoding.ASCII.GetBytes("LASF"));
                w.Write(new byte[20]);
                w.Write((byte)1);
                w.Write((byte)2);
                // 68 zero bytes cover the system identifier, generating software and creation
                // date. 227 is then written both as the header size and as the offset to the first
                // point record, since no variable length records follow.
                w.Write(new byte[68]);
                w.Write((ushort)227);
                w.Write(227u);
                w.Write(0u);
                // Point format 0 with a record length of 20 bytes: three 4-byte ints plus the 8
                // zero bytes written per point below.
                w.Write((byte)0);
                w.Write((ushort)20);
                w.Write((uint)points.Length);
                // The 20 bytes of points-by-return counts stay zero, followed by scale factors of
                // 0.01 and offsets of 0 for x, y and z.
                w.Write(new byte[20]);
                foreach (double v in new[] { 0.01, 0.01, 0.01, 0, 0, 0 })
                    w.Write(v);
                // Bounds are written per axis as max then min. For a.las from loaded, x gives max
                // 5 and min 1.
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
            var form = openForm(project);
            forms.Add(form);
            waitIdle(form);
            return form;
        }

        Form1 loaded(out string prj)
        {
            // A single project with two LAS inputs, a.las with two points and b.las with one,
            // written into the site subfolder.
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
            // The missing input is reported by mcpCreateProject itself, before any background load
            // starts.
            Assert.Equal("Point cloud file not found: " + missing,
                form.mcpCreateProject(new[] { missing }, null, Path.Combine(folder, "p.prj"), new Dictionary<string, object>()));
            Assert.Equal("Session file not found: " + missing, form.mcpLoadSession(missing));

            // The busy flag is set directly to check the refusal, then restored so the form is not
            // left marked as busy.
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
            // A file that is not a point cloud is still accepted at creation, so the call returns
            // null. The failure only appears after the background load ends.
            Assert.Null(form.mcpCreateProject(new[] { notLas }, null, Path.Combine(folder, "bad", "bad.prj"), new Dictionary<string, object>()));
            waitIdle(form);

            // After a failed load the progress reports loading finished at 100 percent with no
            // project, and it carries the error text.
            Dictionary<string, object> progress = form.mcpGetLoadProgress();
            Assert.False((bool)progress["loading"]);
            Assert.Equal(100, progress["percent"]);
            Assert.False((bool)progress["projectLoaded"]);
            Assert.Equal(notLas + " is not a LAS or PLY point cloud file", progress["error"]);
        }

        [Fact]
        public void AProjectFromLasFilesLoadsAndIsReconvertedFromTheMenu()
        {
            string prj;
            var form = loaded(out prj);
            Assert.True((bool)form.mcpGetLoadProgress()["projectLoaded"]);
            Assert.Equal(prj, form.projectFileName);
            Assert.Equal(2, File.ReadAllLines(prj).Length);
            Assert.True(item(form, "channelsMenuItem").Enabled);
            Assert.True(item(form, "rGBToolStripMenuItem").Enabled && item(form, "rGBToolStripMenuItem").Checked);
            Assert.True(item(form, "intensityAdjustedToolStripMenuItem").Enabled);
            Assert.False(item(form, "classificationToolStripMenuItem").Enabled);
            Assert.False(item(form, "rGBChannelToolStripMenuItem").Enabled);
            Assert.True(item(form, "classificationChannelToolStripMenuItem").Enabled);
            // The load's fit is where both panes start, whichever of them was active.
            Assert.NotEqual(0, form.pcvPanel2.camera.camPos.z);
            Assert.Equal(form.pcvPanel.camera.camPos, form.pcvPanel2.camera.camPos);

            // The channel selection asks for classification too, and its OK button starts the load.
            form.channelSelection.Shown += (sender, e) =>
            {
                form.channelSelection.checkBoxClassification.Checked = true;
                form.channelSelection.AcceptButton.PerformClick();
            };
            // Reconverting with classification checked enables the classification channel and
            // keeps the same project file.
            item(form, "reconvertProjectToolStripMenuItem").PerformClick();
            waitIdle(form);
            Assert.True(item(form, "classificationToolStripMenuItem").Enabled);
            Assert.Equal(prj, form.projectFileName);
        }

        [Fact]
        public void ChannelsAreShownAndCreatedFromTheMenusAndMcp()
        {
            string prj;
            var form = loaded(out prj);
            item(form, "intensityAdjustedToolStripMenuItem").PerformClick();
            waitIdle(form);
            Assert.True(item(form, "intensityAdjustedToolStripMenuItem").Checked);
            Assert.False(item(form, "rGBToolStripMenuItem").Checked);

            item(form, "classificationChannelToolStripMenuItem").PerformClick();
            waitIdle(form);
            Assert.True(item(form, "classificationToolStripMenuItem").Enabled && item(form, "classificationToolStripMenuItem").Checked);
            Assert.False(item(form, "classificationChannelToolStripMenuItem").Enabled);

            Assert.Equal("The project has no surface channel", form.mcpSetChannel("surface"));
            Assert.Null(form.mcpSetChannel("RGB"));
            waitIdle(form);
            Assert.True(item(form, "rGBToolStripMenuItem").Checked);
            // mcpGetChannelSelection reports the channels in lower case, as rgb and intensity,
            // while mcpSetChannel accepted RGB.
            Assert.Equal(new[] { "rgb", "intensity" }, form.mcpGetChannelSelection());

            // overwrite deletes the converted files of the project before, its channels with them.
            Assert.Null(form.mcpCreateProject(new[] { las("c.las", new[] { 1.0, 1, 1 }) }, null, Path.Combine(folder, "site", "new.prj"),
                new Dictionary<string, object> { { "overwrite", true } }));
            waitIdle(form);
            Assert.Equal("The project has no classification channel", form.mcpSetChannel("classification"));
        }

        [Fact]
        public void ASessionIsSavedAndLoadedAgainAfterARestart()
        {
            string prj;
            var form = loaded(out prj);
            item(form, "classificationChannelToolStripMenuItem").PerformClick();
            waitIdle(form);
            // A camera position with z of 30 is set so the restored session can be recognised by
            // it after the restart.
            form.pcvPanel.camera.camPos = new Point3Dd(10, 20, 30);
            form.mcpRenderPanel(form.pcvPanel);
            // The session keeps the class mask last applied: Ground hidden.
            answer<ClassificationMask>(DialogResult.OK, mask => { mask.checkedListBoxClasses.SetItemChecked(2, false); mask.updateMask(); });
            click(form, "toolStripMenuItemClassificationMask");
            string session = Path.Combine(folder, "work.tss");
            // A path without the .tss ending is refused before anything is written.
            Assert.Equal("file must be a full path ending with .tss", form.mcpSaveSession(Path.Combine(folder, "work.txt")));
            Assert.Null(form.mcpSaveSession(session));
            form.Close();

            var again = start(null);
            // A different project is loaded first, so loading the previous session must replace it
            // with site.prj.
            Assert.Null(again.mcpCreateProject(new[] { las("other.las", new[] { 9.0, 9, 9 }) }, null,
                Path.Combine(folder, "other", "other.prj"), new Dictionary<string, object>()));
            waitIdle(again);
            item(again, "loadPreviousToolStripMenuItem").PerformClick();
            waitIdle(again);
            Assert.Equal(prj, again.projectFileName);
            Assert.True(item(again, "classificationToolStripMenuItem").Enabled);
            Assert.Equal(30, again.pcvPanel.camera.camPos.z);
            Assert.False(again.classificationMask.enabledByClassification(2));
        }

        [Fact]
        public void APointClassFileIsAttachedToTheLoadedProject()
        {
            string prj;
            var form = loaded(out prj);
            string ptc = Path.Combine(folder, "classes.ptc");
            // Each line gives a class code, a name and a number; getClassCodes returns the codes 2
            // and 5 in file order.
            File.WriteAllLines(ptc, new[] { "2,Ground,6", "5,High vegetation,3" });
            Assert.Null(form.mcpAttachPtc(ptc));
            Assert.Equal(ptc, form.classificationMask.ptcFile);
            Assert.Equal(ptc, form.channelSelection.textBoxPTC.Text);
            Assert.Equal(new[] { 2, 5 }, form.classificationMask.getClassCodes());
            // A successful attach leaves the load progress error empty rather than absent.
            Assert.Equal("", form.mcpGetLoadProgress()["error"]);
        }

        [Fact]
        public void AProjectFromA3DTilesTilesetIsConvertedInTheBackground()
        {
            var form = start(null);
            // One point tile: three positions relative to its RTC_CENTER.
            byte[] table = Encoding.ASCII.GetBytes("{\"POINTS_LENGTH\":3,\"POSITION\":{\"byteOffset\":0},\"RTC_CENTER\":[100,200,300]}");
            using (var w = new BinaryWriter(File.Create(Path.Combine(folder, "points.pnts"))))
            {
                w.Write(Encoding.ASCII.GetBytes("pnts"));
                // Version 1, total length (the 28-byte header, the JSON and 36 bytes of binary),
                // the JSON length, the binary length of 36 (nine floats), and zero-length batch
                // tables.
                foreach (int v in new[] { 1, 28 + table.Length + 36, table.Length, 36, 0, 0 })
                    w.Write(v);
                w.Write(table);
                // Three positions as float triples. With RTC_CENTER added, the last point (-1, 4,
                // 0.5) becomes (99, 204, 300.5).
                foreach (float v in new[] { 0f, 0, 0, 1, 2, 3, -1, 4, 0.5f })
                    w.Write(v);
            }
            string json = Path.Combine(folder, "tileset.json");
            File.WriteAllText(json, "{\"asset\":{\"version\":\"1.0\"},\"root\":{\"content\":{\"uri\":\"points.pnts\"}}}");
            string prj = Path.Combine(folder, "tiles", "tiles.prj");

            // Passing null for the point cloud files and a tileset path starts a conversion that
            // is still loading when the call returns.
            Assert.Null(form.mcpCreateProject(null, json, prj, new Dictionary<string, object>()));
            Assert.True((bool)form.mcpGetLoadProgress()["loading"]);
            waitIdle(form);
            Assert.True((bool)form.mcpGetLoadProgress()["projectLoaded"]);
            Assert.Equal(prj, form.projectFileName);
            // The conversion writes a text PLY beside the project file, with the last vertex as
            // its final line in three-decimal format.
            string[] ply = File.ReadAllLines(Path.ChangeExtension(prj, ".ply"));
            Assert.Contains("element vertex 3", ply);
            Assert.Equal("99.000 204.000 300.500", ply.Last());
        }

        [Fact]
        public void AProjectGivenOnTheCommandLineOpens()
        {
            // One that fails to load leaves both panes drawn, as a start without a project does.
            File.WriteAllText(Path.Combine(folder, "m.prj"), "Block=missing.las\n");
            // Dismisses the message box the failed load shows with OK.
            answer<Form>(DialogResult.OK);
            var failed = start(Path.Combine(folder, "m.prj"));
            // Waits until both panes have a composed image.
            pump(() => failed.pcvPanel.pcvTexture?.composed != null && failed.pcvPanel2.pcvTexture?.composed != null);
            las("c.las", new[] { 1.0, 1, 1 }, new[] { 2.0, 2, 2 });
            string prj = Path.Combine(folder, "c.prj");
            File.WriteAllText(prj, "Block=c.las\n");
            // A valid project passed at start is loaded by the time start returns, since start
            // waits for the form to be idle.
            var form = start(prj);
            Assert.True((bool)form.mcpGetLoadProgress()["projectLoaded"]);
            Assert.Equal(prj, form.projectFileName);
        }

        [Fact]
        public void TheImagesMenuItemsReachTheEngine()
        {
            string prj;
            var form = loaded(out prj);
            // Each click toggles the checked state, so two clicks leave the no-texture item
            // unchecked again.
            ToolStripMenuItem noTexture = item(form, "noTextureToolStripMenuItem");
            noTexture.PerformClick();
            Assert.True(noTexture.Checked);
            noTexture.PerformClick();
            Assert.False(noTexture.Checked);
            item(form, "detachMissionToolStripMenuItem").PerformClick();
            Assert.False(item(form, "imageSelectionModeToolStripMenuItem").Enabled);
            // The commit item has no observable result here; the click only has to complete
            // without an exception.
            item(form, "commitImageIndexChangesToTerraScanProjectToolStripMenuItem").PerformClick();
        }
    }
}
