/*
 * Manages the form's two point-cloud view panels and the controls around them. Each panel is
 * tracked in two ways. The active panel (pcvPanelActive, oglThreadActive, activeViewId) is
 * switched by setActivePanel. The selected panel is changed only by setSelectedPanel. To render or
 * fit a particular view, the code makes that panel active, calls renderPCV or fitView, and then
 * restores the previous active panel. Shape-type menu handlers go through afterDraw and then
 * reflectDigitizing2Menu. Reference shapes are grouped into layers in refDraw, one per feature
 * code, and sent to ThreadOpenGL. The camera radio buttons, enable checkboxes and pose trackbars
 * feed Module1's camera calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;


namespace Gui
{
    public unsafe partial class Form1 : Form
    {
        /// <summary>
        /// Makes newPanel the active view. For pcvPanel or pcvPanel2 it points oglThreadActive at
        /// that panel's OpenGL thread and sets activeViewId to 0 or 1. It sets isActive so exactly
        /// one of the two panels is true. Any other panel still becomes pcvPanelActive, but the
        /// thread, id and isActive flags keep their previous values.
        /// </summary>
        private void setActivePanel(PcvPanel newPanel)
        {
            pcvPanelActive = newPanel;

            if (newPanel == this.pcvPanel)
            {
                this.oglThreadActive = this.oglThread;

                this.activeViewId = 0;
                this.pcvPanel2.isActive = false;
                this.pcvPanel.isActive = true;
            }
            else
            {
                if (newPanel == this.pcvPanel2)
                {
                    this.oglThreadActive = this.oglThread2;

                    this.activeViewId = 1;
                    this.pcvPanel.isActive = false;
                    this.pcvPanel2.isActive = true;
                }
            }

            // Runs after either branch, so camera.setActive is called even when the view id did
            // not change. For a panel that is neither of the two, it receives the old id.
            camera.setActive(this.activeViewId);
            // GC.KeepAlive(this) keeps the form reachable up to this point of the method. The same
            // call ends many methods below and has no other effect.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// setActivePanel must run first, because the three copies that follow read the fields it
        /// has just set. After the call, active and selected agree, and setTabsForSelectedView runs
        /// last so it sees the new selection.
        /// </summary>
        private void setSelectedPanel(PcvPanel newPanel)
        {
            this.setActivePanel(newPanel);
            this.selectedViewId = this.activeViewId;
            this.pcvPanelSelected = this.pcvPanelActive;
            this.oglThreadSelected = this.oglThreadActive;
            this.setTabsForSelectedView();
        }

        /// <summary>
        /// Toggles the active view, not the selected one, between the two panels, but only while
        /// pcvPanel2 is visible. Example: activeViewId 0 with both panels shown makes pcvPanel2
        /// active and returns true. In single-view layout it changes nothing and returns false.
        /// </summary>
        private bool switchActivePanel()
        {
            if (this.pcvPanel2.Visible)
            {
                if (this.activeViewId == 0)
                {
                    this.setActivePanel(pcvPanel2);
                }
                else
                {
                    this.setActivePanel(this.pcvPanel);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Redraws pcvPanel2. When pcvPanel is active, pcvPanel2 is activated for the render and
        /// pcvPanel is made active again afterwards. In any other case the render uses the current
        /// active panel unchanged.
        /// </summary>
        private void updatePanel2()
        {
            if (this.pcvPanelActive == this.pcvPanel)
            {
                this.setActivePanel(pcvPanel2);
                this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
                this.setActivePanel(this.pcvPanel);
            }
            else
            {
                this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
            }
        }

        /// <summary>
        /// Redraws the selected view, and does nothing while updateEnabled is false.
        /// trackBarIPD_Scroll and the full-screen exit clear that flag to hold back renders during
        /// multi-step changes. If the selected panel is not active, it is activated only for this
        /// render and the old active panel is restored, so other code sees the same active view as
        /// before.
        /// </summary>
        private void renderSelectedView()
        {
            if (this.updateEnabled)
            {
                PcvPanel oldPanel = this.pcvPanelActive;
                if (this.pcvPanelSelected != oldPanel)
                {
                    this.setActivePanel(this.pcvPanelSelected);
                    this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
                    this.setActivePanel(oldPanel);
                }
                else
                {
                    this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
                }
            }
        }

        /// <summary>
        /// Renders pcvPanel and then pcvPanel2, making each one active for its own render, and
        /// finally restores the previous active panel. Unlike renderSelectedView, it does not check
        /// updateEnabled.
        /// </summary>
        private void renderAllViews()
        {
            PcvPanel oldPanel = this.pcvPanelActive;
            setActivePanel(pcvPanel);
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
            this.setActivePanel(pcvPanel2);
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
            this.setActivePanel(oldPanel);
        }

        private void trackBarMovementSpeed_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fits the selected view rather than the active one by activating the selected panel
        /// around fitView(resetStandardView: false) and then restoring the old active panel. No
        /// render is requested here.
        /// </summary>
        private void buttonFit_Click(object sender, EventArgs e)
        {
            PcvPanel oldPanel = this.pcvPanelActive;
            this.setActivePanel(this.pcvPanelSelected);
            this.fitView(resetStandardView: false);

            this.setActivePanel(oldPanel);
        }

        /// <summary>
        /// Changes to the lines combo and the shapes combo both end in
        /// comboBoxCursor_SelectedIndexChanged. The shapes handler passes this form as sender in
        /// place of the control that changed.
        /// </summary>
        private void comboBoxLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxShapes_SelectedIndexChanged(sender, e);
        }

        private void comboBoxShapes_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxCursor_SelectedIndexChanged(this, e);
        }

        private void importShapeFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the layer tabs and the status strip together, so the two always share one
        /// visibility. panelView_Resize is then called directly so the views lay out again for the
        /// changed space.
        /// </summary>
        private void toggleToolbarshiftescToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabLayers.Visible)
            {
                this.tabLayers.Visible = false;
                this.statusStrip1.Visible = false;
            }
            else
            {
                this.tabLayers.Visible = true;
                this.statusStrip1.Visible = true;
            }

            this.panelView_Resize(this, new EventArgs());
        }

        /// <summary>
        /// Toggles the second view. Hiding it also collapses splitContainer1's second pane so
        /// pcvPanel gets the whole area, and removes pcvPanel's border. pcvPanel2.Visible is the
        /// flag that switchActivePanel, full screen and playback test to learn whether two views
        /// are shown.
        /// </summary>
        private void kViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pcvPanel2.Visible)
            {
                this.pcvPanel2.Visible = false;
                this.splitContainer1.Panel2.Visible = false;
                this.splitContainer1.Panel2Collapsed = true;

                this.pcvPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
            else
            {
                this.pcvPanel2.Visible = true;
                this.splitContainer1.Panel2.Visible = true;
                this.splitContainer1.Panel2Collapsed = false;
            }

            this.panelView_Resize(this, new EventArgs());
        }

        private void importTexturedModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shuts down the space-mouse input, and only when siData exists.
        /// siData is null afterwards, so that a second dispose of the window frees nothing twice.
        /// </summary>
        protected unsafe void closeSpaceMouse()
        {
            // The siData check makes a second call a no-op once the first has cleared the pointer.
            if (siData != null)
            {
                Module1.SiTerminate();
                Module1.delete(siData, 284L);
                siData = null;
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps a space-mouse command code to a view action. Code 2 calls fitView and then redraws
        /// the selected view. Codes 3 and 7 set the selected camera to the top view and set
        /// *topDownMode to true. Codes 4, 6 and 8 set the forward view and set it to false. Codes 5
        /// and 32 toggle texture display. Any other code does nothing and leaves *topDownMode
        /// untouched. For the view codes, topDownMode must point to writable memory.
        /// </summary>
        protected unsafe void handleSpaceMouseCmd(bool *topDownMode, int cmd)
        {
            switch (cmd)
            {
                case 2:
                    fitView(resetStandardView: false);
                    renderSelectedView();
                    break;
                case 3:
                case 7:
                    *topDownMode = true;
                    this.pcvPanelSelected.camera.setViewTop();
                    this.renderSelectedView();
                    break;
                case 4:
                case 6:
                case 8:
                    *topDownMode = false;
                    pcvPanelSelected.camera.setViewForward();
                    renderSelectedView();
                    break;
                case 5:
                case 32:
                    // Going through the menu handler keeps the menu's check mark in step with the
                    // texture state toggled from the space mouse.
                    noTextureToolStripMenuItem_Click(this, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// Enables or disables the file menu and three data-related menu items as one group.
        /// fileOpsEnabled caches the last state, so a repeated call with the same value touches no
        /// control.
        /// </summary>
        protected void setFileOpsEnable(bool enabledState)
        {
            if (enabledState != this.fileOpsEnabled)
            {
                this.fileOpsEnabled = enabledState;
                this.toolStripMenuItemFile.Enabled = enabledState;
                this.classificationVisibilityUpdateToolStripMenuItem.Enabled = enabledState;
                this.commitClassificationChangesToTerraScanProjectToolStripMenuItem.Enabled = enabledState;
                this.selectAllToolStripMenuItem.Enabled = enabledState;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Every size change of the form is forwarded to applicationCallback with code 101.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            applicationCallback(101);
        }

        /// <summary>
        /// Ends the current split by clipping with doPartition true;
        /// resetCurrentSplitToolStripMenuItem_Click ends it with false instead. Both handlers then
        /// turn point editing off and redraw.
        /// </summary>
        private void splitCurrentGroupByClippingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvSplitEnd(doPartition: true);
            this.setPointEditingActive(false);
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// Merges the selected groups natively and redraws. Point editing is not touched here.
        /// </summary>
        private void mergeSelectedGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvMergeSelectedGroups();
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        private void resetCurrentSplitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvSplitEnd(doPartition: false);
            this.setPointEditingActive(false);
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// A default session path shorter than two characters, or null (read as empty), counts as
        /// unset and falls back to the Load handler's dialog. Otherwise that session is loaded
        /// directly.
        /// </summary>
        private void loadPreviousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((this.settings.defaultSessionFile ?? "").Length < 2)
            {
                this.loadToolStripMenuItem_Click(sender, e);
            }
            else
            {
                this.loadSession(this.settings.defaultSessionFile);
            }
        }

        /// <summary>
        /// Uses the same two-character test as loading: an unset default path goes through Save As,
        /// and a set path is saved without asking.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if ((this.settings.defaultSessionFile ?? "").Length < 2)
            {
                this.saveAsToolStripMenuItem_Click(sender, e);
            }
            else
            {
                this.saveSession(this.settings.defaultSessionFile);
            }
        }

        /// <summary>
        /// Stops timer3 on its first tick, so each Start of the timer gives exactly one tick here.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            this.timer3.Stop();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Waits for the OpenGL thread to become idle and halts it. endShapeModify is the matching
        /// call that releases the halt.
        /// </summary>
        private void startShapeModify()
        {
            ThreadOpenGL.waitIdleAndHalt();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both panels' rp.ad are set to afterDraw before releaseHalt, so the OpenGL thread resumes
        /// with the current afterDraw on both panels.
        /// </summary>
        private void endShapeModify()
        {
            this.pcvPanel.rp.ad = afterDraw;
            this.pcvPanel2.rp.ad = afterDraw;
            ThreadOpenGL.releaseHalt();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// While a vertex is being dragged, only dragVertexButton counts; otherwise only the left
        /// button does. A counting release stamps lastDrop_ms with the tick count and, when
        /// dragging, drops the vertex. The method returns true whichever button was released.
        /// </summary>
        private bool stealthMouseCompanionButtonRelease(MouseEventArgs e)
        {
            if (afterDraw.isDragging ? e.Button == dragVertexButton : e.Button == MouseButtons.Left)
            {
                lastDrop_ms = Module1.GetTickCount();
                if (afterDraw.isDragging)
                {
                    afterDraw.drop();
                }
            }

            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Stores the slider value as millimetres, so value 64 shows "64mm", and then reruns the
        /// near-clip handler. updateEnabled is false while that handler runs, so any
        /// renderSelectedView it reaches is skipped. The single renderSelectedView afterwards
        /// redraws once with both settings applied, and settings is marked for saving.
        /// </summary>
        private void trackBarIPD_Scroll(object sender, EventArgs e)
        {
            updateEnabled = false;
            settings.pupillaryDistance_mm = trackBarIPD.Value;
            labelIPD_mm.Text = trackBarIPD.Value + "mm";
            trackBarNearClip_Scroll(sender, e);
            updateEnabled = true;
            renderSelectedView();
            settings.needSave = true;
        }

        /// <summary>
        /// Converts the stored slider position settings.nearClip to a scale with SliderToScale and
        /// applies it as the rolling front clip.
        /// </summary>
        private void applyNearClipSetting()
        {
            var cVal = Module1.SliderToScale(settings.nearClip);
            Module1.pcvSetRollingFrontClip(cVal);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Each shape-type handler sets the type on afterDraw, reads the resulting mode back into
        /// digitizeMode, and then refreshes the menu. The order matters because
        /// reflectDigitizing2Menu works from the new mode.
        /// </summary>
        private void zToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.zDifference);
            digitizeMode = afterDraw.getMode();
            reflectDigitizing2Menu();
        }

        private void xYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.lengthXY);
            digitizeMode = afterDraw.getMode();
            reflectDigitizing2Menu();
        }

        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.length3D);
            digitizeMode = afterDraw.getMode();
            reflectDigitizing2Menu();
        }

        /// <summary>
        /// A planar type is accepted only when no points are digitized yet or the current shape is
        /// already planar. Otherwise an error box is shown and the type, mode and menu stay as they
        /// were.
        /// </summary>
        private void xYProjectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((afterDraw.digiPoints.Length == 0) || (afterDraw.isPlanarType()))
            {
                afterDraw.setShapeType(ShapeType.xyProjectedArea);
                digitizeMode = afterDraw.getMode();
                reflectDigitizing2Menu();
            }
            else
            {
                MessageBox.Show("Cannot change a non-planar shape to a planar shape type.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Follows the same planar check as the projected-area handler before switching to surface
        /// area.
        /// </summary>
        private void surfaceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if ((afterDraw.digiPoints.Length == 0) || (afterDraw.isPlanarType()))
            {
                afterDraw.setShapeType(ShapeType.surfaceArea);
                digitizeMode = afterDraw.getMode();
                reflectDigitizing2Menu();
            }
            else
            {
                MessageBox.Show("Cannot change a non-planar shape to a planar shape type.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            GC.KeepAlive(this);
        }

        private void trackBarLabelSize_Scroll(object sender, EventArgs e)
        {
            // The slider value is a percentage: value 150 gives factor 1.5, applied to both
            // panels' label scaling. settings keeps the raw slider value rather than the factor.
            float vectorLabelSizeFactor = this.trackBarLabelSize.Value * 0.01f;
            this.pcvPanel.vectorModelArray.labelScaling = vectorLabelSizeFactor;
            this.pcvPanel2.vectorModelArray.labelScaling = vectorLabelSizeFactor;

            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
            this.settings.labelScaling = this.trackBarLabelSize.Value;
            GC.KeepAlive(this);
        }

        private void singlePointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.singlePoint);
            digitizeMode = afterDraw.getMode();

            reflectDigitizing2Menu();
        }

        private void chainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.chain);
            digitizeMode = afterDraw.getMode();
            reflectDigitizing2Menu();
        }

        /// <summary>
        /// Follows the same planar check before switching to an open polygon.
        /// </summary>
        private void openPolygonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((afterDraw.digiPoints.Length == 0) || (afterDraw.isPlanarType()))
            {
                afterDraw.setShapeType(ShapeType.openPolygon);
                digitizeMode = afterDraw.getMode();
                reflectDigitizing2Menu();
            }
            else
            {
                MessageBox.Show("Cannot change a non-planar shape to a planar shape type.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Follows the same planar check before switching to a filled polygon.
        /// </summary>
        private void filledPolygonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((afterDraw.digiPoints.Length == 0) || (afterDraw.isPlanarType()))
            {
                afterDraw.setShapeType(ShapeType.filledPolygon);
                digitizeMode = afterDraw.getMode();
                reflectDigitizing2Menu();
            }
            else
            {
                MessageBox.Show("Cannot change a non-planar shape to a planar shape type.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            GC.KeepAlive(this);
        }

        private void angleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            afterDraw.setShapeType(ShapeType.angle);
            digitizeMode = afterDraw.getMode();

            reflectDigitizing2Menu();
        }

        /// <summary>
        /// Adds shapes to the reference layer for shapes[0]'s feature code and creates that layer
        /// if needed, so shapes must hold at least one element. If getFeatureAttributes for
        /// shapes[0] returns true, its color, weight and style are copied to each other new shape
        /// and applied. Otherwise the other shapes keep their own.
        /// </summary>
        private void addReferenceLayer(AfterDraw[] shapes)
        {
            int layerIndex = createLayerForCode(shapes[0].featureCode);
            bool attributesAccepted = getFeatureAttributes(shapes[0], false);
            if (attributesAccepted)
            {
                for (int shapeIndex = 1; shapeIndex < shapes.Length; shapeIndex++)
                {
                    shapes[shapeIndex].color = shapes[0].color;
                    shapes[shapeIndex].weight = shapes[0].weight;
                    shapes[shapeIndex].style = shapes[0].style;
                    shapes[shapeIndex].applyColor();
                }
            }

            // The layer's existing shapes are appended after the new ones. Example: 2 new and 3
            // existing gives totalCount 5, and slots 2 to 4 receive refDraw[layerIndex][0] to [2].
            // Array.Resize gives the local shapes a new array, so the caller's array is not
            // extended.
            int existingCount = refDraw[layerIndex].Length;
            if (existingCount > 0)
            {
                int newCount = shapes.Length;
                int totalCount = newCount + existingCount;
                Array.Resize<AfterDraw>(ref shapes, totalCount);
                for (int j = newCount; j < totalCount; j++)
                {
                    shapes[j] = refDraw[layerIndex][j - newCount];
                }
            }

            // The same params carry the combined array, fill flag and layer id. The init request
            // is fired before the redraw request.
            ThreadOpenGLParams parms = new ThreadOpenGLParams();
            parms.extraDraw = shapes;
            parms.showFill = true;
            parms.layerId = layerIndex;
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_INIT_LAYER, parms);
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_REDRAW, parms);
            // refDraw is updated only after both requests are fired, and numRef is set to the
            // layer count, including any layer just created.
            refDraw[layerIndex] = shapes;
            numRef = refDraw.Length;
        }

        /// <summary>
        /// Searches linearly for the first layer whose first shape has this feature code, using
        /// culture-sensitive string.CompareTo, so code must not be null. The search starts at index
        /// 3, so layers 0 to 2 are never matched, and null or empty layers are skipped. Returns -1
        /// when nothing matches, including when refDraw has three or fewer entries.
        /// </summary>
        private int getLayerForCode(string code)
        {
            int refLayerId = 3;
            int layerIndex = -1;

            for (; refLayerId < refDraw.Length; refLayerId++) {
                AfterDraw[] refShapes = refDraw[refLayerId];

                if (refShapes == null || refShapes.Length <= 0)
                {
                    continue;
                }

                string firstCode = refShapes[0].featureCode;

                if (code.CompareTo(firstCode) == 0)
                {
                    layerIndex = refLayerId;
                    break;
                }
            }

            GC.KeepAlive(this);
            return layerIndex;
        }

        /// <summary>
        /// Returns the matching layer, or appends a new empty one at the end of refDraw. Example:
        /// with 5 layers and no match, the new layer gets index 5 and refDraw grows to 6. An empty
        /// layer is not found by getLayerForCode until it holds shapes.
        /// </summary>
        private int createLayerForCode(string code)
        {
            int layerIndex = getLayerForCode(code);

            if (layerIndex == -1)
            {
                layerIndex = refDraw.Length;
                Array.Resize(ref refDraw, layerIndex + 1);
                refDraw[layerIndex] = new AfterDraw[0];
            }

            return layerIndex;
        }

        /// <summary>
        /// Returns the static cameraLockedDraw, which is shared by all instances of the form.
        /// </summary>
        public static AfterDraw GetCameraLockedDraw()
        {
            return cameraLockedDraw;
        }

        /// <summary>
        /// Copies each class item of classificationMask's list, in order, into the code combo and
        /// into the visible and snappable lists, and checks each class in both lists. The three
        /// targets are cleared first, so repeated calls don't pile up duplicate entries.
        /// </summary>
        private void setClassificationForGui()
        {
            int classCount = this.classificationMask.checkedListBoxClasses.Items.Count;

            classificationSelect.comboBoxClassificationCode.Items.Clear();
            classificationWithGroups.checkedListBoxClassesVisible.Items.Clear();
            classificationWithGroups.checkedListBoxClassesSnappable.Items.Clear();

            int classIndex = 0;
            // The check before the do-while skips the body when classCount is 0, leaving the three
            // targets empty.
            if (classIndex < classCount)
            {
                do
                {
                    this.classificationSelect.comboBoxClassificationCode.Items.Add(
                        this.classificationMask.checkedListBoxClasses.Items[classIndex]);
                    this.classificationWithGroups.checkedListBoxClassesVisible.Items.Add(
                        this.classificationMask.checkedListBoxClasses.Items[classIndex]);
                    this.classificationWithGroups.checkedListBoxClassesSnappable.Items.Add(
                        this.classificationMask.checkedListBoxClasses.Items[classIndex]);

                    this.classificationWithGroups.checkedListBoxClassesVisible.SetItemChecked(
                        classIndex, true);
                    this.classificationWithGroups.checkedListBoxClassesSnappable.SetItemChecked(
                        classIndex, true);
                    ++classIndex;
                }
                while (classIndex < classCount);
            }

            GC.KeepAlive(this);
        }

        private void loadImagelistToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The check mark is flipped first, and the image list is enabled only when the item ends
        /// up unchecked, so checked means textures off. The view is then redrawn.
        /// </summary>
        private void noTextureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noTextureToolStripMenuItem.Checked = !this.noTextureToolStripMenuItem.Checked;
            Module1.pcvEnableImageList(!this.noTextureToolStripMenuItem.Checked);
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// Detaches the image list, disables the two image menu items, and redraws without it.
        /// </summary>
        private void detachMissionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvDetachImageList();
            this.imageSelectionModeToolStripMenuItem.Enabled = false;
            this.assignImageToSelectionToolStripMenuItem.Enabled = false;
            this.renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// Playback always reads from this fixed folder and its subfolders, so left and right
        /// images are found by file-name pattern only, in the order of their names (the frame numbers).
        /// The left and right lists start empty and are refilled as frames are shown.
        /// </summary>
        private void playbackARecordingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string playbackFolder = "c:\\terra64\\data\\";
            uint leftImageCount = 0U;
            this.pbImageL = new Bitmap[0];
            this.pbImageR = new Bitmap[0];
            try
            {
                // OrderBy with ordinal comparison sorts by full path, so files in different
                // subfolders are ordered by folder first. The sorted sequence is lazy, so every
                // enumeration, including the count below, reads the folder again.
                IEnumerable<string> filesLeft = Directory.EnumerateFiles(playbackFolder, "tstereoL*.jpg", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
                if (filesLeft != null)
                {
                    this.playBackListL = filesLeft.GetEnumerator();
                    this.playBackL = filesLeft;
                    // leftImageCount comes from this counting loop. If the enumeration throws, the
                    // catch keeps whatever count was reached so far.
                    foreach (string file in filesLeft)
                    {
                        leftImageCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // The right-side list is built in its own try, so a failure on one side does not stop
            // the other. No right-side count is taken, so playBackCnt reflects the left images
            // only.
            try
            {
                IEnumerable<string> filesRight = Directory.EnumerateFiles(playbackFolder, "tstereoR*.jpg", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
                if (filesRight != null)
                {
                    this.playBackListR = filesRight.GetEnumerator();
                    this.playBackR = filesRight;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // A position of -1 places playback before the first frame.
            this.playBackPosition = -1;
            this.playBackCnt = (int)leftImageCount;
            // Playback runs in a single view, so a visible second view is hidden through its menu
            // handler, which also collapses the split pane.
            if (this.pcvPanel2.Visible)
            {
                this.kViewToolStripMenuItem_Click(sender, e);
            }
            // With a project loaded, the native side is reinitialised and the window and OpenGL
            // setup rebuilt before playback starts.
            if (Module1.pcvIsProjectLoaded())
            {
                Module1.pcvReInit();
                this.initMultiWindowAndOGL();
            }
            // Marks playback as the active task, starts timer2, and requests a buffer swap from
            // the OpenGL side.
            this.activeProcessingTaskId = ActiveProcessingTaskId.playback;
            this.timer2.Start();
            this.renderOpenGL((int)ThreadOpenGLMessage.swapBuffers);
        }

        private void toggleMenubarVisibilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only hides the menu strip. fullScreenToolStripMenuItem_Click is the handler that
            // shows it again.
            this.menuStrip1.Visible = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Entering full screen saves the window style word in Module1.savedWindowStyle before
        /// changing it, and leaving restores exactly that word. Leaving without having entered
        /// would apply whatever savedWindowStyle currently holds.
        /// </summary>
        private unsafe void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fullScreenToolStripMenuItem.Checked = !this.fullScreenToolStripMenuItem.Checked;
            if (this.fullScreenToolStripMenuItem.Checked)
            {
                // Entering full screen hides the menu, second view and toolbar through their own
                // handlers, so the split pane, status strip and layout change with them.
                this.menuStrip1.Visible = false;
                if (this.pcvPanel2.Visible)
                {
                    this.kViewToolStripMenuItem_Click(sender, e);
                }
                if (this.tabLayers.Visible)
                {
                    this.toggleToolbarshiftescToolStripMenuItem_Click(sender, e);
                }

                HWND__* hwnd = (HWND__*)this.Handle.ToPointer();
                HDC__* dc = Module1.GetDC(hwnd);
                // savedWindowStyle must be read before SetWindowLongPtrW below, because the new style
                // is derived from it by masking.
                Module1.savedWindowStyle = (uint)Module1.GetWindowLongW(hwnd, -16);
                int screenWidth = Module1.GetSystemMetrics(0);
                int screenHeight = Module1.GetSystemMetrics(1);
                // The new style is the saved style masked by a constant. SetWindowPos with
                // FrameChanged then makes the frame change take effect and sizes the window to the
                // full screen at 0,0.
                Module1.SetWindowLongPtrW(hwnd, -16, Module1.savedWindowStyle & 4281401343L);
                Module1.SetWindowPos(hwnd, null, 0, 0, screenWidth, screenHeight,
                    (uint)Win32.SetWindowPosFlags.FrameChanged);
                Module1.ReleaseDC(hwnd, dc);
            }
            else
            {
                // Leaving full screen shows the menu, second view and toolbar again, even if they
                // were hidden before entering. updateEnabled is false while the panels are
                // restored.
                this.updateEnabled = false;
                this.menuStrip1.Visible = true;
                if (!this.pcvPanel2.Visible)
                {
                    this.kViewToolStripMenuItem_Click(sender, e);
                }
                if (!this.tabLayers.Visible)
                {
                    this.toggleToolbarshiftescToolStripMenuItem_Click(sender, e);
                }

                HWND__* hwnd = (HWND__*)this.Handle.ToPointer();
                Module1.GetSystemMetrics(0);
                Module1.GetSystemMetrics(1);
                this.updateEnabled = true;
                // The saved style word is restored only after updateEnabled is back on.
                Module1.SetWindowLongPtrW(hwnd, -16, Module1.savedWindowStyle);
            }
            GC.KeepAlive(this);
        }

        private void commitImageIndexChangesToTerraScanProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvCommitImageIndex();
            GC.KeepAlive(this);
        }

        private void telemetryInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.pcvTelemetryWindow(true);
            GC.KeepAlive(this);
        }

        private void checkBoxCam0_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox passes its own camera index, 0 to 5, and its checked state straight to
            // pcvSetCameraEnable.
            Module1.pcvSetCameraEnable(0U, this.checkBoxCam0.Checked);
            GC.KeepAlive(this);
        }

        private void checkBoxCam1_CheckedChanged(object sender, EventArgs e)
        {
            Module1.pcvSetCameraEnable(1U, this.checkBoxCam1.Checked);
            GC.KeepAlive(this);
        }

        private void checkBoxCam2_CheckedChanged(object sender, EventArgs e)
        {
            Module1.pcvSetCameraEnable(2U, this.checkBoxCam2.Checked);
            GC.KeepAlive(this);
        }

        private void checkBoxCam3_CheckedChanged(object sender, EventArgs e)
        {
            Module1.pcvSetCameraEnable(3U, this.checkBoxCam3.Checked);
            GC.KeepAlive(this);
        }

        private void checkBoxCam4_CheckedChanged(object sender, EventArgs e)
        {
            Module1.pcvSetCameraEnable(4U, this.checkBoxCam4.Checked);
            GC.KeepAlive(this);
        }

        private void checkBoxCam5_CheckedChanged(object sender, EventArgs e)
        {
            Module1.pcvSetCameraEnable(5U, this.checkBoxCam5.Checked);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The order is fixed: index i holds checkBoxCam i. getCameraEnableMask and
        /// saveAllCamerasToolStripMenuItem_Click rely on it to turn a position into a camera index.
        /// </summary>
        private CheckBox[] getCameraEnableCheckBoxes()
        {
            CheckBox[] checkBoxes = new CheckBox[6];
            checkBoxes[0] = this.checkBoxCam0;
            checkBoxes[1] = this.checkBoxCam1;
            checkBoxes[2] = this.checkBoxCam2;
            checkBoxes[3] = this.checkBoxCam3;
            checkBoxes[4] = this.checkBoxCam4;
            checkBoxes[5] = this.checkBoxCam5;
            return checkBoxes;
        }

        /// <summary>
        /// Bit i is set when checkBoxCam i is checked. Example: cameras 0, 2 and 5 checked gives 1
        /// + 4 + 32 = 37. With six boxes the mask stays between 0 and 63.
        /// </summary>
        private int getCameraEnableMask()
        {
            int mask = 0;
            CheckBox[] checkBoxes = this.getCameraEnableCheckBoxes();
            int cameraIndex = 0;
            if (cameraIndex < checkBoxes.Length)
            {
                do
                {
                    if (checkBoxes[cameraIndex].Checked)
                    {
                        mask |= 1 << cameraIndex;
                    }
                    cameraIndex++;
                }
                while (cameraIndex < checkBoxes.Length);
            }
            GC.KeepAlive(this);
            return mask;
        }

        private void buttonImageFlush_Click(object sender, EventArgs e)
        {
            Module1.pcvFlushImageMemory(true);
            GC.KeepAlive(this);
        }

        private void trackBarHeading_Scroll(object sender, EventArgs e)
        {
            // All six pose sliders share one path: adjustCamera for the camera chosen by the radio
            // buttons. Which slider moved is not passed on.
            this.adjustCamera(this.getActiveCamId());
        }

        private void trackBarRoll_Scroll(object sender, EventArgs e)
        {
            this.adjustCamera(this.getActiveCamId());
        }

        private void trackBarPitch_Scroll(object sender, EventArgs e)
        {
            this.adjustCamera(this.getActiveCamId());
        }

        private void trackBarDx_Scroll(object sender, EventArgs e)
        {
            this.adjustCamera(this.getActiveCamId());
        }

        private void trackBarDy_Scroll(object sender, EventArgs e)
        {
            this.adjustCamera(this.getActiveCamId());
        }

        private void trackBarDz_Scroll(object sender, EventArgs e)
        {
            this.adjustCamera(this.getActiveCamId());
        }

        /// <summary>
        /// Acts only when this button became checked. Unchecking the other five fires their
        /// handlers too, but those return at once. Checking the matching enable box fires its
        /// handler, which enables the camera natively, before setActiveCamGUI runs.
        /// </summary>
        private void radioButtonCam0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam0.Checked)
            {
                this.radioButtonCam1.Checked = false;
                this.radioButtonCam2.Checked = false;
                this.radioButtonCam3.Checked = false;
                this.radioButtonCam4.Checked = false;
                this.radioButtonCam5.Checked = false;
                this.checkBoxCam0.Checked = true;
                this.setActiveCamGUI(0);
            }
        }

        private void radioButtonCam1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam1.Checked)
            {
                this.radioButtonCam0.Checked = false;
                this.radioButtonCam2.Checked = false;
                this.radioButtonCam3.Checked = false;
                this.radioButtonCam4.Checked = false;
                this.radioButtonCam5.Checked = false;
                this.checkBoxCam1.Checked = true;
                this.setActiveCamGUI(1);
            }
        }

        private void radioButtonCam2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam2.Checked)
            {
                this.radioButtonCam0.Checked = false;
                this.radioButtonCam1.Checked = false;
                this.radioButtonCam3.Checked = false;
                this.radioButtonCam4.Checked = false;
                this.radioButtonCam5.Checked = false;
                this.checkBoxCam2.Checked = true;
                this.setActiveCamGUI(2);
            }
        }

        private void radioButtonCam3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam3.Checked)
            {
                this.radioButtonCam0.Checked = false;
                this.radioButtonCam1.Checked = false;
                this.radioButtonCam2.Checked = false;
                this.radioButtonCam4.Checked = false;
                this.radioButtonCam5.Checked = false;
                this.checkBoxCam3.Checked = true;
                this.setActiveCamGUI(3);
            }
        }

        private void radioButtonCam4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam4.Checked)
            {
                this.radioButtonCam0.Checked = false;
                this.radioButtonCam1.Checked = false;
                this.radioButtonCam2.Checked = false;
                this.radioButtonCam3.Checked = false;
                this.radioButtonCam5.Checked = false;
                this.checkBoxCam4.Checked = true;
                this.setActiveCamGUI(4);
            }
        }

        private void radioButtonCam5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCam5.Checked)
            {
                this.radioButtonCam0.Checked = false;
                this.radioButtonCam1.Checked = false;
                this.radioButtonCam2.Checked = false;
                this.radioButtonCam3.Checked = false;
                this.radioButtonCam4.Checked = false;
                this.checkBoxCam5.Checked = true;
                this.setActiveCamGUI(5);
            }
        }

        /// <summary>
        /// Returns the index of the first checked radio button, 0 to 5. When none is checked it
        /// returns 0, so camera 0 is the default.
        /// </summary>
        private int getActiveCamId()
        {
            if (this.radioButtonCam0.Checked)
            {
                GC.KeepAlive(this);
                return 0;
            }
            if (this.radioButtonCam1.Checked)
            {
                GC.KeepAlive(this);
                return 1;
            }
            if (this.radioButtonCam2.Checked)
            {
                GC.KeepAlive(this);
                return 2;
            }
            if (this.radioButtonCam3.Checked)
            {
                GC.KeepAlive(this);
                return 3;
            }
            if (this.radioButtonCam4.Checked)
            {
                GC.KeepAlive(this);
                return 4;
            }
            if (this.radioButtonCam5.Checked)
            {
                GC.KeepAlive(this);
                return 5;
            }
            return 0;
        }

        /// <summary>
        /// After Yes, saves the camera chosen by the radio buttons and calls setActiveCamGUI with
        /// it again. No leaves everything unchanged.
        /// </summary>
        private void saveActiveCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Operation will overwrite the existing file - proceed?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int activeCamId = this.getActiveCamId();
                Module1.pcvSaveCamera((uint)activeCamId);
                this.setActiveCamGUI(activeCamId);
            }
        }

        /// <summary>
        /// After Yes, saves each camera whose checkbox control is enabled, going from 0 to 5 by
        /// position in getCameraEnableCheckBoxes.
        /// </summary>
        private void saveAllCamerasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Operation will overwrite the existing file(s) - proceed?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                CheckBox[] checkBoxes = getCameraEnableCheckBoxes();
                int cameraIndex = 0;
                if (cameraIndex < checkBoxes.Length)
                {
                    do
                    {
                        if (checkBoxes[cameraIndex].Enabled)
                        {
                            Module1.pcvSaveCamera((uint)cameraIndex);
                        }
                        cameraIndex++;
                    }
                    while (cameraIndex < checkBoxes.Length);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A new range reruns setActiveCamGUI and adjustCamera for the current camera and then
        /// redraws.
        /// </summary>
        private void comboBoxAdjustmentRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            getCameraEnableCheckBoxes();
            int activeCamId = this.getActiveCamId();
            setActiveCamGUI(activeCamId);
            adjustCamera(activeCamId);
            renderPCV(noBackgroundImageRedraw: true, drawClearedScreen: false, waitIdleState: true, haltOpenGL: true, newOpenGLRequest: true);
        }

        /// <summary>
        /// Maps the combo index to a range: 0 gives 0.002 and 3 gives 0.05. Any other index,
        /// including -1 when nothing is selected, gives 0.025, the same value as index 2.
        /// </summary>
        private double getAdjustmentRange()
        {
            double result;
            switch (this.comboBoxAdjustmentRange.SelectedIndex)
            {
                case 0:
                    result = 0.002;
                    break;
                case 1:
                    result = 0.01;
                    break;
                case 2:
                    result = 0.025;
                    break;
                case 3:
                    result = 0.05;
                    break;
                default:
                    result = 0.025;
                    break;
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Uses the same scheme with 0.1, 0.5, 1.0 and 2.0. Any other index, including -1, falls
        /// back to 1.0, which matches index 2.
        /// </summary>
        private double getAdjustmentRangePP()
        {
            double result;
            switch (this.comboBoxAdjustmentRangePP.SelectedIndex)
            {
                case 0:
                    result = 0.1;
                    break;
                case 1:
                    result = 0.5;
                    break;
                case 2:
                    result = 1.0;
                    break;
                case 3:
                    result = 2.0;
                    break;
                default:
                    result = 1.0;
                    break;
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Lever ranges run from 0.001 to 0.1. Any other index, including -1, falls back to 0.03,
        /// the value of index 2.
        /// </summary>
        private double getAdjustmentRangeLA()
        {
            double result;
            switch (this.comboBoxAdjustmentRangeLever.SelectedIndex)
            {
                case 0:
                    result = 0.001;
                    break;
                case 1:
                    result = 0.01;
                    break;
                case 2:
                    result = 0.03;
                    break;
                case 3:
                    result = 0.1;
                    break;
                default:
                    result = 0.03;
                    break;
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Sets slider.Value to value clamped into Minimum..Maximum and returns true only when
        /// clamping was needed. Example: with Minimum -100 and Maximum 100, value 130 sets 100 and
        /// returns true, while 50 sets 50 and returns false. Setting Value raises ValueChanged, not
        /// Scroll.
        /// </summary>
        private bool clampRange(TrackBar slider, int value)
        {
            bool result = false;
            if (value > slider.Maximum)
            {
                value = slider.Maximum;
                result = true;
            }
            if (value < slider.Minimum)
            {
                value = slider.Minimum;
                result = true;
            }
            slider.Value = value;
            GC.KeepAlive(this);
            return result;
        }
    }
}
