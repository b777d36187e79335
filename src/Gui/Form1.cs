using Microsoft.Win32.SafeHandles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Timer = System.Windows.Forms.Timer;


using static Gui.Console;
using static Gui.CursorBridge;
using static Gui.Disk;
using static Gui.Program;
using static ThreadOpenGL;
using static Gui.UtilityTimer;
using static Gui.Win32;

namespace Gui
{
    public unsafe partial class Form1 : Form
    {
        string mcpLastError = string.Empty;
        private bool mcpExitConfirmed;
        private bool mcpQuietErrors;
        private Dictionary<string, object> mcpConvertOptions = null;
        private bool mcpDisableDepthWindow;
        static public AfterDraw afterDraw = null;
        static public AfterDraw cameraLockedDraw = null;
        public int maxPointsForAuxBuf = 0;
        public int playBackPosition = 0;
        public int playBackCnt = 0;
        public IEnumerable<string> playBackL;
        public IEnumerable<string> playBackR;
        public IEnumerator<string> playBackListL = null;
        public IEnumerator<string> playBackListR = null;
        public Bitmap[] pbImageL;
        public Bitmap[] pbImageR;
        public SiOpenData* siData = null;
        public SiGetEventData* siEventData = null;
        public void* siHdl = null;
        public bool extSynchAttach = false;
        public bool extSynchSet = false;
        public bool validSession = false;
        public Thread tilesConvertThread = null;
        public Timer tilesConvertTimer = null;
        public string tilesJsonFile = null;
        public string tilesPlyFile = null;
        public string tilesProjectFile = null;
        public int tilesConvertResult = -1;
        public bool errorNotified = false;
        public int extSynchCnt = 0;
        public IPEndPoint ipEP;
        public Socket udpSocket = null;

        static public AfterDraw undoAfterDraw = null;
        static public AfterDraw zeroAfterDraw = null;
        static public AfterDraw offsetElement = null;

        public byte[] packet;
        public unsafe ProjectionImageData* escapeView1 = null;
        public unsafe ProjectionImageData* escapeView2 = null;

        #region data state
        public unsafe SnapMouse* comparisonPoint = null;
        public unsafe SnapMouse* lastActiveGroupSnap = null;
        public unsafe Point3Dd* camDelta12 = null;
        #endregion
        public readonly LockableCamera camera;

        public int stereoPairCnt = 0;

        public int selectedStereoPairIndex = 0;

        public int activeViewId = 0;
        public int selectedViewId = 0;
        public int rollingImageIndex = 0;

        public bool swapLR = false;
        public int stereoDisplayMode = 0;
        public Timer interlaceTimer = null;
        public PcvPanel pcvPanel;
        public PcvPanel pcvPanel2;

        public PcvPanel pcvPanelActive;
        public PcvPanel pcvPanelSelected;

        public readonly ThreadOpenGL oglThread;
        public readonly ThreadOpenGL oglThread2;

        public ThreadOpenGL oglThreadActive;
        public ThreadOpenGL oglThreadSelected;

        public Thread threadHandle;
        public Thread threadHandle2;

        public bool slave = false;

        public string terraStereoExePath = CommandLine.TerraStereoPath;

        public List<DualBufferCamera> customTrajectory = null;

        public Stopwatch fpsBitmap = Stopwatch.StartNew();
        public Stopwatch elapsedAfterUpdate = Stopwatch.StartNew();
        public Stopwatch elapsedAfterResize = Stopwatch.StartNew();
        public Stopwatch mouseStopped = Stopwatch.StartNew();
        public Stopwatch autoMoveAfterDataPoint = Stopwatch.StartNew();

        public float* frameTime_ms = null;
        public int frameTimeIndex = 0;

        public double gridVolume;
        public KeyEventArgs lastKeyArgs = new KeyEventArgs(Keys.None);

        public bool lockViewUpdate = false;
        public bool updateEnabled = true;

        public bool searchMode = false;

        public bool leftButtonPressed;
        public bool leftButtonPressedBefore = false;
        public bool middleButtonPressed;
        public bool middleButtonPressedBefore = false;
        public bool rightButtonPressed;
        public bool rightButtonPressedBefore = false;
        public bool isTopOnMouseButtonChange = false;
        public bool shiftPressed = false;
        public bool ctrlPressed = false;
        public bool wheelRolling = false;

