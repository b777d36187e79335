using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading;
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

        public string rootConfig;
        public readonly int maxControlPoints = 64;
        public Point3Dd[] ctrlPts;
        public Point3Dd offset;
        public Point3Dd[] offsetStack;
        // Whether the 3D mouse last turned the selected view to the top (handleSpaceMouseCmd).
        public bool topDownMode;

        // The frame times of the last 64 frames, in a ring that frameTimeIndex walks.
        const int frameTimeCount = 64;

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
            attachPTCfileToolStripMenuItem.Enabled = loaded;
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
        /// Starts the engine with the settings read by config, opens the 3D mouse where there is
        /// one, and puts the two view panes into the split container; the first pane is the
        /// active and selected one.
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
                Module1.pcvInit(settings.maxWidth, settings.maxHeight, (ulong)settings.gpuAlloc << 20,
                    settings.comboBoxStereoMode.SelectedIndex > 0, root);
            Module1.pcvSetImageMem((uint)settings.gpuImageMem);
            Module1.pcvSetCpuMemoryUsageLimit((ulong)settings.cpuLimit);
            Module1.pcvSetRgbInputWidth((uint)settings.rgbBitWidth);
            Module1.pcvDlgSystemInit(Handle.ToPointer());
            // Without a device siData stays null, and the window asks for no events.
            if (Module1.SiInitialize() == SpwRetVal.SPW_NO_ERROR)
            {
                siData = (SiOpenData*)Module1.NewMemory((ulong)sizeof(SiOpenData));
                Module1.SiOpenWinInit(siData, (HWND__*)Handle.ToPointer());
                // Any device (-1), no name or mask, its events as messages to the window (1).
                siHdl = Module1.SiOpen(null, -1, null, 1, siData);
                if (siHdl == null)
                    closeSpaceMouse();
            }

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
            pcvPanel.MouseMove += pcvPanel_MouseMove;
            pcvPanel2.MouseMove += pcvPanel_MouseMove;
            pcvPanel.MouseWheel += pcvPanel_MouseWheel;
            pcvPanel2.MouseWheel += pcvPanel_MouseWheel;
            contextMenuStrip1.Closed += (menu, closed) => cursorMenuOpen = false;
            setActivePanel(pcvPanel);
            pcvPanelSelected = pcvPanel;
            oglThreadSelected = oglThread;
            // The render threads' static calls (shapes imported or saved) need them before a project
            // is loaded; the layout of the panes hands them their layers again.
            ThreadOpenGL.init(oglThread, oglThread2, refDraw);
        }

        /// <summary>
        /// The window's messages go through the 3D mouse's driver first: a button or a command of
        /// the device runs handleSpaceMouseCmd. Its motion is not taken.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (siData != null)
            {
                SiGetEventData eventData;
                SiSpwEvent siEvent;
                Module1.SiGetEventWinInit(&eventData, (uint)m.Msg, (ulong)m.WParam.ToInt64(), m.LParam.ToInt64());
                if (Module1.SiGetEvent(siHdl, 0, &eventData, &siEvent) == SpwRetVal.SI_IS_EVENT
                    && (siEvent.type == SiSpwEvent.SI_BUTTON_EVENT || siEvent.type == SiSpwEvent.SI_CMD_EVENT))
                    fixed (bool* topDown = &topDownMode)
                        handleSpaceMouseCmd(topDown, siEvent.code);
            }
            base.WndProc(ref m);
        }

        /// <summary>Shows the loaded settings in the controls of the main window.</summary>
        public void UpdateControls()
        {
            // A stored value outside a slider's range takes the nearest end.
            clampRange(trackBarIPD, settings.pupillaryDistance_mm);
            labelIPD_mm.Text = trackBarIPD.Value + "mm";
            clampRange(trackBarNearClip, settings.nearClip);
            clampRange(trackBarLabelSize, settings.labelScaling);
            pcvPanel.setRecordDir(settings.textBoxRecordDir.Text);
            pcvPanel2.setRecordDir(settings.textBoxRecordDir.Text);
            highResImage?.setRecordDir(settings.textBoxRecordDir.Text);
            AfterDraw.unit = settings.textBoxUnits.Text;
            AfterDraw.angleType = (settings.comboBoxAngleUnits.SelectedIndex == 0) ? AngleType.angleInDegree : AngleType.angleInGon;
            ModelArray.lineWidth = settings.lineWidth + 0.1f;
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
            ConvertTerraScanProjectStart(project, ImageryMapType.RGB, ActiveProcessingTaskId.loadProject);
        }

        /// <summary>Posts a request to the render thread of the active pane.</summary>
        public void renderOpenGL(int message)
        {
            if (oglThreadActive == null)
                return;
            oglThreadActive.fireRequest((ThreadOpenGLMessage)message, pcvPanelActive.rp);
        }

        /// <summary>
        /// Renders the active pane: with the render threads halted (or the pane's own one idle),
        /// the engine renders the pane's view, waiting until it is done or asynchronously, and the
        /// pane takes the frame; recording writes it to the record folder; newOpenGLRequest has the
        /// pane's thread compose and show it. A hidden pane renders nothing. The background image
        /// and the cleared screen are the engine's own: its stand-in draws the plain frame anyway.
        /// </summary>
        public void renderPCV(bool noBackgroundImageRedraw, bool drawClearedScreen, bool waitIdleState, bool haltOpenGL, bool newOpenGLRequest)
        {
            PcvPanel panel = pcvPanelActive;
            if (panel == null || !panel.Visible)
                return;
            // The first frame lays the panes out, which renders them.
            if (panel.pcvTexture == null)
            {
                initMultiWindowAndOGL();
                return;
            }
            var watch = System.Diagnostics.Stopwatch.StartNew();
            ProjectionImageData* view = getView();
            if (haltOpenGL)
                ThreadOpenGL.waitIdleAndHalt();
            else
                oglThreadActive.waitIdle();
            panel.render(view, waitIdleState);
            if (haltOpenGL)
                ThreadOpenGL.releaseHalt();
            dirty = view->pointReduction > 0;
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            if (recordViewToolStripMenuItem.Checked)
                panel.recordFrame();
            if (newOpenGLRequest)
                oglThreadActive.fireRequest(ThreadOpenGLMessage.REQ_REDRAW, panel.rp);
            lastLoresRendering_ms = (float)watch.Elapsed.TotalMilliseconds;
            averageLoresRendering_ms = averageLoresRendering_ms * 0.9f + lastLoresRendering_ms * 0.1f;
            frameTime_ms[frameTimeIndex] = lastLoresRendering_ms;
            frameTimeIndex = (frameTimeIndex + 1) % frameTimeCount;
        }

        /// <summary>
        /// Gives the engine the views of the visible panes and the near clip, and each pane a
        /// texture for the stereo display mode, then the render threads their layers
        /// (ThreadOpenGL.init), and renders the panes; without a project the engine draws them empty,
        /// in the background gray.
        /// </summary>
        public void initMultiWindowAndOGL()
        {
            if (pcvPanel == null)
                return;
            oglThread.waitIdle();
            oglThread2.waitIdle();
            PcvPanel[] panels = { pcvPanel, pcvPanel2 };
            int count = pcvPanel2.Visible ? 2 : 1;
            ProjectionImageData** views = stackalloc ProjectionImageData*[2];
            for (int k = 0; k < count; k++)
            {
                PcvTexture texture = panels[k].pcvTexture ?? (panels[k].pcvTexture = new PcvTexture());
                texture.stereo = stereoDisplayMode != 0;
                texture.interlace = interlaceModeOf(stereoDisplayMode);
                texture.window = (HWND__*)panels[k].Handle.ToPointer();
                panels[k].needsRecompose();     // the pane's row parity on screen
                views[k] = getView(panels[k]);
            }
            Module1.pcvSetMultiWindow(count, views);
            for (int k = 0; k < count; k++)
                Module1.delete(views[k], (ulong)sizeof(ProjectionImageData));
            applyNearClipSetting();
            ThreadOpenGL.init(oglThread, oglThread2, refDraw);
            renderAllViews();
        }

        /// <summary>
        /// The view of the active pane: its camera, its size (within the engine's largest frame),
        /// zoom and perspective, in memory that the caller frees with delete.
        /// </summary>
        public ProjectionImageData* getView()
        {
            return getView(pcvPanelActive);
        }

        public ProjectionImageData* getViewSelected()
        {
            return getView(pcvPanelSelected);
        }

        /// <summary>The selected pane takes the camera, zoom and perspective of the view, and renders.</summary>
        public void setViewSelected(ProjectionImageData* view)
        {
            setView(pcvPanelSelected, view);
            renderSelectedView();
        }

        ProjectionImageData* getView(PcvPanel panel)
        {
            var view = (ProjectionImageData*)Module1.NewMemory((ulong)sizeof(ProjectionImageData));
            *view = panel.view;
            view->camPos = panel.camera.camPos;
            for (int i = 0; i < 9; i++)
                view->rotMatrix[i] = panel.camera.rotMatrix[i];
            view->width = Math.Min(panel.ClientSize.Width, settings.maxWidth);
            view->height = Math.Min(panel.ClientSize.Height, settings.maxHeight);
            view->viewId = panel == pcvPanel2 ? 1 : 0;
            view->eyeDistance = settings.pupillaryDistance_mm / 1000.0;
            view->background = 0xFF000000u | (uint)settings.trackBarGray.Value * 0x010101u;
            view->pointReduction = (panel == pcvPanel2 ? oglThread2 : oglThread).PointReduction;
            return view;
        }

        void setView(PcvPanel panel, ProjectionImageData* view)
        {
            panel.view = *view;
            panel.camera.camPos = view->camPos;
            for (int i = 0; i < 9; i++)
                panel.camera.rotMatrix[i] = view->rotMatrix[i];
        }

        // Where the camera looks for the orientations of the Fit view box (top, front, back, left,
        // right); the top view has north up, the others the sky.
        static readonly double[][] fitDirections = { new double[] { 0, 0, -1 }, new double[] { 0, 1, 0 },
            new double[] { 0, -1, 0 }, new double[] { 1, 0, 0 }, new double[] { -1, 0, 0 } };

        /// <summary>
        /// Turns the active pane's camera to the orientation of the Fit view box, lets the engine
        /// place it so that the project fills the view, and renders. resetStandardView also resets
        /// zoom and perspective, and makes this the default view of the engine and of both panes.
        /// </summary>
        public void fitView(bool resetStandardView)
        {
            int orientation = Math.Max(0, comboBoxOrientation.SelectedIndex);
            pcvPanelActive.camera.look(fitDirections[orientation], orientation == 0 ? new double[] { 0, 1, 0 } : new double[] { 0, 0, 1 });
            ProjectionImageData* view = getView();
            if (resetStandardView)
                resetZoomAndPerspective(view);
            Module1.pcvFitView(view);
            if (resetStandardView)
            {
                Module1.pcvSetDefaultView(view);
                // The default view is where each pane starts, so that the pane that was not active
                // at the load shows the project too.
                setView(pcvPanelActive == pcvPanel ? pcvPanel2 : pcvPanel, view);
            }
            setView(pcvPanelActive, view);
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            renderPCV(true, false, true, true, true);
        }

        /// <summary>
        /// A still image of the active pane, rendered at scale times its size and resampled to it;
        /// it stays on screen until the next frame.
        /// </summary>
        public void resampledRender(float scale)
        {
            PcvPanel panel = pcvPanelActive;
            if (panel.pcvTexture == null || !Module1.pcvIsProjectLoaded())
                return;
            ProjectionImageData* view = getView();
            oglThreadActive.waitIdle();
            using (Bitmap image = highResImage.render((uint)(view->height * scale), (uint)(view->width * scale), view))
                panel.pcvTexture.takeImages(image, null);
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            hiresImageOnScreen = true;
            oglThreadActive.fireRequest(ThreadOpenGLMessage.drawExtra, panel.rp);
        }

        // The field of view of the standard perspective, in degrees.
        const double standardFieldOfView = 60;

        public void resetZoomAndPerspective(ProjectionImageData* view)
        {
            view->zoom = 1;
            view->fieldOfView = standardFieldOfView;
        }

        /// <summary>Renders the views again when the engine asks for it: its frames changed without a new view.</summary>
        public void update_View_preset()
        {
            if (activeProcessingTaskId == ActiveProcessingTaskId.none && Module1.pcvUpdateRequested() != 0)
                onWindowThread(renderAllViews);
        }

        /// <summary>A size change keeps the divider between the two panes in the middle.</summary>
        public void updateWindowDivider()
        {
            if (pcvPanel2 != null && pcvPanel2.Visible && splitContainer1.Width > 2 * (splitContainer1.Panel1MinSize + splitContainer1.SplitterWidth))
                splitContainer1.SplitterDistance = splitContainer1.Width / 2;
        }

        /// <summary>
        /// The tabs act on the selected pane; with two panes it is the framed one. The frame is its
        /// split panel's padding, which resizes the pane: a border style would make Mono make the
        /// pane's window anew.
        /// </summary>
        public void setTabsForSelectedView()
        {
            bool two = pcvPanel2.Visible;
            splitContainer1.Panel1.Padding = new Padding(two && pcvPanelSelected == pcvPanel ? 2 : 0);
            splitContainer1.Panel2.Padding = new Padding(two && pcvPanelSelected == pcvPanel2 ? 2 : 0);
        }

        /// <summary>
        /// Once the mouse has rested for half a second after frames that left points out, the views
        /// are rendered again with every point.
        /// </summary>
        public void closeViewIfLongInactive()
        {
            if (dirty && mouseStopped.ElapsedMilliseconds >= 500)
                onWindowThread(() =>
                {
                    dirty = false;
                    oglThread.PointReduction = oglThread2.PointReduction = 0;
                    renderAllViews();
                });
        }

        /// <summary>Shows the last frame time and the average of the last frames in the status bar, twice a second.</summary>
        public void DisplayPerformance_Update()
        {
            if (fpsBitmap.ElapsedMilliseconds < 500)
                return;
            fpsBitmap.Restart();
            float sum = 0;
            int frames = 0;
            for (int i = 0; i < frameTimeCount; i++)
                if (frameTime_ms[i] > 0)
                {
                    sum += frameTime_ms[i];
                    frames++;
                }
            if (frames > 0)
                onWindowThread(() => toolStripStatusLabelCoordinates.Text =
                    string.Format("Frame {0:0.0} ms, average {1:0.0} ms", lastLoresRendering_ms, sum / frames));
        }

        /// <summary>
        /// Keeps the frames within the time of the rendering quality (fast 30 ms, standard 60 ms,
        /// fine without limit): the render threads leave out more points while the frames take
        /// longer, and fewer once they are quick again. A held modifier key (snapping, fine moves)
        /// brings every point back.
        /// </summary>
        public void fpsControl(Keys modifiers)
        {
            float budget_ms = radioButtonRenderingFast.Checked ? 30 : radioButtonRenderingStandard.Checked ? 60 : float.MaxValue;
            int reduction = oglThread.PointReduction;
            if (modifiers != Keys.None)
                reduction = 0;
            else if (averageLoresRendering_ms > budget_ms)
                reduction = Math.Min(reduction + 1, 8);
            else if (averageLoresRendering_ms < budget_ms / 2)
                reduction = Math.Max(reduction - 1, 0);
            oglThread.PointReduction = oglThread2.PointReduction = reduction;
        }

        /// <summary>What the sliders changed in the settings is written when the window closes.</summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (settings.needSave)
                settings.save();
        }

        /// <summary>The near clip slider sets the engine's rolling front clip, and the selected view renders.</summary>
        private void trackBarNearClip_Scroll(object sender, EventArgs e)
        {
            settings.nearClip = trackBarNearClip.Value;
            settings.needSave = true;
            applyNearClipSetting();
            renderSelectedView();
        }

        /// <summary>Renders the given pane, as the selected one is rendered.</summary>
        public void mcpRenderPanel(object panel)
        {
            PcvPanel savedActive = pcvPanelActive;
            setActivePanel((PcvPanel)panel);
            renderPCV(true, false, true, true, true);
            setActivePanel(savedActive);
        }

        /// <summary>
        /// On the start path, once the window shows: the stereo display mode of the settings with
        /// its interlacing, Form1's camera on the panes' cameras, the panes' sizes and first frames
        /// (whatever becomes of a load that the start began), and the frame loop
        /// (MyCustomCallback(0)) on a thread of its own. What the loop does on the window runs on
        /// the window's thread; the loop ends with the window, when Invoke throws.
        /// </summary>
        public void startViews()
        {
            stereoDisplayMode = Math.Max(0, settings.comboBoxStereoMode.SelectedIndex + 1);
            initInterlace();
            FormClosed += (sender, e) => interlaceTimer?.Dispose();
            camera.lockViews(pcvPanel.camera, pcvPanel2.camera);
            // The panes' own size changes lay them out: Mono sizes a pane after its split panel,
            // from the X server's late answer.
            pcvPanel.Resize += panelView_Resize;
            pcvPanel2.Resize += panelView_Resize;
            initMultiWindowAndOGL();
            var loop = new System.Threading.Thread(() =>
            {
                try
                {
                    applicationCallback(0);
                }
                catch (Exception x)
                {
                    if (!IsDisposed && IsHandleCreated)
                        x.Log("Frame loop");
                }
            });
            loop.Name = "Frame loop";
            loop.IsBackground = true;
            loop.Start();
        }

        /// <summary>Runs the action on the window's thread, waiting for it.</summary>
        void onWindowThread(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        // A session's snap mask and views, which its load ends with.
        ClassificationMask256 sessionSnapMask;
        ProjectionImageData sessionView1, sessionView2;

        // The channel that each box of the channel selection makes.
        static readonly Dictionary<string, int> selectionChannels = new Dictionary<string, int>
        {
            { "rgb", ImageryMapType.RGB }, { "intensity", ImageryMapType.intensityAdjusted },
            { "classification", ImageryMapType.classification }, { "gaussian", ImageryMapType.gaussianSH },
            { "density", ImageryMapType.calculatedNumberOfReturns }, { "surface", ImageryMapType.surface },
            { "elevation", ImageryMapType.averageElevation }, { "surfel", ImageryMapType.gaussianSurfel }
        };

        /// <summary>
        /// The items of the Channels menu by the channel that they show, or those of its Create menu by
        /// the channel that they make; an index without an item is null.
        /// </summary>
        ToolStripMenuItem[] channelMenuItems(bool create)
        {
            var items = new ToolStripMenuItem[ImageryMapType.groupsWithSurfel + 1];
            if (create)
            {
                items[ImageryMapType.RGB] = rGBChannelToolStripMenuItem;
                items[ImageryMapType.intensityAdjusted] = intensityChannelToolStripMenuItem;
                items[ImageryMapType.RGBIntensity] = rGBIntensityChannelToolStripMenuItem;
                items[ImageryMapType.averageIntensity] = averageIntensityChannelToolStripMenuItem;
                items[ImageryMapType.averageRGB] = averageRGBChannelToolStripMenuItem;
                items[ImageryMapType.averageElevation] = elevationChannelToolStripMenuItem;
                items[ImageryMapType.surface] = surfaceChannelToolStripMenuItem;
                items[ImageryMapType.classification] = classificationChannelToolStripMenuItem;
                items[ImageryMapType.line] = lineChannelToolStripMenuItem;
                items[ImageryMapType.timestamp] = timeStampChannelToolStripMenuItem;
                items[ImageryMapType.eigenvalues] = eigenvalueChannelToolStripMenuItem;
                items[ImageryMapType.calculatedNumberOfReturns] = densityCrChannelToolStripMenuItem;
                items[ImageryMapType.normal] = terraScanNormalVectorChannelToolStripMenuItem;
                items[ImageryMapType.TerraScanGroups] = terraScanGoupsChannelToolStripMenuItem;
                items[ImageryMapType.connectivity] = assignedImageChannelToolStripMenuItem;
                items[ImageryMapType.kDistance] = kDistanceChannelToolStripMenuItem;
                items[ImageryMapType.distance] = distanceChannelToolStripMenuItem;
                items[ImageryMapType.gaussianSH] = gaussianShChannelToolStripMenuItem;
                items[ImageryMapType.gaussianDC] = gaussianDcChannelToolStripMenuItem;
                items[ImageryMapType.gaussianHQ] = gaussianHQChannelToolStripMenuItem;
                items[ImageryMapType.gaussianMonochrome] = gaussianMonochromeChannelToolStripMenuItem;
                return items;
            }
            items[ImageryMapType.RGB] = rGBToolStripMenuItem;
            items[ImageryMapType.intensityRaw] = noColoringToolStripMenuItem;
            items[ImageryMapType.averageElevation] = elevationToolStripMenuItem;
            items[ImageryMapType.surfaceElevation] = surfaceWithElevationToolStripMenuItem;
            items[ImageryMapType.intensityAdjusted] = intensityAdjustedToolStripMenuItem;
            items[ImageryMapType.surfaceRGB] = surfaceWithRGBToolStripMenuItem;
            items[ImageryMapType.classification] = classificationToolStripMenuItem;
            items[ImageryMapType.line] = lineToolStripMenuItem;
            items[ImageryMapType.classificationAdjusted] = classificationWithIntensityToolStripMenuItem;
            items[ImageryMapType.timestamp] = timeStampToolStripMenuItem;
            items[ImageryMapType.averageIntensity] = averageIntensityToolStripMenuItem;
            items[ImageryMapType.qrdsRGB] = qRDSUrfaceWithRGBToolStripMenuItem;
            items[ImageryMapType.eigenvalues] = eigenvaluesToolStripMenuItem;
            items[ImageryMapType.averageRGB] = averageRGBToolStripMenuItem;
            items[ImageryMapType.debug] = debugToolStripMenuItem;
            items[ImageryMapType.surface] = surfaceToolStripMenuItem;
            items[ImageryMapType.calculatedNumberOfReturns] = densityCrToolStripMenuItem;
            items[ImageryMapType.normal] = terraScanNormalVectorToolStripMenuItem;
            items[ImageryMapType.RGBIntensity] = rGBIntensityToolStripMenuItem;
            items[ImageryMapType.TerraScanGroups] = terraScanGroupsToolStripMenuItem;
            items[ImageryMapType.connectivity] = connectivityToolStripMenuItem;
            items[ImageryMapType.kDistance] = kDistanceToolStripMenuItem;
            items[ImageryMapType.imagesWithSurfel] = assignedImagesWithSurfelToolStripMenuItem;
            items[ImageryMapType.distance] = distanceToolStripMenuItem;
            items[ImageryMapType.distanceWithSurfel] = distanceWithSurfelToolStripMenuItem;
            items[ImageryMapType.gaussianSH] = gaussianShToolStripMenuItem;
            items[ImageryMapType.gaussianDC] = gaussianDcToolStripMenuItem;
            items[ImageryMapType.gaussianHQ] = gaussianHQToolStripMenuItem;
            items[ImageryMapType.gaussianIntensity] = gaussianSurfelToolStripMenuItem1;
            items[ImageryMapType.transparent] = transparentToolStripMenuItem;
            items[ImageryMapType.gaussianSurfel] = gaussianSurfelToolStripMenuItem;
            items[ImageryMapType.groupsWithGaussian] = groupsWithGaussianToolStripMenuItem;
            items[ImageryMapType.gaussianMonochrome] = gaussianMonochromeToolStripMenuItem;
            items[ImageryMapType.groupsWithRGB] = groupsWithRGBToolStripMenuItem;
            items[ImageryMapType.groupsWithIntensity] = groupsWithIntensityToolStripMenuItem;
            items[ImageryMapType.groupsWithSurfel] = groupsWithSurfelToolStripMenuItem;
            return items;
        }

        /// <summary>
        /// Enables the channels that the project has and those that it can make, and checks the one
        /// shown.
        /// </summary>
        void enableChannelMenus()
        {
            ulong available, creatable;
            Module1.pcvGetAvailableChannels(&available, false);
            if (!Module1.pcvGetCreatebleChannels(&creatable))
                creatable = 0;
            uint shown = Module1.pcvChannelReflect();
            ToolStripMenuItem[] show = channelMenuItems(false), create = channelMenuItems(true);
            for (int channel = 1; channel < show.Length; channel++)
            {
                if (show[channel] != null)
                {
                    show[channel].Enabled = (available >> channel & 1) != 0;
                    show[channel].Checked = channel == shown;
                }
                if (create[channel] != null)
                    create[channel].Enabled = (creatable >> channel & 1) != 0;
            }
        }

        /// <summary>An error of a load: a message box, or in quiet mode the text for mcpGetLoadProgress.</summary>
        void showLoadError(string text)
        {
            if (!mcpSwallowError(text))
                MessageBox.Show(this, text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>A busy program refuses new work with its message.</summary>
        bool refuseIfBusy()
        {
            string busy = Module1.FindBusyDialogMessage(this, activeProcessingTaskId);
            if (busy != null)
                showLoadError(busy);
            return busy != null;
        }

        /// <summary>
        /// Runs the engine's work on a worker thread, with the menus off and the progress bar on;
        /// timer1 shows the progress (the title describes it for mcpGetLoadProgress) and ends the task.
        /// </summary>
        void startEngineTask(ActiveProcessingTaskId taskId, string text, ThreadStart work)
        {
            activeProcessingTaskId = taskId;
            menuStrip1.Enabled = false;
            pointCoordinatesLabel.Visible = false;
            Text = text;
            toolStripProgressLabel.Text = text;
            toolStripProgressLabel.Visible = true;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Size = new Size(statusStrip1.ClientSize.Width - 20 - toolStripProgressLabel.Size.Width, 16);
            toolStripProgressBar1.Visible = true;
            threadHandle = new Thread(work);
            threadHandle.Name = text;
            threadHandle.IsBackground = true;
            threadHandle.Start();
            timer1.Start();
        }

        void hideProgress()
        {
            toolStripProgressBar1.Visible = false;
            toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            toolStripProgressLabel.Visible = false;
            pointCoordinatesLabel.Visible = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// Shows the progress of the engine's work, and once the worker has ended, ends the task: an
        /// error is reported; a loaded project gets its class dialogs and the fitted view, a session
        /// its views; the channel menus follow the engine's channels.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            char* text = stackalloc char[1024];
            toolStripProgressBar1.Value = Math.Max(0, Math.Min(100, Module1.pcvCalculateGetProgressStatus()));
            Module1.pcvCalculateGetProgressStatusDescription(text);
            Text = new string(text);
            if (threadHandle.IsAlive)
                return;
            timer1.Stop();
            hideProgress();
            string error = Module1.pcvGetError(text) ? new string(text) : null;
            bool loaded = Module1.pcvIsProjectLoaded();
            if (error == null && activeProcessingTaskId == ActiveProcessingTaskId.createChannel)
                timer1_channelCreated();
            else if (error == null && loaded && activeProcessingTaskId != ActiveProcessingTaskId.setChannel)
            {
                fixed (ClassificationMask256* snap = &sessionSnapMask)
                    InitClassificationMaskDialogs(classificationMask.cMask256,
                        activeProcessingTaskId == ActiveProcessingTaskId.loadSession ? snap : null,
                        projectFileName, channelSelection.textBoxPTC.Text);
                timer1_channelCreated();
                if (activeProcessingTaskId == ActiveProcessingTaskId.loadSession)
                    restoreSession();
            }
            enableChannelMenus();
            brushMenuInValidate();
            Text = loaded ? "Point Cloud Viewer - " + Path.GetFileName(projectFileName) : "Point Cloud Viewer";
            activeProcessingTaskId = ActiveProcessingTaskId.none;
            updateEnabled = true;
            if (error != null)
                showLoadError(error);
            mcpQuietErrors = false;
            // Both panes show what the load ends with, a session's two views among it.
            if (loaded)
                renderAllViews();
        }

        public void startSetChannel(int channel, ActiveProcessingTaskId taskId)
        {
            if (refuseIfBusy())
                return;
            ClassificationMask256* mask = classificationMask.cMask256;
            startEngineTask(taskId, "Loading channel", () => Module1.pcvSetProjectChannel((uint)channel, mask));
        }

        public void createChannel(int channel)
        {
            if (refuseIfBusy())
                return;
            ClassificationMask256* mask = classificationMask.cMask256;
            string prjFileName = projectFileName;
            startEngineTask(ActiveProcessingTaskId.createChannel, "Creating channel", () =>
            {
                fixed (char* prj = prjFileName)
                    Module1.pcvCreateProjectChannel(prj, (uint)channel, mask);
            });
        }

        /// <summary>
        /// Open project (a .prj from a file dialog) or Reconvert project (the open one), each with
        /// the channel selection of the load.
        /// </summary>
        private void ConvertTerraScanProject(ActiveProcessingTaskId taskId)
        {
            string prjFileName = projectFileName;
            if (taskId == ActiveProcessingTaskId.convertProject1)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Project files (*.prj)|*.prj";
                dialog.InitialDirectory = settings.defaultTerraScanProjectDir;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                prjFileName = dialog.FileName;
                settings.defaultTerraScanProjectDir = Path.GetDirectoryName(prjFileName);
                settings.save();
            }
            if (channelSelection.ShowDialog(this) == DialogResult.OK)
                ConvertTerraScanProjectStart(prjFileName, ImageryMapType.RGB, taskId);
        }

        /// <summary>
        /// Loads the project, converting it where needed, on a worker thread with the channels,
        /// point class file, trajectory and shadow project of the channel selection; the options of
        /// mcpCreateProject go into that selection first. Returns 1 once the work runs, 0 when it
        /// did not start.
        /// </summary>
        private int ConvertTerraScanProjectStart(string prjFileName, uint initialChannel, ActiveProcessingTaskId taskId)
        {
            if (refuseIfBusy())
                return 0;
            if (prjFileName == null || !File.Exists(prjFileName))
            {
                showLoadError("Project file not found: " + prjFileName);
                return 0;
            }
            if (mcpConvertOptions != null && !mcpApplyChannelOptions(mcpConvertOptions, classificationMask))
                return 0;
            ulong channels = 0;
            foreach (string name in channelSelection.getChannelNames())
                channels |= 1ul << selectionChannels[name];
            string trajectory = channelSelection.textBoxTrajectory.Text;
            if (trajectory.Length > 0)
                fixed (char* folder = trajectory)
                    Module1.pcvSetTrajectoryOverideFolder(folder);
            else
                Module1.pcvClearTrajectoryOverideFolder();
            bool shadow = channelSelection.checkBoxShadow.Checked;
            Module1.pcvSetShadowBlockSize(shadow ? (uint)channelSelection.numericUpDownMpointsPerBlock.Value : 0);
            bool reconvert = taskId == ActiveProcessingTaskId.reconvertProject;
            ClassificationMask256* mask = classificationMask.cMask256;
            projectFileName = prjFileName;
            startEngineTask(taskId, "Loading " + Path.GetFileName(prjFileName), () =>
            {
                fixed (char* prj = prjFileName)
                    Module1.pcvConvertTerraScanProject(prj, channels, mask, initialChannel, reconvert, shadow);
            });
            return 1;
        }

        /// <summary>Writes a .prj that lists the point cloud files; returns the error, or null.</summary>
        private string createProjectFromFiles(string[] files, string prjFileName)
        {
            var lines = new List<string>();
            foreach (string file in files)
                lines.Add("Block=" + Path.GetFullPath(file));
            try
            {
                File.WriteAllLines(prjFileName, lines.ToArray());
            }
            catch (Exception x)
            {
                return "The project file could not be written: " + x.Message;
            }
            return null;
        }

        /// <summary>
        /// Prepares the conversion of a 3D Tiles tileset to a .ply beside the new project, from which
        /// the project is made once it has ended.
        /// </summary>
        private string createTilesProject(string jsonFile, string prjFileName)
        {
            tilesJsonFile = jsonFile;
            tilesProjectFile = prjFileName;
            tilesPlyFile = Path.ChangeExtension(prjFileName, ".ply");
            tilesConvertResult = -1;
            return null;
        }

        private void tilesConvertThreadRoutine()
        {
            fixed (char* json = tilesJsonFile)
            fixed (char* ply = tilesPlyFile)
                tilesConvertResult = Module1.gs_convert_ex(json, ply, null);
        }

        /// <summary>Reports the result of the 3D Tiles conversion, then loads the project of its .ply.</summary>
        private void tilesConvertTimer_Tick(object sender, EventArgs e)
        {
            if (tilesConvertThread.IsAlive)
                return;
            tilesConvertTimer.Stop();
            tilesConvertTimer.Dispose();
            hideProgress();
            activeProcessingTaskId = ActiveProcessingTaskId.none;
            string error = null;
            if (tilesConvertResult != 0)
                error = "The 3D Tiles conversion of " + tilesJsonFile + " failed: " + new string(Module1.gs_error_string(tilesConvertResult));
            else
            {
                ("3D Tiles converted to " + tilesPlyFile).Log();
                error = createProjectFromFiles(new[] { tilesPlyFile }, tilesProjectFile);
            }
            if (error != null)
                showLoadError(error);
            else
                ConvertTerraScanProjectStart(tilesProjectFile, ImageryMapType.RGB, ActiveProcessingTaskId.mcpConvert);
            mcpConvertOptions = null;
            if (activeProcessingTaskId == ActiveProcessingTaskId.none)
                mcpQuietErrors = false;
        }

        /// <summary>Attaches (or replaces) the point class file of the loaded project.</summary>
        private void attachPtcFile(string ptcFileName)
        {
            try
            {
                InitClassificationMaskDialogs(classificationMask.cMask256, null, projectFileName, ptcFileName);
                renderPCV(true, false, true, true, true);
            }
            catch (IOException x)
            {
                showLoadError("The point class file could not be read: " + x.Message);
            }
            mcpQuietErrors = false;
        }

        /// <summary>Create project from LAS files: the files, the new .prj, then the load as Open project loads.</summary>
        private void toolStripMenuItemCreateProjectFromLAS_Click(object sender, EventArgs e)
        {
            OpenFileDialog files = new OpenFileDialog();
            files.Filter = "LAS files (*.las)|*.las";
            files.Multiselect = true;
            string prjFileName = askNewProjectFile(files);
            if (prjFileName == null)
                return;
            string error = createProjectFromFiles(files.FileNames, prjFileName);
            if (error != null)
                showLoadError(error);
            else if (channelSelection.ShowDialog(this) == DialogResult.OK)
                ConvertTerraScanProjectStart(prjFileName, ImageryMapType.RGB, ActiveProcessingTaskId.convertProject);
        }

        /// <summary>Create project from 3D Tiles: the tileset, the new .prj, then the conversion in the background.</summary>
        private void toolStripMenuItem3dTiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog tileset = new OpenFileDialog();
            tileset.Filter = "3D Tiles tilesets (*.json)|*.json";
            string prjFileName = askNewProjectFile(tileset);
            if (prjFileName != null && !refuseIfBusy())
            {
                createTilesProject(tileset.FileName, prjFileName);
                startTilesConversion();
            }
        }

        // The input files from their dialog, then the new project file; null when either is cancelled.
        string askNewProjectFile(OpenFileDialog input)
        {
            if (input.ShowDialog(this) != DialogResult.OK)
                return null;
            SaveFileDialog prj = new SaveFileDialog();
            prj.Filter = "Project files (*.prj)|*.prj";
            prj.InitialDirectory = Path.GetDirectoryName(input.FileName);
            return prj.ShowDialog(this) == DialogResult.OK ? prj.FileName : null;
        }

        private void attachPTCfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Point class files (*.ptc)|*.ptc";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                attachPtcFile(dialog.FileName);
        }

        const string sessionFilter = "Session files (*.tss)|*.tss";

        /// <summary>
        /// Loads a session (.tss): its project with the session's class masks and point class file;
        /// the load ends with the session's views and image list.
        /// </summary>
        public void loadSession(string sessionFileName)
        {
            if (refuseIfBusy())
                return;
            if (sessionFileName == null || !File.Exists(sessionFileName))
            {
                showLoadError("Session file not found: " + sessionFileName);
                return;
            }
            char* prj = stackalloc char[1024], mission = stackalloc char[1024];
            char* imageList = stackalloc char[1024], ptc = stackalloc char[1024];
            SessionToolConfig toolConfig;
            ClassificationMask256 mask;
            bool read;
            fixed (char* session = sessionFileName)
            fixed (ProjectionImageData* view1 = &sessionView1, view2 = &sessionView2)
            fixed (ClassificationMask256* snap = &sessionSnapMask)
                read = Module1.pcvLoadSession(session, prj, mission, imageList, &toolConfig, view1, view2, &mask, snap, ptc);
            if (!read)
            {
                showLoadError(Module1.pcvGetError(prj) ? new string(prj) : "The session could not be read: " + sessionFileName);
                return;
            }
            missionFilename = new string(mission);
            imagelistFilename = new string(imageList);
            classificationMask.setMask(&mask);
            channelSelection.textBoxPTC.Text = new string(ptc);
            if (ConvertTerraScanProjectStart(new string(prj), ImageryMapType.RGB, ActiveProcessingTaskId.loadSession) == 1)
            {
                settings.defaultSessionFile = sessionFileName;
                settings.save();
            }
        }

        /// <summary>The end of a session's load: its views in the two panes, and its image list.</summary>
        void restoreSession()
        {
            PcvPanel selected = pcvPanelSelected;
            fixed (ProjectionImageData* view1 = &sessionView1, view2 = &sessionView2)
            {
                setSelectedPanel(pcvPanel);
                setViewSelected(view1);
                setSelectedPanel(pcvPanel2);
                setViewSelected(view2);
            }
            setSelectedPanel(selected);
            if (imagelistFilename.Length > 0)
                fixed (char* mission = missionFilename, imageList = imagelistFilename)
                    Module1.pcvAttachImageList(mission, imageList);
        }

        /// <summary>
        /// Saves the session: the engine writes the project, views and masks, with the image list
        /// and point class file given here. The session is the one that Load previous loads.
        /// </summary>
        public bool saveSession(string sessionFileName)
        {
            SessionToolConfig toolConfig;
            bool saved;
            fixed (char* session = sessionFileName, mission = missionFilename ?? "", imageList = imagelistFilename ?? "",
                   ptc = classificationMask.ptcFile ?? "")
                saved = Module1.pcvSaveSession(session, mission, imageList, &toolConfig, ptc);
            if (!saved)
            {
                // In quiet mode mcpSaveSession answers with this message itself.
                if (!mcpQuietErrors)
                    showLoadError("Saving the session failed: " + sessionFileName);
                return false;
            }
            settings.defaultSessionFile = sessionFileName;
            settings.save();
            validSession = true;
            return true;
        }

        /// <summary>
        /// Starts loading a session; the result is later reported by mcpGetLoadProgress. Called by
        /// McpServer, in a different thread.
        /// </summary>
        public string mcpLoadSession(string sessionFileName)
        {
            string error = Module1.FindBusyDialogMessage(this, activeProcessingTaskId);
            if (error != null)
                return error;
            mcpLastError = null;
            mcpQuietErrors = true;
            loadSession(sessionFileName);
            if (activeProcessingTaskId != ActiveProcessingTaskId.none)
                return null;
            mcpQuietErrors = false;
            return mcpLastError;
        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = sessionFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                loadSession(dialog.FileName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = sessionFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                saveSession(dialog.FileName);
        }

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
            // A point class file attached in the dialog renames the classes of the other dialogs
            // and gives the engine its colours.
            if (classificationMask.ptcFile != ptcFile)
            {
                channelSelection.setClassificationMask(classificationMask);
                setClassificationForGui();
                applyHighlightHue();
            }
            if (result != DialogResult.OK)
                return;
            Module1.pcvSetFlagsWithClassification(classificationMask.cMask256, classificationMask.cMask256, false);
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        private void classificationVisibilityUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel gives the lists back the checks that they had before.
            ClassificationMask256 visible, snappable;
            classificationWithGroups.getMasks(&visible, &snappable);
            if (classificationWithGroups.ShowDialog(this) != DialogResult.OK)
            {
                classificationWithGroups.setMasks(&visible, &snappable);
                return;
            }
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

        /// <summary>Checks the digitize or measurement item of the shape type in use.</summary>
        private void reflectDigitizing2Menu()
        {
            ShapeType type = afterDraw.type;
            singlePointToolStripMenuItem.Checked = type == ShapeType.singlePoint;
            chainToolStripMenuItem.Checked = type == ShapeType.chain;
            openPolygonToolStripMenuItem.Checked = type == ShapeType.openPolygon;
            filledPolygonToolStripMenuItem.Checked = type == ShapeType.filledPolygon;
            dToolStripMenuItem.Checked = type == ShapeType.length3D;
            xYToolStripMenuItem.Checked = type == ShapeType.lengthXY;
            zToolStripMenuItem.Checked = type == ShapeType.zDifference;
            surfaceToolStripMenuItem1.Checked = type == ShapeType.surfaceArea;
            xYProjectedToolStripMenuItem.Checked = type == ShapeType.xyProjectedArea;
            angleToolStripMenuItem.Checked = type == ShapeType.angle;
        }

        /// <summary>
        /// Gives shape the colour, weight and style of its feature code from the engine's feature
        /// table. A new shape without a code takes the feature selected in the engine's feature
        /// dialog. false when the engine has no such feature.
        /// </summary>
        private bool getFeatureAttributes(AfterDraw shape, bool isNew)
        {
            FeatureRecord576 feature;
            // A code that the engine does not know yet is added with the shape's attributes.
            DrawRecord264 given;
            given.color = shape.color;
            given.weight = shape.weight;
            given.style = shape.style;
            DrawRecord264* draw = &given;
            int index;
            if (isNew && string.IsNullOrEmpty(shape.featureCode))
            {
                Module1.pcvOpenFeatureDlg();
                if (Module1.pcvGetSelectedFeature(&feature, &draw) < 0)
                    return false;
                shape.featureCode = new string(feature.code);
            }
            else
            {
                fixed (char* code = shape.featureCode)
                    if (!Module1.pcvGetFeature(&feature, &draw, &index, code))
                        return false;
            }
            shape.color = draw->color;
            shape.weight = draw->weight;
            shape.style = draw->style;
            shape.applyColor();
            return true;
        }

        /// <summary>
        /// Ends the shape being digitized: it goes into the layer of its feature code, and an
        /// empty shape of the same type and code takes its place.
        /// </summary>
        private void saveRecordedPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (afterDraw.digiPoints.Length == 0)
                return;
            if (!getFeatureAttributes(afterDraw, true))
            {
                MessageBox.Show("The shape has no feature code.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            AfterDraw shape = afterDraw;
            startShapeModify();
            afterDraw = new AfterDraw(shape);
            endShapeModify();
            addReferenceLayer(new AfterDraw[] { shape });
        }

        /// <summary>Back to navigation, without a reference element.</summary>
        private void resetActiveOperationMode()
        {
            activeOperationMode = ActiveOperationMode.Navigate;
            subOperationMode = SubOperationMode.None;
            afterDraw.refElement = null;
        }

        /// <summary>Imports the shape file that the user picks, see mcpImportShapes.</summary>
        private void importShapesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = settings.defaultShapeFileDir;
            if (dialog.ShowDialog() == DialogResult.OK)
                showShapeFileError(mcpImportShapes(dialog.FileName));
        }

        /// <summary>Exports all shapes into the file that the user names, see mcpExportShapes.</summary>
        private void exportAllShapesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = settings.defaultShapeFileDir;
            if (dialog.ShowDialog() == DialogResult.OK)
                showShapeFileError(mcpExportShapes(dialog.FileName, null, true));
        }

        private void showShapeFileError(string error)
        {
            if (error != null)
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        // The point under the cursor, as the engine found it last, and the cursor's elevation above
        // it (the centered cursor's, and a dragged vertex's); the vertex of the active shape under
        // the cursor (-1 for none); the centre of the rotations of a drag, taken when the button
        // went down; the shape whose vertices before its last change undoAfterDraw holds, and
        // whether Undo gave them back, so that Redo may take them again.
        SnapMouse snap = new SnapMouse { radius = 8 };
        double cursorLift;
        int cursorVertex = -1;
        Point3Dd rotationCentre;
        AfterDraw undoOf;
        bool redoPossible;

        // Whether the last key went to an action, or was a plain key over a pane: under Mono its
        // character would still reach the menu bar as a mnemonic, even without Alt.
        bool keyTaken;

        protected override bool ProcessDialogChar(char charCode)
        {
            return keyTaken || base.ProcessDialogChar(charCode);
        }

        /// <summary>
        /// A key runs the action that the controls bind it to: what its menu item, the camera or
        /// the active shape do. A key without a binding does nothing, and what is typed into a
        /// text box stays there.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            keyTaken = false;
            if (ActiveControl is TextBoxBase)
                return;
            shiftPressed = e.Shift;
            ctrlPressed = e.Control;
            ControlAction action = controls.key(e.KeyCode, e.Shift, e.Control, e.Alt);
            e.Handled = action != ControlAction.None;
            keyTaken = !e.Alt && (e.Handled || pcvPanelActive.ClientRectangle.Contains(pcvPanelActive.PointToClient(MousePosition)));
            int count = afterDraw.digiPoints.Length;
            switch (action)
            {
                case ControlAction.CreateMode:
                case ControlAction.ModifyMode:
                    activeOperationMode = action == ControlAction.CreateMode ? ActiveOperationMode.create : ActiveOperationMode.modify;
                    createElementsToolStripMenuItem.Checked = action == ControlAction.CreateMode;
                    modifyElementsToolStripMenuItem.Checked = action == ControlAction.ModifyMode;
                    break;
                case ControlAction.ToggleCenteredMode:
                    if (StaticMode)
                        centeredMouseModeToolStripMenuItem_Click(sender, e);
                    else
                        centeredSMouseModeToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.Escape:
                case ControlAction.EscapeAll:
                    escape(action == ControlAction.EscapeAll);
                    break;
                case ControlAction.ClickAtCursor:
                    var click = new MouseEventArgs(MouseButtons.Left, 1, cursorPixel().X, cursorPixel().Y, 0);
                    pcvPanel_MouseDown(pcvPanelActive, click);
                    pcvPanel_MouseUp(pcvPanelActive, click);
                    break;
                case ControlAction.SpaceAction:
                    if (activeProcessingTaskId == ActiveProcessingTaskId.playback || activeProcessingTaskId == ActiveProcessingTaskId.playbackSingle)
                    {
                        // The first Space pauses: timer2_Tick draws one more frame and waits; each
                        // Space after it plays one frame.
                        if (updateEnabled)
                            updateEnabled = false;
                        else
                            activeProcessingTaskId = ActiveProcessingTaskId.playback;
                    }
                    else if (Module1.pcvIsProjectLoaded())
                        checkMouseSnaps4Render();
                    break;
                case ControlAction.DeleteVertex:
                    int vertex = cursorVertex;
                    if (vertex >= 0 && vertex < count)
                        editShape(points => points.RemoveAt(vertex));
                    break;
                case ControlAction.DeleteShape:
                    editShape(points => points.Clear());
                    break;
                case ControlAction.Undo:
                    if (activeOperationMode == ActiveOperationMode.group)
                        resetCurrentSplitToolStripMenuItem_Click(sender, e);
                    else if (!redoPossible)
                        swapUndo();
                    break;
                case ControlAction.Redo:
                    if (redoPossible)
                        swapUndo();
                    break;
                case ControlAction.HomeAction:
                case ControlAction.PageUpAction:
                case ControlAction.PageDownAction:
                    // The modify mode's vertex walk; else PageUp and PageDown are a wheel step.
                    int step = action == ControlAction.HomeAction ? 0 : action == ControlAction.PageUpAction ? 1 : -1;
                    if (activeOperationMode == ActiveOperationMode.modify && count > 0)
                        pointAtVertex(cursorVertex < 0 ? 0 : (cursorVertex + step + count) % count);
                    else if (step != 0)
                    {
                        forcedWheelAction = ControlAction.WheelMove;
                        pcvPanel_MouseWheel(pcvPanelActive, new MouseEventArgs(MouseButtons.None, 0, mouseLocation.X, mouseLocation.Y, step * 120));
                        forcedWheelAction = ControlAction.None;
                    }
                    break;
                case ControlAction.AreaXY:
                    xYProjectedToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.SinglePointMode:
                    singlePointToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.LineStringType:
                    chainToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.AngleOrGroupCursor:
                    angleToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.HorizontalView:
                    pcvPanelActive.camera.setViewForward();
                    renderPCV(true, false, true, true, true);
                    break;
                case ControlAction.HiresSnapshot:
                    createAHiresSnapshotiToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.MergeGroups:
                    mergeSelectedGroupsToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.LengthXY:
                    xYToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.Length3D:
                    dToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.AutomaticMovement:
                    automaticMovementToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.OpenPolygon:
                    openPolygonToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.FilledPolygon:
                    filledPolygonToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.NoTexture:
                    noTextureToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.RecordFrames:
                    recordViewToolStripMenuItem.Checked = !recordViewToolStripMenuItem.Checked;
                    break;
                case ControlAction.ReverseShape:
                    // The linear offset tool's reference line, before the first vertex.
                    if (subOperationMode == SubOperationMode.offset && count == 0 && afterDraw.refElement != null)
                        Array.Reverse(afterDraw.refElement.digiPoints);
                    else
                        editShape(points => points.Reverse());
                    break;
                case ControlAction.Snapshot:
                    takeASnapshotToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.TopView:
                case ControlAction.TopViewNorth:
                case ControlAction.BottomView:
                    setViewOnTopWith(action != ControlAction.TopView, action == ControlAction.BottomView);
                    break;
                case ControlAction.TrimGroup:
                    if (activeOperationMode == ActiveOperationMode.group)
                        splitCurrentGroupByClippingToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.HeightDifference:
                    zToolStripMenuItem_Click(sender, e);
                    break;
                case ControlAction.LinearOffset:
                    subOperationMode = SubOperationMode.offset;
                    afterDraw.refElement = null;
                    break;
            }
            if (e.Handled)
                renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
        }

        /// <summary>
        /// Esc takes one thing away at a time: a playback, then from the selected view its front
        /// clip, its rear clip, then the view lock or synchronization, then the second view.
        /// Shift+Esc (all) takes them all away, from both views.
        /// </summary>
        private void escape(bool all)
        {
            bool done = false;
            if (activeProcessingTaskId == ActiveProcessingTaskId.playback || activeProcessingTaskId == ActiveProcessingTaskId.playbackSingle)
            {
                activeProcessingTaskId = ActiveProcessingTaskId.none;
                updateEnabled = true;
                timer2.Stop();
                done = !all;
            }
            foreach (PcvPanel panel in all ? new[] { pcvPanel, pcvPanel2 } : new[] { pcvPanelSelected })
            {
                ProjectionImageData* view = getView(panel);
                if (!done && Module1.pcvIsFixedFrontClipSet(view))
                {
                    Module1.pcvClearFixedFrontClip(view);
                    done = !all;
                }
                if (!done && Module1.pcvIsFixedRearClipSet(view))
                {
                    Module1.pcvClearFixedRearClip(view);
                    done = !all;
                }
                Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            }
            if (!done && (lockViewUpdate || extSynchAttach))
            {
                lockViewUpdate = extSynchAttach = false;
                NetworkUI_UpdateForm();
                done = !all;
            }
            if (!done && pcvPanel2.Visible)
                kViewToolStripMenuItem_Click(this, EventArgs.Empty);
            renderAllViews();
        }

        /// <summary>
        /// A button goes down on a view: the view becomes the selected one, the point under the
        /// cursor is found, and the press (the double click, on the second click) runs the action
        /// that the controls bind it to in the mouse mode. The drags follow in MouseMove.
        /// </summary>
        private void pcvPanel_MouseDown(object sender, MouseEventArgs e)
        {
            PcvPanel panel = (PcvPanel)sender;
            setButton(e.Button, true);
            mouseLocation = mousePrevious = e.Location;
            if (!Module1.pcvIsProjectLoaded())
                return;
            // The wheel goes to the view with the focus.
            panel.Focus();
            if (panel != pcvPanelSelected)
                setSelectedPanel(panel);
            checkMouseSnaps4Render();
            rotationCentre = centeredVMouseModeToolStripMenuItem.Checked ? findPoint(centre(panel), false).point : snap.point;
            ControlMode mode = controlMode();
            // In the stealth mode the mouse, too, is at the centered cursor on a vertex.
            Point centred = centre(panel);
            bool onVertex = afterDraw.isCursorOnList && (mode != ControlMode.Static
                || Math.Abs(e.X - centred.X) <= snap.radius && Math.Abs(e.Y - centred.Y) <= snap.radius);
            pressAction = e.Clicks == 2 ? controls.doubleClick(mode, e.Button, shiftPressed, ctrlPressed, altHeld())
                : controls.press(mode, e.Button, shiftPressed, ctrlPressed, altHeld(), onVertex, false);
            switch (pressAction)
            {
                case ControlAction.DataPoint:
                    ProjectionImageData* view = getView();
                    addVertex(snap.point, mode == ControlMode.Standard ? segmentAt(afterDraw, view, e.Location, snap.radius) : -1);
                    Module1.delete(view, (ulong)sizeof(ProjectionImageData));
                    break;
                case ControlAction.DataPointAutoInc:
                    // The cursor moves on by the segment just made.
                    addVertex(snap.point, -1);
                    Point3Dm[] points = afterDraw.digiPoints;
                    int n = points.Length;
                    if (n < 2)
                        break;
                    Point3Dd c = panel.camera.camPos;
                    panel.camera.camPos = new Point3Dd(c.x + points[n - 1].x - points[n - 2].x, c.y + points[n - 1].y - points[n - 2].y, c.z + points[n - 1].z - points[n - 2].z);
                    checkMouseSnaps4Render();
                    renderPCV(true, false, true, true, true);
                    break;
                case ControlAction.DragVertex:
                    editShape(all => { });
                    if (mode == ControlMode.Standard)
                        cursorLift = 0;
                    afterDraw.isDragging = true;
                    afterDraw.draggedPointIndex = cursorVertex;
                    dragVertexButton = e.Button;
                    break;
                case ControlAction.VertexSnap:
                    vertexSnap(e.Location);
                    break;
                case ControlAction.MiddleClick:
                    // The depth that Stop snapping keeps comes from the points under the mouse.
                    if (activeOperationMode == ActiveOperationMode.modify)
                        snap = findPoint(e.Location, false);
                    break;
                case ControlAction.DropCursor:
                    cursorLift = 0;
                    if (mode == ControlMode.Static)
                        snap = findPoint(e.Location, false);
                    else
                    {
                        ProjectionImageData* below = getView();
                        fixed (SnapMouse* s = &snap)
                            Module1.pcvFindPointBelow(below, s);
                        Module1.delete(below, (ulong)sizeof(ProjectionImageData));
                    }
                    break;
                case ControlAction.PopupMenu:
                    cursorMenuOpen = true;
                    contextMenuStrip1.Show(panel, e.Location);
                    break;
                case ControlAction.SelectShape:
                    selectShapeAt(e.Location);
                    break;
                case ControlAction.SaveShape:
                    saveRecordedPointsToolStripMenuItem_Click(sender, e);
                    break;
            }
            renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
        }

        /// <summary>
        /// A button comes up: the drag of a vertex ends where it is (stealthMouseCompanionButtonRelease),
        /// and the cursor marks what the press changed.
        /// </summary>
        private void pcvPanel_MouseUp(object sender, MouseEventArgs e)
        {
            setButton(e.Button, false);
            pressAction = ControlAction.None;
            stealthMouseCompanionButtonRelease(e);
            if (Module1.pcvIsProjectLoaded())
                checkMouseSnaps4Render();
            renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
        }

        void setButton(MouseButtons button, bool down)
        {
            if (button == MouseButtons.Left)
                leftButtonPressed = down;
            else if (button == MouseButtons.Middle)
                middleButtonPressed = down;
            else if (button == MouseButtons.Right)
                rightButtonPressed = down;
        }

        /// <summary>
        /// The mouse moves over a view, which becomes the active one: with buttons held, the drag
        /// that the controls bind them to in the mouse mode moves the camera (in the locked mode,
        /// any move takes the centered cursor along); then the point under the cursor is found
        /// again, and a dragged vertex follows it.
        /// </summary>
        private void pcvPanel_MouseMove(object sender, MouseEventArgs e)
        {
            PcvPanel panel = (PcvPanel)sender;
            mouseStopped.Restart();
            int dx = e.X - mousePrevious.X, dy = e.Y - mousePrevious.Y;
            mouseLocation = mousePrevious = e.Location;
            if (!Module1.pcvIsProjectLoaded() || preventMouseMove)
                return;
            if (panel != pcvPanelActive)
            {
                setActivePanel(panel);
                Module1.pcvSetActiveViewId(activeViewId);
            }
            ControlMode mode = controlMode();
            // In the standard mode a dragged vertex moves alone; the centered modes drag it with the view.
            ControlAction action = e.Button == MouseButtons.None || (mode == ControlMode.Standard && afterDraw.isDragging) ? ControlAction.None
                : controls.drag(mode, e.Button, shiftPressed, ctrlPressed, altHeld());
            bool moved = (dx != 0 || dy != 0) && moveView(action, dx, dy);
            checkMouseSnaps4Render();
            if (moved)
                renderPCV(true, false, true, true, true);
            else
                renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
        }

        // Moves the active camera by a drag of dx, dy pixels; false when the drag moves nothing.
        bool moveView(ControlAction action, int dx, int dy)
        {
            PcvPanel panel = pcvPanelActive;
            ControlMode mode = controlMode();
            // Without a drag, only the locked mode's centered cursor goes where the mouse goes.
            if (action == ControlAction.None && mode != ControlMode.Locked)
                return false;
            double metres = metresPerPixel(), angle = Math.PI / Math.Max(1, panel.ClientSize.Height);
            double[] up = { 0, 0, 1 };
            if (mode == ControlMode.Locked && controlHeld(ControlAction.HoldFineMovement))
            {
                metres *= 0.1;
                angle *= 0.1;
            }
            switch (action)
            {
                case ControlAction.Pan:
                case ControlAction.PanDropped:
                    panel.camera.pan(-dx * metres, dy * metres, mode == ControlMode.Static);
                    break;
                case ControlAction.PanInverted:
                    panel.camera.pan(dx * metres, -dy * metres, true);
                    break;
                case ControlAction.None:
                    panel.camera.pan(dx * metres, -dy * metres, false);
                    break;
                case ControlAction.Turn:
                case ControlAction.RotateAroundPoint:
                case ControlAction.RotateAroundCursor:
                    // A perspective camera turns where it stands.
                    Point3Dd centre = action == ControlAction.Turn && panel.view.fieldOfView > 0 ? panel.camera.camPos : rotationCentre;
                    panel.camera.rotate(centre, up, -dx * angle);
                    panel.camera.rotate(centre, axis(0), -dy * angle);
                    break;
                case ControlAction.RotateZ:
                case ControlAction.RotateAroundCursorZ:
                    panel.camera.rotate(rotationCentre, up, -dx * angle);
                    break;
                case ControlAction.Roll:
                    // A locked horizon keeps the camera's right axis level: the other moves turn
                    // it only about the vertical or about itself, and the view does not roll.
                    if (lockHorizon)
                        return false;
                    panel.camera.rotate(rotationCentre, axis(6), dx * angle);
                    break;
                case ControlAction.DragZoom:
                    approach(-dy * 0.01);
                    break;
                default:
                    return false;
            }
            return true;
        }

        // An axis of the active camera: 0 right, 3 up, 6 the viewing direction.
        double[] axis(int row)
        {
            double[] r = pcvPanelActive.camera.rotMatrix;
            return new double[] { r[row], r[row + 1], r[row + 2] };
        }

        // The metres of a pixel of the active view at the point under the cursor.
        double metresPerPixel()
        {
            ProjectionImageData* view = getView();
            Point3Dd p = snap.point;
            int x, y, xRight;
            float depth, scale;
            Module1.pcvCalculateProjection(&x, &y, &xRight, &depth, &scale, &p, view);
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            return scale > 0 ? 1 / scale : 0;
        }

        // The active camera goes the part of the way to the point under the cursor (back, for a
        // negative part); a parallel view zooms as much instead.
        void approach(double part)
        {
            PcvPanel panel = pcvPanelActive;
            part = Math.Min(part, 0.9);
            Point3Dd c = panel.camera.camPos, p = snap.point;
            if (panel.view.fieldOfView > 0)
                panel.camera.camPos = new Point3Dd(c.x + (p.x - c.x) * part, c.y + (p.y - c.y) * part, c.z + (p.z - c.z) * part);
            else
                panel.view.zoom /= 1 - part;
        }

        /// <summary>
        /// The wheel runs the action that the controls bind it to in the mouse mode: a move towards
        /// the point under the cursor (a zoom, in a parallel view) in normal, big or small steps,
        /// or back; the speed of the automatic movement, while it runs; the cursor's size; the
        /// elevation of a dragged vertex or of the centered cursor, by Delta Z (in centimetres).
        /// </summary>
        private void pcvPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!Module1.pcvIsProjectLoaded())
                return;
            double steps = e.Delta / 120.0;
            ControlAction action = forcedWheelAction != ControlAction.None ? forcedWheelAction
                : controls.wheel(controlMode(), shiftPressed, ctrlPressed, altHeld(), afterDraw.isDragging);
            bool moved = false;
            switch (action)
            {
                case ControlAction.WheelMove:
                case ControlAction.WheelMoveBig:
                case ControlAction.WheelMoveSmall:
                case ControlAction.WheelMoveReversed:
                    if (action == ControlAction.WheelMoveReversed)
                        steps = -steps;
                    if (automaticMovementToolStripMenuItem.Checked)
                        speedScaler += (float)(steps * 0.25);
                    else
                    {
                        approach(steps * (action == ControlAction.WheelMoveBig ? 0.5 : action == ControlAction.WheelMoveSmall ? 0.05 : 0.2));
                        moved = true;
                    }
                    break;
                case ControlAction.CursorSize:
                    snap.radius = Math.Max(1, snap.radius + (int)steps);
                    break;
                case ControlAction.DragElevation:
                case ControlAction.CursorElevation:
                    cursorLift += steps * trackBarDeltaZ.Value / 100;
                    break;
                case ControlAction.DragElevationFine:
                case ControlAction.CursorElevationFine:
                    cursorLift += steps * trackBarDeltaZ.Value / 1000;
                    break;
            }
            checkMouseSnaps4Render();
            if (moved)
                renderPCV(true, false, true, true, true);
            else
                renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
        }

        /// <summary>
        /// Moves the mouse to (x, y) over a view (1 or 2, else the selected one), as the user does,
        /// with the buttons that are held. result gets the view, the pixel, the point under the
        /// cursor and whether it is one of the project's points, and the vertex of the active
        /// shape there (-1 for none).
        /// </summary>
        public string mcpMouseMove(int panelIndex, int x, int y, Dictionary<string, object> result)
        {
            if (!Module1.pcvIsProjectLoaded())
                return "No project is loaded";
            PcvPanel panel = mcpPanel(panelIndex);
            Size size = panel.ClientSize;
            if (!panel.Visible || x < 0 || y < 0 || x >= size.Width || y >= size.Height)
                return "(" + x + ", " + y + ") is not in the view, of " + size.Width + " x " + size.Height + (panel.Visible ? " pixels" : " pixels and hidden");
            MouseButtons held = (leftButtonPressed ? MouseButtons.Left : 0) | (middleButtonPressed ? MouseButtons.Middle : 0)
                | (rightButtonPressed ? MouseButtons.Right : 0);
            pcvPanel_MouseMove(panel, new MouseEventArgs(held, 0, x, y, 0));
            result["panel"] = panel == pcvPanel2 ? 2 : 1;
            result["x"] = x;
            result["y"] = y;
            result["point"] = new[] { snap.point.x, snap.point.y, snap.point.z };
            result["found"] = snap.found != 0;
            result["vertex"] = cursorVertex;
            return null;
        }

        /// <summary>
        /// Finds the point under the cursor for the frames to come: under the mouse in the
        /// standard mode, at the view's centre in the centered modes (lifted by the cursor's
        /// elevation), at the depth of the last one while Stop snapping is held. Marks the vertex
        /// of the active shape under the cursor; a dragged vertex goes to the point. The status
        /// bar shows where it is.
        /// </summary>
        private void checkMouseSnaps4Render()
        {
            Point at = cursorPixel();
            snap = findPoint(at, controlHeld(ControlAction.HoldStopSnapping));
            if (controlMode() != ControlMode.Standard || afterDraw.isDragging)
                snap.point.z += cursorLift;
            ProjectionImageData* view = getView();
            double distance = snap.radius;
            cursorVertex = nearest(afterDraw, view, at, ref distance);
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            afterDraw.isCursorOnList = cursorVertex >= 0;
            int dragged = afterDraw.draggedPointIndex;
            if (afterDraw.isDragging && dragged >= 0 && dragged < afterDraw.digiPoints.Length)
            {
                Point3Dm p = afterDraw.digiPoints[dragged].clone();
                p.x = snap.point.x;
                p.y = snap.point.y;
                p.z = snap.point.z;
                afterDraw.digiPoints[dragged] = p;
            }
            pointCoordinatesLabel.Text = string.Format("{0:0.000} {1:0.000} {2:0.000}{3}", snap.point.x, snap.point.y, snap.point.z, snap.found != 0 ? "" : " (no point)");
        }

        // Where the cursor is: under the mouse in the standard mode, at the view's centre in the centered ones.
        Point cursorPixel()
        {
            return controlMode() == ControlMode.Standard ? mouseLocation : centre(pcvPanelActive);
        }

        static Point centre(PcvPanel panel)
        {
            return new Point(panel.ClientSize.Width / 2, panel.ClientSize.Height / 2);
        }

        // The engine's point within the cursor's radius of the pixel of the active view; without
        // one, the pixel's point at the engine's estimate of the scene's depth, or keeping the
        // depth, at the depth of the last one.
        SnapMouse findPoint(Point at, bool keepDepth)
        {
            SnapMouse found = snap;
            found.x = at.X;
            found.y = at.Y;
            ProjectionImageData* view = getView();
            if (keepDepth || !Module1.pcvFindPoint(view, &found))
            {
                found.found = 0;
                if (!keepDepth)
                    found.depth = Module1.pcvGetDepthEstimation(view);
                var pixel = new Point3Df { x = at.X + 0.5f, y = at.Y + 0.5f, z = (float)found.depth };
                Point3Df point;
                if (Module1.pcvCalculateInverseProjection(&pixel, &point, view) != 0)
                    found.point = new Point3Dd(point.x, point.y, point.z);
            }
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            return found;
        }

        // The vertex of the shape nearest to the pixel, nearer than the distance, which it
        // shortens; -1 when there is none.
        static int nearest(AfterDraw shape, ProjectionImageData* view, Point at, ref double distance)
        {
            int found = -1;
            for (int i = 0; i < shape.digiPoints.Length; i++)
            {
                Point3Dm p = shape.digiPoints[i];
                PointF pixel;
                if (!AfterDraw.project(p.x, p.y, p.z, view, out pixel))
                    continue;
                double d = Math.Sqrt((pixel.X - at.X) * (pixel.X - at.X) + (pixel.Y - at.Y) * (pixel.Y - at.Y));
                if (d <= distance)
                {
                    distance = d;
                    found = i;
                }
            }
            return found;
        }

        // The segment of the shape that passes within the distance of the pixel, as the index of
        // its second vertex; -1 when there is none.
        static int segmentAt(AfterDraw shape, ProjectionImageData* view, Point at, double distance)
        {
            PointF a, b;
            for (int i = 1; i < shape.digiPoints.Length; i++)
            {
                Point3Dm p = shape.digiPoints[i - 1], q = shape.digiPoints[i];
                if (!AfterDraw.project(p.x, p.y, p.z, view, out a) || !AfterDraw.project(q.x, q.y, q.z, view, out b))
                    continue;
                double dx = b.X - a.X, dy = b.Y - a.Y, length2 = dx * dx + dy * dy;
                double t = length2 > 0 ? Math.Max(0, Math.Min(1, ((at.X - a.X) * dx + (at.Y - a.Y) * dy) / length2)) : 0;
                double ox = a.X + t * dx - at.X, oy = a.Y + t * dy - at.Y;
                if (ox * ox + oy * oy <= distance * distance)
                    return i;
            }
            return -1;
        }

        // A vertex at the point goes into the active shape at the index, or after the last one.
        void addVertex(Point3Dd p, int index)
        {
            editShape(points => points.Insert(index < 0 ? points.Count : index, new Point3Dm { x = p.x, y = p.y, z = p.z }));
        }

        // Changes the vertices of the active shape with the render threads halted; Undo gets the
        // vertices from before.
        void editShape(Action<List<Point3Dm>> change)
        {
            var points = new List<Point3Dm>(afterDraw.digiPoints);
            change(points);
            startShapeModify();
            undoAfterDraw = new AfterDraw(afterDraw) { digiPoints = afterDraw.digiPoints };
            undoOf = afterDraw;
            redoPossible = false;
            afterDraw.digiPoints = points.ToArray();
            endShapeModify();
        }

        // Undo and Redo: the active shape and the one kept before its last change trade vertices.
        void swapUndo()
        {
            if (undoAfterDraw == null || undoOf != afterDraw)
                return;
            startShapeModify();
            Point3Dm[] points = afterDraw.digiPoints;
            afterDraw.digiPoints = undoAfterDraw.digiPoints;
            undoAfterDraw.digiPoints = points;
            redoPossible = !redoPossible;
            endShapeModify();
        }

        // The mouse goes onto the vertex of the active shape, which the cursor then marks.
        void pointAtVertex(int i)
        {
            Point3Dm p = afterDraw.digiPoints[i];
            ProjectionImageData* view = getView();
            PointF pixel;
            bool seen = AfterDraw.project(p.x, p.y, p.z, view, out pixel);
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            if (!seen)
                return;
            mouseLocation = mousePrevious = Point.Truncate(pixel);
            Cursor.Position = pcvPanelActive.PointToScreen(mouseLocation);
            checkMouseSnaps4Render();
        }

        /// <summary>
        /// Snaps the cursor to the vertex of the active shape or a saved one that is nearest to the
        /// mouse, and adds a vertex there; holding Vertex snap xy keeps the cursor's elevation.
        /// </summary>
        void vertexSnap(Point at)
        {
            ProjectionImageData* view = getView();
            double distance = double.MaxValue;
            Point3Dm found = null;
            foreach (AfterDraw[] layer in refDraw)
                foreach (AfterDraw shape in layer)
                {
                    int i = shape == null ? -1 : nearest(shape, view, at, ref distance);
                    if (i >= 0)
                        found = shape.digiPoints[i];
                }
            int own = nearest(afterDraw, view, at, ref distance);
            if (own >= 0)
                found = afterDraw.digiPoints[own];
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            if (found == null)
                return;
            snap.point = new Point3Dd(found.x, found.y, controlHeld(ControlAction.HoldVertexSnapXY) ? snap.point.z : found.z);
            addVertex(snap.point, -1);
        }

        /// <summary>
        /// The saved shape under the mouse becomes the reference line of the linear offset tool
        /// or, outside it, leaves its layer and is the active shape again; the shape digitized so
        /// far is saved first.
        /// </summary>
        void selectShapeAt(Point at)
        {
            ProjectionImageData* view = getView();
            int layerIndex = -1, shapeIndex = -1;
            double distance = snap.radius;
            for (int f = 0; f < refDraw.Length; f++)
                for (int s = 0; s < refDraw[f].Length; s++)
                {
                    AfterDraw shape = refDraw[f][s];
                    if (shape != null && (nearest(shape, view, at, ref distance) >= 0 || segmentAt(shape, view, at, distance) >= 0))
                    {
                        layerIndex = f;
                        shapeIndex = s;
                    }
                }
            Module1.delete(view, (ulong)sizeof(ProjectionImageData));
            if (layerIndex < 0)
                return;
            AfterDraw selected = refDraw[layerIndex][shapeIndex];
            if (subOperationMode == SubOperationMode.offset)
            {
                afterDraw.refElement = selected;
                return;
            }
            var rest = new List<AfterDraw>(refDraw[layerIndex]);
            rest.RemoveAt(shapeIndex);
            refDraw[layerIndex] = rest.ToArray();
            var parms = new ThreadOpenGLParams { extraDraw = refDraw[layerIndex], showFill = true, layerId = layerIndex };
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_INIT_LAYER, parms);
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_REDRAW, parms);
            saveRecordedPointsToolStripMenuItem_Click(this, EventArgs.Empty);
            startShapeModify();
            afterDraw = selected;
            endShapeModify();
            digitizeMode = afterDraw.getMode();
            reflectDigitizing2Menu();
        }

        /// <summary>
        /// Turns the active view to look straight down at the point under the cursor, from as far
        /// as the camera was: keeping the heading, with north up (Shift held), or from below,
        /// looking up (Shift and Ctrl held). false when the view already looked so; forced, it is
        /// rendered anyway.
        /// </summary>
        private bool setViewOnTop(object sender, bool force)
        {
            LockableCamera c = pcvPanelActive.camera;
            double[] before = (double[])c.rotMatrix.Clone();
            Point3Dd was = c.camPos, p = snap.point;
            double distance = Math.Sqrt((was.x - p.x) * (was.x - p.x) + (was.y - p.y) * (was.y - p.y) + (was.z - p.z) * (was.z - p.z));
            c.setViewTop();
            if (shiftPressed)
                c.look(new double[] { 0, 0, ctrlPressed ? 1 : -1 }, ctrlPressed ? axis(3) : new double[] { 0, 1, 0 });
            c.camPos = new Point3Dd(p.x - c.rotMatrix[6] * distance, p.y - c.rotMatrix[7] * distance, p.z - c.rotMatrix[8] * distance);
            bool changed = c.camPos.x != was.x || c.camPos.y != was.y || c.camPos.z != was.z;
            for (int i = 0; i < 9; i++)
                changed |= c.rotMatrix[i] != before[i];
            if (changed || force)
                renderPCV(true, false, true, true, true);
            return changed;
        }

        /// <summary>
        /// Derives the slope of the linear offset tool from the last digitized vertex and the
        /// reference line: its height above the nearest point of the line over its horizontal
        /// distance, in percent, and the side to which the ground rises.
        /// </summary>
        private void buttonDeriveCurb_Click(object sender, EventArgs e)
        {
            Point3Dm[] line = afterDraw.refElement?.digiPoints;
            int n = afterDraw.digiPoints.Length;
            if (line == null || line.Length < 2 || n == 0)
                return;
            Point3Dm p = afterDraw.digiPoints[n - 1];
            double distance = double.MaxValue, dz = 0, side = 0;
            for (int i = 1; i < line.Length; i++)
            {
                Point3Dm a = line[i - 1], b = line[i];
                double sx = b.x - a.x, sy = b.y - a.y, length2 = sx * sx + sy * sy;
                double t = length2 > 0 ? Math.Max(0, Math.Min(1, ((p.x - a.x) * sx + (p.y - a.y) * sy) / length2)) : 0;
                double qx = a.x + t * sx - p.x, qy = a.y + t * sy - p.y, d = Math.Sqrt(qx * qx + qy * qy);
                if (d < distance)
                {
                    distance = d;
                    dz = p.z - (a.z + t * (b.z - a.z));
                    side = sx * (p.y - a.y) - sy * (p.x - a.x);
                }
            }
            if (distance == 0)
                return;
            textBoxOffsetSlope.Text = Math.Round(Math.Abs(dz) / distance * 100, 1).ToString();
            // Left of the line and higher, or right of it and lower: the ground rises to the left.
            checkBoxUpwardsLeft.Checked = (side > 0) == (dz > 0);
        }

        /// <summary>
        /// The Cursor box: the form of the cursor, how shapes are drawn (wireframe, filled, filled
        /// with outline) and the width of their lines; both panes draw them again.
        /// </summary>
        private void comboBoxCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            AfterDraw.cursorType = comboBoxCursor.SelectedIndex;
            AfterDraw.fillMode = comboBoxShapes.SelectedIndex;
            AfterDraw.lineScale = comboBoxLines.SelectedIndex < 0 ? 1 : AfterDraw.lineScales[comboBoxLines.SelectedIndex];
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.drawExtra, pcvPanelActive.rp);
        }

        /// <summary>
        /// The locked centered mouse mode, on or off: the cursor stays at the view's centre and
        /// the mouse moves the view under it. The stealth mode ends.
        /// </summary>
        private void centeredMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lockedCenteredModeToolStripMenuItem.Checked = !lockedCenteredModeToolStripMenuItem.Checked;
            StaticMode = centeredSMouseModeToolStripMenuItem.Checked = false;
            if (Module1.pcvIsProjectLoaded())
                checkMouseSnaps4Render();
        }

        /// <summary>
        /// The stealth (static) mouse mode, on or off: the cursor stays at the view's centre, and
        /// the drags pan and turn the view under it. The locked mode ends.
        /// </summary>
        private void centeredSMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StaticMode = centeredSMouseModeToolStripMenuItem.Checked = !StaticMode;
            lockedCenteredModeToolStripMenuItem.Checked = false;
            if (Module1.pcvIsProjectLoaded())
                checkMouseSnaps4Render();
        }

        /// <summary>The view based center of rotation, on or off: the drags rotate around the point at the view's centre.</summary>
        private void centeredVMouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            centeredVMouseModeToolStripMenuItem.Checked = !centeredVMouseModeToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Starts or ends the automatic movement: while it runs, the frame loop (timer2_Tick) moves
        /// the active camera on at the speed of the movement slider over the edge of the engine's
        /// grid cells, and the wheel changes the speed. Detach ends it too.
        /// </summary>
        private void automaticMovementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            automaticMovementToolStripMenuItem.Checked = !automaticMovementToolStripMenuItem.Checked;
            if (!automaticMovementToolStripMenuItem.Checked)
                return;
            gridVolume = Module1.pcvGetVolume(0);
            speedScaler = 1;
        }

        /// <summary>
        /// Hands the engine the camera's corrections that the sliders give (each slider spans plus
        /// and minus the range that its combo box chooses), and shows the view with them.
        /// </summary>
        private void adjustCamera(int camId)
        {
            Point3Df attitude;
            glm.Vec3d principalPoint, leverArm;
            double range = getAdjustmentRange() / 100, rangePP = getAdjustmentRangePP() / 100, rangeLA = getAdjustmentRangeLA() / 100;
            attitude.x = (float)(trackBarHeading.Value * range);
            attitude.y = (float)(trackBarRoll.Value * range);
            attitude.z = (float)(trackBarPitch.Value * range);
            principalPoint.x = trackBarDx.Value * rangePP;
            principalPoint.y = trackBarDy.Value * rangePP;
            principalPoint.z = trackBarDz.Value * rangePP;
            leverArm.x = trackBarLeverX.Value * rangeLA;
            leverArm.y = trackBarLeverY.Value * rangeLA;
            leverArm.z = trackBarLeverZ.Value * rangeLA;
            Module1.pcvAdjustCameraCorrection((uint)camId, &attitude, &principalPoint, &leverArm);
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// Shows the camera's corrections from the engine on the sliders of the chosen ranges (a
        /// correction beyond the range puts its slider at the end) and the lever arm in metres.
        /// </summary>
        private void setActiveCamGUI(int camId)
        {
            Point3Df attitude = default;
            glm.Vec3d principalPoint = default, leverArm = default;
            Module1.pcvGetCameraCorrections(&attitude, &principalPoint, &leverArm, null, null, null, camId);
            double range = getAdjustmentRange() / 100, rangePP = getAdjustmentRangePP() / 100, rangeLA = getAdjustmentRangeLA() / 100;
            clampRange(trackBarHeading, (int)Math.Round(attitude.x / range));
            clampRange(trackBarRoll, (int)Math.Round(attitude.y / range));
            clampRange(trackBarPitch, (int)Math.Round(attitude.z / range));
            clampRange(trackBarDx, (int)Math.Round(principalPoint.x / rangePP));
            clampRange(trackBarDy, (int)Math.Round(principalPoint.y / rangePP));
            clampRange(trackBarDz, (int)Math.Round(principalPoint.z / rangePP));
            clampRange(trackBarLeverX, (int)Math.Round(leverArm.x / rangeLA));
            clampRange(trackBarLeverY, (int)Math.Round(leverArm.y / rangeLA));
            clampRange(trackBarLeverZ, (int)Math.Round(leverArm.z / rangeLA));
            labelLeverX.Text = "X: " + leverArm.x.ToString("F3");
            labelLeverY.Text = "Y: " + leverArm.y.ToString("F3");
            labelLeverZ.Text = "Z: " + leverArm.z.ToString("F3");
        }
    }
}
