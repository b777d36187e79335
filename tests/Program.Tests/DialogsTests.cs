/*
 * Tests the dialogs that Form1 opens from its menus: settings, stealth mouse, control bindings,
 * about, quick help, project info, the hi-res snapshot and the camera corrections. Each test
 * queues the dialog's answer with answer<T> before the click that opens the dialog. For a nested
 * dialog, the queued action of the outer dialog registers the inner answer before clicking its own
 * button. ConfigFiles snapshots the config files that a test may write and restores them on
 * dispose. This lets a test close the form, open a new one to check what was saved, and still
 * leave the folder as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    public class DialogsTests
    {
        /// <summary>
        /// The config folder sits beside the application assembly, where the form reads and writes
        /// its ini and camera files.
        /// </summary>
        static readonly string configFolder = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "config");

        /// <summary>Keeps the config files that a test writes, and puts them back as they were.</summary>
        class ConfigFiles : IDisposable
        {
            /// <summary>
            /// A null value records that the file did not exist, so Dispose deletes it instead of
            /// writing it back.
            /// </summary>
            readonly Dictionary<string, byte[]> kept = new Dictionary<string, byte[]>();

            public ConfigFiles(params string[] names)
            {
                foreach (string name in names)
                {
                    string file = Path.Combine(configFolder, name);
                    kept[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
                }
            }

            public void Dispose()
            {
                // Files that were written are put back byte for byte; files that had not existed
                // are removed.
                foreach (var file in kept)
                    if (file.Value != null) File.WriteAllBytes(file.Key, file.Value);
                    else File.Delete(file.Key);
            }
        }

        static void close(Form form)
        {
            form.Close();
            // Processes the pending messages so that the close finishes before the test goes on or
            // opens another form.
            Application.DoEvents();
        }

        static T find<T>(Control form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; a missing name throws
            // instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SettingsAreSavedAndAppliedOnOkAndBackAfterARestartAndCancelDropsTheEdits()
        {
            using (new ConfigFiles("settings.ini"))
            {
                Form1 form = StartTests.openForm();
                // The typed width is dropped on Cancel, so the form's field keeps 100.
                answer<Settings1>(DialogResult.Cancel, s => s.textBoxCSWidth.Text = "120");
                click(form, "settingsToolStripMenuItem");
                Assert.Equal("100", form.settings.textBoxCSWidth.Text);

                int lmb = -1, speedXY = -1;
                answer<Settings1>(DialogResult.OK, s =>
                {
                    s.textBoxCSWidth.Text = "120";
                    // An unusable memory limit falls back to 8192, as the assertion after OK
                    // shows.
                    s.textBoxCPUMemoryLimit.Text = "lots";
                    s.comboBoxAngleUnits.SelectedIndex = 1;
                    // Registered inside the settings action so that it answers the stealth mouse
                    // dialog opened by the next click.
                    answer<StealthMouseSettings>(DialogResult.OK, m =>
                    {
                        m.comboBoxLMB.SelectedIndex = 2;
                        m.trackBarSpeedXY.Value = 8;
                        m.checkBoxInverseZ.Checked = true;
                    });
                    find<Button>(s, "buttonStealthMouse").PerformClick();
                    // Opened again, the stealth mouse dialog shows the choices.
                    answer<StealthMouseSettings>(DialogResult.Cancel, m =>
                    {
                        lmb = m.comboBoxLMB.SelectedIndex;
                        speedXY = m.trackBarSpeedXY.Value;
                    });
                    find<Button>(s, "buttonStealthMouse").PerformClick();
                });
                click(form, "settingsToolStripMenuItem");
                Assert.Equal(2, lmb);
                Assert.Equal(8, speedXY);
                Assert.Equal("8192", form.settings.textBoxCPUMemoryLimit.Text);
                Assert.Equal(AngleType.angleInGon, AfterDraw.angleType);
                close(form);
                // angleType is static and outlives the form, so it is reset before the next form
                // starts.
                AfterDraw.angleType = AngleType.angleInDegree;

                // A new form reads settings.ini again. Combo index 2 comes back as stealthLMB 3,
                // one above the index.
                form = StartTests.openForm();
                Assert.Equal(120, form.settings.csWidth);
                Assert.Equal(8192, form.settings.cpuLimit);
                Assert.Equal(1, form.settings.comboBoxAngleUnits.SelectedIndex);
                Assert.Equal(3, form.settings.stealthLMB);
                Assert.Equal(1, form.settings.stealthInverseZ);

                // A change that needs a restart says so, and the window closes.
                answer<Settings1>(DialogResult.OK, s => s.checkBoxCPU.Checked = true);
                answer<Form>(DialogResult.OK);
                click(form, "settingsToolStripMenuItem");
                Application.DoEvents();
                Assert.True(form.IsDisposed);
                AfterDraw.angleType = AngleType.angleInDegree;
            }
        }

        // Chooses the control of the given id in the Configure Controls list.
        static void choose(ControlsDialog dialog, string id)
        {
            var list = find<ListView>(dialog, "listViewControls");
            // Each row's Tag holds its ControlEntry; First throws if no row has the id.
            list.Items.Cast<ListViewItem>().First(i => ((ControlEntry)i.Tag).id() == id).Selected = true;
        }

        [Fact]
        public void ConfiguredControlsShowTheirConflictsAndAreUsedAtTheNextStart()
        {
            using (new ConfigFiles("controls.ini"))
            {
                Form1 form = StartTests.openForm();
                string conflicts = null, redoAfterSwitch = null;
                answer<ControlsDialog>(DialogResult.OK, dialog =>
                {
                    choose(dialog, "Any.Redo");
                    // Binding Redo to Ctrl+Z clashes with Undo's default binding, and the
                    // conflicts label names it.
                    answer<ControlBindingEditor>(DialogResult.OK, editor => editor.result = ControlBinding.parse(ControlKind.Key, "Ctrl+Z"));
                    find<Button>(dialog, "buttonBinding1").PerformClick();
                    conflicts = find<Label>(dialog, "labelConflicts").Text;
                    // Another preset and back: the edit stays.
                    var presets = find<ComboBox>(dialog, "comboBoxPreset");
                    // Switching to another preset and back keeps the edit made in this dialog.
                    presets.SelectedItem = "SolidWorks";
                    presets.SelectedItem = ControlBindings.DefaultPreset;
                    redoAfterSwitch = dialog.bindings.text("Any.Redo");
                });
                click(form, "configureControlsToolStripMenuItem");
                Assert.Equal("Ctrl + Z is also bound to Any.Undo", conflicts);
                Assert.Equal("Ctrl+Z", redoAfterSwitch);
                Assert.Equal("Ctrl+Z", form.controls.text("Any.Redo"));
                close(form);

                // The binding was written to controls.ini and is used at the next start.
                form = StartTests.openForm();
                Assert.Equal("Ctrl+Z", form.controls.text("Any.Redo"));
                close(form);
            }
        }

        [Fact]
        public void ControlsCancelKeepsTheOldBindingsAndRestoreOriginalDropsTheChanges()
        {
            using (new ConfigFiles("controls.ini"))
            {
                Form1 form = StartTests.openForm();
                // A null result means the override was accepted.
                Assert.Null(form.mcpSetControls(null, false, new Dictionary<string, string> { { "Any.Redo", "Ctrl+Y" } }));
                // Restore followed by Cancel changes nothing, so Ctrl+Y stays.
                answer<ControlsDialog>(DialogResult.Cancel, dialog => find<Button>(dialog, "buttonRestore").PerformClick());
                click(form, "configureControlsToolStripMenuItem");
                Assert.Equal("Ctrl+Y", form.controls.text("Any.Redo"));

                answer<ControlsDialog>(DialogResult.OK, dialog => find<Button>(dialog, "buttonRestore").PerformClick());
                click(form, "configureControlsToolStripMenuItem");
                // Restore with OK brings back the preset's Ctrl+R, and no preset is left marked as
                // modified in the file.
                Assert.Equal("Ctrl+R", form.controls.text("Any.Redo"));
                Assert.Empty(ControlBindings.modifiedPresets(form.controlsFile));
                close(form);
            }
        }

        [Fact]
        public void SetControlsTakesAPresetAndNamesAnUnknownPresetOrControl()
        {
            using (new ConfigFiles("controls.ini"))
            {
                Form1 form = StartTests.openForm();
                Assert.Null(form.mcpSetControls("Blender", false, null));
                Assert.StartsWith("{\"preset\":\"Blender\"", form.mcpGetControls());
                Assert.Equal("Shift+Middle; Left", form.controls.text("Standard.Pan"));

                // The error message lists the known preset names.
                Assert.StartsWith("Unknown preset Nowhere (TerraStereo default, Blender, ", form.mcpSetControls("Nowhere", false, null));
                Assert.Equal("Unknown control Any.Fly",
                    form.mcpSetControls(null, false, new Dictionary<string, string> { { "Any.Fly", "F9" } }));
                // A rejected control leaves the earlier preset in place.
                Assert.Equal("Blender", form.controls.presetName);
                close(form);
            }
        }

        [Fact]
        public void AboutQuickHelpProjectInfoAndTelemetryShowWhatTheyAreGiven()
        {
            Form1 form = StartTests.openForm();
            string licence = null;
            answer<About>(DialogResult.OK, about => licence = find<Label>(about, "labelLicence").Text);
            click(form, "aboutToolStripMenuItem");
            Assert.Equal("No licence information is given.", licence);

            string error = null;
            // The quick help shows the current binding with spaced separators, so this Ctrl+Y
            // appears in its text.
            form.controls.setText("Any.Redo", "Ctrl+Y", ref error);
            click(form, "helpToolStripMenuItem1");
            // Quick help is not modal, so the newest open instance is the one just shown.
            QuickHelp help = Application.OpenForms.OfType<QuickHelp>().Last();
            string text = find<TextBox>(help, "textBoxHelp").Text;
            Assert.Contains("Ctrl + Y: Redo - Redoes the undone change.", text);
            Assert.Contains("Left drag (Standard mode): Pan - ", text);
            Assert.DoesNotContain("Move / zoom, reversed", text);
            close(help);

            click(form, "telemetryInformationToolStripMenuItem");
            close(form);
        }

        [Fact]
        public void ProjectInfoShowsTheLoadedProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string ply = Path.Combine(folder, "points.ply");
            // Three points whose x runs 0 to 100, y 0 to 50 and z 1.5 to 3, which the info text
            // reports as area and elevation.
            File.WriteAllText(ply, "ply\nformat ascii 1.0\nelement vertex 3\nproperty double x\nproperty double y\nproperty double z\n" +
                "end_header\n0 0 1.5\n100 50 2.25\n40 20 3\n");
            Form1 form = StartTests.openForm();
            Assert.Null(form.mcpCreateProject(new[] { ply }, null, Path.Combine(folder, "site.prj"), new Dictionary<string, object>()));
            waitIdle(form);
            click(form, "projectInfoToolStripMenuItem");
            ProjectInfo info = Application.OpenForms.OfType<ProjectInfo>().Last();
            Assert.Equal("Points: 3\r\nElevation: 1.500 to 3.000\r\nArea: 100 x 50\r\nFiles: 1\r\n" + ply + "\r\n",
                find<TextBox>(info, "textBoxInfo").Text);
            close(info);
            close(form);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void HiresSnapshotHasTheSizeThatTheDialogGives()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Form1 form = StartTests.openForm();
            form.highResImage.setRecordDir(folder);
            string width = null;
            answer<HiresSettings>(DialogResult.Cancel, hires => width = hires.textBoxWidth_pix.Text);
            // Cancel must not create the record folder; the width field starts from the settings'
            // image width.
            click(form, "createAHiresSnapshotiToolStripMenuItem");
            Assert.Equal(form.settings.textBoxImageWidth.Text, width);
            Assert.False(Directory.Exists(folder));

            answer<HiresSettings>(DialogResult.OK, hires =>
            {
                hires.textBoxWidth_pix.Text = "64";
                hires.textBoxHeight_pix.Text = "48";
            });
            click(form, "createAHiresSnapshotiToolStripMenuItem");
            // OK writes exactly one hires_*.png with the size typed into the dialog.
            using (var image = new System.Drawing.Bitmap(Directory.GetFiles(folder, "hires_*.png").Single()))
                Assert.Equal(new System.Drawing.Size(64, 48), image.Size);
            close(form);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CameraCorrectionsGoToTheEngineShowPerCameraAndAreSaved()
        {
            using (new ConfigFiles("camera0.txt", "camera1.txt"))
            {
                Form1 form = StartTests.openForm();
                var heading = field<TrackBar>(form, "trackBarHeading");
                var cam0 = field<RadioButton>(form, "radioButtonCam0");
                var cam1 = field<RadioButton>(form, "radioButtonCam1");
                // Setting Value does not raise Scroll, so the handler is called through reflection
                // to store the correction.
                MethodInfo scroll = typeof(Form1).GetMethod("trackBarHeading_Scroll", BindingFlags.NonPublic | BindingFlags.Instance);

                cam1.Checked = true;
                heading.Value = -20;
                scroll.Invoke(form, new object[] { heading, EventArgs.Empty });
                cam0.Checked = true;
                heading.Value = 40;
                scroll.Invoke(form, new object[] { heading, EventArgs.Empty });
                // Each camera keeps its own correction, which is shown again when it is selected.
                cam1.Checked = true;
                Assert.Equal(-20, heading.Value);
                cam0.Checked = true;
                Assert.Equal(40, heading.Value);
                // On a range of 0.05 the same correction is 20 of 100.
                field<ComboBox>(form, "comboBoxAdjustmentRange").SelectedIndex = 3;
                Assert.Equal(20, heading.Value);
                field<ComboBox>(form, "comboBoxAdjustmentRange").SelectedIndex = 2;

                answer<Form>(DialogResult.Yes);
                click(form, "saveActiveCameraToolStripMenuItem");
                string[] saved = File.ReadAllLines(Path.Combine(configFolder, "camera0.txt"));
                Assert.Equal("enabled=1", saved[0]);
                // 40 of 100 on the default range of 0.025.
                Assert.Equal(0.01, double.Parse(saved[1].Split('=', ' ')[1]), 6);

                // Saving all cameras saves those that this set of cameras has: one without stereo.
                File.Delete(Path.Combine(configFolder, "camera0.txt"));
                answer<Form>(DialogResult.Yes);
                // Only camera0 is written, since this set has one camera and it has no stereo
                // partner.
                click(form, "saveAllCamerasToolStripMenuItem");
                Assert.True(File.Exists(Path.Combine(configFolder, "camera0.txt")));
                Assert.False(File.Exists(Path.Combine(configFolder, "camera1.txt")));

                field<Button>(form, "buttonImageFlush").PerformClick();
                close(form);
            }
        }
    }
}
