/*
 * Tests the classification features: point class files loaded into ClassificationMask, the
 * classification dialogs driven through Form1's menu items, and what reaches the engine library.
 * The tests check the engine by reading its exported classification structure in place, so each
 * assertion sees whatever the native calls last wrote. Each dialog is modal, so whenShown must be
 * registered before the click that opens it. Its queued action then edits the dialog and presses a
 * button, and that press lets the click return. Counters in the engine are read before an action
 * and compared as differences.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Program.Tests.StartTests;

namespace Program.Tests
{
    /// <summary>
    /// Only the order and types of its fields matter, because the structure is overlaid on the
    /// library's memory.
    /// </summary>
    public unsafe class ClassificationTests
    {
        // The classification state of the engine stand-in (stubs/PointCloudViewer.c), read in place.
        [StructLayout(LayoutKind.Sequential)]
        struct EngineClassification
        {
            /// <summary>
            /// Bit n of bits[0] stands for class code n, so 0x44 means classes 2 and 6.
            /// </summary>
            public ClassificationMask256 visible, snappable;
            public int withGroups;
            /// <summary>
            /// Fixed buffers keep the 256 entries inline, so the field offsets follow the
            /// sequential layout without any marshalling.
            /// </summary>
            public fixed uint colors[256];
            public fixed uint highlight[256];
            public uint classifiedCode;
            /// <summary>
            /// Counters that the engine raises for each classify, commit, merge, split, reset and
            /// group edit.
            /// </summary>
            public int uncommitted, committed, merges, splitsApplied, splitsReset, groupEdits, groupEditsCommitted;
        }

        [DllImport("libdl.so.2")] static extern IntPtr dlopen(string file, int mode);
        [DllImport("libdl.so.2")] static extern IntPtr dlsym(IntPtr handle, string name);

        static EngineClassification* engine
        {
            get
            {
                string lib = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "libPointCloudViewer.so");
                // The library is already loaded by the application, so dlopen returns the handle
                // of that copy. dlsym then gives the address of its live classification variable,
                // not of a separate copy.
                return (EngineClassification*)dlsym(dlopen(lib, 1), "classification");
            }
        }

        /// <summary>
        /// Overwrites the same temp file on every call.
        /// </summary>
        static string writePtc()
        {
            string file = Path.Combine(Path.GetTempPath(), "classification-test.ptc");
            // The header is followed by three classes; Building has no rgb column, which the tests
            // expect to become 0xffffff.
            File.WriteAllLines(file, new[] { "code,name,colour,rgb", "2,Ground,6,A05000", "5,High vegetation,2,00C000", "6,Building,3" });
            return file;
        }

        // The next time the dialog shows: makes the change and clicks the button.
        static void whenShown(Form dialog, Action change, string button)
        {
            // Declared first as null so that the lambda can refer to itself and unsubscribe.
            EventHandler shown = null;
            shown = (s, e) =>
            {
                // VisibleChanged also fires when the dialog hides; only the showing counts.
                if (!dialog.Visible)
                    return;
                // The dialog object is reused, so without this the handler would drive every later
                // showing as well.
                dialog.VisibleChanged -= shown;
                // Deferred so that it runs inside the dialog's modal loop, after it is up; the
                // button press ends that loop and the opening click returns.
                dialog.BeginInvoke((Action)(() =>
                {
                    change();
                    ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
                }));
            };
            dialog.VisibleChanged += shown;
        }

        // A project of two points: an ASCII .ply that its .prj lists.
        static string writeProject()
        {
            // CreateDirectory returns the existing folder if it is already there, so reruns reuse
            // it.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "classification-test")).FullName;
            // Two vertices, (0,0,0) and (100,80,20).
            File.WriteAllText(Path.Combine(folder, "cloud.ply"), "ply\nformat ascii 1.0\nelement vertex 2\nproperty float x\nproperty float y\nproperty float z\nend_header\n0 0 0\n100 80 20\n");
            File.WriteAllText(Path.Combine(folder, "site.prj"), "Block=cloud.ply\n");
            return Path.Combine(folder, "site.prj");
        }

        [Fact]
        public void PointClassFileReplacesTheListAndNoneKeepsTheDefault()
        {
            using (var mask = new ClassificationMask())
            {
                // Neither null nor a missing file replaces the 32-entry default list.
                mask.setPtcFile(null);
                mask.setPtcFile("/nonexistent/classes.ptc");
                Assert.Equal(32, mask.checkedListBoxClasses.Items.Count);
                Assert.Equal("Ground", mask.getClassificationName(2));
                Assert.False(mask.hasRgb);

                uint[] levels = mask.getClassificationLevels();
                mask.setPtcFile(writePtc());
                Assert.Equal(new[] { 2, 5, 6 }, mask.getClassCodes());
                Assert.Equal("High vegetation", mask.getClassificationName(5));
                // Loading a file replaces names, codes and colours but keeps the same levels array
                // instance.
                Assert.Same(levels, mask.getClassificationLevels());
                Assert.True(mask.hasRgb);
                // Building gives 0xffffff because its row has no rgb value.
                Assert.Equal(new uint[] { 0xA05000, 0x00C000, 0xffffff }, new[] { mask.classificationColorRgbTable[0], mask.classificationColorRgbTable[1], mask.classificationColorRgbTable[2] });
                // All classes from the file start checked.
                Assert.Equal(3, mask.checkedListBoxClasses.CheckedItems.Count);
                Assert.True(mask.enabledByClassification(6));
                Assert.False(mask.enabledByClassification(1));
            }
        }

        [Fact]
        public void ClassesByCodeCheckTheirItemsAndAnUnknownCodeNamesTheKnownOnes()
        {
            using (var mask = new ClassificationMask())
            {
                string ptc = writePtc();
                mask.setPtcFile(ptc);
                // A null result means success; the items for codes 2 and 6 are checked and 5 is
                // cleared.
                Assert.Null(mask.setEnabledClasses(new[] { 2, 6 }));
                Assert.Equal(new[] { true, false, true }, new[] { mask.checkedListBoxClasses.GetItemChecked(0), mask.checkedListBoxClasses.GetItemChecked(1), mask.checkedListBoxClasses.GetItemChecked(2) });
                Assert.True(mask.enabledByClassification(6));
                Assert.False(mask.enabledByClassification(5));

                Assert.Equal("Class 3 is not in the class list (point class file: " + ptc + "); known classes: 2, 5, 6",
                    mask.setEnabledClasses(new[] { 2, 3 }));
                // The failed call did not clear class 6 from the earlier selection.
                Assert.True(mask.enabledByClassification(6));
            }
        }

        [Fact]
        public void MaskDialogAppliesTheCheckedClassesAndAPointClassFileRenamesTheOtherLists()
        {
            using (var form = openForm(writeProject()))
            {
                // The project is loaded and rendered first.
                pump(() => form.activeProcessingTaskId == ActiveProcessingTaskId.none && form.pcvPanel.pcvTexture != null);
                var mask = form.classificationMask;
                var maskItem = item(form, "toolStripMenuItemClassificationMask");
                // At fine quality the frame loop renders no frame of its own.
                ((RadioButton)form.Controls.Find("radioButtonRenderingFine", true)[0]).Checked = true;
                // The frame count is taken before the dialog, so the last assertion shows that OK
                // renders a new frame.
                int frames = form.pcvPanel.pcvTexture.renderTime.count;
                whenShown(mask, () =>
                {
                    ((Button)mask.Controls.Find("buttonInvert", true)[0]).PerformClick();
                    mask.checkedListBoxClasses.SetItemChecked(2, true);
                    mask.checkedListBoxClasses.SetItemChecked(6, true);
                }, "buttonOk");
                maskItem.PerformClick();
                Assert.Equal(0x44u, engine->visible.bits[0]);
                Assert.Equal(0x44u, engine->snappable.bits[0]);
                Assert.Equal(0, engine->withGroups);
                Assert.True(form.pcvPanel.pcvTexture.renderTime.count > frames);

                whenShown(mask, () => ((Button)mask.Controls.Find("buttonAll", true)[0]).PerformClick(), "buttonOk");
                maskItem.PerformClick();
                // All sets every bit of the first 32 classes.
                Assert.Equal(0xffffffffu, engine->visible.bits[0]);

                // What Attach PTC does once its file dialog closes.
                whenShown(mask, () => mask.setPtcFile(writePtc()), "buttonOk");
                maskItem.PerformClick();
                Assert.Equal(new object[] { "Ground", "High vegetation", "Building" }, new object[] { form.classificationSelect.comboBoxClassificationCode.Items[0], form.classificationSelect.comboBoxClassificationCode.Items[1], form.classificationSelect.comboBoxClassificationCode.Items[2] });
                Assert.Equal(3, form.classificationWithGroups.checkedListBoxClassesVisible.Items.Count);
                // After the file is loaded, all three of its codes are visible: bits 2, 5 and 6
                // give 4 + 32 + 64 = 0x64.
                Assert.Equal(0x64u, engine->visible.bits[0]);
                // Colours go to the engine by list position, so entry 0 is Ground's A05000.
                Assert.Equal(0xA05000u, engine->colors[0]);
                form.Close();
            }
        }

        [Fact]
        public void VisibleAndSnappableMasksReachTheEngineAndAHiddenClassIsNotSnappable()
        {
            using (var form = openForm())
            {
                var groups = form.classificationWithGroups;
                whenShown(groups, () =>
                {
                    // Hiding class 2 makes it unsnappable too, even though its snappable item
                    // stays checked; class 3 is visible but not snappable.
                    groups.checkedListBoxClassesVisible.SetItemChecked(2, false);
                    groups.checkedListBoxClassesSnappable.SetItemChecked(3, false);
                }, "buttonOk");
                item(form, "classificationVisibilityUpdateToolStripMenuItem").PerformClick();
                ClassificationMask256 visible = engine->visible, snappable = engine->snappable;
                Assert.False(visible.has(2));
                Assert.False(snappable.has(2));
                Assert.True(visible.has(3));
                Assert.False(snappable.has(3));
                Assert.True(snappable.has(4));
                Assert.Equal(1, engine->withGroups);
                form.Close();
            }
        }

        [Fact]
        public void ClassifySelectedTakesTheChosenClassCancelLeavesThePointsAndCommitWritesThem()
        {
            using (var form = openForm())
            {
                var select = form.classificationSelect;
                var classify = item(form, "classifySelectedToolStripMenuItem");
                // The baseline counts uncommitted changes too, so after the commit committed must
                // be this sum plus the one classification made here. For example, 3 committed and
                // 0 uncommitted give 4.
                int committed = engine->committed + engine->uncommitted;
                Assert.Equal(32, select.comboBoxClassificationCode.Items.Count);
                // In the default list the index equals the code, so index 6 classifies as code 6.
                whenShown(select, () => select.comboBoxClassificationCode.SelectedIndex = 6, "buttonOk");
                classify.PerformClick();
                Assert.Equal(6u, engine->classifiedCode);
                // button1 cancels, so the code stays 6 rather than 2.
                whenShown(select, () => select.comboBoxClassificationCode.SelectedIndex = 2, "button1");
                classify.PerformClick();
                Assert.Equal(6u, engine->classifiedCode);

                item(form, "commitClassificationChangesToTerraScanProjectToolStripMenuItem").PerformClick();
                Assert.Equal(0, engine->uncommitted);
                Assert.Equal(committed + 1, engine->committed);
                form.Close();
            }
        }

        [Fact]
        public void MergeSplitAndResetReachTheEngineAndEndPointEditing()
        {
            using (var form = openForm())
            {
                var commit = item(form, "commitClassificationChangesToTerraScanProjectToolStripMenuItem");
                int merges = engine->merges, applied = engine->splitsApplied, reset = engine->splitsReset;
                item(form, "mergeSelectedGroupsToolStripMenuItem").PerformClick();
                form.setPointEditingActive(true);
                // Point editing disables group commits; a split or a reset ends point editing and
                // enables them again.
                Assert.False(commit.Enabled);
                item(form, "splitCurrentGroupToolStripMenuItem").PerformClick();
                Assert.True(commit.Enabled);
                form.setPointEditingActive(true);
                item(form, "resetCurrentSplitToolStripMenuItem").PerformClick();
                Assert.True(commit.Enabled);
                Assert.Equal(new[] { merges + 1, applied + 1, reset + 1 }, new[] { engine->merges, engine->splitsApplied, engine->splitsReset });

                item(form, "commitGroupChangesToTerraScanProjectToolStripMenuItem").PerformClick();
                Assert.Equal(0, engine->groupEdits);
                form.Close();
            }
        }

        [Fact]
        public void HighlightHueReachesTheColourTable()
        {
            using (var form = openForm())
            {
                form.settings.hue = 45;
                form.classificationMask.classificationColorRgbTable[2] = 0x808080;
                form.applyHighlightHue();
                // A white table entry gives a pure hue-45 highlight, 0xffbf00.
                Assert.Equal(0xffffffu, engine->colors[1]);
                Assert.Equal(0xffbf00u, engine->highlight[1]);
                // The grey entry scales that hue by its level 0x80: red 0xff becomes 0x80, and
                // green 0xbf becomes about 0x60.
                Assert.Equal(0x806000u, engine->highlight[2]);
                form.Close();
            }
        }
    }
}