        private MouseButtons dragVertexButton = MouseButtons.None;
        private ControlAction pressAction = ControlAction.None;
        private ControlAction forcedWheelAction = ControlAction.None;
        public ControlBindings controls = new ControlBindings();
        public string controlsFile = null;
        public string controlPresetFolder = null;

        public bool lockHorizon = true;
        public bool stereoModeBeforeParallelProjection = true;
        public bool hasScaled = true;
        public bool hiresImageOnScreen = false;
        public bool dirty = false;

        public bool mouseOnTop = false;// cursor is on top of our window or not
        public bool preventMouseMove = false;

        public bool attachWithOffset;
        public bool fixedPosition;
        public bool fileOpsEnabled = true;
        public bool cursorMenuOpen = false;
        public bool StaticMode = false;
        public ActiveProcessingTaskId activeProcessingTaskId = ActiveProcessingTaskId.None;

        public int terraZMode = 0;
        public DigitizeMode digitizeMode = DigitizeMode.none;
        public int cursorHidden = 0;
        public int wheelOperationMode = 0;

        public float lastLoresRendering_ms = 0;
        public float averageLoresRendering_ms = 0;

        public HighResolutionImage highResImage;

        public Settings1 settings = new Settings1();

        public ClassificationMask classificationMask;
        public ClassificationSelect classificationSelect;
        public ClassificationWithGroups classificationWithGroups;
        public uint layerMask = 0;

        public uint classificationMaskOverride = uint.MaxValue;

        public Point mouseLocked;
        public Point mousePrevious = new Point(0, 0);
        public Point mouseLocation = new Point(0, 0);

        public AfterDraw[] trjDraw;
        public AfterDraw[][] refDraw;
        public int numTrj = 0;
        public int numRef = 0;

        public ChannelSelection channelSelection;
        public ActiveOperationMode activeOperationMode = ActiveOperationMode.Navigate;
        public SubOperationMode subOperationMode = SubOperationMode.None;
        public float speedScaler = 1.0f;
        public float* spareDepthBuf = null;

        public ulong lastWheel_ms;

        public ulong lastDrop_ms;



        public string projectFileName = null;
        public string terraStereoDir = null;
        public string missionFilename = null;
        public string imagelistFilename = null;

