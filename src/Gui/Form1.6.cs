using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using static Gui.Disk;
using static Gui.Program;

namespace Gui
{
    public unsafe partial class Form1 : Form
    {
        public ConsoleForm console;
        public GLFW GLFW3;
        public LabelForm DForm;
        public IsolatedStorageFile isolatedStorage;
        public uint* frameBuffer = null;

        public string rootConfig;
        public readonly int maxControlPoints = 64;
        public Point3Dd[] ctrlPts;
        public Point3Dd offset;
        public Point3Dd[] offsetStack;

        // The frame times of the last 64 frames, in a ring that frameTimeIndex walks.
        const int frameTimeCount = 64;

        #region Start
        /// <summary>Empties the ring of frame times that the performance display averages.</summary>
        public void ResetFrameTimer()
        {
            if (frameTime_ms == null)
                frameTime_ms = (float*)System.Runtime.InteropServices.Marshal.AllocHGlobal(frameTimeCount * sizeof(float));
            for (int i = 0; i < frameTimeCount; i++)
                frameTime_ms[i] = 0;
            frameTimeIndex = 0;
        }

        /// <summary>
        /// Greys out the menus that need a loaded project, and brings them back once one is.
        /// </summary>
        public void brushMenuInValidate()
        {
            bool loaded = Module1.pcvIsProjectLoaded();
            channelsMenuItem.Enabled = loaded;
            createMenuItem.Enabled = loaded;
            clipToolStripMenuItem.Enabled = loaded;
            measurementsToolStripMenuItem.Enabled = loaded;
            projectInfoToolStripMenuItem.Enabled = loaded;
            reconvertProjectToolStripMenuItem.Enabled = loaded;
        }

        /// <summary>The user's isolated store, which keeps what outlives a config folder.</summary>
        public void CreateIsolatedStorageFile()
        {
            isolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
        }

        /// <summary>
        /// The config folder of a settings set (set 1 is the config folder itself), the settings
        /// read from it, the control bindings, and the classification dialogs with no project.
        /// </summary>
        public void config(int index)
        {
            terraStereoDir = index == 1 ? rootConfig : rootConfig + index + @"\";
            Directory.CreateDirectory(terraStereoDir);
            settings = new Settings1(terraStereoDir, false);
            controlsFile = terraStereoDir + "controls.ini";
            controlPresetFolder = terraStereoDir + @"controls\";
            controls = ControlBindings.loadUser(controlsFile, controlPresetFolder, settings.checkBoxInvertShift.Checked);
            InitClassificationMaskDialogs(null, null, "", "");
        }

        /// <summary>
        /// Starts the engine with the settings read by config, and puts the two view panes into
        /// the split container; the first pane is the active and selected one.
        /// </summary>
        public void Run_Mode()
        {
            Module1.pcvDllInit();
            Module1.pcvInitDebug(0);
            fixed (char* folder = terraStereoDir)
                Module1.pcvInitUserSettings(folder);
            Module1.pcvSetCpuMode(settings.checkBoxCPU.Checked);
            Module1.pcvSetDirectMode(settings.checkBoxDirectMode.Checked);
            fixed (char* root = GetRootFolder())
                frameBuffer = Module1.pcvInit(settings.maxWidth, settings.maxHeight, (ulong)settings.gpuAlloc << 20,
                    settings.comboBoxStereoMode.SelectedIndex > 0, root);
            Module1.pcvSetImageMem((uint)settings.gpuImageMem);
            Module1.pcvSetCpuMemoryUsageLimit((ulong)settings.cpuLimit);
            Module1.pcvSetRgbInputWidth((uint)settings.rgbBitWidth);
            Module1.pcvDlgSystemInit(Handle.ToPointer());

            splitContainer1.Panel1.Controls.Add(pcvPanel);
            splitContainer1.Panel2.Controls.Add(pcvPanel2);
            pcvPanel.Paint += pcvPanel_Paint;
            pcvPanel2.Paint += pcvPanel2_Paint;
            pcvPanel.MouseLeave += pcvPanel_MouseLeave;
            pcvPanel2.MouseLeave += pcvPanel_MouseLeave;
            pcvPanel2.MouseEnter += pcvPanel2_MouseEnter;
            pcvPanel.MouseDown += pcvPanel_MouseDown;
            pcvPanel2.MouseDown += pcvPanel_MouseDown;
            pcvPanel.MouseUp += pcvPanel_MouseUp;
            pcvPanel2.MouseUp += pcvPanel_MouseUp;
            setActivePanel(pcvPanel);
            pcvPanelSelected = pcvPanel;
            oglThreadSelected = oglThread;
        }

