/*
 * Holds Form1's menu and tool-strip handlers, plus the public mcp methods that drive the GUI from
 * code as if a user clicked, typed or dragged. Each mcp method returns null on success or a
 * message saying why it refused. They work through the same form state the real handlers use:
 * afterDraw for the active shape, shiftPressed and ctrlPressed for modifiers,
 * activeProcessingTaskId and updateEnabled for busy checks. After acting they refresh hover state
 * through mcpHover and request a redraw. The imagery menu items call startSetChannel or
 * createChannel with an ImageryMapType. timer2_Tick either plays back image sequences while
 * contour or DXF lines are calculated, or moves the camera automatically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;




using System.Diagnostics.CodeAnalysis;
using System.Drawing.Text;
using static Gui.Win32;

#pragma warning disable IDE1006

namespace Gui
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes each non-null argument into its offset tool control; a null argument leaves that
        /// control as it is. Returns null on success, otherwise a message. With a MarshalAs U1
        /// attribute, deriveSlope is marshalled as one byte when called through interop.
        /// </summary>
        public string mcpSetOffsetParams(int? offsetX_mm, int? offsetZ_mm, double? slope_percent,
                                         bool? upwardsLeft, bool? adjustForDz,
                                         [MarshalAs(UnmanagedType.U1)] bool deriveSlope)
        {
            // The slope is checked before any control is touched, so a NaN or infinite slope
            // rejects the whole call and nothing is applied.
            if (slope_percent != null)
                {
                if (double.IsNaN((double)slope_percent) || double.IsInfinity((double)slope_percent))
                    {
                    return "slope_percent must be a finite number";
                    }
                }
            if (offsetX_mm != null)
                {
                textBoxOffsetFixedX.Text = offsetX_mm.Value.ToString();
                }
            if (offsetZ_mm != null)
                {
                textBoxOffsetFixedZ.Text = offsetZ_mm.Value.ToString();
                }
            if (slope_percent != null)
                {
                // double.ToString uses the current culture, so 2.5 may show as "2.5" or "2,5"
                // depending on the decimal separator.
                textBoxOffsetSlope.Text = slope_percent.Value.ToString();
                }
            if (upwardsLeft != null)
                {
                checkBoxUpwardsLeft.Checked = (bool)upwardsLeft;
                }
            if (adjustForDz != null)
                {
                checkBoxAdjust4dz.Checked = (bool)adjustForDz;
                }
            // Derive runs only after the other arguments have been written. If it is refused,
            // those values stay applied even though the call returns a message.
            if (deriveSlope)
                {
                // Derive is only allowed while the offset sub mode is active and a reference
                // element has been picked. The Derive button handler is then invoked directly,
                // with this form as sender.
                if (subOperationMode == SubOperationMode.offset && afterDraw.refElement != null)
                    {
                    buttonDeriveCurb_Click(this, new EventArgs());
                    }
                else
                    {
                    return "Derive needs the linear offset tool with a reference line" +
                           " (key shift+Z, then double click the line)";
                    }
                }
            return null;
        }

        /// <summary>
        /// Accepts a code of 1 to 15 characters that is not all whitespace. For example, "BLD" is
        /// stored, while a 16-character string or "   " is refused. On success the feature
        /// attributes are reread for afterDraw and an extra-layer redraw is requested.
        /// </summary>
        public string mcpSetFeatureCode(string code)
        {
            if (!string.IsNullOrWhiteSpace(code) && code.Length < 16)
                {
                afterDraw.featureCode = code;
                getFeatureAttributes(afterDraw, false);
                renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
                return null;
                }
            return "code must be 1 to 15 characters";
        }

        /// Drag (mouse down, move and up) starting at a vertex of the active shape.
        /// result gets binding, vertex, x, y and point.
        public string mcpDrag(int panelIndex, int fromX, int fromY, int toX, int toY, int steps,
                              Dictionary<string, object> result)
        {
            // Locked and stealth (StaticMode) mouse modes are refused up front, because the drag
            // is built from the standard mode's Drag vertex binding.
            if (lockedCenteredModeToolStripMenuItem.Checked || StaticMode)
                {
                return "Vertex dragging needs the standard mouse mode (set_mouse_mode standard)";
                }
            // The first move to the start point fills result and updates hover state.
            // isCursorOnList is checked only afterwards, so it reflects whether that move landed
            // on a vertex of the active shape.
            string status = mcpMouseMove(panelIndex, fromX, fromY, result);
            if (status != null)
                {
                return status;
                }
            if (!afterDraw.isCursorOnList)
                {
                return "No vertex of the active shape at (" + fromX + ", " + fromY + ")";
                }
            PcvPanel panel = pcvPanelActive;
            // Only the first binding of Standard.DragVertex is used. Its shift and ctrl flags
            // become the form's modifier state, and its buttons go into the synthetic mouse
            // events.
            var bindings = controls.get("Standard.DragVertex");
            if (bindings.Count == 0)
                {
                return "The Drag vertex control of the standard mouse mode has no binding";
                }
            ControlBinding cb = bindings[0];
            result["binding"] = cb.ToString();
            shiftPressed = cb.shift;
            ctrlPressed = cb.ctrl;
            MouseEventArgs mea = new MouseEventArgs(cb.buttons, 1, fromX, fromY, 0);

            // isDragging after MouseDown tells whether a drag really began. If it did not, the
            // button is released at once and the modifiers are cleared, so no pressed state is
            // left behind.
            pcvPanel_MouseDown(panel, mea);
            if (!afterDraw.isDragging)
                {
                pcvPanel_MouseUp(panel, mea);
                shiftPressed = false;
                ctrlPressed = false;
                mcpHover();
                return "The button press did not start a drag (no vertex under the cursor?)";
                }
            // The dragged vertex index is taken right after the press, before any move can change
            // it.
            int vertex = afterDraw.draggedPointIndex;
            int lastX = fromX, lastY = fromY;
            try
                {
                // Moves fill their own dictionary, so per-step values never overwrite what the
                // first move wrote into result.
                Dictionary<string, object> move = new Dictionary<string, object>();
                // Each step lands at start plus step/steps of the distance, in integer arithmetic.
                // For example, x from 100 to 200 in 4 steps gives 125, 150, 175 and 200, so the
                // last step hits the target exactly. The loop ends at the first move that returns
                // a message. With steps of 0 or less it never runs, and the release happens at the
                // start point.
                for (int step = 1; step <= steps && status == null; step++)
                    {
                    lastX = fromX + (toX - fromX) * step / steps;
                    lastY = fromY + (toY - fromY) * step / steps;
                    status = mcpMouseMove(panelIndex, lastX, lastY, move);
                    if (status == null)
                        {
                        checkMouseSnaps4Render();
                        }
                    }
                }
            finally
                {
                // The release sits in finally so the button and modifiers are reset even if a move
                // throws. It uses the last position tried, which is also where a failed move was
                // aimed.
                pcvPanel_MouseUp(panel, new MouseEventArgs(cb.buttons, 1, lastX, lastY, 0));
                shiftPressed = false;
                ctrlPressed = false;
                }

            result["vertex"] = vertex;
            var points = afterDraw.digiPoints;
            // The point's coordinates are reported only when the index is below the current length
            // of digiPoints.
            if (vertex < points.Length)
                {
                Point3Dm p = points[vertex];
                result["point"] = new[] { p.x, p.y, p.z };
                }
            // result gets the last position tried, which equals the target when every step
            // succeeded.
            result["x"] = lastX;
            result["y"] = lastY;
            mcpHover();
            renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
            return status;
        }

        /// Sends a key press to the active panel, like a real key press
        /// (Form1_KeyDown; Form1_KeyUp gets fired too, like for a single key stroke).
        /// Only Keys enum key names without modifiers are accepted.
        public string mcpKey(string keyName,
            [MarshalAs(UnmanagedType.U1)] bool shift,
            [MarshalAs(UnmanagedType.U1)] bool ctrl)
        {
            // Refuses to act with no project loaded.
            if (!Module1.pcvIsProjectLoaded())
                {
                return "No project is loaded";
                }
            // Refuses while updates are disabled or a processing task is running, so a synthetic
            // key cannot interleave with a background task.
            if (!updateEnabled || activeProcessingTaskId != ActiveProcessingTaskId.none)
                {
                return "TerraStereo is busy with another task; wait until it has finished";
                }
            Keys keys;
            // The name is parsed case-insensitively. Any value with modifier bits is refused, so
            // "Shift" (Keys.Shift) fails while "ShiftKey" passes. Enum.TryParse also accepts
            // numeric strings, so "90" parses as Keys.Z.
            if (string.IsNullOrEmpty(keyName) ||
                !Enum.TryParse(keyName, true, out keys) ||
                (keys & Keys.Modifiers) != 0)
                {
                return "Unknown key: " + keyName + " (use a System.Windows.Forms.Keys name such as Z, Escape, Delete, Return, F1)";
                }
            // Modifiers come only from the two flags and are ORed into the parsed key.
            if (shift)
                {
                keys |= Keys.Shift;
                }
            if (ctrl)
                {
                keys |= Keys.Control;
                }
            // The panel is passed as sender, matching a key press arriving on the active panel.
            try
                {
                Form1_KeyDown(pcvPanelActive, new KeyEventArgs(keys));
                }
            finally
                {
                // KeyUp always follows with Keys.None, even if KeyDown throws, so key-up handling
                // runs once per synthetic stroke.
                Form1_KeyUp(pcvPanelActive, new KeyEventArgs(Keys.None));
                }
            // Refreshes hover state and requests an extra-layer redraw, so the key's effect shows
            // without a real mouse move.
            mcpHover();
            renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
            return null;
        }

        /// Switches the mouse mode (standard, locked or stealth)
        /// and the view based center of rotation option.
        public string mcpSetMouseMode(string mode, bool? viewBased)
        {
            // A null mode leaves the mouse mode unchanged, so only viewBased is applied.
            if (mode != null)
                {
                bool locked = lockedCenteredModeToolStripMenuItem.Checked;
                bool stealth = StaticMode;
                // Each menu handler is called only when the current state differs from the wanted
                // one. Calling it again would switch the mode back.
                if (mode == "standard")
                    {
                    // To reach standard mode, the locked handler is called when locked mode is on,
                    // and otherwise the stealth handler is called when stealth is on. If neither
                    // is on, nothing is called.
                    if (locked)
                        {
                        centeredMouseModeToolStripMenuItem_Click(this, new EventArgs());
                        }
                    else if (stealth)
                        {
                        centeredSMouseModeToolStripMenuItem_Click(this, new EventArgs());
                        }
                    }
                else if (mode == "locked")
                    {
                    if (!locked)
                        {
                        centeredMouseModeToolStripMenuItem_Click(this, new EventArgs());
                        }
                    }
                else if (mode == "stealth")
                    {
                    if (!stealth)
                        {
                        centeredSMouseModeToolStripMenuItem_Click(this, new EventArgs());
                        }
                    }
                else
                    {
                    // An unknown mode returns before viewBased is looked at, so a bad call changes
                    // nothing.
                    return "mode must be standard, locked or stealth";
                    }
                }
            if (viewBased != null)
                {
                // The checked state of the view-based item is compared with the wanted flag. The
                // click handler runs only when they differ.
                byte viewBasedNow = (byte)(centeredVMouseModeToolStripMenuItem.Checked ? 1 : 0);
                bool viewBasedWanted = (bool)viewBased;
                if ((viewBasedWanted ? 1 : 0) != viewBasedNow)
                    {
                    centeredVMouseModeToolStripMenuItem_Click(this, new EventArgs());
                    }
                }
            // Refreshes hover state and re-renders once, after both options are settled.
            mcpHover();
            renderPCV(true, false, true, true, true);
            return null;
        }

        /// <summary>
        /// Marks the mouse as over the view with search mode on, then asks the engine to process a
        /// mouse move. The mcp methods call this after acting so hover and snap state catch up
        /// without real input. GC.KeepAlive keeps the form reachable until the native call has
        /// returned.
        /// </summary>
        private void mcpHover()
        {
            mouseOnTop = true;
            searchMode = true;
            Module1.pcvSetMouseMove();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps 1 to the first panel and 2 to the second. Any other value, such as 0, -1 or 3,
        /// gives the selected panel.
        /// </summary>
        private PcvPanel mcpPanel(int panelIndex)
        {
            switch (panelIndex)
                {
                case 1:
                    return pcvPanel;
                case 2:
                    return pcvPanel2;
                default:
                    return pcvPanelSelected;
                }
        }

        /// <summary>
        /// Shows the About dialog modally, using the icon of the program's executable.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.Icon = Icon.ExtractAssociatedIcon(terraStereoExePath);
            about.ShowDialog(this);
        }

        /// <summary>
        /// Opens the quick help without blocking. It receives the form's control bindings.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            QuickHelp helpForm = new QuickHelp(controls);
            helpForm.Icon = Icon.ExtractAssociatedIcon(terraStereoExePath);
            helpForm.Show();
            GC.KeepAlive(this);
        }


        /// <summary>
        /// Views are started only once the form is first shown, not when it loads.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            startViews();
        }

        /// <summary>
        /// Clicking the progress bar interrupts the running calculation, except while the point
        /// cloud is being saved.
        /// </summary>
        private void toolStripProgressBar1_Click(object sender, EventArgs e)
        {
            if (activeProcessingTaskId != ActiveProcessingTaskId.savePointCloud)
                {
                Module1.pcvCalculateInterrupt();
                GC.KeepAlive(this);
                }

        }

        private void filterIntensityValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripProgressLabel.Visible = true;

            // The bar fills the strip width minus the label and a 20-pixel margin. For example, an
            // 800-pixel strip with a 150-pixel label gives a 630-pixel bar.
            toolStripProgressBar1.Size = new Size(statusStrip1.ClientSize.Width - (20 + toolStripProgressLabel.Size.Width), 16);
            toolStripProgressBar1.Visible = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Search mode is turned off and the camera is detached from its trajectory before fitting,
        /// so the fit is not undone by the attachment.
        /// </summary>
        private void fitViewdclickWheelButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            searchMode = false;
            detachToolStripMenuItem_Click(this, new EventArgs());
            fitView(false);
        }

        /// <summary>
        /// Resets the record counter of the active panel only.
        /// </summary>
        private void recordResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pcvPanelActive.resetRecordCounter();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes one snapshot by checking Record view for a single render, then unchecking it.
        /// preventMouseMove blocks mouse handling meanwhile. Nothing happens if recording is
        /// already on.
        /// </summary>
        private void takeASnapshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (recordViewToolStripMenuItem.Checked == false)
                {
                preventMouseMove = true;
                recordViewToolStripMenuItem.Checked = true;
                renderPCV(true, false, true, false, false);
                recordViewToolStripMenuItem.Checked = false;
                preventMouseMove = false;
                }
        }

        /// <summary>
        /// The dialog is prefilled from the image size fields in the settings. The view from
        /// getView is released with Module1.delete after the dialog closes, whether or not it was
        /// confirmed.
        /// </summary>
        unsafe private void createAHiresSnapshotiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var settingsForm = new HiresSettings())
                {
                var view = getView();
                settingsForm.textBoxWidth_pix.Text = settings.textBoxImageWidth.Text;
                settingsForm.textBoxHeight_pix.Text = settings.textBoxImageHeight.Text;
                if (settingsForm.ShowDialog() == DialogResult.OK)
                    {
                    TextBox textBoxHeight = settingsForm.textBoxHeight_pix;
                    TextBox textBoxWidth = settingsForm.textBoxWidth_pix;
                    int height, width;
                    // Height goes first, then width. A size that is no number makes no image.
                    if (int.TryParse(textBoxHeight.Text, out height) && int.TryParse(textBoxWidth.Text, out width))
                        highResImage.createHighResImage((uint)height, (uint)width, view);
                    }
                Module1.delete(view, 840ul);
                GC.KeepAlive(this);
                }
        }

        /// <summary>
        /// Toggles the check mark. Other code reads the checked state.
        /// </summary>
        private void identifyShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            identifyShapeToolStripMenuItem.Checked = (identifyShapeToolStripMenuItem.Checked == false);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Each display-channel item calls startSetChannel with its ImageryMapType, and always with
        /// the setChannel task id.
        /// </summary>
        private void intensityRawToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.intensityRaw, ActiveProcessingTaskId.setChannel);
        }

        private void elevationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.averageElevation, ActiveProcessingTaskId.setChannel);
        }

        private void rGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.RGB, ActiveProcessingTaskId.setChannel);
        }

        private void surfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.surface, ActiveProcessingTaskId.setChannel);
        }

        private void intensityAdjustedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.intensityAdjusted, ActiveProcessingTaskId.setChannel);
        }

        private void classificationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.classification, ActiveProcessingTaskId.setChannel);
        }

        private void surfaceWithElevationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.surfaceElevation, ActiveProcessingTaskId.setChannel);
        }

        private void surfaceWithRGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.surfaceRGB, ActiveProcessingTaskId.setChannel);
        }

        private void groupsWithRGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.groupsWithRGB, ActiveProcessingTaskId.setChannel);
        }

        private void groupsWithIntensityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.groupsWithIntensity, ActiveProcessingTaskId.setChannel);
        }

        private void groupsWithSurfelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.groupsWithSurfel, ActiveProcessingTaskId.setChannel);
        }

        private void lineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.line, ActiveProcessingTaskId.setChannel);
        }

        private void classificaitonWithIntensityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.classificationAdjusted, ActiveProcessingTaskId.setChannel);
        }

        private void timeStampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.timestamp, ActiveProcessingTaskId.setChannel);
        }

        private void averageIntensityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.averageIntensity, ActiveProcessingTaskId.setChannel);
        }

        private void qRDSUrfaceWithRGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.qrdsRGB, ActiveProcessingTaskId.setChannel);
        }

        private void eigenvaluesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.eigenvalues, ActiveProcessingTaskId.setChannel);
        }

        private void averageRGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.averageRGB, ActiveProcessingTaskId.setChannel);
        }

        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.debug, ActiveProcessingTaskId.setChannel);
        }

        private void edgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void densityCrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.calculatedNumberOfReturns, ActiveProcessingTaskId.setChannel);
        }

        private void terraScanNormalVectorToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.normal, ActiveProcessingTaskId.setChannel);
        }

        private void rGBIntensityChannelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.RGBIntensity, ActiveProcessingTaskId.setChannel);
        }

        private void terraScanGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.TerraScanGroups, ActiveProcessingTaskId.setChannel);
        }

        private void connectivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.connectivity, ActiveProcessingTaskId.setChannel);
        }

        private void kDistanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.kDistance, ActiveProcessingTaskId.setChannel);
        }

        private void assignedImagesWithSurfelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.imagesWithSurfel, ActiveProcessingTaskId.setChannel);
        }

        private void distanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.distance, ActiveProcessingTaskId.setChannel);
        }

        private void distanceWithSurfelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.distanceWithSurfel, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianShToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianSH, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianDcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianDC, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianHQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianHQ, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianSurfelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianIntensity, ActiveProcessingTaskId.setChannel);
        }

        private void transparentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.transparent, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianSurfelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianSurfel, ActiveProcessingTaskId.setChannel);
        }

        private void groupsWithGaussianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.groupsWithGaussian, ActiveProcessingTaskId.setChannel);
        }

        private void gaussianMonochromeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startSetChannel(ImageryMapType.gaussianMonochrome, ActiveProcessingTaskId.setChannel);
        }

        /// <summary>
        /// Each channel-creation item passes its ImageryMapType to createChannel.
        /// </summary>
        private void surfaceChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.surface);
        }

        private void classificationChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.classification);
        }

        private void rGBChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.RGB);
        }

        private void intensityChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.intensityAdjusted);
        }

        private void lineChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.line);
        }

        private void timeStampChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.timestamp);
        }

        private void averageIntensityChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.averageIntensity);
        }

        private void eigenvalueChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.eigenvalues);
        }

        private void averageRGBChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.averageRGB);
        }

        private void edgeChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void densityCrChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.calculatedNumberOfReturns);
        }

        private void terraScanNormalVectorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.normal);
        }

        private void rGBIntensityChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.RGBIntensity);
        }

        private void terraScanGoupsChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.TerraScanGroups);
        }

        private void assignedImageChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.connectivity);
        }

        private void kDistanceChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.kDistance);
        }

        private void elevationChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.averageElevation);
        }

        private void distanceChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.distance);
        }

        private void gaussianShChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.gaussianSH);
        }

        private void gaussianDcChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.gaussianDC);
        }

        private void gaussianHQChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.gaussianHQ);
        }

        private void gaussianMonochromeChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createChannel(ImageryMapType.gaussianMonochrome);
        }

        /// <summary>
        /// Detaches the active camera from its trajectory. The Detach item is disabled when the
        /// camera has no trajectories. Automatic movement is switched off through its own click
        /// handler.
        /// </summary>
        private void detachToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pcvPanelActive.camera.trjAttached = false;
            if (pcvPanelActive.camera.trjCnt == 0)
                {
                detachToolStripMenuItem.Enabled = false;
                }
            if (automaticMovementToolStripMenuItem.Checked)
                {
                automaticMovementToolStripMenuItem_Click(sender, e);
                }
            // An empty AfterDraw array is sent with layer 1 and fill on, so the extra-draw buffers
            // are cleared before the re-render and operation mode reset.
            ThreadOpenGLParams param = new ThreadOpenGLParams();
            param.extraDraw = new AfterDraw[0];
            param.showFill = true;
            param.layerId = 1;
            ThreadOpenGL.fireRequests(ThreadOpenGLMessage.clearRectDrawExtraBuffers, param);
            renderPCV(true, false, true, true, true);
            resetActiveOperationMode();
        }

        /// <summary>
        /// These four items re-render at resample factors of 0.5, 2.5, 3.5 and 5.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            resampledRender(0.5f);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            resampledRender(2.5f);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            resampledRender(3.5f);
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            resampledRender(5f);
        }

        /// <summary>
        /// Any resize invalidates an on-screen high-resolution image. Windows and OpenGL are
        /// rebuilt only while updates are enabled. During contour or DXF calculation the extra
        /// layer is redrawn, so playback stays visible.
        /// </summary>
        private void panelView_Resize(object sender, EventArgs e)
        {
            hiresImageOnScreen = false;
            if (updateEnabled)
                {
                initMultiWindowAndOGL();
                }
            switch (activeProcessingTaskId)
                {
                case ActiveProcessingTaskId.contourLinesCalculating:
                case ActiveProcessingTaskId.dxfLinesCalculating:
                    renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
                    break;
                default:
                    break;
                }
        }


        /// <summary>
        /// Sets the wheel operation mode and makes zoom the checked wheel option, clearing
        /// Elevation highlight.
        /// </summary>
        private void zoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wheelOperationMode = 2;
            zoomToolStripMenuItem.Checked = true;
            elevationHighlightToolStripMenuItem.Checked = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the selected view, resets its zoom and perspective, then stores it back with
        /// setViewSelected, which is what makes the reset take effect.
        /// </summary>
        unsafe private void resetZoomAndPerspectiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var view = getViewSelected();
            resetZoomAndPerspective(view);
            setViewSelected(view);
        }

        /// <summary>
        /// Shows project information without blocking.
        /// </summary>
        private void projectInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectInfo info = new ProjectInfo();
            info.Icon = Icon.ExtractAssociatedIcon(terraStereoExePath);
            info.Show();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Toggles the option. Attaching the camera reads it later.
        /// </summary>
        private void useTopDownViewOnAttachToolStripMenuItem_Click(object sender, EventArgs e)
        {
            useTopDownViewOnAttachToolStripMenuItem.Checked = (useTopDownViewOnAttachToolStripMenuItem.Checked == false);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Unsaved digitized points are saved before switching to measure mode, so starting a
        /// selection does not drop them.
        /// </summary>
        private void selectShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (afterDraw.digiPoints.Length > 0)
                {
                saveRecordedPointsToolStripMenuItem_Click(sender, e);
                }
            activeOperationMode = ActiveOperationMode.measure;
            subOperationMode = SubOperationMode.measure;
        }

        /// <summary>
        /// Replaces the last two digitized points with their midpoint. For example, (0,0,0) and
        /// (2,4,6) become (1,2,3) and the shape loses one point. Fewer than two points does
        /// nothing.
        /// </summary>
        private void betweenLastTwoPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Point3Dm[] drawPoints = afterDraw.digiPoints;
            int lastPointIndex = drawPoints.Length;
            if (lastPointIndex >= 2)
                {
                int indexM2 = lastPointIndex - 2;
                var pm2 = drawPoints[indexM2];
                int indexM1 = lastPointIndex - 1;
                var pm1 = drawPoints[indexM1];
                pm2.x = (pm1.x + pm2.x) * 0.5;
                pm2.y = (pm1.y + pm2.y) * 0.5;
                pm2.z = (pm1.z + pm2.z) * 0.5;
                // The midpoint is written into the old array before Array.Resize copies it into
                // the shorter array assigned to afterDraw.digiPoints.
                drawPoints[indexM2] = pm2;
                Array.Resize(ref afterDraw.digiPoints, indexM1);
                renderPCV(true, false, true, true, true);
                }
        }

        private void stripIndexesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        unsafe private void timer2_Tick(object sender, EventArgs e)
        {
            // The frame loop calls this from its own thread: the work runs on the window's thread.
            if (InvokeRequired)
                {
                Invoke(new EventHandler(timer2_Tick), sender, e);
                return;
                }
            // Nothing is done while the window is minimized.
            if (WindowState != FormWindowState.Minimized)
                {
                switch (activeProcessingTaskId)
                    {
                    case ActiveProcessingTaskId.contourLinesCalculating:
                    case ActiveProcessingTaskId.dxfLinesCalculating:
                        {
                        // With updates disabled, contour calculation switches the task to DXF and
                        // keeps playing, while DXF calculation stops here.
                        if (updateEnabled == false)
                            {
                            if (activeProcessingTaskId != ActiveProcessingTaskId.contourLinesCalculating)
                                {
                                return;
                                }
                            activeProcessingTaskId = ActiveProcessingTaskId.dxfLinesCalculating;
                            }
                        if (playBackListL != null)
                            {
                            // The left list is advanced, and at its end the enumerator is
                            // recreated to loop from position 0. An empty list ends this tick.
                            var movedNextL = playBackListL.MoveNext();
                            ++playBackPosition;
                            if (movedNextL == false)
                                {
                                playBackListL = playBackL.GetEnumerator();
                                movedNextL = playBackListL.MoveNext();
                                playBackPosition = 0;
                                if (movedNextL == false)
                                    {
                                    break;
                                    }
                                }
                            // The right sequence is optional and wraps on its own, without
                            // resetting playBackPosition.
                            bool movedNextR = false;
                            if (playBackListR != null)
                                {
                                movedNextR = playBackListR.MoveNext();
                                if (movedNextR == false)
                                    {
                                    playBackListR = playBackR.GetEnumerator();
                                    movedNextR = playBackListR.MoveNext();
                                    }
                                }
                            ThreadOpenGLParams param = new ThreadOpenGLParams();
                            Bitmap bitmapL;
                            // When more than one image is preloaded, the frame is taken by
                            // playBackPosition. Otherwise a bitmap is built from the enumerator's
                            // current item.
                            if (pbImageL.Length > 1)
                                {
                                bitmapL = pbImageL[playBackPosition];
                                }
                            else
                                {
                                bitmapL = new Bitmap(playBackListL.Current, false);
                                }
                            param.playBackL = bitmapL;
                            if (movedNextR != false)
                                {
                                Bitmap bitmapR;
                                if (pbImageR.Length > 1)
                                    {
                                    bitmapR = pbImageR[playBackPosition];
                                    }
                                else
                                    {
                                    bitmapR = new Bitmap(playBackListR.Current, false);
                                    }
                                param.playBackR = bitmapR;
                                }
                            // The window is resized so the first panel matches the frame size. The
                            // uint differences cast back to int keep their sign. For example, a
                            // 1024 frame in a 1000 panel grows the form by 24, and a 980 frame
                            // shrinks it by 20.
                            Size pbImgSize = bitmapL.Size;
                            Size formSize = Size;
                            Size viewSize = pcvPanel.Size;
                            uint deltaFormSizeX = (uint)(pbImgSize.Width - viewSize.Width);
                            uint deltaFormSizeY = (uint)(pbImgSize.Height - viewSize.Height);
                            if (deltaFormSizeX != 0 || deltaFormSizeY != 0)
                                {
                                Module1.SetWindowPos((HWND__*)Handle.ToPointer(), null, 0, 0, formSize.Width + (int)deltaFormSizeX, formSize.Height + (int)deltaFormSizeY, (uint)SetWindowPosFlags.FrameChanged);
                                renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
                                }

                            // The playback frame is drawn first and the buffers swapped second, so
                            // each tick shows one complete frame.
                            oglThread.fireRequest(ThreadOpenGLMessage.drawPlayBack, param);
                            oglThread.fireRequest(ThreadOpenGLMessage.swapBuffers);
                            }
                        GC.KeepAlive(this);
                        }
                        break;

                    default:
                        {
                        if (automaticMovementToolStripMenuItem.Checked)
                            {
                            // Speed is gridVolume × 0.05 × the track bar value × speedScaler. For
                            // example, a grid volume of 100, a track bar of 4 and a scaler of 1
                            // give 20. A speed of zero moves nothing.
                            float speed = (float)gridVolume * 0.05f;
                            double trackBarSpeed = trackBarMovementSpeed.Value;
                            speed = (float)(speedScaler * trackBarSpeed * speed);
                            if (speed != 0)
                                {
                                // In locked or stealth mode, with the first panel's camera not
                                // attached, the camera moves only in XY. Otherwise it moves
                                // freely.
                                if ((lockedCenteredModeToolStripMenuItem.Checked || StaticMode) &&
                                    pcvPanel.camera.trjAttached == false)
                                    {
                                    camera.moveXY(speed);
                                    }
                                else
                                    {
                                    camera.move(speed, true);
                                    }
                                renderPCV(true, true, true, true, true);
                                }
                            }
                        else
                            {
                            // Once automatic movement is unchecked, the timer stops and
                            // speedScaler returns to 0.
                            timer2.Stop();
                            speedScaler = 0.0f;
                            }
                        }
                        break;
                    }
                }
        }

        private void selectViewPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the camera pose to the record directory. When the first panel's camera is
        /// attached, its trajectory index, pole index and pole position go with the active camera's
        /// position and rotation. Otherwise 0, -1 and 0.0 are written for those three.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var cam = pcvPanel.camera;
            if (cam.trjAttached)
                {
                var poleIndex = cam.poleIndex;
                var trajIndex = cam.trjIndex;
                var polePos = cam.polePos;
                var currentCam = pcvPanelActive.camera;
                var trjRotMatrix = currentCam.rotMatrix;
                var trjCamPos = currentCam.camPos;
                PointExport.writePosition(settings.textBoxRecordDir.Text, trjCamPos, trjRotMatrix, trajIndex, poleIndex, polePos);
                }
            else
                {
                var currentCam = pcvPanelActive.camera;
                var rotMat = currentCam.rotMatrix;
                var camPos = currentCam.camPos;
                PointExport.writePosition(settings.textBoxRecordDir.Text, camPos, rotMat, 0, -1, 0.0);
                }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds the classification dialogs around one ClassificationMask that the groups dialog
        /// and channel selection share. The three classification dialogs are owned by this form,
        /// centred on it and given its icon.
        /// </summary>
        unsafe void InitClassificationMaskDialogs(ClassificationMask256* mask256, ClassificationMask256* snap256, string projectName, string ptcName)
        {
            classificationMask = new ClassificationMask();
            ClassificationSelect selectForm = new ClassificationSelect();
            classificationSelect = selectForm;
            classificationWithGroups = new ClassificationWithGroups(classificationMask, selectForm);
            channelSelection = new ChannelSelection(classificationMask);
            classificationMask.Owner = this;
            classificationSelect.Owner = this;
            classificationWithGroups.Owner = this;
            classificationMask.StartPosition = FormStartPosition.CenterParent;
            classificationSelect.StartPosition = FormStartPosition.CenterParent;
            classificationWithGroups.StartPosition = FormStartPosition.CenterParent;
            var icon = Icon.ExtractAssociatedIcon(terraStereoExePath);
            classificationMask.Icon = icon;
            classificationSelect.Icon = icon;
            classificationWithGroups.Icon = icon;
            channelSelection.Icon = icon;
            // A PTC name longer than two characters is used as given. Otherwise the file name is
            // derived from the project name.
            if (ptcName.Length > 2)
                {
                classificationMask.setPtcFile(ptcName);
                }
            else
                {
                classificationMask.setPtcFile(classificationMask.getPtcFileName(projectName));
                }
            channelSelection.setClassificationMask(classificationMask);
            classificationSelect.setClassificationLevels(classificationMask.getClassificationLevels());
            classificationWithGroups.setClassificationLevels(classificationMask.getClassificationLevels());
            setClassificationForGui();
            // The groups dialog gets the mask for both display and snapping, unless a separate
            // snap mask is given. Nothing is set when mask256 is null.
            if (mask256 != null)
                {
                classificationMask.setMask(mask256);
                classificationWithGroups.setMasks(mask256, mask256);
                if (snap256 != null)
                    {
                    classificationWithGroups.setMasks(mask256, snap256);
                    }
                }
            classificationWithGroups.validateSnappable();
            // The engine draws the classes in the colours of the point class file just read.
            applyHighlightHue();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reloading reuses the conversion start with the current project file and the
        /// reloadProject task id.
        /// </summary>
        private void ReloadTerraScanProjectStart(uint initialChannel)
        {
            ConvertTerraScanProjectStart(projectFileName, initialChannel, ActiveProcessingTaskId.reloadProject);
        }

        /// <summary>
        /// Convert and reconvert differ only in the task id passed on.
        /// </summary>
        private void ConvertTerraScanProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertTerraScanProject(ActiveProcessingTaskId.convertProject1);
        }

        private void reconvertProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertTerraScanProject(ActiveProcessingTaskId.convertProject2);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the form, which runs its normal closing handling.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moving the splitter changes the view size, so it reuses the resize handling.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            panelView_Resize(sender, e);
        }
    }
}