        private MouseEventArgs timer3Event = null;
        private bool isTimer3Call = false;
        private ActiveOperationMode timer3RestoreActiveOperationMode = ActiveOperationMode.Navigate;
        private SubOperationMode timer3RestoreSubOperationMode = SubOperationMode.None;
        private StatusStrip statusStrip1;
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem pointsToolStripMenuItem;
        private ToolStripMenuItem saveRecordedPointsToolStripMenuItem;
        private Timer timer1;
        private Label label17;
        private Label label44;
        private TrackBar trackBarTransparency;
        private Timer timer2;
        private Timer timer3;
        private ToolStripMenuItem renderingToolStripMenuItem;
        private ToolStripMenuItem clearSelectionToolStripMenuItem;
        private ToolStripMenuItem cameraToolStripMenuItem;
        private ToolStripMenuItem lockHorizonToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem configureControlsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripProgressLabel;
        private ToolStripStatusLabel pointCoordinatesLabel;
        private ToolStripMenuItem recordViewToolStripMenuItem;
        private ToolStripMenuItem recordResetToolStripMenuItem;
        private ToolStripMenuItem takeASnapshotToolStripMenuItem;
        private ToolStripMenuItem identifyShapeToolStripMenuItem;
        private ToolStripMenuItem invokeDebugToolStripMenuItem;
        private ToolStripMenuItem channelsMenuItem;
        private ToolStripMenuItem noColoringToolStripMenuItem;
        private ToolStripMenuItem intensityAdjustedToolStripMenuItem;
        private ToolStripMenuItem rGBToolStripMenuItem;
        private ToolStripMenuItem surfaceToolStripMenuItem;
        private ToolStripMenuItem createMenuItem;
        private ToolStripMenuItem surfaceChannelToolStripMenuItem;
        private TrackBar trackBarPointSize;
        private TabControl tabLayers;
        private ToolStripMenuItem ConvertTerraScanProjectToolStripMenuItem;
        private ToolStripMenuItem rGBChannelToolStripMenuItem;
               private ToolStripMenuItem intensityChannelToolStripMenuItem;
               private ToolStripMenuItem classificationChannelToolStripMenuItem;
               private ToolStripMenuItem classificationToolStripMenuItem;
               private ToolStripMenuItem toolStripMenuItemClassificationMask;
               private ToolStripMenuItem elevationToolStripMenuItem;
               private ToolStripMenuItem surfaceWithElevationToolStripMenuItem;
               private ToolStripMenuItem surfaceWithRGBToolStripMenuItem;
               private GroupBox groupBox1;
               private RadioButton radioButtonRenderingFine;
               private RadioButton radioButtonRenderingStandard;
               private RadioButton radioButtonRenderingFast;
               private GroupBox groupBox2;
               private RadioButton radioButtonContrastStrong;
               private RadioButton radioButtonContrastMedium;
               private RadioButton radioButtonContrastOff;
               private TabPage tabPage2;
               private FlowLayoutPanel flowLayoutPanel4;
               private Label label6;
               private TrackBar trackBar1;
               private Label label8;
               private TrackBar trackBar2;
               private TabPage tabPage3;
               private FlowLayoutPanel flowLayoutPanel5;
               private TrackBar trackBar3;
               private Label label9;
               private TrackBar trackBar4;
               private Label label11;
               private TrackBar trackBar5;
        private TabPage tabPage5;
        private FlowLayoutPanel flowLayoutPanel6;
        private Label label12;
        private TrackBar trackBar6;
               private GroupBox groupBoxSurface;
               private Label label2;
               private TrackBar trackBarGroundGradientContrast;
               private Label label1;
               private TrackBar trackBarGroundLevel;
               private GroupBox groupBoxRGB;
               private TrackBar trackBarIntensityLowLimit;
               private Label label20;
               private TrackBar trackBarGammaIntensity;
               private Label labelLuminositySource;
               private TrackBar trackBarRgbIntensityRatio;
        private GroupBox groupBoxElevation;
        private Label label4;
        private TrackBar trackBarStartElevation;
        private TextBox textBoxStartElevation;
        private Label label5;
        private Label label7;
        private TrackBar trackBarElevationEnd;
        private TextBox textBoxEndElevation;
        private Label label18;
        private Button buttonTrjDetach;
        private Button buttonTrjAttach;
               private FlowLayoutPanel flowLayoutPanel12;
               private TabPage tabPageChannel;
               private TextBox textBox1;
               private Label label14;
               private Label label15;
               private TrackBar trackBar7;
               private Label label16;
               private CheckBox checkBox1;
               private ToolStripMenuItem lineChannelToolStripMenuItem;
               private ToolStripMenuItem lineToolStripMenuItem;
               private ToolStripMenuItem attachToTrajectoryToolStripMenuItem;
               private ToolStripMenuItem detachToolStripMenuItem;
               private ToolStripMenuItem reattachToolStripMenuItem;
               private ToolStripMenuItem classificationWithIntensityToolStripMenuItem;
               private TrackBar trackBarMovementSpeed;
               private ToolStripMenuItem timeStampChannelToolStripMenuItem;
               private ToolStripMenuItem timeStampToolStripMenuItem;
               private ToolStripMenuItem averageIntensityChannelToolStripMenuItem;
               private ToolStripMenuItem averageIntensityToolStripMenuItem;
               private ToolStripMenuItem qRDSUrfaceWithRGBToolStripMenuItem;
               private ToolStripMenuItem eigenvalueChannelToolStripMenuItem;
               private ToolStripMenuItem eigenvaluesToolStripMenuItem;
               private ToolStripMenuItem averageRGBChannelToolStripMenuItem;
               private ToolStripMenuItem averageRGBToolStripMenuItem;
        private ToolStripMenuItem debugToolStripMenuItem;
        private ToolStripMenuItem fitViewdclickWheelButtonToolStripMenuItem;
        private ToolStripMenuItem createAHiresSnapshotiToolStripMenuItem;
        private ToolStripMenuItem debugToolStripMenuItem1;
        private ToolStripMenuItem enableProgilingToolStripMenuItem;
        private ToolStripMenuItem getTrianglesToolStripMenuItem;
        private ToolStripMenuItem hiresStillImageRenderToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3dTiles;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem controlsToolStripMenuItem;
        private ToolStripMenuItem mouseWheelOperationModeToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem elevationHighlightToolStripMenuItem;
        private ToolStripMenuItem resetZoomAndPerspectiveToolStripMenuItem;
        private ToolStripMenuItem projectInfoToolStripMenuItem;
        private ToolStripMenuItem useTopDownViewOnAttachToolStripMenuItem;
        private ToolStripMenuItem edgeChannelToolStripMenuItem;
        private ToolStripMenuItem createVisualizationTrajectoryToolStripMenuItem;
        private ToolStripMenuItem selectShapeToolStripMenuItem;
        private ToolStripMenuItem exportAllShapesToolStripMenuItem;
        private ToolStripMenuItem importShapesToolStripMenuItem;
        private ToolStripMenuItem digitizeModeToolStripMenuItem;
        private ToolStripMenuItem singlePointToolStripMenuItem;
        private ToolStripMenuItem chainToolStripMenuItem;
        private ToolStripMenuItem activeToolStripMenuItem;
        private ToolStripMenuItem allToolStripMenuItem;
        private ToolStripMenuItem interpretPointToolStripMenuItem;
        private ToolStripMenuItem betweenLastTwoPointsToolStripMenuItem;
        private ToolStripMenuItem inTheMiddleOfTheSegmentToolStripMenuItem;
        private ToolStripMenuItem stripIndexesToolStripMenuItem;
        private GroupBox groupBox4;
        private ComboBox comboBoxCursor;
        private TabPage tabPageTrj;
        private FlowLayoutPanel flowLayoutPanel1;
        private ComboBox comboBoxTrj;
        private ToolStripMenuItem treeOnlyToolStripMenuItem;
        private ToolStripMenuItem automaticMovementToolStripMenuItem;
        private ToolStripMenuItem positionToolStripMenuItem;
        private ToolStripMenuItem restoreToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem reconvertProjectToolStripMenuItem;
        private ToolStripMenuItem densityCrToolStripMenuItem;
        private ToolStripMenuItem densityCrChannelToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem terraScanNormalVectorChannelToolStripMenuItem;
        private ToolStripMenuItem terraScanNormalVectorToolStripMenuItem;
        private ToolStripMenuItem rGBIntensityToolStripMenuItem;
        private GroupBox groupBoxFitView;
        private ComboBox comboBoxOrientation;
        private Button buttonFit;
        private ToolStripMenuItem toolStripMenuItemCreateProjectFromLAS;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem defineCrossSectionToolStripMenuItem;
        private ToolStripMenuItem importShapeFilesToolStripMenuItem;
        private ComboBox comboBoxShapes;
        private ComboBox comboBoxLines;
        private ToolStripMenuItem importTetraHedraModelToolStripMenuItem;
        private ToolStripMenuItem convertRawModelToolStripMenuItem;
        private ToolStripMenuItem kViewToolStripMenuItem;
        private ToolStripMenuItem importTexturedModelToolStripMenuItem;
        private ToolStripMenuItem vectorsToolStripMenuItem;
        private ToolStripMenuItem importObjModelToolStripMenuItem;
        private ToolStripMenuItem importSurfaceModelToolStripMenuItem;
        private ToolStripMenuItem clearModelsToolStripMenuItem;
        private SplitContainer splitContainer1;
        private TabPage tabPageDisplay;
        private FlowLayoutPanel flowLayoutPanel10;
        private GroupBox groupBoxCamera;
        private RadioButton radioButtonCameraOn;
        private RadioButton radioButtonCameraOff;
        private GroupBox groupBoxStereo;
        private RadioButton radioButtonStereoOff;
        private RadioButton radioButtonStereoAuto;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private ToolStripMenuItem terraScanGroupsToolStripMenuItem;
        private ToolStripMenuItem terraScanGoupsChannelToolStripMenuItem;
        private TabPage tabPageUser;
        private FlowLayoutPanel flowLayoutPanel2;
        private ToolStripMenuItem importRawTetrahedrawModelToolStripMenuItem;
        private GroupBox groupBoxDensityClip;
        private Label labelClip;
        private TrackBar trackBarDensity;
        private ToolStripMenuItem lockElevationToPointsToolStripMenuItem;
        private GroupBox groupBox3;
        private Label label3;
        private TrackBar trackBarIPD;
        private Label label25;
        private TrackBar trackBarNearClip;
        private Label labelIPD_mm;
        private ToolStripMenuItem assignedImageChannelToolStripMenuItem;
        private ToolStripMenuItem kDistanceChannelToolStripMenuItem;
        private ToolStripMenuItem defineMappingCrossSectionToolStripMenuItem;
        private Label label19;
        private TrackBar trackBarStereoDistance;
        private ComboBox comboBoxScene;
        private ToolStripMenuItem clipToolStripMenuItem;
        private ToolStripMenuItem setFrontClipToolStripMenuItem;
        private ToolStripMenuItem setBackClipToolStripMenuItem;
        private ToolStripMenuItem resetClipToolStripMenuItem;
        private GroupBox groupBoxRGBI;
        private Label label13;
        private TrackBar trackBarSaturation;
        private ToolStripMenuItem gaussianMonochromeChannelToolStripMenuItem;
        private ToolStripMenuItem gaussianMonochromeToolStripMenuItem;
        private ToolStripMenuItem groupsWithRGBToolStripMenuItem;
        private ToolStripMenuItem groupsToolStripMenuItem;
        private ToolStripMenuItem clearSelectionsToolStripMenuItem;
        private ToolStripMenuItem mergeSelectedGroupsToolStripMenuItem;
        private ToolStripMenuItem splitCurrentGroupToolStripMenuItem;
        private ToolStripMenuItem classifySelectedToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem elevationChannelToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem classificationVisibilityUpdateToolStripMenuItem;
        private Label label23;
        private Label label22;
        private Label label21;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem loadPreviousToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem closedChainToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem enterCenteredMouseOperationModeToolStripMenuItem;
        private ToolStripMenuItem commitClassificationChangesToTerraScanProjectToolStripMenuItem;
        private TrackBar trackBarRenderingContrast;
        private Label label24;
        private ToolStripMenuItem groupsWithIntensityToolStripMenuItem;
        private ToolStripMenuItem resetCurrentSplitToolStripMenuItem;
        private ToolStripMenuItem commitGroupChangesToTerraScanProjectToolStripMenuItem;
        private RadioButton radioButtonStereoStatic;
        private TrackBar trackBarZoom;
        private GroupBox groupBoxGeometry;
        private Label label28;
        private TrackBar trackBarLimitSurfelSize;
        private ToolStripMenuItem defineCrossSectionToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem toggleToolbarshiftescToolStripMenuItem;
        private GroupBox groupBox7;
        private Label label30;
        private TrackBar trackBarQuality;
        private ToolStripMenuItem measurementsToolStripMenuItem;
        private ToolStripMenuItem linearToolStripMenuItem;
        private ToolStripMenuItem zToolStripMenuItem;
        private ToolStripMenuItem xYToolStripMenuItem;
        private ToolStripMenuItem dToolStripMenuItem;
        private ToolStripMenuItem areaToolStripMenuItem;
        private ToolStripMenuItem xYProjectedToolStripMenuItem;
        private ToolStripMenuItem surfaceToolStripMenuItem1;
        private GroupBox groupBox8;
        private Label label26;
        private TrackBar trackBarLabelSize;
        private ToolStripMenuItem openPolygonToolStripMenuItem;
        private ToolStripMenuItem filledPolygonToolStripMenuItem;
        private ToolStripMenuItem angleToolStripMenuItem;
        private ToolStripMenuItem attachPTCfileToolStripMenuItem;
        private Label labelScale;
        private ToolStripMenuItem loadImagelistToolStripMenuItem;
        private ToolStripMenuItem imagesToolStripMenuItem;
        private ToolStripMenuItem attachTerraPhotoMissionToolStripMenuItem;
        private ToolStripMenuItem detachMissionToolStripMenuItem;
        private ToolStripMenuItem noTextureToolStripMenuItem;
        private ToolStripMenuItem assignedImagesWithSurfelToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem enableSnapOnClassToolStripMenuItem;
        private ToolStripMenuItem disableSnapOnClassToolStripMenuItem;
        private ToolStripMenuItem reverseSideColorToolStripMenuItem;
        private ToolStripMenuItem normalToolStripMenuItem;
        private ToolStripMenuItem dimmedToolStripMenuItem;
        private ToolStripMenuItem playbackARecordingToolStripMenuItem;
        private ToolStripMenuItem toggleMenubarVisibilityToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem fullScreenToolStripMenuItem;
        private ToolStripMenuItem imageSelectionModeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem assignImageToSelectionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem commitImageIndexChangesToTerraScanProjectToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem telemetryInformationToolStripMenuItem;
        private Label label10;
        private TabPage tabPageImages;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem saveActiveCameraToolStripMenuItem;
               private ToolStripMenuItem saveAllCamerasToolStripMenuItem;
               private ToolStripMenuItem clearActiveCameraToolStripMenuItem;
        private TabPage tabPageCameraAdjustment;
        private GroupBox groupBox10;
        private ComboBox comboBoxAdjustmentRangePP;
        private TrackBar trackBarDz;
        private Button buttonResetAdjustmentPP;
        private TrackBar trackBarDy;
        private TrackBar trackBarDx;
        private GroupBox groupBox11;
        private Button buttonResetAdjustment;
        private ComboBox comboBoxAdjustmentRange;
        private TrackBar trackBarPitch;
        private TrackBar trackBarRoll;
        private TrackBar trackBarHeading;
        private GroupBox groupBox12;
        private TrackBar trackBarTimeStamp;
        private CheckBox checkBoxTimeStamp;
        private CheckBox checkBoxBorders;
        private TrackBar trackBarBorders;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem lockedCenteredModeToolStripMenuItem;
        private Label labelDeltaZ;
        private TrackBar trackBarDeltaZ;
        private TrackBar trackBarF1;
        private TrackBar trackBarF2;
        private TrackBar trackBarF3;
        private TrackBar trackBarF4;
        private TrackBar trackBarF5;
        private Label label34;
        private TextBox textBoxP2;
        private Label label33;
        private TextBox textBoxP1;
        private Label label32;
        private TextBox textBoxA5;
        private Label label31;
        private TextBox textBoxA3;
        private Label label29;
        private TextBox textBoxR0;
        private Button buttonResetAdjustmentsLens;
        private Button buttonApplyLens;
        private Button buttonApplyPrincipalPointCorrection;
        private Button buttonApplyAttitudeCorr;
        private Label label35;
        private TrackBar trackBarRMix;
        private Button buttonCenterPitch;
        private Button buttonCenterRoll;
        private Button buttonCenterHeading;
        private Button buttonCenterPX;
        private Button buttonCenterPZ;
        private Button buttonCenterPY;
        private TabPage tabPageCameras;
        private GroupBox groupBox9;
        private RadioButton radioButtonCam5;
        private RadioButton radioButtonCam4;
        private Button buttonImageFlush;
        private RadioButton radioButtonCam3;
        private RadioButton radioButtonCam2;
        private RadioButton radioButtonCam1;
        private RadioButton radioButtonCam0;
        private CheckBox checkBoxCam5;
        private CheckBox checkBoxCam4;
        private CheckBox checkBoxCam3;
        private CheckBox checkBoxCam2;
        private CheckBox checkBoxCam1;
        private CheckBox checkBoxCam0;
        private GroupBox groupBox13;
        private Button buttonApplyLever;
        private ComboBox comboBoxAdjustmentRangeLever;
        private TrackBar trackBarLeverZ;
        private Button buttonResetAdjustmentsLever;
        private TrackBar trackBarLeverY;
        private TrackBar trackBarLeverX;
        private GroupBox groupBox14;
        private Label labelLeverZ;
        private Label labelLeverY;
        private Label labelLeverX;
        private ToolStripMenuItem featureSelectionToolStripMenuItem;
        private ToolStripMenuItem reverseOrderOfVerticesshiftRToolStripMenuItem;
        private ToolStripMenuItem setScannerFrequencyToolStripMenuItem;
        private ToolStripMenuItem distanceChannelToolStripMenuItem;
        private ToolStripMenuItem distanceToolStripMenuItem;
        private GroupBox groupBoxDistance;
        private Label labelDistanceClip;
        private TrackBar trackBarDistance;
        private ToolStripMenuItem distanceWithSurfelToolStripMenuItem;
        private ToolStripMenuItem attachTrajectoryFolderToolStripMenuItem;
        private ToolStripMenuItem interval5ToolStripMenuItem;
        private ToolStripMenuItem interval8ToolStripMenuItem;
        private ToolStripMenuItem interval8ToolStripMenuItem1;
        private ToolStripMenuItem interval10ToolStripMenuItem;
        private ToolStripMenuItem dynamicCSToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem defaultCrossSectionToolStripMenuItem;
        private TrackBar trackBarZeroDistance;
        private Label label36;
        private Button button05X;
        private Button button2X;
        private Button button1X;
        private ToolStripMenuItem toolStripMenuItemSetDefault;
        private ToolStripMenuItem centeredSMouseModeToolStripMenuItem;
        private TextBox textBoxRasterPixSize_mm;
        private Label label37;
        private Label label27;
        private ComboBox comboBoxHighlightColor;
        private Button buttonFocusClass;
        private ToolStripMenuItem offsetElementZToolStripMenuItem;
        private Label label42;
        private Label label43;
        private TextBox textBoxOffsetSlope;
        private Label label40;
        private Label label41;
        private TextBox textBoxOffsetFixedZ;
        private Label label38;
        private Label label39;
        private TextBox textBoxOffsetFixedX;
        private CheckBox checkBoxAdjust4dz;
        private CheckBox checkBoxUpwardsLeft;
        private Button buttonDeriveCurb;
        private ToolStripMenuItem createElementsToolStripMenuItem;
        private ToolStripMenuItem modifyElementsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem gaussianShChannelToolStripMenuItem;
        private ToolStripMenuItem gaussianShToolStripMenuItem;
        private ToolStripMenuItem gaussianDcChannelToolStripMenuItem;
        private ToolStripMenuItem gaussianDcToolStripMenuItem;
        private ToolStripMenuItem gaussianHQChannelToolStripMenuItem;
        private ToolStripMenuItem gaussianHQToolStripMenuItem;
        private ToolStripMenuItem centeredVMouseModeToolStripMenuItem;
        private ToolStripMenuItem groupsWithSurfelToolStripMenuItem;
        private ToolStripMenuItem gaussianSurfelToolStripMenuItem;
        private ToolStripMenuItem gaussianSurfelToolStripMenuItem1;
        private ToolStripMenuItem transparentToolStripMenuItem;
        private ToolStripMenuItem groupsWithGaussianToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabelCoordinates;

