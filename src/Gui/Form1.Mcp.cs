using Microsoft.Win32;
using System;
using System.IO;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Gui;
using System.Linq;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Gui {
public unsafe partial class Form1: Form {
private void Form1_KeyUp(object sender, KeyEventArgs e) {
    bool needRender = false;
    shiftPressed = e.Shift;
    // Only a change of Ctrl triggers a render; Shift is tracked without one.
    needRender |= (ctrlPressed != e.Control);
    ctrlPressed = e.Control;
    if (needRender ) renderPCV( true, false, true, true, true);
}
private void timer1_channelCreated() {
    ProjectionImageData* piData;
    piData = getView();
    updateEnabled = false; // Must be set before fitting, which triggers rendering
    // Fitting is skipped while a png task is active. The view data is freed in both cases.
    if (activeProcessingTaskId != ActiveProcessingTaskId.png) fitView( true);  // fit scale and offset
    Module1.delete( piData, (ulong)sizeof(ProjectionImageData));
    GC.KeepAlive(this);
}
private void pcvPanel2_MouseEnter(object sender, EventArgs e) {
    if ( !Module1.pcvIsProjectLoaded()) { GC.KeepAlive(this); return; }
    if ( StaticMode) {
        if (Focused) pcvPanel.Focus();     // Move focus back to first panel
        mouseOnTop = true;
    }
    else { // Following code not called in static mode, in which the cursor has been hidden as soon as the first panel received focus
        lockedCenteredModeToolStripMenuItem.Checked = false; // Disable locking
        // The cursor is hidden only once; cursorHidden keeps the value from ShowCursor so that
        // leaving the panel can show it again.
        if (cursorHidden == 0 && Module1.pcvIsProjectLoaded() ) cursorHidden = Module1.ShowCursor(0);
        // Automatic movement follows only when the mouse enters a panel other than the active one.
        if (automaticMovementToolStripMenuItem.Checked && pcvPanelActive != pcvPanel2)
            automaticMovementToolStripMenuItem_Click(this, new EventArgs()); // move to new panel
        // The entry position is kept as the reference point for mouse movement.
        mouseLocked = Cursor.Position;
        mouseOnTop = true;
        setActivePanel( pcvPanel2);
        // View id 1 belongs to the second panel.
        Module1.pcvSetActiveViewId( 1);
        renderPCV( true, false, true, true, true);
        if (Focused) pcvPanel2.Focus();
    }
    GC.KeepAlive(this);
}
private void pcvPanel_MouseLeave(object sender, EventArgs e) {
    if (!Module1.pcvIsProjectLoaded()) { GC.KeepAlive(this); return; }
    if (!StaticMode) {
        if ( ! cursorMenuOpen) lockedCenteredModeToolStripMenuItem.Checked = false; // Disable locking
        if (cursorHidden != 0) cursorHidden = Module1.ShowCursor(1);
        // Button states are cleared so a drag does not continue when the mouse returns.
        leftButtonPressed = middleButtonPressed = rightButtonPressed = mouseOnTop = false;
        pcvPanelActive.isActive = false;
        renderOpenGL((int)ThreadOpenGLMessage.swapBuffers);
    }
}    
private void pcvPanel_Paint(object sender, PaintEventArgs e) {
    // The active panel is restored after painting, so painting one panel does not change which
    // panel takes input.
    PcvPanel savedActive = pcvPanelActive;
    setActivePanel( pcvPanel);
    renderOpenGL((int)ThreadOpenGLMessage.swapBuffers); // Switch the drawing to this panel
    setActivePanel( savedActive);
}
private void pcvPanel2_Paint(object sender, PaintEventArgs e) {
    PcvPanel savedActive = pcvPanelActive;
    setActivePanel( pcvPanel2);
    renderOpenGL((int)ThreadOpenGLMessage.swapBuffers); // Switch the drawing to this panel
    setActivePanel( savedActive);
}
private void pcvPanel3_Paint(object sender, PaintEventArgs e) {
    PcvPanel savedActive = pcvPanelActive;
    setActivePanel( (PcvPanel)sender);
    renderOpenGL((int)ThreadOpenGLMessage.swapBuffers);
    setActivePanel( savedActive);
}
private void toggleHorizonLock() {
    lockHorizonToolStripMenuItem.Checked = ! lockHorizonToolStripMenuItem.Checked;
    lockHorizon = lockHorizonToolStripMenuItem.Checked;
    GC.KeepAlive(this);
}
private void lockHorizonToolStripMenuItem_Click(object sender, EventArgs e) {
    toggleHorizonLock();
}
private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
    bool rebootNeeded;
    int oldStereoMode, newStereo;
    long oldImageWidth, oldImageHeight, oldGPUmemory, oldGPUMemUsage;
    bool cpuMode, directMode;
    cpuMode = settings.checkBoxCPU.Checked;
    directMode = settings.checkBoxDirectMode.Checked;
    // The old values are read before the dialog opens so the results can be compared afterwards.
    // With no selection, SelectedIndex -1 gives 0.
    oldStereoMode = settings.comboBoxStereoMode.SelectedIndex + 1; if ( oldStereoMode < 0) oldStereoMode = 0;
    oldImageWidth = Convert.ToInt32( settings.textBoxImageWidth.Text);
    oldImageHeight = Convert.ToInt32( settings.textBoxImageHeight.Text);
    oldGPUmemory = Convert.ToInt64( settings.textBoxGPUMemoryAllocation.Text);
    oldGPUMemUsage = Convert.ToInt64( settings.textBoxGpuImageMem.Text); 
    if (settings.ShowDialog( this) == DialogResult.OK) {
        settings.save();
        Module1.pcvSetRgbInputWidth( ( uint)settings.rgbBitWidth);
        applyHighlightHue();
        newStereo = settings.comboBoxStereoMode.SelectedIndex + 1; if ( newStereo < 0) newStereo = 0;
        rebootNeeded = false;
        rebootNeeded |= ( cpuMode != settings.checkBoxCPU.Checked);
        rebootNeeded |= ( directMode !=  settings.checkBoxDirectMode.Checked);
        if ( oldStereoMode != newStereo) {
            // A restart is needed when the change crosses between quad and non-quad stereo, or
            // when it starts from a non-quad mode. Only a change between two quad modes avoids it.
            if ( isQuadStereo( oldStereoMode) != isQuadStereo( newStereo) || ! isQuadStereo( oldStereoMode))
                rebootNeeded = true;
            swapLR = (newStereo == 3); // If from or to parallel mode only swap left and right eye
        }
        // Only a larger image size requires a restart; a smaller one fits in what is already
        // allocated. Any change of GPU memory requires one.
        rebootNeeded |= (Convert.ToInt32( settings.textBoxImageWidth.Text) > oldImageWidth);
        rebootNeeded |= (Convert.ToInt32( settings.textBoxImageHeight.Text) > oldImageHeight);
        rebootNeeded |= (Convert.ToInt64( settings.textBoxGPUMemoryAllocation.Text) != oldGPUmemory);
        // A change of the GPU image memory also forces the restart, even though it is not counted
        // in rebootNeeded.
        if ( rebootNeeded || Convert.ToInt64( settings.textBoxGpuImageMem.Text) != oldGPUMemUsage) {
            MessageBox.Show("Changes to settings require a restart.\nPlease restart the program\n", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }
        else {
            Module1.pcvSetCpuMemoryUsageLimit((ulong)Convert.ToInt64( settings.textBoxCPUMemoryLimit.Text));
            pcvPanel.setRecordDir(settings.textBoxRecordDir.Text);
            pcvPanel2.setRecordDir(settings.textBoxRecordDir.Text);
            highResImage.setRecordDir(settings.textBoxRecordDir.Text);
            AfterDraw.unit = settings.textBoxUnits.Text;
            AfterDraw.angleType = (settings.comboBoxAngleUnits.SelectedIndex == 0) ? AngleType.angleInDegree : AngleType.angleInGon ;
            GC.KeepAlive(this);
        }
    }
    else {
        // On cancel a fresh Settings1 replaces the edited one, so the edits in the dialog are
        // dropped.
        settings = new Gui.Settings1( terraStereoDir, false);
    }
}
// The following functions are called by McpServer, in a different thread
public string mcpGetTiming( int panelIndex) {
    PcvPanel panel = mcpPanel( panelIndex);
    if (panel != null && panel.pcvTexture is PcvTexture tex) {
        string summary = tex.getTimingSummary();
        GC.KeepAlive(this);
        return summary;
    }
    // An empty string is returned when there is no such panel or texture.
    return "";
}
public byte[] mcpCapture( int panelIndex, bool rightEye, bool composed, int timeoutMs,
                          ref int width, ref int height, ref string error) {
    height = 0; width = 0; error = null;
    if (!Module1.pcvIsProjectLoaded()) {
        error = "No project is loaded";
        GC.KeepAlive(this); return null;
    }
    // The panel lookup runs on the UI thread through Invoke, which blocks until it returns.
    PcvPanel panel = (PcvPanel)this.Invoke( new Func<int, PcvPanel>(mcpPanel), panelIndex);
    if (panel == null || !(panel.pcvTexture is PcvTexture tex)) {
        error = "No such view"; return null;
    }
    if (rightEye && !tex.stereo) {
        error = "The view has no right eye image (not in stereo mode)"; return null; }
    // Arming first means the frame rendered by the request below is already captured; arming after
    // BeginInvoke could let that render pass before the capture is set up.
    tex.captureArm( rightEye, composed); // Must be set before the rendering request, to be in time
    // BeginInvoke, not Invoke: this thread then blocks on captureDone, and the UI thread must stay
    // free to render the frame and signal it.
    this.BeginInvoke( new Action<object>( mcpRenderPanel), panel);
    // On timeout the reservation is cancelled so that a later render does not fill an abandoned
    // capture.
    if (!tex.captureDone.WaitOne( timeoutMs)) {
        tex.captureCancel();// abandon the reservation
        error = String.Format( "No frame was rendered within {0} ms (is a project loaded and the view visible?)",
                               timeoutMs);
        GC.KeepAlive(this); return null;
    }
    width  = tex.captureWidth;
    height = tex.captureHeight;
    byte[] pixels = tex.capturePixels;
    // Width, height and pixels are read before this call, which resets the capture state for the
    // next request.
    tex.captureCancel(); // Also resets reserach back to Cancelled if done was signaled
    GC.KeepAlive(this);
    return pixels;
}

/// <summary>
/// Loads the session recorded as the default for the next program start
/// Called by McpServer, in a different thread
/// </summary>
public string mcpLoadLatestSession() {
    string sessionFile = settings.defaultSessionFile;
    // A stored name of one character or less counts as no session.
    if ( sessionFile != null && sessionFile.Length > 1) return mcpLoadSession( sessionFile);
    GC.KeepAlive(this);
    return "No previous session is stored in the settings";
}

/// <summary>
/// State of the last file loading (open project, import ortho image or session), polled by McpServer
/// to show the progress. percent is the progress bar value while loading, 100 otherwise. error is ""
/// unless the last loading failed and McpServer was quiet at that moment, in which case it holds the
/// error message (the message box was swallowed).
/// </summary>
public Dictionary<string, object> mcpGetLoadProgress() {
    Dictionary<string, object> progress = new Dictionary<string, object>();
    bool loading = activeProcessingTaskId != ActiveProcessingTaskId.none;
    progress["loading"] = loading;
    // When nothing is loading, percent is 100 and the description is empty, whatever the progress
    // bar last showed.
    progress["percent"] = loading ? toolStripProgressBar1.Value : 100;
    progress["description"] = loading ? Text : "";
    progress[ "projectLoaded"] = Module1.pcvIsProjectLoaded();
    string last = mcpLastError;
    progress["error"] = last != null ? last : "";
    GC.KeepAlive(this);
    return progress;
}

/// <summary>
/// McpServer is quiet at the moment: remembers the message box text instead of shoing it. True, so that the
/// caller skips the message box.
/// </summary>
bool mcpSwallowError( string text) {
        // Returns false outside quiet mode, and the caller then shows the message box as usual.
        if (!mcpQuietErrors) return false;
        mcpLastError = text;
        Console.WriteLine( "MCP: load error: " + text);
        GC.KeepAlive(this);
        return true;
}

/// <summary>
/// Checks the parameters and starts the creation of a new project from point cloud files, or from a local
/// 3D Tiles tileset (given as jsonFile, which is used instead of the files). The result is later reported
/// by mcpGetLoadProgress. Called by McpServer, in a different thread.
/// prjFileName: full path of the new .prj file.
/// options: the World tab settings, documented by the create_project MCP tool:
///   overwrite, ptc, classes, channels, trajectory, shadow, mpointsPerBlock.
/// </summary>
public string mcpCreateProject( string[] files, string jsonFile,
        string prjFileName, Dictionary<string, object> options) {
    // All parameters are checked before anything is created, so a bad call leaves no new project
    // behind. The only exception is the project folder, which is created below.
    string error = Module1.FindBusyDialogMessage(this, activeProcessingTaskId);
    if ( error != null) return error;
    if ( files != null) {
        for ( int f = 0; f < files.Length; f++)
            if ( ! File.Exists( files[f])) {
                error = "Point cloud file not found: " + files[f];
                GC.KeepAlive(this);
                return error;
            }
    }
    else if ( jsonFile == null || ! File.Exists( jsonFile)) {
        error = "3D Tiles tileset file not found: " + jsonFile;
        GC.KeepAlive(this);
        return error;
    }
    if ( prjFileName == null || ! Path.IsPathRooted( prjFileName)) {
        error = "project must be a full path of the new .prj file";
        GC.KeepAlive(this);
        return error;
    }
    string prjDir = Path.GetDirectoryName( prjFileName);
    if ( ! Directory.Exists( prjDir)) Directory.CreateDirectory( prjDir);
    bool overwrite = (options.ContainsKey("overwrite") && (bool)options["overwrite"]);
    string octreeDir = Path.Combine( prjDir, "octree");
    // An existing octree folder means another project's converted files are in this folder; they
    // are kept unless overwrite is true.
    if ( Directory.Exists( octreeDir) && ! overwrite) {
        error = "The folder " + octreeDir + " already exists (the converted files of a project in the " +
                    "same folder); overwrite = true deletes it, or use another folder";
        GC.KeepAlive(this);
        return error;
    }
    // ptc, classes, etc. fill the values of the World tab after the project is loaded, which clears the
    // channel selection; the conversion then reads what is in the selection at its start. Check now that
    // the values are valid.
    if ( options.ContainsKey("ptc") && ! File.Exists( (string)options["ptc"])) {
        error = "Point class file not found: " + options["ptc"];
        GC.KeepAlive(this);
        return error;
    }
    if ( options.ContainsKey("trajectory") && ! Directory.Exists( (string)options["trajectory"])) {
        error = "Trajectory folder not found: " + options["trajectory"];
        GC.KeepAlive(this);
        return error;
    }
    if (options.ContainsKey("classes")) {
        if (((int[])options["classes"]).Length == 0) {
            error = "classes must name at least one class code";
            GC.KeepAlive(this);
            return error;
        }
        // The classes are checked against the ptc from the options, or else against the one
        // already entered. A name of one character or less counts as no ptc file.
        string ptcFile = options.ContainsKey("ptc") ? (string)options["ptc"] : channelSelection.textBoxPTC.Text;
        ClassificationMask mask = new ClassificationMask();
        mask.setPtcFile( ptcFile != null && ptcFile.Length > 1 ? ptcFile : null);
        error = mask.setEnabledClasses( (int[])options["classes"]);
        if (error != null) {
            GC.KeepAlive(this);
            return error;
        }
    }
    if (options.ContainsKey("channels")) {
        string[] channels = (string[])options["channels"];
        if ( channels.Length == 0) {
            error = "channels must name at least one channel";
            GC.KeepAlive(this);
            return error;
        }
        string unknown = channelSelection.setChannels( channels);
        if ( unknown != null) {
            error = "Unknown channel " + unknown +
                " (rgb, intensity, classification, gaussian, density, surface, elevation, surfel)";
            GC.KeepAlive(this);
            return error;
        }
    }
    // All checks passed: overwrite deletes the converted files of the earlier project now.
    if ( overwrite && Directory.Exists( octreeDir)) Directory.Delete( octreeDir, true);
    if ( files != null)
        error = createProjectFromFiles( files, prjFileName);   // Create new .prj from a point cloud file
    else
        error = createTilesProject( jsonFile, prjFileName);    // From a local 3D Tiles tileset
    if ( error != null) return error;
    mcpLastError = null;
    // Quiet mode is set only after all checks have passed, so the early returns above leave
    // message boxes enabled.
    mcpQuietErrors = true;              // No messages wanted: McpServer reads the errors itself
    mcpConvertOptions = options;        // Attaches the ptc, classes, etc. when the conversion finishes
    if ( files == null) {
        startTilesConversion();         // Async. The caller polls mcpGetLoadProgress
        return null;
    }
    // A new projection matrix: any transformation belongs to the project it was loaded with
    Module1.pcvClearTransformation();
    // CPU mode passes 1, otherwise 32.
    long cpu = Module1.pcvGetCpuMode() ? 1 : 32; // pcvGetCpuMode: true = CPU mode
    // The start call sets activeProcessingTaskId while the conversion runs on a worker thread.
    int started = ConvertTerraScanProjectStart( prjFileName, (uint)cpu, ActiveProcessingTaskId.mcpConvert); // Async: sets activeProcessingTaskId
    // On the file path the options are held only for the duration of the start call; on the tiles
    // path, which returns earlier, they stay set.
    mcpConvertOptions = null;
    // If the task id is none right after the start, the conversion already ended, so the quiet
    // mode is reset and the stored error, or the start result, is returned.
    if ( activeProcessingTaskId == ActiveProcessingTaskId.none) { // Ended already (error, canceled or empty file)
        mcpQuietErrors = false;
        string result = mcpLastError != null ? mcpLastError :
                            string.Format( "The conversion did not start (result {0})", started);
        GC.KeepAlive(this);
        return result;
    }
    GC.KeepAlive(this);
    return null; // Accepted: the conversion runs in a worker thread, see mcpGetLoadProgress
}

/// <summary>
/// The channel selection currently prepared for the project load.
/// Called by McpServer, in a different thread.
/// </summary>
public string[] mcpGetChannelSelection() {
    string[] channels = channelSelection.getChannelNames();
    GC.KeepAlive(this);
    return channels;
}

/// <summary>
/// Applies the attach options of the create_project MCP tool (which the World tab normally has) to the
/// channel setup and the class mask.
/// </summary>
bool mcpApplyChannelOptions( Dictionary<string, object> options, ClassificationMask mask) {
    if (options.ContainsKey("ptc")) {
        string ptcFile = (string)options["ptc"];
        mask.setPtcFile( ptcFile);
        channelSelection.textBoxPTC.Text = ptcFile;
    }
    if (options.ContainsKey("classes")) {
        string error = mask.setEnabledClasses( (int[])options["classes"]);
        // On an invalid class list the error is stored for mcpGetLoadProgress and the remaining
        // options are not applied.
        if ( error != null) {
            mcpLastError = error;
            return false;
        }
        // The classification channel has to be on to read the classes
        if ( mask.cMask256[0].classes != 0) channelSelection.checkBoxClassification.Checked = true;
    }
    if (options.ContainsKey("trajectory"))
        channelSelection.textBoxTrajectory.Text = (string)options["trajectory"];
    if (options.ContainsKey("shadow"))
        channelSelection.setShadowProject( (bool)options["shadow"], options.ContainsKey("mpointsPerBlock")
            ? (int)options["mpointsPerBlock"] : 0);
    GC.KeepAlive(this);
    return true;
}

/// <summary>
/// Starts the async conversion of a local 3D Tiles tileset in a worker thread. The menus are disabled and
/// the progress bar runs as a marquee meanwhile; a timer reports the result.
/// </summary>
void startTilesConversion() {
    // The task id is set first, so that busy checks and progress polling see the conversion before
    // the worker starts.
    activeProcessingTaskId = ActiveProcessingTaskId.otherTask;
    menuStrip1.Enabled = false;
    pointCoordinatesLabel.Visible = false;
    toolStripProgressLabel.Text = "Converting 3D Tiles...";
    toolStripProgressLabel.Visible = true;
    toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
    // The bar fills the status strip except for the label and a 20 pixel margin, for example 800 -
    // 20 - 150 = 630.
    toolStripProgressBar1.Size = new Size( statusStrip1.ClientSize.Width - 20 - toolStripProgressLabel.Size.Width, 16);
    toolStripProgressBar1.Visible = true;
    tilesConvertThread = new Thread( tilesConvertThreadRoutine);
    tilesConvertThread.Name = "TerraStereo 3D Tiles conversion";
    tilesConvertThread.IsBackground = true; // Should not hold TerraStereo back on close
    tilesConvertThread.Start();
    // A Windows Forms timer ticks on the UI thread, so the result is handled there every 250 ms
    // rather than on the worker.
    tilesConvertTimer = new System.Windows.Forms.Timer(); // On the UI thread: reports the result
    tilesConvertTimer.Interval = 250;
    tilesConvertTimer.Tick += new EventHandler(tilesConvertTimer_Tick);
    tilesConvertTimer.Start();
    GC.KeepAlive(this);
}

/// <summary>
/// Attaches (or replaces) the point class file of the loaded project, see attachPtcFile. Called by
/// McpServer, in a different thread.
/// </summary>
public string mcpAttachPtc( string ptcFileName) {
    string error;
    if ( (error = Module1.FindBusyDialogMessage(this, activeProcessingTaskId)) != null) return error;
    if ( ! Module1.pcvIsProjectLoaded()) return "No project is loaded";
    if ( ptcFileName == null || ! File.Exists(ptcFileName)) return "Point class file not found: " + ptcFileName;
    // The previous error is cleared and quiet mode is set before attaching, so a failure is
    // reported through mcpGetLoadProgress rather than a message box.
    mcpLastError = null;
    mcpQuietErrors = true;
    attachPtcFile( ptcFileName);
    return null;
}
public string mcpSaveSession( string sessionFileName) {
    string error;
    if ( (error = Module1.FindBusyDialogMessage(this, activeProcessingTaskId)) != null) return error;
    if ( ! Module1.pcvIsProjectLoaded()) return "No project is loaded";
    if ( sessionFileName == null || ! Path.IsPathRooted( sessionFileName)
                                    || Path.GetExtension( sessionFileName).ToLower() != ".tss")
        return "file must be a full path ending with .tss";
    string sessionDir = Path.GetDirectoryName( sessionFileName);
    // Unlike mcpCreateProject, the folder is not created here.
    if ( ! Directory.Exists( sessionDir)) return "Folder not found: " + sessionDir;
    mcpQuietErrors = true;               // A failure is this call's answer, not a message box
    bool saved = saveSession( sessionFileName);
    mcpQuietErrors = false;
    if ( ! saved) return "Saving the session failed: " + sessionFileName;
    return null;
}
public string mcpSetChannel( string name) {
    // names, items and channels are parallel arrays indexed by k and must keep the same order.
    string[] names = { "rgb", "intensity", "classification", "surface" };
    ToolStripMenuItem[] items = { rGBToolStripMenuItem, intensityAdjustedToolStripMenuItem,
                                  classificationToolStripMenuItem, surfaceToolStripMenuItem };
    int[] channels = { ImageryMapType.RGB, ImageryMapType.intensityAdjusted, ImageryMapType.classification,
                       ImageryMapType.surface };
    string error;
    if ( (error = Module1.FindBusyDialogMessage(this, activeProcessingTaskId)) != null) return error;
    if ( ! Module1.pcvIsProjectLoaded()) return "No project is loaded";
    // The match is case-insensitive; a null name gives -1 and the unknown-channel message.
    int k = Array.IndexOf( names, name == null ? null : name.ToLower());
    if ( k < 0) return "Unknown channel " + name + " (rgb, intensity, classification, surface)";
    if ( ! items[k].Enabled) return "The project has no " + name + " channel";
    mcpLastError = null;
    mcpQuietErrors = true;               // Errors show on a polled field then, not a message box
    startSetChannel( channels[k], ActiveProcessingTaskId.setChannel);
    return null;
}
public void mcpRequestRender( int panelIndex) {
    PcvPanel panel = mcpPanel( panelIndex);
    if ( panel != null) mcpRenderPanel( panel);
}
public string mcpImportShapes( string fileName) {
    if ( fileName == null || ! File.Exists( fileName)) return "File not found: " + fileName;
    AfterDraw[][] shapeSets = PointExport.readShapes(refDraw.Length, fileName, afterDraw);
    if ( shapeSets == null) return "No shapes could be read from " + fileName;
    int added = 0;
    for ( int k = 0; k < shapeSets.Length; k++) {
        AfterDraw[] shapes = shapeSets[k];
        // Only non-empty sets become layers; if none is added, the file counts as unreadable.
        if ( shapes != null && shapes.Length > 0) {
            addReferenceLayer( shapes);
            added++;
        }
    }
    if ( added == 0) return "No shapes could be read from " + fileName;
    FileInfo fileInfo = new FileInfo( fileName);               // Dir for point shape file dialogs
    // The folder is remembered for the shape file dialogs and is saved only when it changed.
    if (settings.defaultShapeFileDir != fileInfo.DirectoryName) {
        settings.defaultShapeFileDir = fileInfo.DirectoryName;
        settings.save();
    }
    renderOpenGL((int)ThreadOpenGLMessage.drawExtra);
    return null;
}
public string mcpExportShapes( string fileName, string[] codes, bool overwrite) {
    int nFeatures, f;
    List<AfterDraw>[] lists;
    if ( fileName == null || fileName.Length == 0) return "No file name given";
    if ( File.Exists( fileName) && ! overwrite)
        return "The file exists already (pass overwrite = true to replace it): " + fileName;
    string shapeDir = Path.GetDirectoryName( Path.GetFullPath( fileName));
    if ( ! Directory.Exists( shapeDir)) return "The folder does not exist: " + shapeDir;
    if (Module1.pcvGetLisenseInformation( null, null, null, null, null, null) == 0)
        return "No valid license: TerraStereo does not export shapes";
    nFeatures = refDraw.Length;
    lists = new List<AfterDraw>[nFeatures];
    int count = 0;                                             // Number of exportable shapes
    for (f = 0; f < nFeatures; f++) {
        lists[f] = new List<AfterDraw>();
        // Layers below 3 are never exported. Every layer still gets a list, possibly empty, so the
        // array written below keeps the layer order.
        if ( f >= 3 && refDraw[ f] != null) {
            foreach (AfterDraw ad in refDraw[ f]) {
                if ( ad != null && ad.digiPoints != null && ad.digiPoints.Length > 0 &&
                        Module1.ContainsCode(codes, ad.featureCode)) lists[ f].Add( ad);
            }
            count += lists[ f].Count;
        }
    }
    if (count == 0) {
        GC.KeepAlive(this);
        return ( codes != null && codes.Length > 0) ? "There are no shapes with the given codes to export"
                                                    : "There are no shapes to export";
    }
    // Empty layers stay as empty arrays, so each index still matches its refDraw layer.
    AfterDraw[][] shapeSets = new AfterDraw[ nFeatures][];     // All features in order
    for (f = 0; f < nFeatures; f++) shapeSets[f] = lists[ f].ToArray();
    if ( ! PointExport.writeAllShapes( fileName, shapeSets))
        return "The file could not be written: " + fileName;
    GC.KeepAlive(this);
    return null;
}
public List<object> mcpListShapes( string[] codes, bool details) {
    List<object> result = new System.Collections.Generic.List<object>();
    // Layers below 3 are not listed. The layer's code is taken from its first drawing.
    for ( int f = 3; f < refDraw.Length; f++) {
        AfterDraw[] drawings = refDraw[ f];
        if ( drawings == null || drawings.Length == 0) continue;
        string code = drawings[0].featureCode;
        if ( ! Module1.ContainsCode( codes, code)) continue;
        int nShapes = 0, nVertices = 0;
        double len2d = 0, len3d = 0;
        double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
        double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
        List<object> shapeList = new System.Collections.Generic.List<object>();
        for ( int s = 0; s < drawings.Length; s++) {
            AfterDraw drawing = drawings[ s];
            // Empty or null shapes are skipped. A layer whose shapes are all empty is still
            // listed, with zero counts and no min or max.
            if ( drawing == null || drawing.digiPoints == null || drawing.digiPoints.Length == 0) continue;
            Point3Dm[] points = drawing.digiPoints;
            double l2 = 0, l3 = 0;
            for ( int a = 0; a < points.Length; a++) {
                minX = Math.Min( minX, points[a].x); maxX = Math.Max( maxX, points[a].x);
                minY = Math.Min( minY, points[a].y); maxY = Math.Max( maxY, points[a].y);
                minZ = Math.Min( minZ, points[a].z); maxZ = Math.Max( maxZ, points[a].z);
                if ( a > 0) {
                    double dX = points[a].x - points[a - 1].x, dY = points[a].y - points[a - 1].y,
                           dZ = points[a].z - points[a - 1].z;
                    // The 2D length ignores z. For example (0,0,0), (3,4,0), (3,4,12) gives
                    // length2d 5 + 0 = 5 and length3d 5 + 12 = 17.
                    double d2 = dX * dX + dY * dY;
                    l2 += Math.Sqrt( d2);
                    l3 += Math.Sqrt( dZ * dZ + d2);
                }
            }
            nShapes++; nVertices += points.Length; len2d += l2; len3d += l3;
            if ( details) {
                Dictionary<string, object> one = new System.Collections.Generic.Dictionary<string, object>();
                one["index"] = s;
                one["type"] = (int)drawing.type;
                one["vertices"] = points.Length;
                one["length2d"] = Math.Round( l2, 3);
                double[] first = { points[0].x, points[0].y, points[0].z };
                double[] last = { points[ points.Length - 1].x, points[ points.Length - 1].y, points[ points.Length - 1].z };
                one["first"] = first; one["last"] = last;
                shapeList.Add( one);
            }
        }
        Dictionary<string, object> entry = new System.Collections.Generic.Dictionary<string, object>();
        entry["code"] = code;
        entry["layer"] = f;
        entry["shapes"] = nShapes;
        entry["vertices"] = nVertices;
        entry["length2d"] = Math.Round( len2d, 3);
        entry["length3d"] = Math.Round( len3d, 3);
        // Without vertices the min and max still hold the MaxValue and MinValue start values, so
        // they are left out.
        if ( nVertices > 0) {
            double[] min = { minX, minY, minZ }, max = { maxX, maxY, maxZ };
            entry["min"] = min; entry["max"] = max;
        }
        if ( details) entry["shapeList"] = shapeList;
        result.Add( entry);
    }
    GC.KeepAlive(this);
    return result;
}
public Dictionary<string, object> mcpGetOffsetParams() {
        Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>();
        string teFixedX = textBoxOffsetFixedX.Text, teFixedZ = textBoxOffsetFixedZ.Text,
            teSlope = textBoxOffsetSlope.Text;
        double fixedX, fixedZ, slope;
        // A value is returned as a number when it parses with the current culture, otherwise as
        // the raw text so the caller sees what was entered.
        result["offsetX_mm"] = double.TryParse( teFixedX, out fixedX) ? (object)fixedX : teFixedX;
        result["offsetZ_mm"] = double.TryParse( teFixedZ, out fixedZ) ? (object)fixedZ : teFixedZ;
        result["slope_percent"] = double.TryParse( teSlope, out slope) ? (object)slope : teSlope;
        result["upwardsLeft"] = checkBoxUpwardsLeft.Checked;
        result["adjustForDz"] = checkBoxAdjust4dz.Checked;
        GC.KeepAlive(this);
        return result;
}
} // partial class Form1

}