        /// <summary>Shows the loaded settings in the controls of the main window.</summary>
        public void UpdateControls()
        {
            setTrackBar(trackBarIPD, settings.pupillaryDistance_mm);
            labelIPD_mm.Text = trackBarIPD.Value + "mm";
            setTrackBar(trackBarNearClip, settings.nearClip);
            setTrackBar(trackBarLabelSize, settings.labelScaling);
            pcvPanel.setRecordDir(settings.textBoxRecordDir.Text);
            pcvPanel2.setRecordDir(settings.textBoxRecordDir.Text);
            highResImage?.setRecordDir(settings.textBoxRecordDir.Text);
            AfterDraw.unit = settings.textBoxUnits.Text;
            AfterDraw.angleType = (settings.comboBoxAngleUnits.SelectedIndex == 0) ? AngleType.angleInRad : AngleType.angleInGon;
            ModelArray.lineWidth = settings.lineWidth + 0.1f;
        }

        // A stored value outside the slider's range takes the nearest end.
        static void setTrackBar(TrackBar trackBar, int value)
        {
            trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(value, trackBar.Maximum));
        }

        /// <summary>Shows in the title whether an external synchronisation is attached.</summary>
        public void NetworkUI_UpdateForm()
        {
            string title = Text.Replace(" [synchronized]", "");
            Text = extSynchAttach ? title + " [synchronized]" : title;
        }

        /// <summary>Opens the project file given on the command line, if any.</summary>
        public void processCommandLine()
        {
            string project = CommandLine.ProjectFile;
            if (project == null)
                return;
            if (!File.Exists(project))
            {
                ("Project file not found: " + project).Log();
                return;
            }
            ConvertTerraScanProjectStart(project, (uint)ImageryMapType.RGB, ActiveProcessingTaskId.loadProject);
        }
        #endregion

        #region Views
        /// <summary>Posts a request to the render thread of the active pane.</summary>
        public void renderOpenGL(int message)
        {
            if (oglThreadActive == null)
                return;
            oglThreadActive.fireRequest((ThreadOpenGLMessage)message, pcvPanelActive.rp);
        }

        public void renderPCV(bool noBackgroundImageRedraw, bool drawClearedScreen, bool waitIdleState, bool haltOpenGL, bool newOpenGLRequest)
        {
            throw new NotImplementedException("Views");
        }

        /// <summary>
        /// Gives each visible pane its view in the engine. Without a project there is nothing to
        /// lay out.
        /// </summary>
        public void initMultiWindowAndOGL()
        {
            if (pcvPanel == null || !Module1.pcvIsProjectLoaded())
                return;
            throw new NotImplementedException("Views");
        }

        public ProjectionImageData* getView()
        {
            throw new NotImplementedException("Views");
        }

        public ProjectionImageData* getViewSelected()
        {
            throw new NotImplementedException("Views");
        }

        public void setViewSelected(ProjectionImageData* view)
        {
            throw new NotImplementedException("Views");
        }

        public void fitView(bool resetStandardView)
        {
            throw new NotImplementedException("Views");
        }

        public void resampledRender(float scale)
        {
            throw new NotImplementedException("Views");
        }

        public void resetZoomAndPerspective(ProjectionImageData* view)
        {
            throw new NotImplementedException("Views");
        }

        public void update_View_preset()
        {
            throw new NotImplementedException("Views");
        }

        public void updateWindowDivider()
        {
            throw new NotImplementedException("Views");
        }

        public void setTabsForSelectedView()
        {
            throw new NotImplementedException("Views");
        }

        public void closeViewIfLongInactive()
        {
            throw new NotImplementedException("Views");
        }

        public void DisplayPerformance_Update()
        {
            throw new NotImplementedException("Views");
        }

        public void fpsControl(Keys modifiers)
        {
            throw new NotImplementedException("Views");
        }

        private void trackBarNearClip_Scroll(object sender, EventArgs e)
        {
            throw new NotImplementedException("Views");
        }

        public void mcpRenderPanel(object panel)
        {
            throw new NotImplementedException("Views");
        }
        #endregion

        #region Projects
        public void startSetChannel(int channel, ActiveProcessingTaskId taskId)
        {
            throw new NotImplementedException("Projects");
        }

        public void createChannel(int channel)
        {
            throw new NotImplementedException("Projects");
        }

        private void ConvertTerraScanProject(ActiveProcessingTaskId taskId)
        {
            throw new NotImplementedException("Projects");
        }

        private int ConvertTerraScanProjectStart(string prjFileName, uint initialChannel, ActiveProcessingTaskId taskId)
        {
            throw new NotImplementedException("Projects");
        }

        private string createProjectFromFiles(string[] files, string prjFileName)
        {
            throw new NotImplementedException("Projects");
        }