        public Form1()
        {

            applicationCallback = new delegateCallback(MyCustomCallback);
            console = new ConsoleForm();
            InitializeComponentVS2012();
            mcpLastError = string.Empty;
            mcpQuietErrors = false;
            mcpExitConfirmed = false;
            mcpDisableDepthWindow = CommandLine.MCPMode;

            XmlDocument doc;

            ResetFrameTimer();
#if HIRES_3dTILES
            bool isTerraStereo = true;
#else
            bool isTerraStereo = false;
#endif
            string terraStereo2 = null, terraStereo3 = null, terraStereo4 = null, terraStereo5 = null;

            GLFW3 = new GLFW();
            trjDraw = new AfterDraw[10];
            refDraw = new AfterDraw[10][] { new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10], new AfterDraw[10] };
            // The layers hold the empty shape until shapes are added; afterDraw is the one being digitized.
            zeroAfterDraw = new AfterDraw();
            afterDraw = new AfterDraw();
            foreach (AfterDraw[] layer in refDraw)
                for (int i = 0; i < layer.Length; i++)
                    layer[i] = zeroAfterDraw;

            camera = new LockableCamera();

            pcvPanel = new PcvPanel();
            pcvPanel2 = new PcvPanel();

            oglThread = ThreadOpenGL.CreateNew();
            oglThread.UiPanel = pcvPanel;
            oglThread.PointReduction = 0;
            oglThread.Parent = this;

