using System.Windows.Forms;
using Gui;
using Xunit;

namespace Program.Tests
{
    public class StartTests
    {
        /// <summary>The main window as the start opens it without a project, shown.</summary>
        internal static Form1 openForm()
        {
            Gui.Program.parseArguments(new string[0]);
            Gui.Program.CommandLine.ProjectFile = null;
            Gui.Program.CommandLine.TerraStereoPath = typeof(Form1).Assembly.Location;
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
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
