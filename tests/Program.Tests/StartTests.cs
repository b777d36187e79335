using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;

namespace Program.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The main window as the start opens it, shown: without a project, or with the one given
        /// on the command line; beforeShow gets it before it is shown.
        /// </summary>
        internal static Form1 openForm(string project = null, Action<Form1> beforeShow = null)
        {
            Gui.Program.parseArguments(new string[0]);
            Gui.Program.CommandLine.ProjectFile = project;
            Gui.Program.CommandLine.TerraStereoPath = typeof(Form1).Assembly.Location;
            var form = new Form1();
            beforeShow?.Invoke(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Runs the window's messages until done holds, for 10 seconds at the most.</summary>
        internal static void pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (!done() && watch.ElapsedMilliseconds < 10000);
            Assert.True(done());
        }

        /// <summary>Waits until the window has no task running, and has shown what the task left.</summary>
        internal static void waitIdle(Form1 form)
        {
            pump(() => form.activeProcessingTaskId == ActiveProcessingTaskId.none);
            Application.DoEvents();
        }

        /// <summary>The item of the main menu, at any depth, that has the name.</summary>
        internal static ToolStripMenuItem item(Form1 form, string name)
        {
            return find(form.MainMenuStrip.Items, name);
        }

        static ToolStripMenuItem find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                var menu = i as ToolStripMenuItem;
                var found = menu == null ? null : menu.Name == name ? menu : find(menu.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void click(Form1 form, string name)
        {
            item(form, name).PerformClick();
        }

        /// <summary>
        /// Once a dialog of type T is up (its modal loop runs the timer), hands it to act and closes
        /// it with result. One that is closing already is not taken.
        /// </summary>
        internal static void answer<T>(DialogResult result, Action<T> act = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !(f is Form1) && f.DialogResult == DialogResult.None);
                if (dialog == null)
                    return;
                timer.Dispose();
                act?.Invoke(dialog);
                dialog.DialogResult = result;
            };
            timer.Start();
        }

        /// <summary>A control of the window that is not public, by its field's name.</summary>
        internal static T field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MainWindowStartsShowsAndCloses()
        {
            using (var form = openForm())
            {
                Assert.True(form.Visible);
                Assert.NotNull(form.MainMenuStrip);
                Assert.True(form.MainMenuStrip.Items.Count > 3);
                SplitContainer split = (SplitContainer)form.Controls.Find("splitContainer1", true)[0];
                Assert.Same(form.pcvPanel, split.Panel1.Controls[0]);
                Assert.Same(form.pcvPanel2, split.Panel2.Controls[0]);
                TabControl tabs = (TabControl)form.Controls.Find("tabLayers", true)[0];
                Assert.True(tabs.TabPages.Count > 3);
                Assert.Equal(ControlBindings.DefaultPreset, form.controls.presetName);

                form.Close();
                Application.DoEvents();
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void CommandLineTakesOptionsAndProject()
        {
            Gui.Program.parseArguments(new[] { "--mcp", "--settings", "2", "/data/site.prj", "--cam3", "/opt/cam3", "--exclude", "1" });
            Assert.True(Gui.Program.CommandLine.MCPMode);
            Assert.Equal(2, Gui.Program.CommandLine.SettingsIndex);
            Assert.Equal("/data/site.prj", Gui.Program.CommandLine.ProjectFile);
            Assert.Equal("/opt/cam3", Gui.Program.CommandLine.Cam3TerraStereoPath);
            Assert.Equal(1, Gui.Program.CommandLine.ExcludeCameras);
            Assert.NotNull(Gui.Program.CommandLine.TerraStereoPath);
        }
    }
}