            oglThread2 = ThreadOpenGL.CreateNew();
            oglThread2.UiPanel = pcvPanel2;
            oglThread2.PointReduction = 0;
            oglThread2.Parent = this;

            this.comboBoxTrj.SelectedIndex = 0;

            XmlElement el;

            camera.D3Dif = isTerraStereo;
            if (isTerraStereo)
            {
                doc = new XmlDocument();
                doc.Load(GetApplicationFolder() + @"\settings.xml");
                el = (XmlElement)doc.SelectSingleNode("Settings["
                    + CommandLine.SettingsIndex + "]/TerraStereo");
                terraStereoExePath = el.Attributes["Directory"].Value + @"\terrastereo.exe";
                terraStereo2 = el.Attributes["Directory2"].Value + @"\terrastereo.exe";
                terraStereo3 = el.Attributes["Directory3"].Value + @"\terrastereo.exe";
                terraStereo4 = el.Attributes["Directory4"].Value + @"\terrastereo.exe";
                terraStereo5 = el.Attributes["Directory5"].Value + @"\terrastereo.exe";
                stereoPairCnt =  1;
                if (File.Exists(terraStereo2))
                {
                    stereoPairCnt++;
                    if (File.Exists(terraStereo3))
                    {
                        stereoPairCnt++;
                        if (File.Exists(terraStereo4))
                        {
                            stereoPairCnt++;
                            if (File.Exists(terraStereo5))
                            {
                                stereoPairCnt++;
                            }
                        }
                    }
                }
                if (CommandLine.Cam5TerraStereoPath != null) {
                "Force T5".Log();
                    stereoPairCnt = 5;
                    terraStereo5 = Path.Combine(CommandLine.Cam5TerraStereoPath, @"terrastereo.exe");
                }
                if (CommandLine.Cam4TerraStereoPath != null) {
                "Force T4".Log();
                    stereoPairCnt = Math.Max(stereoPairCnt, 4);
                    terraStereo4 = Path.Combine(CommandLine.Cam4TerraStereoPath, @"terrastereo.exe");
                }
                if (CommandLine.Cam3TerraStereoPath != null) {
                "Force T3".Log();
                    stereoPairCnt = Math.Max(stereoPairCnt, 3);
                    terraStereo3 = Path.Combine(CommandLine.Cam3TerraStereoPath, @"terrastereo.exe");
                }
                if (CommandLine.Cam2TerraStereoPath != null) {
                "Force T2".Log();
                    stereoPairCnt = Math.Max(stereoPairCnt, 2);
                    terraStereo2 = Path.Combine(CommandLine.Cam2TerraStereoPath, @"terrastereo.exe");
                }
                if (stereoPairCnt > 1) {
                    stereoPairCnt -= CommandLine.ExcludeCameras;
                }
                $"Camera {stereoPairCnt}".Log();
                pcvPanel2.UiPanel = pcvPanel2;
            }
            else
            {
                "Mono".Log();
                radioButtonCam1.Enabled = false;
                radioButtonCam2.Enabled = false;
                radioButtonCam3.Enabled = false;
                radioButtonCam4.Enabled = false;
                radioButtonCam5.Enabled = false;
                checkBoxCam1.Enabled = false;
                checkBoxCam2.Enabled = false;
                checkBoxCam3.Enabled = false;
                checkBoxCam4.Enabled = false;
                checkBoxCam5.Enabled = false;
                groupBoxStereo.Enabled = false;
                stereoPairCnt = 0;
                selectedViewId = 0;
                activeViewId = 0;

            }