        private string createTilesProject(string jsonFile, string prjFileName)
        {
            throw new NotImplementedException("Projects");
        }

        private void tilesConvertThreadRoutine()
        {
            throw new NotImplementedException("Projects");
        }

        private void tilesConvertTimer_Tick(object sender, EventArgs e)
        {
            throw new NotImplementedException("Projects");
        }

        private void attachPtcFile(string ptcFileName)
        {
            throw new NotImplementedException("Projects");
        }

        public void loadSession(string sessionFileName)
        {
            throw new NotImplementedException("Projects");
        }

        public bool saveSession(string sessionFileName)
        {
            throw new NotImplementedException("Projects");
        }

        public string mcpLoadSession(string sessionFileName)
        {
            throw new NotImplementedException("Projects");
        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Projects");
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Projects");
        }
        #endregion

        #region Classification
        /// <summary>While points are edited, the file and classification commands wait.</summary>
        public void setPointEditingActive(bool active)
        {
            setFileOpsEnable(!active);
        }

        /// <summary>
        /// Gives the engine the class colours and, for each class, its highlight: the settings' hue
        /// at full saturation, as bright as the class colour.
        /// </summary>
        public void applyHighlightHue()
        {
            uint[] colors = classificationMask.classificationColorRgbTable;
            var highlight = new uint[256];
            double h = ((settings.hue % 360 + 360) % 360) / 60.0;
            for (int i = 0; i < 256; i++)
            {
                uint c = colors[i];
                uint v = Math.Max(c >> 16 & 0xff, Math.Max(c >> 8 & 0xff, c & 0xff));
                highlight[i] = hueChannel(h, v, 5) << 16 | hueChannel(h, v, 3) << 8 | hueChannel(h, v, 1);
            }
            fixed (uint* c = colors)
            fixed (uint* hl = highlight)
                Module1.pcvSetColorTable(c, hl);
        }

        // One channel of a colour at full saturation (HSV to RGB): n is 5 for red, 3 for green and
        // 1 for blue, h the hue in sixths of the circle, v the brightness.
        static uint hueChannel(double h, uint v, int n)
        {
            double k = (n + h) % 6;
            return (uint)(v * (1 - Math.Max(0, Math.Min(1, Math.Min(k, 4 - k)))) + 0.5);
        }

        private void toolStripMenuItemClassificationMask_Click(object sender, EventArgs e)
        {
            string ptcFile = classificationMask.ptcFile;
            DialogResult result = classificationMask.ShowDialog(this);
            // A point class file attached in the dialog renames the classes of the other dialogs.
            if (classificationMask.ptcFile != ptcFile)
            {
                channelSelection.setClassificationMask(classificationMask);
                setClassificationForGui();
            }
            if (result != DialogResult.OK)
                return;
            Module1.pcvSetFlagsWithClassification(classificationMask.cMask256, classificationMask.cMask256, false);
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        private void classificationVisibilityUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (classificationWithGroups.ShowDialog(this) != DialogResult.OK)
                return;
            ClassificationMask256 visible, snappable;
            classificationWithGroups.getMasks(&visible, &snappable);
            Module1.pcvSetFlagsWithClassification(&visible, &snappable, true);
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        private void classifySelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // getClassificationLevel takes no -1: OK with no class chosen classifies nothing.
            int index = -1;
            if (classificationSelect.ShowDialog(this) == DialogResult.OK)
                index = classificationSelect.comboBoxClassificationCode.SelectedIndex;
            if (index < 0)
                return;
            Module1.pcvClassifySelected(classificationSelect.getClassificationLevel(index));
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        private void commitClassificationChangesToTerraScanProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvCommitClassification();
        }

        private void commitGroupChangesToTerraScanProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvCommitGroup();
        }
        #endregion

        #region Shapes and input
        private void reflectDigitizing2Menu()
        {
            throw new NotImplementedException("Shapes and input");
        }

        private bool getFeatureAttributes(AfterDraw shape, bool isNew)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void saveRecordedPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void resetActiveOperationMode()
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void pcvPanel_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void pcvPanel_MouseUp(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        public string mcpMouseMove(int panelIndex, int x, int y, Dictionary<string, object> result)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void checkMouseSnaps4Render()
        {
            throw new NotImplementedException("Shapes and input");
        }

        private bool setViewOnTop(object sender, bool force)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void buttonDeriveCurb_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void comboBoxCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void centeredMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void centeredSMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void centeredVMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }

        private void automaticMovementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("Shapes and input");
        }
        #endregion

        #region Dialogs
        private void adjustCamera(int camId)
        {
            throw new NotImplementedException("Dialogs");
        }

        private void setActiveCamGUI(int camId)
        {
            throw new NotImplementedException("Dialogs");
        }
        #endregion
    }
}