            oglThread.D3Dif = camera.D3Dif;
            oglThread2.D3Dif = camera.D3Dif;

            comboBoxOrientation.SelectedIndex = 0;

            rootConfig = GetRootFolder() + @"\config\";
            if (!Directory.Exists(rootConfig))
                Directory.CreateDirectory(rootConfig);

            brushMenuInValidate();

            ctrlPts = new Point3Dd[this.maxControlPoints];
            DForm = LabelForm.CreateNewModeless(1024);

            CreateIsolatedStorageFile();
            fpsBitmap.Start();

            try
            {
                highResImage = new HighResolutionImage();
            }
            catch (AccessViolationException x1)
            {
                x1.Log("AV");
            }

            config(1);

            Run_Mode();
#if HIRES_3dTILES
            settings.save();
#else
            settings.load();
#endif
            UpdateControls();
            NetworkUI_UpdateForm();

            BackColor = SystemColors.AppWorkspace;

            offsetStack = new Point3Dd[12];
            offset = new Point3Dd(0, 0, 0);

            processCommandLine();

            radioButtonRenderingFast.Checked = true;
        }

        public delegateCallback applicationCallback;

        public int MyCustomCallback(int n)
        {
            switch (n)
            {
                case 0:
                {
                    while (true)
                    {
                            FpsCtrl.wait();
                            closeViewIfLongInactive();
                            DisplayPerformance_Update();
                            fpsControl(KeyModifier_Gui);
                        if (elapsedAfterUpdate.Elapsed.TotalSeconds > 0.008)
                        {
                            elapsedAfterUpdate.Restart();
                            update_View_preset();
                            timer2_Tick(0, null);
                        }
                    }
                }
                case 1: //timer1
                    {
                        break;
                    }
                case 2: //Idle for stereocapture snap
                    {
                        break;
                    }
                case 101: //Size changed for X
                    {
                        updateWindowDivider();
                        break;
                    }
                default:
                    break;
            }
            return 0;
        }
    }
}
