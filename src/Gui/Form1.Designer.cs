using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Gui
{
	public unsafe partial class Form1 : Form
	{
		private ToolStripMenuItem rGBIntensityChannelToolStripMenuItem;
		private ToolStripMenuItem edgeToolStripMenuItem;
		private ToolStripMenuItem connectivityToolStripMenuItem;
		private ToolStripMenuItem kDistanceToolStripMenuItem;
		private ToolStripMenuItem filterIntensityValuesToolStripMenuItem;
		private ToolStripMenuItem selectViewPointToolStripMenuItem;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ReleaseResources();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponentVS2012()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new MenuStrip();
			this.toolStripMenuItemFile = new ToolStripMenuItem();
			this.ConvertTerraScanProjectToolStripMenuItem = new ToolStripMenuItem();
			this.reconvertProjectToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItemCreateProjectFromLAS = new ToolStripMenuItem();
			this.toolStripMenuItem3dTiles = new ToolStripMenuItem();
			this.attachPTCfileToolStripMenuItem = new ToolStripMenuItem();
			this.projectInfoToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.loadPreviousToolStripMenuItem = new ToolStripMenuItem();
			this.loadToolStripMenuItem = new ToolStripMenuItem();
			this.saveToolStripMenuItem1 = new ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.channelsMenuItem = new ToolStripMenuItem();
			this.noColoringToolStripMenuItem = new ToolStripMenuItem();
			this.intensityAdjustedToolStripMenuItem = new ToolStripMenuItem();
			this.rGBToolStripMenuItem = new ToolStripMenuItem();
			this.rGBIntensityToolStripMenuItem = new ToolStripMenuItem();
			this.averageIntensityToolStripMenuItem = new ToolStripMenuItem();
			this.averageRGBToolStripMenuItem = new ToolStripMenuItem();
			this.elevationToolStripMenuItem = new ToolStripMenuItem();
			this.surfaceToolStripMenuItem = new ToolStripMenuItem();
			this.surfaceWithElevationToolStripMenuItem = new ToolStripMenuItem();
			this.surfaceWithRGBToolStripMenuItem = new ToolStripMenuItem();
			this.qRDSUrfaceWithRGBToolStripMenuItem = new ToolStripMenuItem();
			this.classificationToolStripMenuItem = new ToolStripMenuItem();
			this.classificationWithIntensityToolStripMenuItem = new ToolStripMenuItem();
			this.lineToolStripMenuItem = new ToolStripMenuItem();
			this.timeStampToolStripMenuItem = new ToolStripMenuItem();
			this.eigenvaluesToolStripMenuItem = new ToolStripMenuItem();
			this.edgeToolStripMenuItem = new ToolStripMenuItem();
			this.densityCrToolStripMenuItem = new ToolStripMenuItem();
			this.terraScanNormalVectorToolStripMenuItem = new ToolStripMenuItem();
			this.terraScanGroupsToolStripMenuItem = new ToolStripMenuItem();
			this.groupsWithRGBToolStripMenuItem = new ToolStripMenuItem();
			this.groupsWithIntensityToolStripMenuItem = new ToolStripMenuItem();
			this.groupsWithSurfelToolStripMenuItem = new ToolStripMenuItem();
			this.groupsWithGaussianToolStripMenuItem = new ToolStripMenuItem();
			this.connectivityToolStripMenuItem = new ToolStripMenuItem();
			this.kDistanceToolStripMenuItem = new ToolStripMenuItem();
			this.distanceToolStripMenuItem = new ToolStripMenuItem();
			this.distanceWithSurfelToolStripMenuItem = new ToolStripMenuItem();
			this.assignedImagesWithSurfelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianShToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianDcToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianHQToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianSurfelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianSurfelToolStripMenuItem1 = new ToolStripMenuItem();
			this.gaussianMonochromeToolStripMenuItem = new ToolStripMenuItem();
			this.transparentToolStripMenuItem = new ToolStripMenuItem();
			this.debugToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator17 = new ToolStripSeparator();
			this.createMenuItem = new ToolStripMenuItem();
			this.rGBChannelToolStripMenuItem = new ToolStripMenuItem();
			this.intensityChannelToolStripMenuItem = new ToolStripMenuItem();
			this.rGBIntensityChannelToolStripMenuItem = new ToolStripMenuItem();
			this.averageIntensityChannelToolStripMenuItem = new ToolStripMenuItem();
			this.averageRGBChannelToolStripMenuItem = new ToolStripMenuItem();
			this.elevationChannelToolStripMenuItem = new ToolStripMenuItem();
			this.surfaceChannelToolStripMenuItem = new ToolStripMenuItem();
			this.classificationChannelToolStripMenuItem = new ToolStripMenuItem();
			this.lineChannelToolStripMenuItem = new ToolStripMenuItem();
			this.timeStampChannelToolStripMenuItem = new ToolStripMenuItem();
			this.eigenvalueChannelToolStripMenuItem = new ToolStripMenuItem();
			this.edgeChannelToolStripMenuItem = new ToolStripMenuItem();
			this.densityCrChannelToolStripMenuItem = new ToolStripMenuItem();
			this.terraScanNormalVectorChannelToolStripMenuItem = new ToolStripMenuItem();
			this.terraScanGoupsChannelToolStripMenuItem = new ToolStripMenuItem();
			this.assignedImageChannelToolStripMenuItem = new ToolStripMenuItem();
			this.kDistanceChannelToolStripMenuItem = new ToolStripMenuItem();
			this.distanceChannelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianShChannelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianDcChannelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianHQChannelToolStripMenuItem = new ToolStripMenuItem();
			this.gaussianMonochromeChannelToolStripMenuItem = new ToolStripMenuItem();
			this.filterIntensityValuesToolStripMenuItem = new ToolStripMenuItem();
			this.renderingToolStripMenuItem = new ToolStripMenuItem();
			this.kViewToolStripMenuItem = new ToolStripMenuItem();
			this.toggleToolbarshiftescToolStripMenuItem = new ToolStripMenuItem();
			this.toggleMenubarVisibilityToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator10 = new ToolStripSeparator();
			this.fullScreenToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.recordViewToolStripMenuItem = new ToolStripMenuItem();
			this.recordResetToolStripMenuItem = new ToolStripMenuItem();
			this.takeASnapshotToolStripMenuItem = new ToolStripMenuItem();
			this.createAHiresSnapshotiToolStripMenuItem = new ToolStripMenuItem();
			this.hiresStillImageRenderToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripMenuItem();
			this.toolStripMenuItem5 = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripMenuItem();
			this.playbackARecordingToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator8 = new ToolStripSeparator();
			this.reverseSideColorToolStripMenuItem = new ToolStripMenuItem();
			this.normalToolStripMenuItem = new ToolStripMenuItem();
			this.dimmedToolStripMenuItem = new ToolStripMenuItem();
			this.cameraToolStripMenuItem = new ToolStripMenuItem();
			this.lockHorizonToolStripMenuItem = new ToolStripMenuItem();
			this.useTopDownViewOnAttachToolStripMenuItem = new ToolStripMenuItem();
			this.lockElevationToPointsToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.attachToTrajectoryToolStripMenuItem = new ToolStripMenuItem();
			this.detachToolStripMenuItem = new ToolStripMenuItem();
			this.reattachToolStripMenuItem = new ToolStripMenuItem();
			this.attachTrajectoryFolderToolStripMenuItem = new ToolStripMenuItem();
			this.createVisualizationTrajectoryToolStripMenuItem = new ToolStripMenuItem();
			this.setScannerFrequencyToolStripMenuItem = new ToolStripMenuItem();
			this.automaticMovementToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.positionToolStripMenuItem = new ToolStripMenuItem();
			this.saveToolStripMenuItem = new ToolStripMenuItem();
			this.restoreToolStripMenuItem = new ToolStripMenuItem();
			this.updateToolStripMenuItem = new ToolStripMenuItem();
			this.selectViewPointToolStripMenuItem = new ToolStripMenuItem();
			this.fitViewdclickWheelButtonToolStripMenuItem = new ToolStripMenuItem();
			this.resetZoomAndPerspectiveToolStripMenuItem = new ToolStripMenuItem();
			this.clipToolStripMenuItem = new ToolStripMenuItem();
			this.setFrontClipToolStripMenuItem = new ToolStripMenuItem();
			this.setBackClipToolStripMenuItem = new ToolStripMenuItem();
			this.resetClipToolStripMenuItem = new ToolStripMenuItem();
			this.pointsToolStripMenuItem = new ToolStripMenuItem();
			this.saveRecordedPointsToolStripMenuItem = new ToolStripMenuItem();
			this.selectShapeToolStripMenuItem = new ToolStripMenuItem();
			this.identifyShapeToolStripMenuItem = new ToolStripMenuItem();
			this.clearSelectionToolStripMenuItem = new ToolStripMenuItem();
			this.activeToolStripMenuItem = new ToolStripMenuItem();
			this.allToolStripMenuItem = new ToolStripMenuItem();
			this.digitizeModeToolStripMenuItem = new ToolStripMenuItem();
			this.singlePointToolStripMenuItem = new ToolStripMenuItem();
			this.chainToolStripMenuItem = new ToolStripMenuItem();
			this.closedChainToolStripMenuItem = new ToolStripMenuItem();
			this.openPolygonToolStripMenuItem = new ToolStripMenuItem();
			this.filledPolygonToolStripMenuItem = new ToolStripMenuItem();
			this.measurementsToolStripMenuItem = new ToolStripMenuItem();
			this.linearToolStripMenuItem = new ToolStripMenuItem();
			this.dToolStripMenuItem = new ToolStripMenuItem();
			this.xYToolStripMenuItem = new ToolStripMenuItem();
			this.zToolStripMenuItem = new ToolStripMenuItem();
			this.areaToolStripMenuItem = new ToolStripMenuItem();
			this.xYProjectedToolStripMenuItem = new ToolStripMenuItem();
			this.surfaceToolStripMenuItem1 = new ToolStripMenuItem();
			this.angleToolStripMenuItem = new ToolStripMenuItem();
			this.interpretPointToolStripMenuItem = new ToolStripMenuItem();
			this.betweenLastTwoPointsToolStripMenuItem = new ToolStripMenuItem();
			this.inTheMiddleOfTheSegmentToolStripMenuItem = new ToolStripMenuItem();
			this.reverseOrderOfVerticesshiftRToolStripMenuItem = new ToolStripMenuItem();
			this.featureSelectionToolStripMenuItem = new ToolStripMenuItem();
			this.stripIndexesToolStripMenuItem = new ToolStripMenuItem();
			this.createElementsToolStripMenuItem = new ToolStripMenuItem();
			this.modifyElementsToolStripMenuItem = new ToolStripMenuItem();
			this.offsetElementZToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.defineCrossSectionToolStripMenuItem = new ToolStripMenuItem();
			this.defineCrossSectionToolStripMenuItem1 = new ToolStripMenuItem();
			this.defineMappingCrossSectionToolStripMenuItem = new ToolStripMenuItem();
			this.dynamicCSToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.interval5ToolStripMenuItem = new ToolStripMenuItem();
			this.interval8ToolStripMenuItem = new ToolStripMenuItem();
			this.interval8ToolStripMenuItem1 = new ToolStripMenuItem();
			this.interval10ToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator15 = new ToolStripSeparator();
			this.defaultCrossSectionToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItemSetDefault = new ToolStripMenuItem();
			this.toolStripSeparator16 = new ToolStripSeparator();
			this.exportAllShapesToolStripMenuItem = new ToolStripMenuItem();
			this.importShapesToolStripMenuItem = new ToolStripMenuItem();
			this.importShapeFilesToolStripMenuItem = new ToolStripMenuItem();
			this.groupsToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItemClassificationMask = new ToolStripMenuItem();
			this.classificationVisibilityUpdateToolStripMenuItem = new ToolStripMenuItem();
			this.commitClassificationChangesToTerraScanProjectToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.clearSelectionsToolStripMenuItem = new ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new ToolStripMenuItem();
			this.classifySelectedToolStripMenuItem = new ToolStripMenuItem();
			this.mergeSelectedGroupsToolStripMenuItem = new ToolStripMenuItem();
			this.splitCurrentGroupToolStripMenuItem = new ToolStripMenuItem();
			this.resetCurrentSplitToolStripMenuItem = new ToolStripMenuItem();
			this.commitGroupChangesToTerraScanProjectToolStripMenuItem = new ToolStripMenuItem();
			this.vectorsToolStripMenuItem = new ToolStripMenuItem();
			this.importTetraHedraModelToolStripMenuItem = new ToolStripMenuItem();
			this.importRawTetrahedrawModelToolStripMenuItem = new ToolStripMenuItem();
			this.convertRawModelToolStripMenuItem = new ToolStripMenuItem();
			this.importTexturedModelToolStripMenuItem = new ToolStripMenuItem();
			this.importObjModelToolStripMenuItem = new ToolStripMenuItem();
			this.importSurfaceModelToolStripMenuItem = new ToolStripMenuItem();
			this.treeOnlyToolStripMenuItem = new ToolStripMenuItem();
			this.clearModelsToolStripMenuItem = new ToolStripMenuItem();
			this.imagesToolStripMenuItem = new ToolStripMenuItem();
			this.loadImagelistToolStripMenuItem = new ToolStripMenuItem();
			this.attachTerraPhotoMissionToolStripMenuItem = new ToolStripMenuItem();
			this.detachMissionToolStripMenuItem = new ToolStripMenuItem();
			this.noTextureToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator11 = new ToolStripSeparator();
			this.imageSelectionModeToolStripMenuItem = new ToolStripMenuItem();
			this.assignImageToSelectionToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator12 = new ToolStripSeparator();
			this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator13 = new ToolStripSeparator();
			this.saveActiveCameraToolStripMenuItem = new ToolStripMenuItem();
			this.saveAllCamerasToolStripMenuItem = new ToolStripMenuItem();
			this.clearActiveCameraToolStripMenuItem = new ToolStripMenuItem();
			this.controlsToolStripMenuItem = new ToolStripMenuItem();
			this.configureControlsToolStripMenuItem = new ToolStripMenuItem();
			this.mouseWheelOperationModeToolStripMenuItem = new ToolStripMenuItem();
			this.zoomToolStripMenuItem = new ToolStripMenuItem();
			this.elevationHighlightToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator14 = new ToolStripSeparator();
			this.enterCenteredMouseOperationModeToolStripMenuItem = new ToolStripMenuItem();
			this.lockedCenteredModeToolStripMenuItem = new ToolStripMenuItem();
			this.centeredSMouseModeToolStripMenuItem = new ToolStripMenuItem();
			this.centeredVMouseModeToolStripMenuItem = new ToolStripMenuItem();
			this.settingsToolStripMenuItem = new ToolStripMenuItem();
			this.debugToolStripMenuItem1 = new ToolStripMenuItem();
			this.invokeDebugToolStripMenuItem = new ToolStripMenuItem();
			this.enableProgilingToolStripMenuItem = new ToolStripMenuItem();
			this.getTrianglesToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator9 = new ToolStripSeparator();
			this.telemetryInformationToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.aboutToolStripMenuItem = new ToolStripMenuItem();
			this.statusStrip1 = new StatusStrip();
			this.toolStripProgressLabel = new ToolStripStatusLabel();
			this.toolStripProgressBar1 = new ToolStripProgressBar();
			this.pointCoordinatesLabel = new ToolStripStatusLabel();
			this.toolStripStatusLabelCoordinates = new ToolStripStatusLabel();
			this.timer1 = new Timer(this.components);
			this.timer2 = new Timer(this.components);
			this.timer3 = new Timer(this.components);
			this.tabLayers = new TabControl();
			this.tabPageDisplay = new TabPage();
			this.flowLayoutPanel10 = new FlowLayoutPanel();
			this.groupBox1 = new GroupBox();
			this.radioButtonRenderingFine = new RadioButton();
			this.radioButtonRenderingStandard = new RadioButton();
			this.radioButtonRenderingFast = new RadioButton();
			this.groupBoxCamera = new GroupBox();
			this.radioButtonCameraOn = new RadioButton();
			this.radioButtonCameraOff = new RadioButton();
			this.groupBoxStereo = new GroupBox();
			this.radioButtonStereoOff = new RadioButton();
			this.radioButtonStereoAuto = new RadioButton();
			this.radioButtonStereoStatic = new RadioButton();
			this.groupBox3 = new GroupBox();
			this.label3 = new Label();
			this.trackBarIPD = new TrackBar();
			this.labelIPD_mm = new Label();
			this.label25 = new Label();
			this.trackBarNearClip = new TrackBar();
			this.label19 = new Label();
			this.trackBarStereoDistance = new TrackBar();
			this.comboBoxScene = new ComboBox();
			this.groupBoxFitView = new GroupBox();
			this.comboBoxOrientation = new ComboBox();
			this.buttonFit = new Button();
			this.button05X = new Button();
			this.button1X = new Button();
			this.button2X = new Button();
			this.labelScale = new Label();
			this.trackBarZoom = new TrackBar();
			this.groupBox4 = new GroupBox();
			this.comboBoxCursor = new ComboBox();
			this.comboBoxShapes = new ComboBox();
			this.comboBoxLines = new ComboBox();
			this.tabPageChannel = new TabPage();
			this.flowLayoutPanel12 = new FlowLayoutPanel();
			this.groupBox2 = new GroupBox();
			this.radioButtonContrastOff = new RadioButton();
			this.radioButtonContrastMedium = new RadioButton();
			this.radioButtonContrastStrong = new RadioButton();
			this.label24 = new Label();
			this.trackBarRenderingContrast = new TrackBar();
			this.label22 = new Label();
			this.label23 = new Label();
			this.groupBoxRGB = new GroupBox();
			this.label21 = new Label();
			this.trackBarIntensityLowLimit = new TrackBar();
			this.label20 = new Label();
			this.trackBarGammaIntensity = new TrackBar();
			this.labelLuminositySource = new Label();
			this.trackBarRgbIntensityRatio = new TrackBar();
			this.groupBoxRGBI = new GroupBox();
			this.label13 = new Label();
			this.trackBarSaturation = new TrackBar();
			this.groupBoxSurface = new GroupBox();
			this.label2 = new Label();
			this.trackBarGroundGradientContrast = new TrackBar();
			this.label1 = new Label();
			this.trackBarGroundLevel = new TrackBar();
			this.groupBoxElevation = new GroupBox();
			this.label4 = new Label();
			this.trackBarStartElevation = new TrackBar();
			this.textBoxStartElevation = new TextBox();
			this.label5 = new Label();
			this.label7 = new Label();
			this.trackBarElevationEnd = new TrackBar();
			this.textBoxEndElevation = new TextBox();
			this.label18 = new Label();
			this.groupBoxDensityClip = new GroupBox();
			this.labelClip = new Label();
			this.trackBarDensity = new TrackBar();
			this.groupBoxDistance = new GroupBox();
			this.labelDistanceClip = new Label();
			this.trackBarDistance = new TrackBar();
			this.label36 = new Label();
			this.trackBarZeroDistance = new TrackBar();
			this.tabPage5 = new TabPage();
			this.flowLayoutPanel6 = new FlowLayoutPanel();
			this.groupBox5 = new GroupBox();
			this.label17 = new Label();
			this.trackBarPointSize = new TrackBar();
			this.groupBox6 = new GroupBox();
			this.label44 = new Label();
			this.trackBarTransparency = new TrackBar();
			this.groupBoxGeometry = new GroupBox();
			this.label28 = new Label();
			this.trackBarLimitSurfelSize = new TrackBar();
			this.groupBox7 = new GroupBox();
			this.label30 = new Label();
			this.trackBarQuality = new TrackBar();
			this.groupBox8 = new GroupBox();
			this.label26 = new Label();
			this.trackBarLabelSize = new TrackBar();
			this.label12 = new Label();
			this.trackBar6 = new TrackBar();
			this.tabPageUser = new TabPage();
			this.flowLayoutPanel2 = new FlowLayoutPanel();
			this.labelDeltaZ = new Label();
			this.trackBarDeltaZ = new TrackBar();
			this.label37 = new Label();
			this.textBoxRasterPixSize_mm = new TextBox();
			this.label27 = new Label();
			this.comboBoxHighlightColor = new ComboBox();
			this.buttonFocusClass = new Button();
			this.label38 = new Label();
			this.textBoxOffsetFixedX = new TextBox();
			this.label39 = new Label();
			this.label40 = new Label();
			this.textBoxOffsetFixedZ = new TextBox();
			this.label41 = new Label();
			this.label42 = new Label();
			this.textBoxOffsetSlope = new TextBox();
			this.label43 = new Label();
			this.checkBoxUpwardsLeft = new CheckBox();
			this.checkBoxAdjust4dz = new CheckBox();
			this.buttonDeriveCurb = new Button();
			this.tabPageTrj = new TabPage();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.label14 = new Label();
			this.comboBoxTrj = new ComboBox();
			this.buttonTrjAttach = new Button();
			this.buttonTrjDetach = new Button();
			this.label15 = new Label();
			this.trackBarMovementSpeed = new TrackBar();
			this.label16 = new Label();
			this.trackBar7 = new TrackBar();
			this.textBox1 = new TextBox();
			this.checkBox1 = new CheckBox();
			this.tabPageImages = new TabPage();
			this.groupBox12 = new GroupBox();
			this.checkBoxTimeStamp = new CheckBox();
			this.trackBarTimeStamp = new TrackBar();
			this.checkBoxBorders = new CheckBox();
			this.trackBarBorders = new TrackBar();
			this.label35 = new Label();
			this.trackBarRMix = new TrackBar();
			this.tabPageCameras = new TabPage();
			this.groupBox9 = new GroupBox();
			this.radioButtonCam0 = new RadioButton();
			this.radioButtonCam1 = new RadioButton();
			this.radioButtonCam2 = new RadioButton();
			this.radioButtonCam3 = new RadioButton();
			this.radioButtonCam4 = new RadioButton();
			this.radioButtonCam5 = new RadioButton();
			this.checkBoxCam0 = new CheckBox();
			this.checkBoxCam1 = new CheckBox();
			this.checkBoxCam2 = new CheckBox();
			this.checkBoxCam3 = new CheckBox();
			this.checkBoxCam4 = new CheckBox();
			this.checkBoxCam5 = new CheckBox();
			this.buttonImageFlush = new Button();
			this.groupBox13 = new GroupBox();
			this.comboBoxAdjustmentRangeLever = new ComboBox();
			this.buttonResetAdjustmentsLever = new Button();
			this.buttonApplyLever = new Button();
			this.trackBarLeverX = new TrackBar();
			this.trackBarLeverY = new TrackBar();
			this.trackBarLeverZ = new TrackBar();
			this.groupBox14 = new GroupBox();
			this.labelLeverX = new Label();
			this.labelLeverY = new Label();
			this.labelLeverZ = new Label();
			this.tabPageCameraAdjustment = new TabPage();
			this.groupBox11 = new GroupBox();
			this.comboBoxAdjustmentRange = new ComboBox();
			this.buttonResetAdjustment = new Button();
			this.buttonApplyAttitudeCorr = new Button();
			this.trackBarHeading = new TrackBar();
			this.trackBarRoll = new TrackBar();
			this.trackBarPitch = new TrackBar();
			this.buttonCenterHeading = new Button();
			this.buttonCenterRoll = new Button();
			this.buttonCenterPitch = new Button();
			this.groupBox10 = new GroupBox();
			this.comboBoxAdjustmentRangePP = new ComboBox();
			this.buttonResetAdjustmentPP = new Button();
			this.buttonApplyPrincipalPointCorrection = new Button();
			this.trackBarDx = new TrackBar();
			this.trackBarDy = new TrackBar();
			this.trackBarDz = new TrackBar();
			this.buttonCenterPX = new Button();
			this.buttonCenterPY = new Button();
			this.buttonCenterPZ = new Button();
			this.trackBarF1 = new TrackBar();
			this.trackBarF2 = new TrackBar();
			this.trackBarF3 = new TrackBar();
			this.trackBarF4 = new TrackBar();
			this.trackBarF5 = new TrackBar();
			this.label29 = new Label();
			this.textBoxR0 = new TextBox();
			this.label31 = new Label();
			this.textBoxA3 = new TextBox();
			this.label32 = new Label();
			this.textBoxA5 = new TextBox();
			this.label33 = new Label();
			this.textBoxP1 = new TextBox();
			this.label34 = new Label();
			this.textBoxP2 = new TextBox();
			this.buttonResetAdjustmentsLens = new Button();
			this.buttonApplyLens = new Button();
			this.tabPage2 = new TabPage();
			this.flowLayoutPanel4 = new FlowLayoutPanel();
			this.label6 = new Label();
			this.trackBar1 = new TrackBar();
			this.label8 = new Label();
			this.trackBar2 = new TrackBar();
			this.tabPage3 = new TabPage();
			this.flowLayoutPanel5 = new FlowLayoutPanel();
			this.label10 = new Label();
			this.trackBar3 = new TrackBar();
			this.label9 = new Label();
			this.trackBar4 = new TrackBar();
			this.label11 = new Label();
			this.trackBar5 = new TrackBar();
			this.splitContainer1 = new SplitContainer();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.enableSnapOnClassToolStripMenuItem = new ToolStripMenuItem();
			this.disableSnapOnClassToolStripMenuItem = new ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.tabLayers.SuspendLayout();
			this.tabPageDisplay.SuspendLayout();
			this.flowLayoutPanel10.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBoxCamera.SuspendLayout();
			this.groupBoxStereo.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBoxFitView.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPageChannel.SuspendLayout();
			this.flowLayoutPanel12.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxRGB.SuspendLayout();
			this.groupBoxRGBI.SuspendLayout();
			this.groupBoxSurface.SuspendLayout();
			this.groupBoxElevation.SuspendLayout();
			this.groupBoxDensityClip.SuspendLayout();
			this.groupBoxDistance.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.flowLayoutPanel6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBoxGeometry.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tabPageUser.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.tabPageTrj.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tabPageImages.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.tabPageCameras.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.tabPageCameraAdjustment.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			((ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// menuStrip1
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemFile,
			this.channelsMenuItem,
			this.renderingToolStripMenuItem,
			this.cameraToolStripMenuItem,
			this.pointsToolStripMenuItem,
			this.groupsToolStripMenuItem,
			this.vectorsToolStripMenuItem,
			this.imagesToolStripMenuItem,
			this.controlsToolStripMenuItem,
			this.settingsToolStripMenuItem,
			this.debugToolStripMenuItem1,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(1280, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// toolStripMenuItemFile
			this.toolStripMenuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
			this.ConvertTerraScanProjectToolStripMenuItem,
			this.reconvertProjectToolStripMenuItem,
			this.toolStripMenuItemCreateProjectFromLAS,
			this.toolStripMenuItem3dTiles,
			this.attachPTCfileToolStripMenuItem,
			this.projectInfoToolStripMenuItem,
			this.toolStripMenuItem1,
			this.toolStripSeparator4,
			this.exitToolStripMenuItem});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Text = "&File";
			// ConvertTerraScanProjectToolStripMenuItem
			this.ConvertTerraScanProjectToolStripMenuItem.Name = "ConvertTerraScanProjectToolStripMenuItem";
			this.ConvertTerraScanProjectToolStripMenuItem.Text = "Open project...";
			this.ConvertTerraScanProjectToolStripMenuItem.Click += new EventHandler(this.ConvertTerraScanProjectToolStripMenuItem_Click);
			// reconvertProjectToolStripMenuItem
			this.reconvertProjectToolStripMenuItem.Name = "reconvertProjectToolStripMenuItem";
			this.reconvertProjectToolStripMenuItem.Text = "Reconvert project";
			this.reconvertProjectToolStripMenuItem.Click += new EventHandler(this.reconvertProjectToolStripMenuItem_Click);
			// toolStripMenuItemCreateProjectFromLAS
			this.toolStripMenuItemCreateProjectFromLAS.Name = "toolStripMenuItemCreateProjectFromLAS";
			this.toolStripMenuItemCreateProjectFromLAS.Text = "Create project from LAS files...";
			this.toolStripMenuItemCreateProjectFromLAS.Click += new EventHandler(this.toolStripMenuItemCreateProjectFromLAS_Click);
			// toolStripMenuItem3dTiles
			this.toolStripMenuItem3dTiles.Name = "toolStripMenuItem3dTiles";
			this.toolStripMenuItem3dTiles.Text = "Create project from 3D Tiles...";
			this.toolStripMenuItem3dTiles.Click += new EventHandler(this.toolStripMenuItem3dTiles_Click);
			// attachPTCfileToolStripMenuItem
			this.attachPTCfileToolStripMenuItem.Name = "attachPTCfileToolStripMenuItem";
			this.attachPTCfileToolStripMenuItem.Text = "Attach point class file...";
			this.attachPTCfileToolStripMenuItem.Click += new EventHandler(this.attachPTCfileToolStripMenuItem_Click);
			// projectInfoToolStripMenuItem
			this.projectInfoToolStripMenuItem.Name = "projectInfoToolStripMenuItem";
			this.projectInfoToolStripMenuItem.Text = "Project info";
			this.projectInfoToolStripMenuItem.Click += new EventHandler(this.projectInfoToolStripMenuItem_Click);
			// toolStripMenuItem1
			this.toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
			this.loadPreviousToolStripMenuItem,
			this.loadToolStripMenuItem,
			this.saveToolStripMenuItem1,
			this.saveAsToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Text = "Session";
			// loadPreviousToolStripMenuItem
			this.loadPreviousToolStripMenuItem.Name = "loadPreviousToolStripMenuItem";
			this.loadPreviousToolStripMenuItem.Text = "Load previous";
			this.loadPreviousToolStripMenuItem.Click += new EventHandler(this.loadPreviousToolStripMenuItem_Click);
			// loadToolStripMenuItem
			this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
			this.loadToolStripMenuItem.Text = "Load...";
			this.loadToolStripMenuItem.Click += new EventHandler(this.loadToolStripMenuItem_Click);
			// saveToolStripMenuItem1
			this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
			this.saveToolStripMenuItem1.Text = "Save";
			this.saveToolStripMenuItem1.Click += new EventHandler(this.saveToolStripMenuItem1_Click);
			// saveAsToolStripMenuItem
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Text = "Save as...";
			this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
			// toolStripSeparator4
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// exitToolStripMenuItem
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
			// channelsMenuItem
			this.channelsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.noColoringToolStripMenuItem,
			this.intensityAdjustedToolStripMenuItem,
			this.rGBToolStripMenuItem,
			this.rGBIntensityToolStripMenuItem,
			this.averageIntensityToolStripMenuItem,
			this.averageRGBToolStripMenuItem,
			this.elevationToolStripMenuItem,
			this.surfaceToolStripMenuItem,
			this.surfaceWithElevationToolStripMenuItem,
			this.surfaceWithRGBToolStripMenuItem,
			this.qRDSUrfaceWithRGBToolStripMenuItem,
			this.classificationToolStripMenuItem,
			this.classificationWithIntensityToolStripMenuItem,
			this.lineToolStripMenuItem,
			this.timeStampToolStripMenuItem,
			this.eigenvaluesToolStripMenuItem,
			this.edgeToolStripMenuItem,
			this.densityCrToolStripMenuItem,
			this.terraScanNormalVectorToolStripMenuItem,
			this.terraScanGroupsToolStripMenuItem,
			this.groupsWithRGBToolStripMenuItem,
			this.groupsWithIntensityToolStripMenuItem,
			this.groupsWithSurfelToolStripMenuItem,
			this.groupsWithGaussianToolStripMenuItem,
			this.connectivityToolStripMenuItem,
			this.kDistanceToolStripMenuItem,
			this.distanceToolStripMenuItem,
			this.distanceWithSurfelToolStripMenuItem,
			this.assignedImagesWithSurfelToolStripMenuItem,
			this.gaussianShToolStripMenuItem,
			this.gaussianDcToolStripMenuItem,
			this.gaussianHQToolStripMenuItem,
			this.gaussianSurfelToolStripMenuItem,
			this.gaussianSurfelToolStripMenuItem1,
			this.gaussianMonochromeToolStripMenuItem,
			this.transparentToolStripMenuItem,
			this.debugToolStripMenuItem,
			this.toolStripSeparator17,
			this.createMenuItem,
			this.filterIntensityValuesToolStripMenuItem});
			this.channelsMenuItem.Name = "channelsMenuItem";
			this.channelsMenuItem.Text = "&Channels";
			// noColoringToolStripMenuItem
			this.noColoringToolStripMenuItem.Name = "noColoringToolStripMenuItem";
			this.noColoringToolStripMenuItem.Text = "No coloring";
			this.noColoringToolStripMenuItem.Click += new EventHandler(this.intensityRawToolStripMenuItem_Click);
			// intensityAdjustedToolStripMenuItem
			this.intensityAdjustedToolStripMenuItem.Name = "intensityAdjustedToolStripMenuItem";
			this.intensityAdjustedToolStripMenuItem.Text = "Intensity";
			this.intensityAdjustedToolStripMenuItem.Click += new EventHandler(this.intensityAdjustedToolStripMenuItem_Click);
			// rGBToolStripMenuItem
			this.rGBToolStripMenuItem.Name = "rGBToolStripMenuItem";
			this.rGBToolStripMenuItem.Text = "RGB";
			this.rGBToolStripMenuItem.Click += new EventHandler(this.rGBToolStripMenuItem_Click);
			// rGBIntensityToolStripMenuItem
			this.rGBIntensityToolStripMenuItem.Name = "rGBIntensityToolStripMenuItem";
			this.rGBIntensityToolStripMenuItem.Text = "RGB + intensity";
			this.rGBIntensityToolStripMenuItem.Click += new EventHandler(this.rGBIntensityChannelToolStripMenuItem1_Click);
			// averageIntensityToolStripMenuItem
			this.averageIntensityToolStripMenuItem.Name = "averageIntensityToolStripMenuItem";
			this.averageIntensityToolStripMenuItem.Text = "Average intensity";
			this.averageIntensityToolStripMenuItem.Click += new EventHandler(this.averageIntensityToolStripMenuItem_Click);
			// averageRGBToolStripMenuItem
			this.averageRGBToolStripMenuItem.Name = "averageRGBToolStripMenuItem";
			this.averageRGBToolStripMenuItem.Text = "Average RGB";
			this.averageRGBToolStripMenuItem.Click += new EventHandler(this.averageRGBToolStripMenuItem_Click);
			// elevationToolStripMenuItem
			this.elevationToolStripMenuItem.Name = "elevationToolStripMenuItem";
			this.elevationToolStripMenuItem.Text = "Elevation";
			this.elevationToolStripMenuItem.Click += new EventHandler(this.elevationToolStripMenuItem_Click);
			// surfaceToolStripMenuItem
			this.surfaceToolStripMenuItem.Name = "surfaceToolStripMenuItem";
			this.surfaceToolStripMenuItem.Text = "Surface";
			this.surfaceToolStripMenuItem.Click += new EventHandler(this.surfaceToolStripMenuItem_Click);
			// surfaceWithElevationToolStripMenuItem
			this.surfaceWithElevationToolStripMenuItem.Name = "surfaceWithElevationToolStripMenuItem";
			this.surfaceWithElevationToolStripMenuItem.Text = "Surface with elevation";
			this.surfaceWithElevationToolStripMenuItem.Click += new EventHandler(this.surfaceWithElevationToolStripMenuItem_Click);
			// surfaceWithRGBToolStripMenuItem
			this.surfaceWithRGBToolStripMenuItem.Name = "surfaceWithRGBToolStripMenuItem";
			this.surfaceWithRGBToolStripMenuItem.Text = "Surface with RGB";
			this.surfaceWithRGBToolStripMenuItem.Click += new EventHandler(this.surfaceWithRGBToolStripMenuItem_Click);
			// qRDSUrfaceWithRGBToolStripMenuItem
			this.qRDSUrfaceWithRGBToolStripMenuItem.Name = "qRDSUrfaceWithRGBToolStripMenuItem";
			this.qRDSUrfaceWithRGBToolStripMenuItem.Text = "QRD surface with RGB";
			this.qRDSUrfaceWithRGBToolStripMenuItem.Click += new EventHandler(this.qRDSUrfaceWithRGBToolStripMenuItem_Click);
			// classificationToolStripMenuItem
			this.classificationToolStripMenuItem.Name = "classificationToolStripMenuItem";
			this.classificationToolStripMenuItem.Text = "Classification";
			this.classificationToolStripMenuItem.Click += new EventHandler(this.classificationToolStripMenuItem_Click);
			// classificationWithIntensityToolStripMenuItem
			this.classificationWithIntensityToolStripMenuItem.Name = "classificationWithIntensityToolStripMenuItem";
			this.classificationWithIntensityToolStripMenuItem.Text = "Classification with intensity";
			this.classificationWithIntensityToolStripMenuItem.Click += new EventHandler(this.classificaitonWithIntensityToolStripMenuItem_Click);
			// lineToolStripMenuItem
			this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
			this.lineToolStripMenuItem.Text = "Line";
			this.lineToolStripMenuItem.Click += new EventHandler(this.lineToolStripMenuItem_Click);
			// timeStampToolStripMenuItem
			this.timeStampToolStripMenuItem.Name = "timeStampToolStripMenuItem";
			this.timeStampToolStripMenuItem.Text = "Time stamp";
			this.timeStampToolStripMenuItem.Click += new EventHandler(this.timeStampToolStripMenuItem_Click);
			// eigenvaluesToolStripMenuItem
			this.eigenvaluesToolStripMenuItem.Name = "eigenvaluesToolStripMenuItem";
			this.eigenvaluesToolStripMenuItem.Text = "Eigenvalues";
			this.eigenvaluesToolStripMenuItem.Click += new EventHandler(this.eigenvaluesToolStripMenuItem_Click);
			// edgeToolStripMenuItem
			this.edgeToolStripMenuItem.Name = "edgeToolStripMenuItem";
			this.edgeToolStripMenuItem.Text = "Edge";
			this.edgeToolStripMenuItem.Click += new EventHandler(this.edgeToolStripMenuItem_Click);
			// densityCrToolStripMenuItem
			this.densityCrToolStripMenuItem.Name = "densityCrToolStripMenuItem";
			this.densityCrToolStripMenuItem.Text = "Density (calculated returns)";
			this.densityCrToolStripMenuItem.Click += new EventHandler(this.densityCrToolStripMenuItem_Click);
			// terraScanNormalVectorToolStripMenuItem
			this.terraScanNormalVectorToolStripMenuItem.Name = "terraScanNormalVectorToolStripMenuItem";
			this.terraScanNormalVectorToolStripMenuItem.Text = "Normal vector";
			this.terraScanNormalVectorToolStripMenuItem.Click += new EventHandler(this.terraScanNormalVectorToolStripMenuItem1_Click);
			// terraScanGroupsToolStripMenuItem
			this.terraScanGroupsToolStripMenuItem.Name = "terraScanGroupsToolStripMenuItem";
			this.terraScanGroupsToolStripMenuItem.Text = "Groups";
			this.terraScanGroupsToolStripMenuItem.Click += new EventHandler(this.terraScanGroupsToolStripMenuItem_Click);
			// groupsWithRGBToolStripMenuItem
			this.groupsWithRGBToolStripMenuItem.Name = "groupsWithRGBToolStripMenuItem";
			this.groupsWithRGBToolStripMenuItem.Text = "Groups with RGB";
			this.groupsWithRGBToolStripMenuItem.Click += new EventHandler(this.groupsWithRGBToolStripMenuItem_Click);
			// groupsWithIntensityToolStripMenuItem
			this.groupsWithIntensityToolStripMenuItem.Name = "groupsWithIntensityToolStripMenuItem";
			this.groupsWithIntensityToolStripMenuItem.Text = "Groups with intensity";
			this.groupsWithIntensityToolStripMenuItem.Click += new EventHandler(this.groupsWithIntensityToolStripMenuItem_Click);
			// groupsWithSurfelToolStripMenuItem
			this.groupsWithSurfelToolStripMenuItem.Name = "groupsWithSurfelToolStripMenuItem";
			this.groupsWithSurfelToolStripMenuItem.Text = "Groups with surfel";
			this.groupsWithSurfelToolStripMenuItem.Click += new EventHandler(this.groupsWithSurfelToolStripMenuItem_Click);
			// groupsWithGaussianToolStripMenuItem
			this.groupsWithGaussianToolStripMenuItem.Name = "groupsWithGaussianToolStripMenuItem";
			this.groupsWithGaussianToolStripMenuItem.Text = "Groups with Gaussian";
			this.groupsWithGaussianToolStripMenuItem.Click += new EventHandler(this.groupsWithGaussianToolStripMenuItem_Click);
			// connectivityToolStripMenuItem
			this.connectivityToolStripMenuItem.Name = "connectivityToolStripMenuItem";
			this.connectivityToolStripMenuItem.Text = "Connectivity";
			this.connectivityToolStripMenuItem.Click += new EventHandler(this.connectivityToolStripMenuItem_Click);
			// kDistanceToolStripMenuItem
			this.kDistanceToolStripMenuItem.Name = "kDistanceToolStripMenuItem";
			this.kDistanceToolStripMenuItem.Text = "k-distance";
			this.kDistanceToolStripMenuItem.Click += new EventHandler(this.kDistanceToolStripMenuItem_Click);
			// distanceToolStripMenuItem
			this.distanceToolStripMenuItem.Name = "distanceToolStripMenuItem";
			this.distanceToolStripMenuItem.Text = "Distance";
			this.distanceToolStripMenuItem.Click += new EventHandler(this.distanceToolStripMenuItem_Click);
			// distanceWithSurfelToolStripMenuItem
			this.distanceWithSurfelToolStripMenuItem.Name = "distanceWithSurfelToolStripMenuItem";
			this.distanceWithSurfelToolStripMenuItem.Text = "Distance with surfel";
			this.distanceWithSurfelToolStripMenuItem.Click += new EventHandler(this.distanceWithSurfelToolStripMenuItem_Click);
			// assignedImagesWithSurfelToolStripMenuItem
			this.assignedImagesWithSurfelToolStripMenuItem.Name = "assignedImagesWithSurfelToolStripMenuItem";
			this.assignedImagesWithSurfelToolStripMenuItem.Text = "Assigned images with surfel";
			this.assignedImagesWithSurfelToolStripMenuItem.Click += new EventHandler(this.assignedImagesWithSurfelToolStripMenuItem_Click);
			// gaussianShToolStripMenuItem
			this.gaussianShToolStripMenuItem.Name = "gaussianShToolStripMenuItem";
			this.gaussianShToolStripMenuItem.Text = "Gaussian SH";
			this.gaussianShToolStripMenuItem.Click += new EventHandler(this.gaussianShToolStripMenuItem_Click);
			// gaussianDcToolStripMenuItem
			this.gaussianDcToolStripMenuItem.Name = "gaussianDcToolStripMenuItem";
			this.gaussianDcToolStripMenuItem.Text = "Gaussian DC";
			this.gaussianDcToolStripMenuItem.Click += new EventHandler(this.gaussianDcToolStripMenuItem_Click);
			// gaussianHQToolStripMenuItem
			this.gaussianHQToolStripMenuItem.Name = "gaussianHQToolStripMenuItem";
			this.gaussianHQToolStripMenuItem.Text = "Gaussian HQ";
			this.gaussianHQToolStripMenuItem.Click += new EventHandler(this.gaussianHQToolStripMenuItem_Click);
			// gaussianSurfelToolStripMenuItem
			this.gaussianSurfelToolStripMenuItem.Name = "gaussianSurfelToolStripMenuItem";
			this.gaussianSurfelToolStripMenuItem.Text = "Gaussian surfel";
			this.gaussianSurfelToolStripMenuItem.Click += new EventHandler(this.gaussianSurfelToolStripMenuItem_Click);
			// gaussianSurfelToolStripMenuItem1
			this.gaussianSurfelToolStripMenuItem1.Name = "gaussianSurfelToolStripMenuItem1";
			this.gaussianSurfelToolStripMenuItem1.Text = "Gaussian intensity";
			this.gaussianSurfelToolStripMenuItem1.Click += new EventHandler(this.gaussianSurfelToolStripMenuItem1_Click);
			// gaussianMonochromeToolStripMenuItem
			this.gaussianMonochromeToolStripMenuItem.Name = "gaussianMonochromeToolStripMenuItem";
			this.gaussianMonochromeToolStripMenuItem.Text = "Gaussian monochrome";
			this.gaussianMonochromeToolStripMenuItem.Click += new EventHandler(this.gaussianMonochromeToolStripMenuItem_Click);
			// transparentToolStripMenuItem
			this.transparentToolStripMenuItem.Name = "transparentToolStripMenuItem";
			this.transparentToolStripMenuItem.Text = "Transparent";
			this.transparentToolStripMenuItem.Click += new EventHandler(this.transparentToolStripMenuItem_Click);
			// debugToolStripMenuItem
			this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
			this.debugToolStripMenuItem.Text = "Debug";
			this.debugToolStripMenuItem.Click += new EventHandler(this.debugToolStripMenuItem_Click);
			// toolStripSeparator17
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			// createMenuItem
			this.createMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.rGBChannelToolStripMenuItem,
			this.intensityChannelToolStripMenuItem,
			this.rGBIntensityChannelToolStripMenuItem,
			this.averageIntensityChannelToolStripMenuItem,
			this.averageRGBChannelToolStripMenuItem,
			this.elevationChannelToolStripMenuItem,
			this.surfaceChannelToolStripMenuItem,
			this.classificationChannelToolStripMenuItem,
			this.lineChannelToolStripMenuItem,
			this.timeStampChannelToolStripMenuItem,
			this.eigenvalueChannelToolStripMenuItem,
			this.edgeChannelToolStripMenuItem,
			this.densityCrChannelToolStripMenuItem,
			this.terraScanNormalVectorChannelToolStripMenuItem,
			this.terraScanGoupsChannelToolStripMenuItem,
			this.assignedImageChannelToolStripMenuItem,
			this.kDistanceChannelToolStripMenuItem,
			this.distanceChannelToolStripMenuItem,
			this.gaussianShChannelToolStripMenuItem,
			this.gaussianDcChannelToolStripMenuItem,
			this.gaussianHQChannelToolStripMenuItem,
			this.gaussianMonochromeChannelToolStripMenuItem});
			this.createMenuItem.Name = "createMenuItem";
			this.createMenuItem.Text = "Create";
			// rGBChannelToolStripMenuItem
			this.rGBChannelToolStripMenuItem.Name = "rGBChannelToolStripMenuItem";
			this.rGBChannelToolStripMenuItem.Text = "RGB";
			this.rGBChannelToolStripMenuItem.Click += new EventHandler(this.rGBChannelToolStripMenuItem_Click);
			// intensityChannelToolStripMenuItem
			this.intensityChannelToolStripMenuItem.Name = "intensityChannelToolStripMenuItem";
			this.intensityChannelToolStripMenuItem.Text = "Intensity";
			this.intensityChannelToolStripMenuItem.Click += new EventHandler(this.intensityChannelToolStripMenuItem_Click);
			// rGBIntensityChannelToolStripMenuItem
			this.rGBIntensityChannelToolStripMenuItem.Name = "rGBIntensityChannelToolStripMenuItem";
			this.rGBIntensityChannelToolStripMenuItem.Text = "RGB + intensity";
			this.rGBIntensityChannelToolStripMenuItem.Click += new EventHandler(this.rGBIntensityChannelToolStripMenuItem_Click);
			// averageIntensityChannelToolStripMenuItem
			this.averageIntensityChannelToolStripMenuItem.Name = "averageIntensityChannelToolStripMenuItem";
			this.averageIntensityChannelToolStripMenuItem.Text = "Average intensity";
			this.averageIntensityChannelToolStripMenuItem.Click += new EventHandler(this.averageIntensityChannelToolStripMenuItem_Click);
			// averageRGBChannelToolStripMenuItem
			this.averageRGBChannelToolStripMenuItem.Name = "averageRGBChannelToolStripMenuItem";
			this.averageRGBChannelToolStripMenuItem.Text = "Average RGB";
			this.averageRGBChannelToolStripMenuItem.Click += new EventHandler(this.averageRGBChannelToolStripMenuItem_Click);
			// elevationChannelToolStripMenuItem
			this.elevationChannelToolStripMenuItem.Name = "elevationChannelToolStripMenuItem";
			this.elevationChannelToolStripMenuItem.Text = "Elevation";
			this.elevationChannelToolStripMenuItem.Click += new EventHandler(this.elevationChannelToolStripMenuItem_Click);
			// surfaceChannelToolStripMenuItem
			this.surfaceChannelToolStripMenuItem.Name = "surfaceChannelToolStripMenuItem";
			this.surfaceChannelToolStripMenuItem.Text = "Surface";
			this.surfaceChannelToolStripMenuItem.Click += new EventHandler(this.surfaceChannelToolStripMenuItem_Click);
			// classificationChannelToolStripMenuItem
			this.classificationChannelToolStripMenuItem.Name = "classificationChannelToolStripMenuItem";
			this.classificationChannelToolStripMenuItem.Text = "Classification";
			this.classificationChannelToolStripMenuItem.Click += new EventHandler(this.classificationChannelToolStripMenuItem_Click);
			// lineChannelToolStripMenuItem
			this.lineChannelToolStripMenuItem.Name = "lineChannelToolStripMenuItem";
			this.lineChannelToolStripMenuItem.Text = "Line";
			this.lineChannelToolStripMenuItem.Click += new EventHandler(this.lineChannelToolStripMenuItem_Click);
			// timeStampChannelToolStripMenuItem
			this.timeStampChannelToolStripMenuItem.Name = "timeStampChannelToolStripMenuItem";
			this.timeStampChannelToolStripMenuItem.Text = "Time stamp";
			this.timeStampChannelToolStripMenuItem.Click += new EventHandler(this.timeStampChannelToolStripMenuItem_Click);
			// eigenvalueChannelToolStripMenuItem
			this.eigenvalueChannelToolStripMenuItem.Name = "eigenvalueChannelToolStripMenuItem";
			this.eigenvalueChannelToolStripMenuItem.Text = "Eigenvalues";
			this.eigenvalueChannelToolStripMenuItem.Click += new EventHandler(this.eigenvalueChannelToolStripMenuItem_Click);
			// edgeChannelToolStripMenuItem
			this.edgeChannelToolStripMenuItem.Name = "edgeChannelToolStripMenuItem";
			this.edgeChannelToolStripMenuItem.Text = "Edge";
			this.edgeChannelToolStripMenuItem.Click += new EventHandler(this.edgeChannelToolStripMenuItem_Click);
			// densityCrChannelToolStripMenuItem
			this.densityCrChannelToolStripMenuItem.Name = "densityCrChannelToolStripMenuItem";
			this.densityCrChannelToolStripMenuItem.Text = "Density (calculated returns)";
			this.densityCrChannelToolStripMenuItem.Click += new EventHandler(this.densityCrChannelToolStripMenuItem_Click);
			// terraScanNormalVectorChannelToolStripMenuItem
			this.terraScanNormalVectorChannelToolStripMenuItem.Name = "terraScanNormalVectorChannelToolStripMenuItem";
			this.terraScanNormalVectorChannelToolStripMenuItem.Text = "Normal vector";
			this.terraScanNormalVectorChannelToolStripMenuItem.Click += new EventHandler(this.terraScanNormalVectorToolStripMenuItem_Click);
			// terraScanGoupsChannelToolStripMenuItem
			this.terraScanGoupsChannelToolStripMenuItem.Name = "terraScanGoupsChannelToolStripMenuItem";
			this.terraScanGoupsChannelToolStripMenuItem.Text = "Groups";
			this.terraScanGoupsChannelToolStripMenuItem.Click += new EventHandler(this.terraScanGoupsChannelToolStripMenuItem_Click);
			// assignedImageChannelToolStripMenuItem
			this.assignedImageChannelToolStripMenuItem.Name = "assignedImageChannelToolStripMenuItem";
			this.assignedImageChannelToolStripMenuItem.Text = "Assigned image";
			this.assignedImageChannelToolStripMenuItem.Click += new EventHandler(this.assignedImageChannelToolStripMenuItem_Click);
			// kDistanceChannelToolStripMenuItem
			this.kDistanceChannelToolStripMenuItem.Name = "kDistanceChannelToolStripMenuItem";
			this.kDistanceChannelToolStripMenuItem.Text = "k-distance";
			this.kDistanceChannelToolStripMenuItem.Click += new EventHandler(this.kDistanceChannelToolStripMenuItem_Click);
			// distanceChannelToolStripMenuItem
			this.distanceChannelToolStripMenuItem.Name = "distanceChannelToolStripMenuItem";
			this.distanceChannelToolStripMenuItem.Text = "Distance";
			this.distanceChannelToolStripMenuItem.Click += new EventHandler(this.distanceChannelToolStripMenuItem_Click);
			// gaussianShChannelToolStripMenuItem
			this.gaussianShChannelToolStripMenuItem.Name = "gaussianShChannelToolStripMenuItem";
			this.gaussianShChannelToolStripMenuItem.Text = "Gaussian SH";
			this.gaussianShChannelToolStripMenuItem.Click += new EventHandler(this.gaussianShChannelToolStripMenuItem_Click);
			// gaussianDcChannelToolStripMenuItem
			this.gaussianDcChannelToolStripMenuItem.Name = "gaussianDcChannelToolStripMenuItem";
			this.gaussianDcChannelToolStripMenuItem.Text = "Gaussian DC";
			this.gaussianDcChannelToolStripMenuItem.Click += new EventHandler(this.gaussianDcChannelToolStripMenuItem_Click);
			// gaussianHQChannelToolStripMenuItem
			this.gaussianHQChannelToolStripMenuItem.Name = "gaussianHQChannelToolStripMenuItem";
			this.gaussianHQChannelToolStripMenuItem.Text = "Gaussian HQ";
			this.gaussianHQChannelToolStripMenuItem.Click += new EventHandler(this.gaussianHQChannelToolStripMenuItem_Click);
			// gaussianMonochromeChannelToolStripMenuItem
			this.gaussianMonochromeChannelToolStripMenuItem.Name = "gaussianMonochromeChannelToolStripMenuItem";
			this.gaussianMonochromeChannelToolStripMenuItem.Text = "Gaussian monochrome";
			this.gaussianMonochromeChannelToolStripMenuItem.Click += new EventHandler(this.gaussianMonochromeChannelToolStripMenuItem_Click);
			// filterIntensityValuesToolStripMenuItem
			this.filterIntensityValuesToolStripMenuItem.Name = "filterIntensityValuesToolStripMenuItem";
			this.filterIntensityValuesToolStripMenuItem.Text = "Filter intensity values";
			this.filterIntensityValuesToolStripMenuItem.Click += new EventHandler(this.filterIntensityValuesToolStripMenuItem_Click);
			// renderingToolStripMenuItem
			this.renderingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.kViewToolStripMenuItem,
			this.toggleToolbarshiftescToolStripMenuItem,
			this.toggleMenubarVisibilityToolStripMenuItem,
			this.toolStripSeparator10,
			this.fullScreenToolStripMenuItem,
			this.toolStripSeparator7,
			this.recordViewToolStripMenuItem,
			this.recordResetToolStripMenuItem,
			this.takeASnapshotToolStripMenuItem,
			this.createAHiresSnapshotiToolStripMenuItem,
			this.hiresStillImageRenderToolStripMenuItem,
			this.playbackARecordingToolStripMenuItem,
			this.toolStripSeparator8,
			this.reverseSideColorToolStripMenuItem});
			this.renderingToolStripMenuItem.Name = "renderingToolStripMenuItem";
			this.renderingToolStripMenuItem.Text = "&Rendering";
			// kViewToolStripMenuItem
			this.kViewToolStripMenuItem.Name = "kViewToolStripMenuItem";
			this.kViewToolStripMenuItem.Text = "2 views";
			this.kViewToolStripMenuItem.Click += new EventHandler(this.kViewToolStripMenuItem_Click);
			// toggleToolbarshiftescToolStripMenuItem
			this.toggleToolbarshiftescToolStripMenuItem.Name = "toggleToolbarshiftescToolStripMenuItem";
			this.toggleToolbarshiftescToolStripMenuItem.Text = "Toggle toolbar (shift+esc)";
			this.toggleToolbarshiftescToolStripMenuItem.Click += new EventHandler(this.toggleToolbarshiftescToolStripMenuItem_Click);
			// toggleMenubarVisibilityToolStripMenuItem
			this.toggleMenubarVisibilityToolStripMenuItem.Name = "toggleMenubarVisibilityToolStripMenuItem";
			this.toggleMenubarVisibilityToolStripMenuItem.Text = "Hide menu bar";
			this.toggleMenubarVisibilityToolStripMenuItem.Click += new EventHandler(this.toggleMenubarVisibilityToolStripMenuItem_Click);
			// toolStripSeparator10
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// fullScreenToolStripMenuItem
			this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
			this.fullScreenToolStripMenuItem.ShortcutKeys = Keys.F11;
			this.fullScreenToolStripMenuItem.Text = "Full screen";
			this.fullScreenToolStripMenuItem.Click += new EventHandler(this.fullScreenToolStripMenuItem_Click);
			// toolStripSeparator7
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// recordViewToolStripMenuItem
			this.recordViewToolStripMenuItem.CheckOnClick = true;
			this.recordViewToolStripMenuItem.Name = "recordViewToolStripMenuItem";
			this.recordViewToolStripMenuItem.Text = "Record view";
			// recordResetToolStripMenuItem
			this.recordResetToolStripMenuItem.Name = "recordResetToolStripMenuItem";
			this.recordResetToolStripMenuItem.Text = "Reset record counter";
			this.recordResetToolStripMenuItem.Click += new EventHandler(this.recordResetToolStripMenuItem_Click);
			// takeASnapshotToolStripMenuItem
			this.takeASnapshotToolStripMenuItem.Name = "takeASnapshotToolStripMenuItem";
			this.takeASnapshotToolStripMenuItem.Text = "Take a snapshot";
			this.takeASnapshotToolStripMenuItem.Click += new EventHandler(this.takeASnapshotToolStripMenuItem_Click);
			// createAHiresSnapshotiToolStripMenuItem
			this.createAHiresSnapshotiToolStripMenuItem.Name = "createAHiresSnapshotiToolStripMenuItem";
			this.createAHiresSnapshotiToolStripMenuItem.Text = "Create a hires snapshot (i)";
			this.createAHiresSnapshotiToolStripMenuItem.Click += new EventHandler(this.createAHiresSnapshotiToolStripMenuItem_Click);
			// hiresStillImageRenderToolStripMenuItem
			this.hiresStillImageRenderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItem4,
			this.toolStripMenuItem5,
			this.toolStripMenuItem6,
			this.toolStripMenuItem7});
			this.hiresStillImageRenderToolStripMenuItem.Name = "hiresStillImageRenderToolStripMenuItem";
			this.hiresStillImageRenderToolStripMenuItem.Text = "Hires still image render";
			// toolStripMenuItem4
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Text = "0.5 x";
			this.toolStripMenuItem4.Click += new EventHandler(this.toolStripMenuItem4_Click);
			// toolStripMenuItem5
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Text = "2.5 x";
			this.toolStripMenuItem5.Click += new EventHandler(this.toolStripMenuItem5_Click);
			// toolStripMenuItem6
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Text = "3.5 x";
			this.toolStripMenuItem6.Click += new EventHandler(this.toolStripMenuItem6_Click);
			// toolStripMenuItem7
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Text = "5 x";
			this.toolStripMenuItem7.Click += new EventHandler(this.toolStripMenuItem7_Click);
			// playbackARecordingToolStripMenuItem
			this.playbackARecordingToolStripMenuItem.Name = "playbackARecordingToolStripMenuItem";
			this.playbackARecordingToolStripMenuItem.Text = "Playback a recording";
			this.playbackARecordingToolStripMenuItem.Click += new EventHandler(this.playbackARecordingToolStripMenuItem_Click);
			// toolStripSeparator8
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// reverseSideColorToolStripMenuItem
			this.reverseSideColorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.normalToolStripMenuItem,
			this.dimmedToolStripMenuItem});
			this.reverseSideColorToolStripMenuItem.Name = "reverseSideColorToolStripMenuItem";
			this.reverseSideColorToolStripMenuItem.Text = "Reverse side color";
			// normalToolStripMenuItem
			this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
			this.normalToolStripMenuItem.Text = "Normal";
			// dimmedToolStripMenuItem
			this.dimmedToolStripMenuItem.Name = "dimmedToolStripMenuItem";
			this.dimmedToolStripMenuItem.Text = "Dimmed";
			// cameraToolStripMenuItem
			this.cameraToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.lockHorizonToolStripMenuItem,
			this.useTopDownViewOnAttachToolStripMenuItem,
			this.lockElevationToPointsToolStripMenuItem,
			this.toolStripSeparator1,
			this.attachToTrajectoryToolStripMenuItem,
			this.detachToolStripMenuItem,
			this.reattachToolStripMenuItem,
			this.attachTrajectoryFolderToolStripMenuItem,
			this.createVisualizationTrajectoryToolStripMenuItem,
			this.setScannerFrequencyToolStripMenuItem,
			this.automaticMovementToolStripMenuItem,
			this.toolStripSeparator3,
			this.positionToolStripMenuItem,
			this.selectViewPointToolStripMenuItem,
			this.fitViewdclickWheelButtonToolStripMenuItem,
			this.resetZoomAndPerspectiveToolStripMenuItem,
			this.clipToolStripMenuItem});
			this.cameraToolStripMenuItem.Name = "cameraToolStripMenuItem";
			this.cameraToolStripMenuItem.Text = "C&amera";
			// lockHorizonToolStripMenuItem
			this.lockHorizonToolStripMenuItem.Checked = true;
			this.lockHorizonToolStripMenuItem.CheckState = CheckState.Checked;
			this.lockHorizonToolStripMenuItem.Name = "lockHorizonToolStripMenuItem";
			this.lockHorizonToolStripMenuItem.Text = "Lock horizon";
			this.lockHorizonToolStripMenuItem.Click += new EventHandler(this.lockHorizonToolStripMenuItem_Click);
			// useTopDownViewOnAttachToolStripMenuItem
			this.useTopDownViewOnAttachToolStripMenuItem.Name = "useTopDownViewOnAttachToolStripMenuItem";
			this.useTopDownViewOnAttachToolStripMenuItem.Text = "Use top-down view on attach";
			this.useTopDownViewOnAttachToolStripMenuItem.Click += new EventHandler(this.useTopDownViewOnAttachToolStripMenuItem_Click);
			// lockElevationToPointsToolStripMenuItem
			this.lockElevationToPointsToolStripMenuItem.Name = "lockElevationToPointsToolStripMenuItem";
			this.lockElevationToPointsToolStripMenuItem.Text = "Lock elevation to points";
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// attachToTrajectoryToolStripMenuItem
			this.attachToTrajectoryToolStripMenuItem.Name = "attachToTrajectoryToolStripMenuItem";
			this.attachToTrajectoryToolStripMenuItem.Text = "Attach to trajectory";
			// detachToolStripMenuItem
			this.detachToolStripMenuItem.Name = "detachToolStripMenuItem";
			this.detachToolStripMenuItem.Text = "Detach";
			this.detachToolStripMenuItem.Click += new EventHandler(this.detachToolStripMenuItem_Click);
			// reattachToolStripMenuItem
			this.reattachToolStripMenuItem.Name = "reattachToolStripMenuItem";
			this.reattachToolStripMenuItem.Text = "Reattach";
			// attachTrajectoryFolderToolStripMenuItem
			this.attachTrajectoryFolderToolStripMenuItem.Name = "attachTrajectoryFolderToolStripMenuItem";
			this.attachTrajectoryFolderToolStripMenuItem.Text = "Attach trajectory folder...";
			// createVisualizationTrajectoryToolStripMenuItem
			this.createVisualizationTrajectoryToolStripMenuItem.Name = "createVisualizationTrajectoryToolStripMenuItem";
			this.createVisualizationTrajectoryToolStripMenuItem.Text = "Create visualization trajectory";
			// setScannerFrequencyToolStripMenuItem
			this.setScannerFrequencyToolStripMenuItem.Name = "setScannerFrequencyToolStripMenuItem";
			this.setScannerFrequencyToolStripMenuItem.Text = "Set scanner frequency...";
			// automaticMovementToolStripMenuItem
			this.automaticMovementToolStripMenuItem.Name = "automaticMovementToolStripMenuItem";
			this.automaticMovementToolStripMenuItem.Text = "Automatic movement";
			this.automaticMovementToolStripMenuItem.Click += new EventHandler(this.automaticMovementToolStripMenuItem_Click);
			// toolStripSeparator3
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// positionToolStripMenuItem
			this.positionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.saveToolStripMenuItem,
			this.restoreToolStripMenuItem,
			this.updateToolStripMenuItem});
			this.positionToolStripMenuItem.Name = "positionToolStripMenuItem";
			this.positionToolStripMenuItem.Text = "Position";
			// saveToolStripMenuItem
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
			// restoreToolStripMenuItem
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Text = "Restore";
			// updateToolStripMenuItem
			this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
			this.updateToolStripMenuItem.Text = "Update";
			// selectViewPointToolStripMenuItem
			this.selectViewPointToolStripMenuItem.Name = "selectViewPointToolStripMenuItem";
			this.selectViewPointToolStripMenuItem.Text = "Select view point";
			this.selectViewPointToolStripMenuItem.Click += new EventHandler(this.selectViewPointToolStripMenuItem_Click);
			// fitViewdclickWheelButtonToolStripMenuItem
			this.fitViewdclickWheelButtonToolStripMenuItem.Name = "fitViewdclickWheelButtonToolStripMenuItem";
			this.fitViewdclickWheelButtonToolStripMenuItem.Text = "Fit view (d-click wheel button)";
			this.fitViewdclickWheelButtonToolStripMenuItem.Click += new EventHandler(this.fitViewdclickWheelButtonToolStripMenuItem_Click);
			// resetZoomAndPerspectiveToolStripMenuItem
			this.resetZoomAndPerspectiveToolStripMenuItem.Name = "resetZoomAndPerspectiveToolStripMenuItem";
			this.resetZoomAndPerspectiveToolStripMenuItem.Text = "Reset zoom and perspective";
			this.resetZoomAndPerspectiveToolStripMenuItem.Click += new EventHandler(this.resetZoomAndPerspectiveToolStripMenuItem_Click);
			// clipToolStripMenuItem
			this.clipToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.setFrontClipToolStripMenuItem,
			this.setBackClipToolStripMenuItem,
			this.resetClipToolStripMenuItem});
			this.clipToolStripMenuItem.Name = "clipToolStripMenuItem";
			this.clipToolStripMenuItem.Text = "Clip";
			// setFrontClipToolStripMenuItem
			this.setFrontClipToolStripMenuItem.Name = "setFrontClipToolStripMenuItem";
			this.setFrontClipToolStripMenuItem.Text = "Set front clip";
			// setBackClipToolStripMenuItem
			this.setBackClipToolStripMenuItem.Name = "setBackClipToolStripMenuItem";
			this.setBackClipToolStripMenuItem.Text = "Set back clip";
			// resetClipToolStripMenuItem
			this.resetClipToolStripMenuItem.Name = "resetClipToolStripMenuItem";
			this.resetClipToolStripMenuItem.Text = "Reset clip";
			// pointsToolStripMenuItem
			this.pointsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.saveRecordedPointsToolStripMenuItem,
			this.selectShapeToolStripMenuItem,
			this.identifyShapeToolStripMenuItem,
			this.clearSelectionToolStripMenuItem,
			this.digitizeModeToolStripMenuItem,
			this.measurementsToolStripMenuItem,
			this.interpretPointToolStripMenuItem,
			this.reverseOrderOfVerticesshiftRToolStripMenuItem,
			this.featureSelectionToolStripMenuItem,
			this.stripIndexesToolStripMenuItem,
			this.createElementsToolStripMenuItem,
			this.modifyElementsToolStripMenuItem,
			this.offsetElementZToolStripMenuItem,
			this.toolStripSeparator5,
			this.defineCrossSectionToolStripMenuItem,
			this.toolStripSeparator16,
			this.exportAllShapesToolStripMenuItem,
			this.importShapesToolStripMenuItem,
			this.importShapeFilesToolStripMenuItem});
			this.pointsToolStripMenuItem.Name = "pointsToolStripMenuItem";
			this.pointsToolStripMenuItem.Text = "&Points";
			// saveRecordedPointsToolStripMenuItem
			this.saveRecordedPointsToolStripMenuItem.Name = "saveRecordedPointsToolStripMenuItem";
			this.saveRecordedPointsToolStripMenuItem.Text = "Save recorded points";
			this.saveRecordedPointsToolStripMenuItem.Click += new EventHandler(this.saveRecordedPointsToolStripMenuItem_Click);
			// selectShapeToolStripMenuItem
			this.selectShapeToolStripMenuItem.Name = "selectShapeToolStripMenuItem";
			this.selectShapeToolStripMenuItem.Text = "Select shape";
			this.selectShapeToolStripMenuItem.Click += new EventHandler(this.selectShapeToolStripMenuItem_Click);
			// identifyShapeToolStripMenuItem
			this.identifyShapeToolStripMenuItem.Name = "identifyShapeToolStripMenuItem";
			this.identifyShapeToolStripMenuItem.Text = "Identify shape";
			this.identifyShapeToolStripMenuItem.Click += new EventHandler(this.identifyShapeToolStripMenuItem_Click);
			// clearSelectionToolStripMenuItem
			this.clearSelectionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.activeToolStripMenuItem,
			this.allToolStripMenuItem});
			this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
			this.clearSelectionToolStripMenuItem.Text = "Clear";
			// activeToolStripMenuItem
			this.activeToolStripMenuItem.Name = "activeToolStripMenuItem";
			this.activeToolStripMenuItem.Text = "Active";
			// allToolStripMenuItem
			this.allToolStripMenuItem.Name = "allToolStripMenuItem";
			this.allToolStripMenuItem.Text = "All";
			// digitizeModeToolStripMenuItem
			this.digitizeModeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.singlePointToolStripMenuItem,
			this.chainToolStripMenuItem,
			this.closedChainToolStripMenuItem,
			this.openPolygonToolStripMenuItem,
			this.filledPolygonToolStripMenuItem});
			this.digitizeModeToolStripMenuItem.Name = "digitizeModeToolStripMenuItem";
			this.digitizeModeToolStripMenuItem.Text = "Digitize mode";
			// singlePointToolStripMenuItem
			this.singlePointToolStripMenuItem.Name = "singlePointToolStripMenuItem";
			this.singlePointToolStripMenuItem.Text = "Single point";
			this.singlePointToolStripMenuItem.Click += new EventHandler(this.singlePointToolStripMenuItem_Click);
			// chainToolStripMenuItem
			this.chainToolStripMenuItem.Name = "chainToolStripMenuItem";
			this.chainToolStripMenuItem.Text = "Chain";
			this.chainToolStripMenuItem.Click += new EventHandler(this.chainToolStripMenuItem_Click);
			// closedChainToolStripMenuItem
			this.closedChainToolStripMenuItem.Name = "closedChainToolStripMenuItem";
			this.closedChainToolStripMenuItem.Text = "Closed chain";
			// openPolygonToolStripMenuItem
			this.openPolygonToolStripMenuItem.Name = "openPolygonToolStripMenuItem";
			this.openPolygonToolStripMenuItem.Text = "Open polygon";
			this.openPolygonToolStripMenuItem.Click += new EventHandler(this.openPolygonToolStripMenuItem_Click);
			// filledPolygonToolStripMenuItem
			this.filledPolygonToolStripMenuItem.Name = "filledPolygonToolStripMenuItem";
			this.filledPolygonToolStripMenuItem.Text = "Filled polygon";
			this.filledPolygonToolStripMenuItem.Click += new EventHandler(this.filledPolygonToolStripMenuItem_Click);
			// measurementsToolStripMenuItem
			this.measurementsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.linearToolStripMenuItem,
			this.areaToolStripMenuItem,
			this.angleToolStripMenuItem});
			this.measurementsToolStripMenuItem.Name = "measurementsToolStripMenuItem";
			this.measurementsToolStripMenuItem.Text = "Measurements";
			// linearToolStripMenuItem
			this.linearToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.dToolStripMenuItem,
			this.xYToolStripMenuItem,
			this.zToolStripMenuItem});
			this.linearToolStripMenuItem.Name = "linearToolStripMenuItem";
			this.linearToolStripMenuItem.Text = "Linear";
			// dToolStripMenuItem
			this.dToolStripMenuItem.Name = "dToolStripMenuItem";
			this.dToolStripMenuItem.Text = "3D";
			this.dToolStripMenuItem.Click += new EventHandler(this.dToolStripMenuItem_Click);
			// xYToolStripMenuItem
			this.xYToolStripMenuItem.Name = "xYToolStripMenuItem";
			this.xYToolStripMenuItem.Text = "XY";
			this.xYToolStripMenuItem.Click += new EventHandler(this.xYToolStripMenuItem_Click);
			// zToolStripMenuItem
			this.zToolStripMenuItem.Name = "zToolStripMenuItem";
			this.zToolStripMenuItem.Text = "Z";
			this.zToolStripMenuItem.Click += new EventHandler(this.zToolStripMenuItem_Click);
			// areaToolStripMenuItem
			this.areaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.xYProjectedToolStripMenuItem,
			this.surfaceToolStripMenuItem1});
			this.areaToolStripMenuItem.Name = "areaToolStripMenuItem";
			this.areaToolStripMenuItem.Text = "Area";
			// xYProjectedToolStripMenuItem
			this.xYProjectedToolStripMenuItem.Name = "xYProjectedToolStripMenuItem";
			this.xYProjectedToolStripMenuItem.Text = "XY projected";
			this.xYProjectedToolStripMenuItem.Click += new EventHandler(this.xYProjectedToolStripMenuItem_Click);
			// surfaceToolStripMenuItem1
			this.surfaceToolStripMenuItem1.Name = "surfaceToolStripMenuItem1";
			this.surfaceToolStripMenuItem1.Text = "Surface";
			this.surfaceToolStripMenuItem1.Click += new EventHandler(this.surfaceToolStripMenuItem1_Click);
			// angleToolStripMenuItem
			this.angleToolStripMenuItem.Name = "angleToolStripMenuItem";
			this.angleToolStripMenuItem.Text = "Angle";
			this.angleToolStripMenuItem.Click += new EventHandler(this.angleToolStripMenuItem_Click);
			// interpretPointToolStripMenuItem
			this.interpretPointToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.betweenLastTwoPointsToolStripMenuItem,
			this.inTheMiddleOfTheSegmentToolStripMenuItem});
			this.interpretPointToolStripMenuItem.Name = "interpretPointToolStripMenuItem";
			this.interpretPointToolStripMenuItem.Text = "Interpret point";
			// betweenLastTwoPointsToolStripMenuItem
			this.betweenLastTwoPointsToolStripMenuItem.Name = "betweenLastTwoPointsToolStripMenuItem";
			this.betweenLastTwoPointsToolStripMenuItem.Text = "Between last two points";
			this.betweenLastTwoPointsToolStripMenuItem.Click += new EventHandler(this.betweenLastTwoPointsToolStripMenuItem_Click);
			// inTheMiddleOfTheSegmentToolStripMenuItem
			this.inTheMiddleOfTheSegmentToolStripMenuItem.Name = "inTheMiddleOfTheSegmentToolStripMenuItem";
			this.inTheMiddleOfTheSegmentToolStripMenuItem.Text = "In the middle of the segment";
			// reverseOrderOfVerticesshiftRToolStripMenuItem
			this.reverseOrderOfVerticesshiftRToolStripMenuItem.Name = "reverseOrderOfVerticesshiftRToolStripMenuItem";
			this.reverseOrderOfVerticesshiftRToolStripMenuItem.Text = "Reverse order of vertices (shift+R)";
			// featureSelectionToolStripMenuItem
			this.featureSelectionToolStripMenuItem.Name = "featureSelectionToolStripMenuItem";
			this.featureSelectionToolStripMenuItem.Text = "Feature selection...";
			// stripIndexesToolStripMenuItem
			this.stripIndexesToolStripMenuItem.Name = "stripIndexesToolStripMenuItem";
			this.stripIndexesToolStripMenuItem.Text = "Strip indexes";
			this.stripIndexesToolStripMenuItem.Click += new EventHandler(this.stripIndexesToolStripMenuItem_Click);
			// createElementsToolStripMenuItem
			this.createElementsToolStripMenuItem.Name = "createElementsToolStripMenuItem";
			this.createElementsToolStripMenuItem.Text = "Create elements";
			// modifyElementsToolStripMenuItem
			this.modifyElementsToolStripMenuItem.Name = "modifyElementsToolStripMenuItem";
			this.modifyElementsToolStripMenuItem.Text = "Modify elements";
			// offsetElementZToolStripMenuItem
			this.offsetElementZToolStripMenuItem.Name = "offsetElementZToolStripMenuItem";
			this.offsetElementZToolStripMenuItem.Text = "Offset element (Z)";
			// toolStripSeparator5
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// defineCrossSectionToolStripMenuItem
			this.defineCrossSectionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.defineCrossSectionToolStripMenuItem1,
			this.defineMappingCrossSectionToolStripMenuItem,
			this.dynamicCSToolStripMenuItem,
			this.toolStripMenuItem2,
			this.interval5ToolStripMenuItem,
			this.interval8ToolStripMenuItem,
			this.interval8ToolStripMenuItem1,
			this.interval10ToolStripMenuItem,
			this.toolStripSeparator15,
			this.defaultCrossSectionToolStripMenuItem,
			this.toolStripMenuItemSetDefault});
			this.defineCrossSectionToolStripMenuItem.Name = "defineCrossSectionToolStripMenuItem";
			this.defineCrossSectionToolStripMenuItem.Text = "Cross section";
			// defineCrossSectionToolStripMenuItem1
			this.defineCrossSectionToolStripMenuItem1.Name = "defineCrossSectionToolStripMenuItem1";
			this.defineCrossSectionToolStripMenuItem1.Text = "Define cross section";
			// defineMappingCrossSectionToolStripMenuItem
			this.defineMappingCrossSectionToolStripMenuItem.Name = "defineMappingCrossSectionToolStripMenuItem";
			this.defineMappingCrossSectionToolStripMenuItem.Text = "Define mapping cross section";
			// dynamicCSToolStripMenuItem
			this.dynamicCSToolStripMenuItem.Name = "dynamicCSToolStripMenuItem";
			this.dynamicCSToolStripMenuItem.Text = "Dynamic cross section";
			// toolStripMenuItem2
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			// interval5ToolStripMenuItem
			this.interval5ToolStripMenuItem.Name = "interval5ToolStripMenuItem";
			this.interval5ToolStripMenuItem.Text = "Interval 5";
			// interval8ToolStripMenuItem
			this.interval8ToolStripMenuItem.Name = "interval8ToolStripMenuItem";
			this.interval8ToolStripMenuItem.Text = "Interval 8";
			// interval8ToolStripMenuItem1
			this.interval8ToolStripMenuItem1.Name = "interval8ToolStripMenuItem1";
			this.interval8ToolStripMenuItem1.Text = "Interval 8 (2)";
			// interval10ToolStripMenuItem
			this.interval10ToolStripMenuItem.Name = "interval10ToolStripMenuItem";
			this.interval10ToolStripMenuItem.Text = "Interval 10";
			// toolStripSeparator15
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			// defaultCrossSectionToolStripMenuItem
			this.defaultCrossSectionToolStripMenuItem.Name = "defaultCrossSectionToolStripMenuItem";
			this.defaultCrossSectionToolStripMenuItem.Text = "Default cross section";
			// toolStripMenuItemSetDefault
			this.toolStripMenuItemSetDefault.Name = "toolStripMenuItemSetDefault";
			this.toolStripMenuItemSetDefault.Text = "Set as default";
			// toolStripSeparator16
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			// exportAllShapesToolStripMenuItem
			this.exportAllShapesToolStripMenuItem.Name = "exportAllShapesToolStripMenuItem";
			this.exportAllShapesToolStripMenuItem.Text = "Export all shapes...";
			this.exportAllShapesToolStripMenuItem.Click += new EventHandler(this.exportAllShapesToolStripMenuItem_Click);
			// importShapesToolStripMenuItem
			this.importShapesToolStripMenuItem.Name = "importShapesToolStripMenuItem";
			this.importShapesToolStripMenuItem.Text = "Import shapes...";
			this.importShapesToolStripMenuItem.Click += new EventHandler(this.importShapesToolStripMenuItem_Click);
			// importShapeFilesToolStripMenuItem
			this.importShapeFilesToolStripMenuItem.Name = "importShapeFilesToolStripMenuItem";
			this.importShapeFilesToolStripMenuItem.Text = "Import shape files...";
			this.importShapeFilesToolStripMenuItem.Click += new EventHandler(this.importShapeFilesToolStripMenuItem_Click);
			// groupsToolStripMenuItem
			this.groupsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemClassificationMask,
			this.classificationVisibilityUpdateToolStripMenuItem,
			this.commitClassificationChangesToTerraScanProjectToolStripMenuItem,
			this.toolStripSeparator6,
			this.clearSelectionsToolStripMenuItem,
			this.selectAllToolStripMenuItem,
			this.classifySelectedToolStripMenuItem,
			this.mergeSelectedGroupsToolStripMenuItem,
			this.splitCurrentGroupToolStripMenuItem,
			this.resetCurrentSplitToolStripMenuItem,
			this.commitGroupChangesToTerraScanProjectToolStripMenuItem});
			this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
			this.groupsToolStripMenuItem.Text = "Cla&ssification";
			// toolStripMenuItemClassificationMask
			this.toolStripMenuItemClassificationMask.Name = "toolStripMenuItemClassificationMask";
			this.toolStripMenuItemClassificationMask.Text = "Classification mask...";
			this.toolStripMenuItemClassificationMask.Click += new EventHandler(this.toolStripMenuItemClassificationMask_Click);
			// classificationVisibilityUpdateToolStripMenuItem
			this.classificationVisibilityUpdateToolStripMenuItem.Name = "classificationVisibilityUpdateToolStripMenuItem";
			this.classificationVisibilityUpdateToolStripMenuItem.Text = "Classification visibility update...";
			this.classificationVisibilityUpdateToolStripMenuItem.Click += new EventHandler(this.classificationVisibilityUpdateToolStripMenuItem_Click);
			// commitClassificationChangesToTerraScanProjectToolStripMenuItem
			this.commitClassificationChangesToTerraScanProjectToolStripMenuItem.Name = "commitClassificationChangesToTerraScanProjectToolStripMenuItem";
			this.commitClassificationChangesToTerraScanProjectToolStripMenuItem.Text = "Commit classification changes to project";
			this.commitClassificationChangesToTerraScanProjectToolStripMenuItem.Click += new EventHandler(this.commitClassificationChangesToTerraScanProjectToolStripMenuItem_Click);
			// toolStripSeparator6
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// clearSelectionsToolStripMenuItem
			this.clearSelectionsToolStripMenuItem.Name = "clearSelectionsToolStripMenuItem";
			this.clearSelectionsToolStripMenuItem.Text = "Clear selections";
			// selectAllToolStripMenuItem
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Text = "Select all";
			// classifySelectedToolStripMenuItem
			this.classifySelectedToolStripMenuItem.Name = "classifySelectedToolStripMenuItem";
			this.classifySelectedToolStripMenuItem.Text = "Classify selected...";
			this.classifySelectedToolStripMenuItem.Click += new EventHandler(this.classifySelectedToolStripMenuItem_Click);
			// mergeSelectedGroupsToolStripMenuItem
			this.mergeSelectedGroupsToolStripMenuItem.Name = "mergeSelectedGroupsToolStripMenuItem";
			this.mergeSelectedGroupsToolStripMenuItem.Text = "Merge selected groups";
			this.mergeSelectedGroupsToolStripMenuItem.Click += new EventHandler(this.mergeSelectedGroupsToolStripMenuItem_Click);
			// splitCurrentGroupToolStripMenuItem
			this.splitCurrentGroupToolStripMenuItem.Name = "splitCurrentGroupToolStripMenuItem";
			this.splitCurrentGroupToolStripMenuItem.Text = "Split current group by clipping";
			this.splitCurrentGroupToolStripMenuItem.Click += new EventHandler(this.splitCurrentGroupByClippingToolStripMenuItem_Click);
			// resetCurrentSplitToolStripMenuItem
			this.resetCurrentSplitToolStripMenuItem.Name = "resetCurrentSplitToolStripMenuItem";
			this.resetCurrentSplitToolStripMenuItem.Text = "Reset current split";
			this.resetCurrentSplitToolStripMenuItem.Click += new EventHandler(this.resetCurrentSplitToolStripMenuItem_Click);
			// commitGroupChangesToTerraScanProjectToolStripMenuItem
			this.commitGroupChangesToTerraScanProjectToolStripMenuItem.Name = "commitGroupChangesToTerraScanProjectToolStripMenuItem";
			this.commitGroupChangesToTerraScanProjectToolStripMenuItem.Text = "Commit group changes to project";
			this.commitGroupChangesToTerraScanProjectToolStripMenuItem.Click += new EventHandler(this.commitGroupChangesToTerraScanProjectToolStripMenuItem_Click);
			// vectorsToolStripMenuItem
			this.vectorsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.importTetraHedraModelToolStripMenuItem,
			this.importRawTetrahedrawModelToolStripMenuItem,
			this.convertRawModelToolStripMenuItem,
			this.importTexturedModelToolStripMenuItem,
			this.importObjModelToolStripMenuItem,
			this.importSurfaceModelToolStripMenuItem,
			this.treeOnlyToolStripMenuItem,
			this.clearModelsToolStripMenuItem});
			this.vectorsToolStripMenuItem.Name = "vectorsToolStripMenuItem";
			this.vectorsToolStripMenuItem.Text = "&Models";
			// importTetraHedraModelToolStripMenuItem
			this.importTetraHedraModelToolStripMenuItem.Name = "importTetraHedraModelToolStripMenuItem";
			this.importTetraHedraModelToolStripMenuItem.Text = "Import tetrahedra model...";
			// importRawTetrahedrawModelToolStripMenuItem
			this.importRawTetrahedrawModelToolStripMenuItem.Name = "importRawTetrahedrawModelToolStripMenuItem";
			this.importRawTetrahedrawModelToolStripMenuItem.Text = "Import raw tetrahedra model...";
			// convertRawModelToolStripMenuItem
			this.convertRawModelToolStripMenuItem.Name = "convertRawModelToolStripMenuItem";
			this.convertRawModelToolStripMenuItem.Text = "Convert raw model...";
			// importTexturedModelToolStripMenuItem
			this.importTexturedModelToolStripMenuItem.Name = "importTexturedModelToolStripMenuItem";
			this.importTexturedModelToolStripMenuItem.Text = "Import textured model...";
			this.importTexturedModelToolStripMenuItem.Click += new EventHandler(this.importTexturedModelToolStripMenuItem_Click);
			// importObjModelToolStripMenuItem
			this.importObjModelToolStripMenuItem.Name = "importObjModelToolStripMenuItem";
			this.importObjModelToolStripMenuItem.Text = "Import OBJ model...";
			// importSurfaceModelToolStripMenuItem
			this.importSurfaceModelToolStripMenuItem.Name = "importSurfaceModelToolStripMenuItem";
			this.importSurfaceModelToolStripMenuItem.Text = "Import surface model...";
			// treeOnlyToolStripMenuItem
			this.treeOnlyToolStripMenuItem.Name = "treeOnlyToolStripMenuItem";
			this.treeOnlyToolStripMenuItem.Text = "Tree only";
			// clearModelsToolStripMenuItem
			this.clearModelsToolStripMenuItem.Name = "clearModelsToolStripMenuItem";
			this.clearModelsToolStripMenuItem.Text = "Clear models";
			// imagesToolStripMenuItem
			this.imagesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.loadImagelistToolStripMenuItem,
			this.attachTerraPhotoMissionToolStripMenuItem,
			this.detachMissionToolStripMenuItem,
			this.noTextureToolStripMenuItem,
			this.toolStripSeparator11,
			this.imageSelectionModeToolStripMenuItem,
			this.assignImageToSelectionToolStripMenuItem,
			this.toolStripSeparator12,
			this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem,
			this.toolStripSeparator13,
			this.saveActiveCameraToolStripMenuItem,
			this.saveAllCamerasToolStripMenuItem,
			this.clearActiveCameraToolStripMenuItem});
			this.imagesToolStripMenuItem.Name = "imagesToolStripMenuItem";
			this.imagesToolStripMenuItem.Text = "&Images";
			// loadImagelistToolStripMenuItem
			this.loadImagelistToolStripMenuItem.Name = "loadImagelistToolStripMenuItem";
			this.loadImagelistToolStripMenuItem.Text = "Load image list...";
			this.loadImagelistToolStripMenuItem.Click += new EventHandler(this.loadImagelistToolStripMenuItem_Click);
			// attachTerraPhotoMissionToolStripMenuItem
			this.attachTerraPhotoMissionToolStripMenuItem.Name = "attachTerraPhotoMissionToolStripMenuItem";
			this.attachTerraPhotoMissionToolStripMenuItem.Text = "Attach image mission...";
			// detachMissionToolStripMenuItem
			this.detachMissionToolStripMenuItem.Name = "detachMissionToolStripMenuItem";
			this.detachMissionToolStripMenuItem.Text = "Detach mission";
			this.detachMissionToolStripMenuItem.Click += new EventHandler(this.detachMissionToolStripMenuItem_Click);
			// noTextureToolStripMenuItem
			this.noTextureToolStripMenuItem.Name = "noTextureToolStripMenuItem";
			this.noTextureToolStripMenuItem.Text = "No texture";
			this.noTextureToolStripMenuItem.Click += new EventHandler(this.noTextureToolStripMenuItem_Click);
			// toolStripSeparator11
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			// imageSelectionModeToolStripMenuItem
			this.imageSelectionModeToolStripMenuItem.Name = "imageSelectionModeToolStripMenuItem";
			this.imageSelectionModeToolStripMenuItem.Text = "Image selection mode";
			// assignImageToSelectionToolStripMenuItem
			this.assignImageToSelectionToolStripMenuItem.Name = "assignImageToSelectionToolStripMenuItem";
			this.assignImageToSelectionToolStripMenuItem.Text = "Assign image to selection";
			// toolStripSeparator12
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			// commitImageIndexChangesToTerraScanProjectToolStripMenuItem
			this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem.Name = "commitImageIndexChangesToTerraScanProjectToolStripMenuItem";
			this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem.Text = "Commit image index changes to project";
			this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem.Click += new EventHandler(this.commitImageIndexChangesToTerraScanProjectToolStripMenuItem_Click);
			// toolStripSeparator13
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			// saveActiveCameraToolStripMenuItem
			this.saveActiveCameraToolStripMenuItem.Name = "saveActiveCameraToolStripMenuItem";
			this.saveActiveCameraToolStripMenuItem.Text = "Save active camera";
			this.saveActiveCameraToolStripMenuItem.Click += new EventHandler(this.saveActiveCameraToolStripMenuItem_Click);
			// saveAllCamerasToolStripMenuItem
			this.saveAllCamerasToolStripMenuItem.Name = "saveAllCamerasToolStripMenuItem";
			this.saveAllCamerasToolStripMenuItem.Text = "Save all cameras";
			this.saveAllCamerasToolStripMenuItem.Click += new EventHandler(this.saveAllCamerasToolStripMenuItem_Click);
			// clearActiveCameraToolStripMenuItem
			this.clearActiveCameraToolStripMenuItem.Name = "clearActiveCameraToolStripMenuItem";
			this.clearActiveCameraToolStripMenuItem.Text = "Clear active camera";
			// controlsToolStripMenuItem
			this.controlsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.configureControlsToolStripMenuItem,
			this.mouseWheelOperationModeToolStripMenuItem,
			this.toolStripSeparator14,
			this.enterCenteredMouseOperationModeToolStripMenuItem,
			this.lockedCenteredModeToolStripMenuItem,
			this.centeredSMouseModeToolStripMenuItem,
			this.centeredVMouseModeToolStripMenuItem});
			this.controlsToolStripMenuItem.Name = "controlsToolStripMenuItem";
			this.controlsToolStripMenuItem.Text = "C&ontrols";
			// configureControlsToolStripMenuItem
			this.configureControlsToolStripMenuItem.Name = "configureControlsToolStripMenuItem";
			this.configureControlsToolStripMenuItem.Text = "Configure controls...";
			this.configureControlsToolStripMenuItem.Click += new EventHandler(this.configureControlsToolStripMenuItem_Click);
			// mouseWheelOperationModeToolStripMenuItem
			this.mouseWheelOperationModeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.zoomToolStripMenuItem,
			this.elevationHighlightToolStripMenuItem});
			this.mouseWheelOperationModeToolStripMenuItem.Name = "mouseWheelOperationModeToolStripMenuItem";
			this.mouseWheelOperationModeToolStripMenuItem.Text = "Mouse wheel operation mode";
			// zoomToolStripMenuItem
			this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
			this.zoomToolStripMenuItem.Text = "Zoom";
			this.zoomToolStripMenuItem.Click += new EventHandler(this.zoomToolStripMenuItem_Click);
			// elevationHighlightToolStripMenuItem
			this.elevationHighlightToolStripMenuItem.Name = "elevationHighlightToolStripMenuItem";
			this.elevationHighlightToolStripMenuItem.Text = "Elevation highlight";
			// toolStripSeparator14
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			// enterCenteredMouseOperationModeToolStripMenuItem
			this.enterCenteredMouseOperationModeToolStripMenuItem.Name = "enterCenteredMouseOperationModeToolStripMenuItem";
			this.enterCenteredMouseOperationModeToolStripMenuItem.Text = "Enter centered mouse operation mode";
			this.enterCenteredMouseOperationModeToolStripMenuItem.Click += new EventHandler(this.centeredMouseModeToolStripMenuItem_Click);
			// lockedCenteredModeToolStripMenuItem
			this.lockedCenteredModeToolStripMenuItem.Name = "lockedCenteredModeToolStripMenuItem";
			this.lockedCenteredModeToolStripMenuItem.Text = "Locked centered mode";
			// centeredSMouseModeToolStripMenuItem
			this.centeredSMouseModeToolStripMenuItem.Name = "centeredSMouseModeToolStripMenuItem";
			this.centeredSMouseModeToolStripMenuItem.Text = "Stealth mouse mode";
			this.centeredSMouseModeToolStripMenuItem.Click += new EventHandler(this.centeredSMouseModeToolStripMenuItem_Click);
			// centeredVMouseModeToolStripMenuItem
			this.centeredVMouseModeToolStripMenuItem.Name = "centeredVMouseModeToolStripMenuItem";
			this.centeredVMouseModeToolStripMenuItem.Text = "View based center of rotation";
			this.centeredVMouseModeToolStripMenuItem.Click += new EventHandler(this.centeredVMouseModeToolStripMenuItem_Click);
			// settingsToolStripMenuItem
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Text = "&Settings";
			this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
			// debugToolStripMenuItem1
			this.debugToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
			this.invokeDebugToolStripMenuItem,
			this.enableProgilingToolStripMenuItem,
			this.getTrianglesToolStripMenuItem,
			this.toolStripSeparator9,
			this.telemetryInformationToolStripMenuItem});
			this.debugToolStripMenuItem1.Name = "debugToolStripMenuItem1";
			this.debugToolStripMenuItem1.Text = "&Debug";
			// invokeDebugToolStripMenuItem
			this.invokeDebugToolStripMenuItem.Name = "invokeDebugToolStripMenuItem";
			this.invokeDebugToolStripMenuItem.Text = "Invoke debug";
			// enableProgilingToolStripMenuItem
			this.enableProgilingToolStripMenuItem.Name = "enableProgilingToolStripMenuItem";
			this.enableProgilingToolStripMenuItem.Text = "Enable profiling";
			// getTrianglesToolStripMenuItem
			this.getTrianglesToolStripMenuItem.Name = "getTrianglesToolStripMenuItem";
			this.getTrianglesToolStripMenuItem.Text = "Get triangles";
			// toolStripSeparator9
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			// telemetryInformationToolStripMenuItem
			this.telemetryInformationToolStripMenuItem.Name = "telemetryInformationToolStripMenuItem";
			this.telemetryInformationToolStripMenuItem.Text = "Telemetry information";
			this.telemetryInformationToolStripMenuItem.Click += new EventHandler(this.telemetryInformationToolStripMenuItem_Click);
			// helpToolStripMenuItem
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.helpToolStripMenuItem1,
			this.toolStripSeparator2,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// helpToolStripMenuItem1
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Text = "Quick help";
			this.helpToolStripMenuItem1.Click += new EventHandler(this.helpToolStripMenuItem1_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// aboutToolStripMenuItem
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
			// statusStrip1
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolStripProgressLabel,
			this.toolStripProgressBar1,
			this.pointCoordinatesLabel,
			this.toolStripStatusLabelCoordinates});
			this.statusStrip1.Location = new Point(0, 778);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(1280, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// toolStripProgressLabel
			this.toolStripProgressLabel.Name = "toolStripProgressLabel";
			this.toolStripProgressLabel.Size = new Size(49, 17);
			this.toolStripProgressLabel.Text = "Progress";
			this.toolStripProgressLabel.Visible = false;
			// toolStripProgressBar1
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new Size(100, 16);
			this.toolStripProgressBar1.Visible = false;
			this.toolStripProgressBar1.Click += new EventHandler(this.toolStripProgressBar1_Click);
			// Under Mono a click raises the hosted bar's Click, not the item's.
			this.toolStripProgressBar1.ProgressBar.Click += new EventHandler(this.toolStripProgressBar1_Click);
			// pointCoordinatesLabel
			this.pointCoordinatesLabel.Name = "pointCoordinatesLabel";
			this.pointCoordinatesLabel.Size = new Size(0, 17);
			this.pointCoordinatesLabel.Text = "";
			// toolStripStatusLabelCoordinates
			this.toolStripStatusLabelCoordinates.Name = "toolStripStatusLabelCoordinates";
			this.toolStripStatusLabelCoordinates.Size = new Size(0, 17);
			this.toolStripStatusLabelCoordinates.Text = "";
			// timer1
			this.timer1.Interval = 100;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			// timer2
			this.timer2.Interval = 20;
			this.timer2.Tick += new EventHandler(this.timer2_Tick);
			// timer3
			this.timer3.Interval = 500;
			this.timer3.Tick += new EventHandler(this.timer3_Tick);
			// tabLayers
			this.tabLayers.Controls.Add(this.tabPageDisplay);
			this.tabLayers.Controls.Add(this.tabPageChannel);
			this.tabLayers.Controls.Add(this.tabPage5);
			this.tabLayers.Controls.Add(this.tabPageUser);
			this.tabLayers.Controls.Add(this.tabPageTrj);
			this.tabLayers.Controls.Add(this.tabPageImages);
			this.tabLayers.Controls.Add(this.tabPageCameras);
			this.tabLayers.Controls.Add(this.tabPageCameraAdjustment);
			this.tabLayers.Controls.Add(this.tabPage2);
			this.tabLayers.Controls.Add(this.tabPage3);
			this.tabLayers.Dock = DockStyle.Top;
			this.tabLayers.Location = new Point(0, 24);
			this.tabLayers.Name = "tabLayers";
			this.tabLayers.SelectedIndex = 0;
			this.tabLayers.Size = new Size(1280, 205);
			this.tabLayers.TabIndex = 1;
			// tabPageDisplay
			this.tabPageDisplay.Controls.Add(this.flowLayoutPanel10);
			this.tabPageDisplay.Location = new Point(4, 22);
			this.tabPageDisplay.Name = "tabPageDisplay";
			this.tabPageDisplay.Padding = new Padding(3);
			this.tabPageDisplay.Size = new Size(1272, 179);
			this.tabPageDisplay.TabIndex = 0;
			this.tabPageDisplay.Text = "Display";
			this.tabPageDisplay.UseVisualStyleBackColor = true;
			// flowLayoutPanel10
			this.flowLayoutPanel10.AutoScroll = true;
			this.flowLayoutPanel10.Controls.Add(this.groupBox1);
			this.flowLayoutPanel10.Controls.Add(this.groupBoxCamera);
			this.flowLayoutPanel10.Controls.Add(this.groupBoxStereo);
			this.flowLayoutPanel10.Controls.Add(this.groupBox3);
			this.flowLayoutPanel10.Controls.Add(this.groupBoxFitView);
			this.flowLayoutPanel10.Controls.Add(this.groupBox4);
			this.flowLayoutPanel10.Dock = DockStyle.Fill;
			this.flowLayoutPanel10.Location = new Point(3, 3);
			this.flowLayoutPanel10.Name = "flowLayoutPanel10";
			this.flowLayoutPanel10.Size = new Size(1266, 173);
			this.flowLayoutPanel10.TabIndex = 0;
			// groupBox1
			this.groupBox1.Controls.Add(this.radioButtonRenderingFine);
			this.groupBox1.Controls.Add(this.radioButtonRenderingStandard);
			this.groupBox1.Controls.Add(this.radioButtonRenderingFast);
			this.groupBox1.Location = new Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(81, 82);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.Text = "Rendering";
			// radioButtonRenderingFine
			this.radioButtonRenderingFine.AutoSize = true;
			this.radioButtonRenderingFine.Location = new Point(6, 19);
			this.radioButtonRenderingFine.Name = "radioButtonRenderingFine";
			this.radioButtonRenderingFine.Size = new Size(45, 17);
			this.radioButtonRenderingFine.TabIndex = 0;
			this.radioButtonRenderingFine.TabStop = true;
			this.radioButtonRenderingFine.Text = "Fine";
			this.radioButtonRenderingFine.UseVisualStyleBackColor = true;
			// radioButtonRenderingStandard
			this.radioButtonRenderingStandard.AutoSize = true;
			this.radioButtonRenderingStandard.Location = new Point(6, 39);
			this.radioButtonRenderingStandard.Name = "radioButtonRenderingStandard";
			this.radioButtonRenderingStandard.Size = new Size(69, 17);
			this.radioButtonRenderingStandard.TabIndex = 1;
			this.radioButtonRenderingStandard.TabStop = true;
			this.radioButtonRenderingStandard.Text = "Standard";
			this.radioButtonRenderingStandard.UseVisualStyleBackColor = true;
			// radioButtonRenderingFast
			this.radioButtonRenderingFast.AutoSize = true;
			this.radioButtonRenderingFast.Location = new Point(6, 59);
			this.radioButtonRenderingFast.Name = "radioButtonRenderingFast";
			this.radioButtonRenderingFast.Size = new Size(45, 17);
			this.radioButtonRenderingFast.TabIndex = 2;
			this.radioButtonRenderingFast.TabStop = true;
			this.radioButtonRenderingFast.Text = "Fast";
			this.radioButtonRenderingFast.UseVisualStyleBackColor = true;
			// groupBoxCamera
			this.groupBoxCamera.Controls.Add(this.radioButtonCameraOn);
			this.groupBoxCamera.Controls.Add(this.radioButtonCameraOff);
			this.groupBoxCamera.Location = new Point(90, 3);
			this.groupBoxCamera.Name = "groupBoxCamera";
			this.groupBoxCamera.Size = new Size(53, 62);
			this.groupBoxCamera.TabIndex = 1;
			this.groupBoxCamera.Text = "Camera";
			// radioButtonCameraOn
			this.radioButtonCameraOn.AutoSize = true;
			this.radioButtonCameraOn.Location = new Point(6, 19);
			this.radioButtonCameraOn.Name = "radioButtonCameraOn";
			this.radioButtonCameraOn.Size = new Size(33, 17);
			this.radioButtonCameraOn.TabIndex = 0;
			this.radioButtonCameraOn.TabStop = true;
			this.radioButtonCameraOn.Text = "On";
			this.radioButtonCameraOn.UseVisualStyleBackColor = true;
			// radioButtonCameraOff
			this.radioButtonCameraOff.AutoSize = true;
			this.radioButtonCameraOff.Location = new Point(6, 39);
			this.radioButtonCameraOff.Name = "radioButtonCameraOff";
			this.radioButtonCameraOff.Size = new Size(39, 17);
			this.radioButtonCameraOff.TabIndex = 1;
			this.radioButtonCameraOff.TabStop = true;
			this.radioButtonCameraOff.Text = "Off";
			this.radioButtonCameraOff.UseVisualStyleBackColor = true;
			// groupBoxStereo
			this.groupBoxStereo.Controls.Add(this.radioButtonStereoOff);
			this.groupBoxStereo.Controls.Add(this.radioButtonStereoAuto);
			this.groupBoxStereo.Controls.Add(this.radioButtonStereoStatic);
			this.groupBoxStereo.Location = new Point(149, 3);
			this.groupBoxStereo.Name = "groupBoxStereo";
			this.groupBoxStereo.Size = new Size(69, 82);
			this.groupBoxStereo.TabIndex = 2;
			this.groupBoxStereo.Text = "Stereo";
			// radioButtonStereoOff
			this.radioButtonStereoOff.AutoSize = true;
			this.radioButtonStereoOff.Location = new Point(6, 19);
			this.radioButtonStereoOff.Name = "radioButtonStereoOff";
			this.radioButtonStereoOff.Size = new Size(39, 17);
			this.radioButtonStereoOff.TabIndex = 0;
			this.radioButtonStereoOff.TabStop = true;
			this.radioButtonStereoOff.Text = "Off";
			this.radioButtonStereoOff.UseVisualStyleBackColor = true;
			// radioButtonStereoAuto
			this.radioButtonStereoAuto.AutoSize = true;
			this.radioButtonStereoAuto.Location = new Point(6, 39);
			this.radioButtonStereoAuto.Name = "radioButtonStereoAuto";
			this.radioButtonStereoAuto.Size = new Size(45, 17);
			this.radioButtonStereoAuto.TabIndex = 1;
			this.radioButtonStereoAuto.TabStop = true;
			this.radioButtonStereoAuto.Text = "Auto";
			this.radioButtonStereoAuto.UseVisualStyleBackColor = true;
			// radioButtonStereoStatic
			this.radioButtonStereoStatic.AutoSize = true;
			this.radioButtonStereoStatic.Location = new Point(6, 59);
			this.radioButtonStereoStatic.Name = "radioButtonStereoStatic";
			this.radioButtonStereoStatic.Size = new Size(57, 17);
			this.radioButtonStereoStatic.TabIndex = 2;
			this.radioButtonStereoStatic.TabStop = true;
			this.radioButtonStereoStatic.Text = "Static";
			this.radioButtonStereoStatic.UseVisualStyleBackColor = true;
			// groupBox3
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.trackBarIPD);
			this.groupBox3.Controls.Add(this.labelIPD_mm);
			this.groupBox3.Controls.Add(this.label25);
			this.groupBox3.Controls.Add(this.trackBarNearClip);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.trackBarStereoDistance);
			this.groupBox3.Controls.Add(this.comboBoxScene);
			this.groupBox3.Location = new Point(224, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(340, 166);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.Text = "Stereo settings";
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new Point(6, 35);
			this.label3.Name = "label3";
			this.label3.Size = new Size(73, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Eye distance";
			// trackBarIPD
			this.trackBarIPD.Location = new Point(85, 19);
			this.trackBarIPD.Maximum = 80;
			this.trackBarIPD.Minimum = 40;
			this.trackBarIPD.Name = "trackBarIPD";
			this.trackBarIPD.Size = new Size(104, 45);
			this.trackBarIPD.TabIndex = 1;
			this.trackBarIPD.Value = 65;
			this.trackBarIPD.Scroll += new EventHandler(this.trackBarIPD_Scroll);
			// labelIPD_mm
			this.labelIPD_mm.AutoSize = true;
			this.labelIPD_mm.Location = new Point(195, 35);
			this.labelIPD_mm.Name = "labelIPD_mm";
			this.labelIPD_mm.Size = new Size(25, 13);
			this.labelIPD_mm.TabIndex = 2;
			this.labelIPD_mm.Text = "65mm";
			// label25
			this.label25.AutoSize = true;
			this.label25.Location = new Point(6, 83);
			this.label25.Name = "label25";
			this.label25.Size = new Size(55, 13);
			this.label25.TabIndex = 3;
			this.label25.Text = "Near clip";
			// trackBarNearClip
			this.trackBarNearClip.Location = new Point(67, 67);
			this.trackBarNearClip.Name = "trackBarNearClip";
			this.trackBarNearClip.Size = new Size(104, 45);
			this.trackBarNearClip.TabIndex = 4;
			this.trackBarNearClip.Scroll += new EventHandler(this.trackBarNearClip_Scroll);
			// label19
			this.label19.AutoSize = true;
			this.label19.Location = new Point(6, 131);
			this.label19.Name = "label19";
			this.label19.Size = new Size(91, 13);
			this.label19.TabIndex = 5;
			this.label19.Text = "Stereo distance";
			// trackBarStereoDistance
			this.trackBarStereoDistance.Location = new Point(103, 115);
			this.trackBarStereoDistance.Name = "trackBarStereoDistance";
			this.trackBarStereoDistance.Size = new Size(104, 45);
			this.trackBarStereoDistance.TabIndex = 6;
			// comboBoxScene
			this.comboBoxScene.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxScene.FormattingEnabled = true;
			this.comboBoxScene.Items.AddRange(new object[] {
			"Indoor",
			"Street",
			"City",
			"Landscape",
			"Aerial"});
			this.comboBoxScene.Location = new Point(213, 127);
			this.comboBoxScene.Name = "comboBoxScene";
			this.comboBoxScene.Size = new Size(121, 21);
			this.comboBoxScene.TabIndex = 7;
			// groupBoxFitView
			this.groupBoxFitView.Controls.Add(this.comboBoxOrientation);
			this.groupBoxFitView.Controls.Add(this.buttonFit);
			this.groupBoxFitView.Controls.Add(this.button05X);
			this.groupBoxFitView.Controls.Add(this.button1X);
			this.groupBoxFitView.Controls.Add(this.button2X);
			this.groupBoxFitView.Controls.Add(this.labelScale);
			this.groupBoxFitView.Controls.Add(this.trackBarZoom);
			this.groupBoxFitView.Location = new Point(570, 3);
			this.groupBoxFitView.Name = "groupBoxFitView";
			this.groupBoxFitView.Size = new Size(189, 122);
			this.groupBoxFitView.TabIndex = 4;
			this.groupBoxFitView.Text = "Fit view";
			// comboBoxOrientation
			this.comboBoxOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxOrientation.FormattingEnabled = true;
			this.comboBoxOrientation.Items.AddRange(new object[] {
			"Top",
			"Front",
			"Back",
			"Left",
			"Right"});
			this.comboBoxOrientation.Location = new Point(6, 20);
			this.comboBoxOrientation.Name = "comboBoxOrientation";
			this.comboBoxOrientation.Size = new Size(121, 21);
			this.comboBoxOrientation.TabIndex = 0;
			// buttonFit
			this.buttonFit.Location = new Point(133, 19);
			this.buttonFit.Name = "buttonFit";
			this.buttonFit.Size = new Size(50, 23);
			this.buttonFit.TabIndex = 1;
			this.buttonFit.Text = "Fit";
			this.buttonFit.UseVisualStyleBackColor = true;
			this.buttonFit.Click += new EventHandler(this.buttonFit_Click);
			// button05X
			this.button05X.Location = new Point(6, 45);
			this.button05X.Name = "button05X";
			this.button05X.Size = new Size(40, 23);
			this.button05X.TabIndex = 2;
			this.button05X.Text = "0.5x";
			this.button05X.UseVisualStyleBackColor = true;
			// button1X
			this.button1X.Location = new Point(52, 45);
			this.button1X.Name = "button1X";
			this.button1X.Size = new Size(40, 23);
			this.button1X.TabIndex = 3;
			this.button1X.Text = "1x";
			this.button1X.UseVisualStyleBackColor = true;
			// button2X
			this.button2X.Location = new Point(98, 45);
			this.button2X.Name = "button2X";
			this.button2X.Size = new Size(40, 23);
			this.button2X.TabIndex = 4;
			this.button2X.Text = "2x";
			this.button2X.UseVisualStyleBackColor = true;
			// labelScale
			this.labelScale.AutoSize = true;
			this.labelScale.Location = new Point(6, 87);
			this.labelScale.Name = "labelScale";
			this.labelScale.Size = new Size(31, 13);
			this.labelScale.TabIndex = 5;
			this.labelScale.Text = "Scale";
			// trackBarZoom
			this.trackBarZoom.Location = new Point(43, 71);
			this.trackBarZoom.Name = "trackBarZoom";
			this.trackBarZoom.Size = new Size(104, 45);
			this.trackBarZoom.TabIndex = 6;
			// groupBox4
			this.groupBox4.Controls.Add(this.comboBoxCursor);
			this.groupBox4.Controls.Add(this.comboBoxShapes);
			this.groupBox4.Controls.Add(this.comboBoxLines);
			this.groupBox4.Location = new Point(765, 3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(133, 94);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.Text = "Cursor";
			// comboBoxCursor
			this.comboBoxCursor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxCursor.FormattingEnabled = true;
			this.comboBoxCursor.Items.AddRange(new object[] {
			"Cross",
			"Cross with circle",
			"Circle",
			"Dot",
			"Sphere",
			"3D cross"});
			this.comboBoxCursor.Location = new Point(6, 19);
			this.comboBoxCursor.Name = "comboBoxCursor";
			this.comboBoxCursor.Size = new Size(121, 21);
			this.comboBoxCursor.TabIndex = 0;
			this.comboBoxCursor.SelectedIndexChanged += new EventHandler(this.comboBoxCursor_SelectedIndexChanged);
			// comboBoxShapes
			this.comboBoxShapes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxShapes.FormattingEnabled = true;
			this.comboBoxShapes.Items.AddRange(new object[] {
			"Wireframe",
			"Filled",
			"Filled with outline"});
			this.comboBoxShapes.Location = new Point(6, 43);
			this.comboBoxShapes.Name = "comboBoxShapes";
			this.comboBoxShapes.Size = new Size(121, 21);
			this.comboBoxShapes.TabIndex = 1;
			this.comboBoxShapes.SelectedIndexChanged += new EventHandler(this.comboBoxShapes_SelectedIndexChanged);
			// comboBoxLines
			this.comboBoxLines.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLines.FormattingEnabled = true;
			this.comboBoxLines.Items.AddRange(new object[] {
			"Thin",
			"Normal",
			"Thick",
			"Extra thick"});
			this.comboBoxLines.Location = new Point(6, 67);
			this.comboBoxLines.Name = "comboBoxLines";
			this.comboBoxLines.Size = new Size(121, 21);
			this.comboBoxLines.TabIndex = 2;
			this.comboBoxLines.SelectedIndexChanged += new EventHandler(this.comboBoxLines_SelectedIndexChanged);
			// tabPageChannel
			this.tabPageChannel.Controls.Add(this.flowLayoutPanel12);
			this.tabPageChannel.Location = new Point(4, 22);
			this.tabPageChannel.Name = "tabPageChannel";
			this.tabPageChannel.Padding = new Padding(3);
			this.tabPageChannel.Size = new Size(1272, 179);
			this.tabPageChannel.TabIndex = 1;
			this.tabPageChannel.Text = "Channel";
			this.tabPageChannel.UseVisualStyleBackColor = true;
			// flowLayoutPanel12
			this.flowLayoutPanel12.AutoScroll = true;
			this.flowLayoutPanel12.Controls.Add(this.groupBox2);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxRGB);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxRGBI);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxSurface);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxElevation);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxDensityClip);
			this.flowLayoutPanel12.Controls.Add(this.groupBoxDistance);
			this.flowLayoutPanel12.Dock = DockStyle.Fill;
			this.flowLayoutPanel12.Location = new Point(3, 3);
			this.flowLayoutPanel12.Name = "flowLayoutPanel12";
			this.flowLayoutPanel12.Size = new Size(1266, 173);
			this.flowLayoutPanel12.TabIndex = 0;
			// groupBox2
			this.groupBox2.Controls.Add(this.radioButtonContrastOff);
			this.groupBox2.Controls.Add(this.radioButtonContrastMedium);
			this.groupBox2.Controls.Add(this.radioButtonContrastStrong);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Controls.Add(this.trackBarRenderingContrast);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Location = new Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(177, 106);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.Text = "Contrast";
			// radioButtonContrastOff
			this.radioButtonContrastOff.AutoSize = true;
			this.radioButtonContrastOff.Location = new Point(6, 19);
			this.radioButtonContrastOff.Name = "radioButtonContrastOff";
			this.radioButtonContrastOff.Size = new Size(39, 17);
			this.radioButtonContrastOff.TabIndex = 0;
			this.radioButtonContrastOff.TabStop = true;
			this.radioButtonContrastOff.Text = "Off";
			this.radioButtonContrastOff.UseVisualStyleBackColor = true;
			// radioButtonContrastMedium
			this.radioButtonContrastMedium.AutoSize = true;
			this.radioButtonContrastMedium.Location = new Point(51, 19);
			this.radioButtonContrastMedium.Name = "radioButtonContrastMedium";
			this.radioButtonContrastMedium.Size = new Size(57, 17);
			this.radioButtonContrastMedium.TabIndex = 1;
			this.radioButtonContrastMedium.TabStop = true;
			this.radioButtonContrastMedium.Text = "Medium";
			this.radioButtonContrastMedium.UseVisualStyleBackColor = true;
			// radioButtonContrastStrong
			this.radioButtonContrastStrong.AutoSize = true;
			this.radioButtonContrastStrong.Location = new Point(114, 19);
			this.radioButtonContrastStrong.Name = "radioButtonContrastStrong";
			this.radioButtonContrastStrong.Size = new Size(57, 17);
			this.radioButtonContrastStrong.TabIndex = 2;
			this.radioButtonContrastStrong.TabStop = true;
			this.radioButtonContrastStrong.Text = "Strong";
			this.radioButtonContrastStrong.UseVisualStyleBackColor = true;
			// label24
			this.label24.AutoSize = true;
			this.label24.Location = new Point(6, 55);
			this.label24.Name = "label24";
			this.label24.Size = new Size(49, 13);
			this.label24.TabIndex = 3;
			this.label24.Text = "Contrast";
			// trackBarRenderingContrast
			this.trackBarRenderingContrast.Location = new Point(61, 39);
			this.trackBarRenderingContrast.Name = "trackBarRenderingContrast";
			this.trackBarRenderingContrast.Size = new Size(104, 45);
			this.trackBarRenderingContrast.TabIndex = 4;
			// label22
			this.label22.AutoSize = true;
			this.label22.Location = new Point(6, 87);
			this.label22.Name = "label22";
			this.label22.Size = new Size(19, 13);
			this.label22.TabIndex = 5;
			this.label22.Text = "Low";
			// label23
			this.label23.AutoSize = true;
			this.label23.Location = new Point(31, 87);
			this.label23.Name = "label23";
			this.label23.Size = new Size(25, 13);
			this.label23.TabIndex = 6;
			this.label23.Text = "High";
			// groupBoxRGB
			this.groupBoxRGB.Controls.Add(this.label21);
			this.groupBoxRGB.Controls.Add(this.trackBarIntensityLowLimit);
			this.groupBoxRGB.Controls.Add(this.label20);
			this.groupBoxRGB.Controls.Add(this.trackBarGammaIntensity);
			this.groupBoxRGB.Controls.Add(this.labelLuminositySource);
			this.groupBoxRGB.Controls.Add(this.trackBarRgbIntensityRatio);
			this.groupBoxRGB.Location = new Point(186, 3);
			this.groupBoxRGB.Name = "groupBoxRGB";
			this.groupBoxRGB.Size = new Size(237, 166);
			this.groupBoxRGB.TabIndex = 1;
			this.groupBoxRGB.Text = "RGB / intensity";
			// label21
			this.label21.AutoSize = true;
			this.label21.Location = new Point(6, 35);
			this.label21.Name = "label21";
			this.label21.Size = new Size(115, 13);
			this.label21.TabIndex = 0;
			this.label21.Text = "Intensity low limit";
			// trackBarIntensityLowLimit
			this.trackBarIntensityLowLimit.Location = new Point(127, 19);
			this.trackBarIntensityLowLimit.Name = "trackBarIntensityLowLimit";
			this.trackBarIntensityLowLimit.Size = new Size(104, 45);
			this.trackBarIntensityLowLimit.TabIndex = 1;
			// label20
			this.label20.AutoSize = true;
			this.label20.Location = new Point(6, 83);
			this.label20.Name = "label20";
			this.label20.Size = new Size(31, 13);
			this.label20.TabIndex = 2;
			this.label20.Text = "Gamma";
			// trackBarGammaIntensity
			this.trackBarGammaIntensity.Location = new Point(43, 67);
			this.trackBarGammaIntensity.Name = "trackBarGammaIntensity";
			this.trackBarGammaIntensity.Size = new Size(104, 45);
			this.trackBarGammaIntensity.TabIndex = 3;
			// labelLuminositySource
			this.labelLuminositySource.AutoSize = true;
			this.labelLuminositySource.Location = new Point(6, 131);
			this.labelLuminositySource.Name = "labelLuminositySource";
			this.labelLuminositySource.Size = new Size(91, 13);
			this.labelLuminositySource.TabIndex = 4;
			this.labelLuminositySource.Text = "RGB / intensity";
			// trackBarRgbIntensityRatio
			this.trackBarRgbIntensityRatio.Location = new Point(103, 115);
			this.trackBarRgbIntensityRatio.Name = "trackBarRgbIntensityRatio";
			this.trackBarRgbIntensityRatio.Size = new Size(104, 45);
			this.trackBarRgbIntensityRatio.TabIndex = 5;
			// groupBoxRGBI
			this.groupBoxRGBI.Controls.Add(this.label13);
			this.groupBoxRGBI.Controls.Add(this.trackBarSaturation);
			this.groupBoxRGBI.Location = new Point(429, 3);
			this.groupBoxRGBI.Name = "groupBoxRGBI";
			this.groupBoxRGBI.Size = new Size(183, 70);
			this.groupBoxRGBI.TabIndex = 2;
			this.groupBoxRGBI.Text = "RGB + intensity";
			// label13
			this.label13.AutoSize = true;
			this.label13.Location = new Point(6, 35);
			this.label13.Name = "label13";
			this.label13.Size = new Size(61, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Saturation";
			// trackBarSaturation
			this.trackBarSaturation.Location = new Point(73, 19);
			this.trackBarSaturation.Name = "trackBarSaturation";
			this.trackBarSaturation.Size = new Size(104, 45);
			this.trackBarSaturation.TabIndex = 1;
			// groupBoxSurface
			this.groupBoxSurface.Controls.Add(this.label2);
			this.groupBoxSurface.Controls.Add(this.trackBarGroundGradientContrast);
			this.groupBoxSurface.Controls.Add(this.label1);
			this.groupBoxSurface.Controls.Add(this.trackBarGroundLevel);
			this.groupBoxSurface.Location = new Point(618, 3);
			this.groupBoxSurface.Name = "groupBoxSurface";
			this.groupBoxSurface.Size = new Size(225, 118);
			this.groupBoxSurface.TabIndex = 3;
			this.groupBoxSurface.Text = "Surface";
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new Point(6, 35);
			this.label2.Name = "label2";
			this.label2.Size = new Size(103, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Gradient contrast";
			// trackBarGroundGradientContrast
			this.trackBarGroundGradientContrast.Location = new Point(115, 19);
			this.trackBarGroundGradientContrast.Name = "trackBarGroundGradientContrast";
			this.trackBarGroundGradientContrast.Size = new Size(104, 45);
			this.trackBarGroundGradientContrast.TabIndex = 1;
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new Point(6, 83);
			this.label1.Name = "label1";
			this.label1.Size = new Size(73, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Ground level";
			// trackBarGroundLevel
			this.trackBarGroundLevel.Location = new Point(85, 67);
			this.trackBarGroundLevel.Name = "trackBarGroundLevel";
			this.trackBarGroundLevel.Size = new Size(104, 45);
			this.trackBarGroundLevel.TabIndex = 3;
			// groupBoxElevation
			this.groupBoxElevation.Controls.Add(this.label4);
			this.groupBoxElevation.Controls.Add(this.trackBarStartElevation);
			this.groupBoxElevation.Controls.Add(this.textBoxStartElevation);
			this.groupBoxElevation.Controls.Add(this.label5);
			this.groupBoxElevation.Controls.Add(this.label7);
			this.groupBoxElevation.Controls.Add(this.trackBarElevationEnd);
			this.groupBoxElevation.Controls.Add(this.textBoxEndElevation);
			this.groupBoxElevation.Controls.Add(this.label18);
			this.groupBoxElevation.Location = new Point(849, 3);
			this.groupBoxElevation.Name = "groupBoxElevation";
			this.groupBoxElevation.Size = new Size(232, 118);
			this.groupBoxElevation.TabIndex = 4;
			this.groupBoxElevation.Text = "Elevation";
			// label4
			this.label4.AutoSize = true;
			this.label4.Location = new Point(6, 35);
			this.label4.Name = "label4";
			this.label4.Size = new Size(31, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Start";
			// trackBarStartElevation
			this.trackBarStartElevation.Location = new Point(43, 19);
			this.trackBarStartElevation.Name = "trackBarStartElevation";
			this.trackBarStartElevation.Size = new Size(104, 45);
			this.trackBarStartElevation.TabIndex = 1;
			// textBoxStartElevation
			this.textBoxStartElevation.Location = new Point(153, 31);
			this.textBoxStartElevation.Name = "textBoxStartElevation";
			this.textBoxStartElevation.Size = new Size(60, 20);
			this.textBoxStartElevation.TabIndex = 2;
			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new Point(219, 35);
			this.label5.Name = "label5";
			this.label5.Size = new Size(7, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "m";
			// label7
			this.label7.AutoSize = true;
			this.label7.Location = new Point(6, 83);
			this.label7.Name = "label7";
			this.label7.Size = new Size(19, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "End";
			// trackBarElevationEnd
			this.trackBarElevationEnd.Location = new Point(31, 67);
			this.trackBarElevationEnd.Name = "trackBarElevationEnd";
			this.trackBarElevationEnd.Size = new Size(104, 45);
			this.trackBarElevationEnd.TabIndex = 5;
			// textBoxEndElevation
			this.textBoxEndElevation.Location = new Point(141, 79);
			this.textBoxEndElevation.Name = "textBoxEndElevation";
			this.textBoxEndElevation.Size = new Size(60, 20);
			this.textBoxEndElevation.TabIndex = 6;
			// label18
			this.label18.AutoSize = true;
			this.label18.Location = new Point(207, 83);
			this.label18.Name = "label18";
			this.label18.Size = new Size(7, 13);
			this.label18.TabIndex = 7;
			this.label18.Text = "m";
			// groupBoxDensityClip
			this.groupBoxDensityClip.Controls.Add(this.labelClip);
			this.groupBoxDensityClip.Controls.Add(this.trackBarDensity);
			this.groupBoxDensityClip.Location = new Point(1087, 3);
			this.groupBoxDensityClip.Name = "groupBoxDensityClip";
			this.groupBoxDensityClip.Size = new Size(147, 70);
			this.groupBoxDensityClip.TabIndex = 5;
			this.groupBoxDensityClip.Text = "Density";
			// labelClip
			this.labelClip.AutoSize = true;
			this.labelClip.Location = new Point(6, 35);
			this.labelClip.Name = "labelClip";
			this.labelClip.Size = new Size(25, 13);
			this.labelClip.TabIndex = 0;
			this.labelClip.Text = "Clip";
			// trackBarDensity
			this.trackBarDensity.Location = new Point(37, 19);
			this.trackBarDensity.Name = "trackBarDensity";
			this.trackBarDensity.Size = new Size(104, 45);
			this.trackBarDensity.TabIndex = 1;
			// groupBoxDistance
			this.groupBoxDistance.Controls.Add(this.labelDistanceClip);
			this.groupBoxDistance.Controls.Add(this.trackBarDistance);
			this.groupBoxDistance.Controls.Add(this.label36);
			this.groupBoxDistance.Controls.Add(this.trackBarZeroDistance);
			this.groupBoxDistance.Location = new Point(3, 175);
			this.groupBoxDistance.Name = "groupBoxDistance";
			this.groupBoxDistance.Size = new Size(201, 118);
			this.groupBoxDistance.TabIndex = 6;
			this.groupBoxDistance.Text = "Distance";
			// labelDistanceClip
			this.labelDistanceClip.AutoSize = true;
			this.labelDistanceClip.Location = new Point(6, 35);
			this.labelDistanceClip.Name = "labelDistanceClip";
			this.labelDistanceClip.Size = new Size(25, 13);
			this.labelDistanceClip.TabIndex = 0;
			this.labelDistanceClip.Text = "Clip";
			// trackBarDistance
			this.trackBarDistance.Location = new Point(37, 19);
			this.trackBarDistance.Name = "trackBarDistance";
			this.trackBarDistance.Size = new Size(104, 45);
			this.trackBarDistance.TabIndex = 1;
			// label36
			this.label36.AutoSize = true;
			this.label36.Location = new Point(6, 83);
			this.label36.Name = "label36";
			this.label36.Size = new Size(79, 13);
			this.label36.TabIndex = 2;
			this.label36.Text = "Zero distance";
			// trackBarZeroDistance
			this.trackBarZeroDistance.Location = new Point(91, 67);
			this.trackBarZeroDistance.Name = "trackBarZeroDistance";
			this.trackBarZeroDistance.Size = new Size(104, 45);
			this.trackBarZeroDistance.TabIndex = 3;
			// tabPage5
			this.tabPage5.Controls.Add(this.flowLayoutPanel6);
			this.tabPage5.Location = new Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new Padding(3);
			this.tabPage5.Size = new Size(1272, 179);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Points";
			this.tabPage5.UseVisualStyleBackColor = true;
			// flowLayoutPanel6
			this.flowLayoutPanel6.AutoScroll = true;
			this.flowLayoutPanel6.Controls.Add(this.groupBox5);
			this.flowLayoutPanel6.Controls.Add(this.groupBox6);
			this.flowLayoutPanel6.Controls.Add(this.groupBoxGeometry);
			this.flowLayoutPanel6.Controls.Add(this.groupBox7);
			this.flowLayoutPanel6.Controls.Add(this.groupBox8);
			this.flowLayoutPanel6.Controls.Add(this.label12);
			this.flowLayoutPanel6.Controls.Add(this.trackBar6);
			this.flowLayoutPanel6.Dock = DockStyle.Fill;
			this.flowLayoutPanel6.Location = new Point(3, 3);
			this.flowLayoutPanel6.Name = "flowLayoutPanel6";
			this.flowLayoutPanel6.Size = new Size(1266, 173);
			this.flowLayoutPanel6.TabIndex = 0;
			// groupBox5
			this.groupBox5.Controls.Add(this.label17);
			this.groupBox5.Controls.Add(this.trackBarPointSize);
			this.groupBox5.Location = new Point(3, 3);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(147, 70);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.Text = "Point size";
			// label17
			this.label17.AutoSize = true;
			this.label17.Location = new Point(6, 35);
			this.label17.Name = "label17";
			this.label17.Size = new Size(25, 13);
			this.label17.TabIndex = 0;
			this.label17.Text = "Size";
			// trackBarPointSize
			this.trackBarPointSize.Location = new Point(37, 19);
			this.trackBarPointSize.Name = "trackBarPointSize";
			this.trackBarPointSize.Size = new Size(104, 45);
			this.trackBarPointSize.TabIndex = 1;
			// groupBox6
			this.groupBox6.Controls.Add(this.label44);
			this.groupBox6.Controls.Add(this.trackBarTransparency);
			this.groupBox6.Location = new Point(156, 3);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(195, 70);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.Text = "Transparency";
			// label44
			this.label44.AutoSize = true;
			this.label44.Location = new Point(6, 35);
			this.label44.Name = "label44";
			this.label44.Size = new Size(73, 13);
			this.label44.TabIndex = 0;
			this.label44.Text = "Transparency";
			// trackBarTransparency
			this.trackBarTransparency.Location = new Point(85, 19);
			this.trackBarTransparency.Name = "trackBarTransparency";
			this.trackBarTransparency.Size = new Size(104, 45);
			this.trackBarTransparency.TabIndex = 1;
			// groupBoxGeometry
			this.groupBoxGeometry.Controls.Add(this.label28);
			this.groupBoxGeometry.Controls.Add(this.trackBarLimitSurfelSize);
			this.groupBoxGeometry.Location = new Point(357, 3);
			this.groupBoxGeometry.Name = "groupBoxGeometry";
			this.groupBoxGeometry.Size = new Size(225, 70);
			this.groupBoxGeometry.TabIndex = 2;
			this.groupBoxGeometry.Text = "Geometry";
			// label28
			this.label28.AutoSize = true;
			this.label28.Location = new Point(6, 35);
			this.label28.Name = "label28";
			this.label28.Size = new Size(103, 13);
			this.label28.TabIndex = 0;
			this.label28.Text = "Limit surfel size";
			// trackBarLimitSurfelSize
			this.trackBarLimitSurfelSize.Location = new Point(115, 19);
			this.trackBarLimitSurfelSize.Name = "trackBarLimitSurfelSize";
			this.trackBarLimitSurfelSize.Size = new Size(104, 45);
			this.trackBarLimitSurfelSize.TabIndex = 1;
			// groupBox7
			this.groupBox7.Controls.Add(this.label30);
			this.groupBox7.Controls.Add(this.trackBarQuality);
			this.groupBox7.Location = new Point(588, 3);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new Size(165, 70);
			this.groupBox7.TabIndex = 3;
			this.groupBox7.Text = "Quality";
			// label30
			this.label30.AutoSize = true;
			this.label30.Location = new Point(6, 35);
			this.label30.Name = "label30";
			this.label30.Size = new Size(43, 13);
			this.label30.TabIndex = 0;
			this.label30.Text = "Quality";
			// trackBarQuality
			this.trackBarQuality.Location = new Point(55, 19);
			this.trackBarQuality.Name = "trackBarQuality";
			this.trackBarQuality.Size = new Size(104, 45);
			this.trackBarQuality.TabIndex = 1;
			// groupBox8
			this.groupBox8.Controls.Add(this.label26);
			this.groupBox8.Controls.Add(this.trackBarLabelSize);
			this.groupBox8.Location = new Point(759, 3);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new Size(183, 70);
			this.groupBox8.TabIndex = 4;
			this.groupBox8.Text = "Labels";
			// label26
			this.label26.AutoSize = true;
			this.label26.Location = new Point(6, 35);
			this.label26.Name = "label26";
			this.label26.Size = new Size(61, 13);
			this.label26.TabIndex = 0;
			this.label26.Text = "Label size";
			// trackBarLabelSize
			this.trackBarLabelSize.Location = new Point(73, 19);
			this.trackBarLabelSize.Maximum = 400;
			this.trackBarLabelSize.Minimum = 10;
			this.trackBarLabelSize.Name = "trackBarLabelSize";
			this.trackBarLabelSize.Size = new Size(104, 45);
			this.trackBarLabelSize.TabIndex = 1;
			this.trackBarLabelSize.Value = 100;
			this.trackBarLabelSize.Scroll += new EventHandler(this.trackBarLabelSize_Scroll);
			// label12
			this.label12.AutoSize = true;
			this.label12.Location = new Point(948, 3);
			this.label12.Name = "label12";
			this.label12.Size = new Size(91, 13);
			this.label12.TabIndex = 5;
			this.label12.Text = "Point reduction";
			// trackBar6
			this.trackBar6.Location = new Point(1045, 3);
			this.trackBar6.Name = "trackBar6";
			this.trackBar6.Size = new Size(104, 45);
			this.trackBar6.TabIndex = 6;
			// tabPageUser
			this.tabPageUser.Controls.Add(this.flowLayoutPanel2);
			this.tabPageUser.Location = new Point(4, 22);
			this.tabPageUser.Name = "tabPageUser";
			this.tabPageUser.Padding = new Padding(3);
			this.tabPageUser.Size = new Size(1272, 179);
			this.tabPageUser.TabIndex = 3;
			this.tabPageUser.Text = "Digitize";
			this.tabPageUser.UseVisualStyleBackColor = true;
			// flowLayoutPanel2
			this.flowLayoutPanel2.AutoScroll = true;
			this.flowLayoutPanel2.Controls.Add(this.labelDeltaZ);
			this.flowLayoutPanel2.Controls.Add(this.trackBarDeltaZ);
			this.flowLayoutPanel2.Controls.Add(this.label37);
			this.flowLayoutPanel2.Controls.Add(this.textBoxRasterPixSize_mm);
			this.flowLayoutPanel2.Controls.Add(this.label27);
			this.flowLayoutPanel2.Controls.Add(this.comboBoxHighlightColor);
			this.flowLayoutPanel2.Controls.Add(this.buttonFocusClass);
			this.flowLayoutPanel2.Controls.Add(this.label38);
			this.flowLayoutPanel2.Controls.Add(this.textBoxOffsetFixedX);
			this.flowLayoutPanel2.Controls.Add(this.label39);
			this.flowLayoutPanel2.Controls.Add(this.label40);
			this.flowLayoutPanel2.Controls.Add(this.textBoxOffsetFixedZ);
			this.flowLayoutPanel2.Controls.Add(this.label41);
			this.flowLayoutPanel2.Controls.Add(this.label42);
			this.flowLayoutPanel2.Controls.Add(this.textBoxOffsetSlope);
			this.flowLayoutPanel2.Controls.Add(this.label43);
			this.flowLayoutPanel2.Controls.Add(this.checkBoxUpwardsLeft);
			this.flowLayoutPanel2.Controls.Add(this.checkBoxAdjust4dz);
			this.flowLayoutPanel2.Controls.Add(this.buttonDeriveCurb);
			this.flowLayoutPanel2.SetFlowBreak(this.buttonFocusClass, true);
			this.flowLayoutPanel2.Dock = DockStyle.Fill;
			this.flowLayoutPanel2.Location = new Point(3, 3);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new Size(1266, 173);
			this.flowLayoutPanel2.TabIndex = 0;
			// labelDeltaZ
			this.labelDeltaZ.AutoSize = true;
			this.labelDeltaZ.Location = new Point(3, 3);
			this.labelDeltaZ.Name = "labelDeltaZ";
			this.labelDeltaZ.Size = new Size(43, 13);
			this.labelDeltaZ.TabIndex = 0;
			this.labelDeltaZ.Text = "Delta Z";
			// trackBarDeltaZ
			this.trackBarDeltaZ.Location = new Point(52, 3);
			this.trackBarDeltaZ.Name = "trackBarDeltaZ";
			this.trackBarDeltaZ.Size = new Size(104, 45);
			this.trackBarDeltaZ.TabIndex = 1;
			// label37
			this.label37.AutoSize = true;
			this.label37.Location = new Point(162, 3);
			this.label37.Name = "label37";
			this.label37.Size = new Size(133, 13);
			this.label37.TabIndex = 2;
			this.label37.Text = "Raster pixel size [mm]";
			// textBoxRasterPixSize_mm
			this.textBoxRasterPixSize_mm.Location = new Point(301, 3);
			this.textBoxRasterPixSize_mm.Name = "textBoxRasterPixSize_mm";
			this.textBoxRasterPixSize_mm.Size = new Size(60, 20);
			this.textBoxRasterPixSize_mm.TabIndex = 3;
			// label27
			this.label27.AutoSize = true;
			this.label27.Location = new Point(367, 3);
			this.label27.Name = "label27";
			this.label27.Size = new Size(55, 13);
			this.label27.TabIndex = 4;
			this.label27.Text = "Highlight";
			// comboBoxHighlightColor
			this.comboBoxHighlightColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxHighlightColor.FormattingEnabled = true;
			this.comboBoxHighlightColor.Items.AddRange(new object[] {
			"Off",
			"Red",
			"Green",
			"Blue",
			"Yellow",
			"Cyan",
			"Magenta",
			"White"});
			this.comboBoxHighlightColor.Location = new Point(428, 3);
			this.comboBoxHighlightColor.Name = "comboBoxHighlightColor";
			this.comboBoxHighlightColor.Size = new Size(121, 21);
			this.comboBoxHighlightColor.TabIndex = 5;
			// buttonFocusClass
			this.buttonFocusClass.Location = new Point(555, 3);
			this.buttonFocusClass.Name = "buttonFocusClass";
			this.buttonFocusClass.Size = new Size(75, 23);
			this.buttonFocusClass.TabIndex = 6;
			this.buttonFocusClass.Text = "Focus class";
			this.buttonFocusClass.UseVisualStyleBackColor = true;
			// label38
			this.label38.AutoSize = true;
			this.label38.Location = new Point(636, 3);
			this.label38.Name = "label38";
			this.label38.Size = new Size(49, 13);
			this.label38.TabIndex = 7;
			this.label38.Text = "Offset X";
			// textBoxOffsetFixedX
			this.textBoxOffsetFixedX.Location = new Point(691, 3);
			this.textBoxOffsetFixedX.Name = "textBoxOffsetFixedX";
			this.textBoxOffsetFixedX.Size = new Size(60, 20);
			this.textBoxOffsetFixedX.TabIndex = 8;
			// label39
			this.label39.AutoSize = true;
			this.label39.Location = new Point(757, 3);
			this.label39.Name = "label39";
			this.label39.Size = new Size(13, 13);
			this.label39.TabIndex = 9;
			this.label39.Text = "mm";
			// label40
			this.label40.AutoSize = true;
			this.label40.Location = new Point(776, 3);
			this.label40.Name = "label40";
			this.label40.Size = new Size(49, 13);
			this.label40.TabIndex = 10;
			this.label40.Text = "Offset Z";
			// textBoxOffsetFixedZ
			this.textBoxOffsetFixedZ.Location = new Point(831, 3);
			this.textBoxOffsetFixedZ.Name = "textBoxOffsetFixedZ";
			this.textBoxOffsetFixedZ.Size = new Size(60, 20);
			this.textBoxOffsetFixedZ.TabIndex = 11;
			// label41
			this.label41.AutoSize = true;
			this.label41.Location = new Point(897, 3);
			this.label41.Name = "label41";
			this.label41.Size = new Size(13, 13);
			this.label41.TabIndex = 12;
			this.label41.Text = "mm";
			// label42
			this.label42.AutoSize = true;
			this.label42.Location = new Point(916, 3);
			this.label42.Name = "label42";
			this.label42.Size = new Size(31, 13);
			this.label42.TabIndex = 13;
			this.label42.Text = "Slope";
			// textBoxOffsetSlope
			this.textBoxOffsetSlope.Location = new Point(953, 3);
			this.textBoxOffsetSlope.Name = "textBoxOffsetSlope";
			this.textBoxOffsetSlope.Size = new Size(60, 20);
			this.textBoxOffsetSlope.TabIndex = 14;
			// label43
			this.label43.AutoSize = true;
			this.label43.Location = new Point(1019, 3);
			this.label43.Name = "label43";
			this.label43.Size = new Size(7, 13);
			this.label43.TabIndex = 15;
			this.label43.Text = "%";
			// checkBoxUpwardsLeft
			this.checkBoxUpwardsLeft.AutoSize = true;
			this.checkBoxUpwardsLeft.Location = new Point(1032, 3);
			this.checkBoxUpwardsLeft.Name = "checkBoxUpwardsLeft";
			this.checkBoxUpwardsLeft.Size = new Size(93, 17);
			this.checkBoxUpwardsLeft.TabIndex = 16;
			this.checkBoxUpwardsLeft.Text = "Upwards left";
			this.checkBoxUpwardsLeft.UseVisualStyleBackColor = true;
			// checkBoxAdjust4dz
			this.checkBoxAdjust4dz.AutoSize = true;
			this.checkBoxAdjust4dz.Location = new Point(1131, 3);
			this.checkBoxAdjust4dz.Name = "checkBoxAdjust4dz";
			this.checkBoxAdjust4dz.Size = new Size(99, 17);
			this.checkBoxAdjust4dz.TabIndex = 17;
			this.checkBoxAdjust4dz.Text = "Adjust for dz";
			this.checkBoxAdjust4dz.UseVisualStyleBackColor = true;
			// buttonDeriveCurb
			this.buttonDeriveCurb.Location = new Point(3, 54);
			this.buttonDeriveCurb.Name = "buttonDeriveCurb";
			this.buttonDeriveCurb.Size = new Size(75, 23);
			this.buttonDeriveCurb.TabIndex = 18;
			this.buttonDeriveCurb.Text = "Derive";
			this.buttonDeriveCurb.UseVisualStyleBackColor = true;
			this.buttonDeriveCurb.Click += new EventHandler(this.buttonDeriveCurb_Click);
			// tabPageTrj
			this.tabPageTrj.Controls.Add(this.flowLayoutPanel1);
			this.tabPageTrj.Location = new Point(4, 22);
			this.tabPageTrj.Name = "tabPageTrj";
			this.tabPageTrj.Padding = new Padding(3);
			this.tabPageTrj.Size = new Size(1272, 179);
			this.tabPageTrj.TabIndex = 4;
			this.tabPageTrj.Text = "Trajectory";
			this.tabPageTrj.UseVisualStyleBackColor = true;
			// flowLayoutPanel1
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.label14);
			this.flowLayoutPanel1.Controls.Add(this.comboBoxTrj);
			this.flowLayoutPanel1.Controls.Add(this.buttonTrjAttach);
			this.flowLayoutPanel1.Controls.Add(this.buttonTrjDetach);
			this.flowLayoutPanel1.Controls.Add(this.label15);
			this.flowLayoutPanel1.Controls.Add(this.trackBarMovementSpeed);
			this.flowLayoutPanel1.Controls.Add(this.label16);
			this.flowLayoutPanel1.Controls.Add(this.trackBar7);
			this.flowLayoutPanel1.Controls.Add(this.textBox1);
			this.flowLayoutPanel1.Controls.Add(this.checkBox1);
			this.flowLayoutPanel1.Dock = DockStyle.Fill;
			this.flowLayoutPanel1.Location = new Point(3, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new Size(1266, 173);
			this.flowLayoutPanel1.TabIndex = 0;
			// label14
			this.label14.AutoSize = true;
			this.label14.Location = new Point(3, 3);
			this.label14.Name = "label14";
			this.label14.Size = new Size(61, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "Trajectory";
			// comboBoxTrj
			this.comboBoxTrj.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTrj.FormattingEnabled = true;
			this.comboBoxTrj.Items.AddRange(new object[] {
			"Trajectory 1",
			"Trajectory 2",
			"Trajectory 3",
			"Trajectory 4",
			"Trajectory 5",
			"Trajectory 6",
			"Trajectory 7",
			"Trajectory 8",
			"Trajectory 9",
			"Trajectory 10"});
			this.comboBoxTrj.Location = new Point(70, 3);
			this.comboBoxTrj.Name = "comboBoxTrj";
			this.comboBoxTrj.Size = new Size(121, 21);
			this.comboBoxTrj.TabIndex = 1;
			// buttonTrjAttach
			this.buttonTrjAttach.Location = new Point(197, 3);
			this.buttonTrjAttach.Name = "buttonTrjAttach";
			this.buttonTrjAttach.Size = new Size(75, 23);
			this.buttonTrjAttach.TabIndex = 2;
			this.buttonTrjAttach.Text = "Attach";
			this.buttonTrjAttach.UseVisualStyleBackColor = true;
			// buttonTrjDetach
			this.buttonTrjDetach.Location = new Point(278, 3);
			this.buttonTrjDetach.Name = "buttonTrjDetach";
			this.buttonTrjDetach.Size = new Size(75, 23);
			this.buttonTrjDetach.TabIndex = 3;
			this.buttonTrjDetach.Text = "Detach";
			this.buttonTrjDetach.UseVisualStyleBackColor = true;
			// label15
			this.label15.AutoSize = true;
			this.label15.Location = new Point(359, 3);
			this.label15.Name = "label15";
			this.label15.Size = new Size(31, 13);
			this.label15.TabIndex = 4;
			this.label15.Text = "Speed";
			// trackBarMovementSpeed
			this.trackBarMovementSpeed.Location = new Point(396, 3);
			this.trackBarMovementSpeed.Maximum = 10;
			this.trackBarMovementSpeed.Minimum = 1;
			this.trackBarMovementSpeed.Name = "trackBarMovementSpeed";
			this.trackBarMovementSpeed.Size = new Size(104, 45);
			this.trackBarMovementSpeed.TabIndex = 5;
			this.trackBarMovementSpeed.Value = 3;
			this.trackBarMovementSpeed.Scroll += new EventHandler(this.trackBarMovementSpeed_Scroll);
			// label16
			this.label16.AutoSize = true;
			this.label16.Location = new Point(506, 3);
			this.label16.Name = "label16";
			this.label16.Size = new Size(37, 13);
			this.label16.TabIndex = 6;
			this.label16.Text = "Height";
			// trackBar7
			this.trackBar7.Location = new Point(549, 3);
			this.trackBar7.Name = "trackBar7";
			this.trackBar7.Size = new Size(104, 45);
			this.trackBar7.TabIndex = 7;
			// textBox1
			this.textBox1.Location = new Point(659, 3);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(60, 20);
			this.textBox1.TabIndex = 8;
			// checkBox1
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new Point(725, 3);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(99, 17);
			this.checkBox1.TabIndex = 9;
			this.checkBox1.Text = "Top-down view";
			this.checkBox1.UseVisualStyleBackColor = true;
			// tabPageImages
			this.tabPageImages.Controls.Add(this.groupBox12);
			this.tabPageImages.Controls.Add(this.label35);
			this.tabPageImages.Controls.Add(this.trackBarRMix);
			this.tabPageImages.Location = new Point(4, 22);
			this.tabPageImages.Name = "tabPageImages";
			this.tabPageImages.Padding = new Padding(3);
			this.tabPageImages.Size = new Size(1272, 179);
			this.tabPageImages.TabIndex = 5;
			this.tabPageImages.Text = "Images";
			this.tabPageImages.UseVisualStyleBackColor = true;
			// groupBox12
			this.groupBox12.Controls.Add(this.checkBoxTimeStamp);
			this.groupBox12.Controls.Add(this.trackBarTimeStamp);
			this.groupBox12.Controls.Add(this.checkBoxBorders);
			this.groupBox12.Controls.Add(this.trackBarBorders);
			this.groupBox12.Location = new Point(6, 6);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new Size(203, 118);
			this.groupBox12.TabIndex = 0;
			this.groupBox12.Text = "Image options";
			// checkBoxTimeStamp
			this.checkBoxTimeStamp.AutoSize = true;
			this.checkBoxTimeStamp.Location = new Point(6, 33);
			this.checkBoxTimeStamp.Name = "checkBoxTimeStamp";
			this.checkBoxTimeStamp.Size = new Size(81, 17);
			this.checkBoxTimeStamp.TabIndex = 0;
			this.checkBoxTimeStamp.Text = "Time stamp";
			this.checkBoxTimeStamp.UseVisualStyleBackColor = true;
			// trackBarTimeStamp
			this.trackBarTimeStamp.Location = new Point(93, 19);
			this.trackBarTimeStamp.Name = "trackBarTimeStamp";
			this.trackBarTimeStamp.Size = new Size(104, 45);
			this.trackBarTimeStamp.TabIndex = 1;
			// checkBoxBorders
			this.checkBoxBorders.AutoSize = true;
			this.checkBoxBorders.Location = new Point(6, 81);
			this.checkBoxBorders.Name = "checkBoxBorders";
			this.checkBoxBorders.Size = new Size(63, 17);
			this.checkBoxBorders.TabIndex = 2;
			this.checkBoxBorders.Text = "Borders";
			this.checkBoxBorders.UseVisualStyleBackColor = true;
			// trackBarBorders
			this.trackBarBorders.Location = new Point(75, 67);
			this.trackBarBorders.Name = "trackBarBorders";
			this.trackBarBorders.Size = new Size(104, 45);
			this.trackBarBorders.TabIndex = 3;
			// label35
			this.label35.AutoSize = true;
			this.label35.Location = new Point(215, 58);
			this.label35.Name = "label35";
			this.label35.Size = new Size(139, 13);
			this.label35.TabIndex = 1;
			this.label35.Text = "Image / point cloud mix";
			// trackBarRMix
			this.trackBarRMix.Location = new Point(360, 42);
			this.trackBarRMix.Name = "trackBarRMix";
			this.trackBarRMix.Size = new Size(104, 45);
			this.trackBarRMix.TabIndex = 2;
			// tabPageCameras
			this.tabPageCameras.Controls.Add(this.groupBox9);
			this.tabPageCameras.Controls.Add(this.groupBox13);
			this.tabPageCameras.Controls.Add(this.groupBox14);
			this.tabPageCameras.Location = new Point(4, 22);
			this.tabPageCameras.Name = "tabPageCameras";
			this.tabPageCameras.Padding = new Padding(3);
			this.tabPageCameras.Size = new Size(1272, 179);
			this.tabPageCameras.TabIndex = 6;
			this.tabPageCameras.Text = "Cameras";
			this.tabPageCameras.UseVisualStyleBackColor = true;
			// groupBox9
			this.groupBox9.Controls.Add(this.radioButtonCam0);
			this.groupBox9.Controls.Add(this.radioButtonCam1);
			this.groupBox9.Controls.Add(this.radioButtonCam2);
			this.groupBox9.Controls.Add(this.radioButtonCam3);
			this.groupBox9.Controls.Add(this.radioButtonCam4);
			this.groupBox9.Controls.Add(this.radioButtonCam5);
			this.groupBox9.Controls.Add(this.checkBoxCam0);
			this.groupBox9.Controls.Add(this.checkBoxCam1);
			this.groupBox9.Controls.Add(this.checkBoxCam2);
			this.groupBox9.Controls.Add(this.checkBoxCam3);
			this.groupBox9.Controls.Add(this.checkBoxCam4);
			this.groupBox9.Controls.Add(this.checkBoxCam5);
			this.groupBox9.Controls.Add(this.buttonImageFlush);
			this.groupBox9.Location = new Point(6, 10);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new Size(348, 88);
			this.groupBox9.TabIndex = 0;
			this.groupBox9.Text = "Cameras";
			// radioButtonCam0
			this.radioButtonCam0.AutoSize = true;
			this.radioButtonCam0.Location = new Point(6, 19);
			this.radioButtonCam0.Name = "radioButtonCam0";
			this.radioButtonCam0.Size = new Size(51, 17);
			this.radioButtonCam0.TabIndex = 0;
			this.radioButtonCam0.TabStop = true;
			this.radioButtonCam0.Text = "Cam 0";
			this.radioButtonCam0.UseVisualStyleBackColor = true;
			this.radioButtonCam0.CheckedChanged += new EventHandler(this.radioButtonCam0_CheckedChanged);
			// radioButtonCam1
			this.radioButtonCam1.AutoSize = true;
			this.radioButtonCam1.Location = new Point(63, 19);
			this.radioButtonCam1.Name = "radioButtonCam1";
			this.radioButtonCam1.Size = new Size(51, 17);
			this.radioButtonCam1.TabIndex = 1;
			this.radioButtonCam1.TabStop = true;
			this.radioButtonCam1.Text = "Cam 1";
			this.radioButtonCam1.UseVisualStyleBackColor = true;
			this.radioButtonCam1.CheckedChanged += new EventHandler(this.radioButtonCam1_CheckedChanged);
			// radioButtonCam2
			this.radioButtonCam2.AutoSize = true;
			this.radioButtonCam2.Location = new Point(120, 19);
			this.radioButtonCam2.Name = "radioButtonCam2";
			this.radioButtonCam2.Size = new Size(51, 17);
			this.radioButtonCam2.TabIndex = 2;
			this.radioButtonCam2.TabStop = true;
			this.radioButtonCam2.Text = "Cam 2";
			this.radioButtonCam2.UseVisualStyleBackColor = true;
			this.radioButtonCam2.CheckedChanged += new EventHandler(this.radioButtonCam2_CheckedChanged);
			// radioButtonCam3
			this.radioButtonCam3.AutoSize = true;
			this.radioButtonCam3.Location = new Point(177, 19);
			this.radioButtonCam3.Name = "radioButtonCam3";
			this.radioButtonCam3.Size = new Size(51, 17);
			this.radioButtonCam3.TabIndex = 3;
			this.radioButtonCam3.TabStop = true;
			this.radioButtonCam3.Text = "Cam 3";
			this.radioButtonCam3.UseVisualStyleBackColor = true;
			this.radioButtonCam3.CheckedChanged += new EventHandler(this.radioButtonCam3_CheckedChanged);
			// radioButtonCam4
			this.radioButtonCam4.AutoSize = true;
			this.radioButtonCam4.Location = new Point(234, 19);
			this.radioButtonCam4.Name = "radioButtonCam4";
			this.radioButtonCam4.Size = new Size(51, 17);
			this.radioButtonCam4.TabIndex = 4;
			this.radioButtonCam4.TabStop = true;
			this.radioButtonCam4.Text = "Cam 4";
			this.radioButtonCam4.UseVisualStyleBackColor = true;
			this.radioButtonCam4.CheckedChanged += new EventHandler(this.radioButtonCam4_CheckedChanged);
			// radioButtonCam5
			this.radioButtonCam5.AutoSize = true;
			this.radioButtonCam5.Location = new Point(291, 19);
			this.radioButtonCam5.Name = "radioButtonCam5";
			this.radioButtonCam5.Size = new Size(51, 17);
			this.radioButtonCam5.TabIndex = 5;
			this.radioButtonCam5.TabStop = true;
			this.radioButtonCam5.Text = "Cam 5";
			this.radioButtonCam5.UseVisualStyleBackColor = true;
			this.radioButtonCam5.CheckedChanged += new EventHandler(this.radioButtonCam5_CheckedChanged);
			// checkBoxCam0
			this.checkBoxCam0.AutoSize = true;
			this.checkBoxCam0.Location = new Point(6, 39);
			this.checkBoxCam0.Name = "checkBoxCam0";
			this.checkBoxCam0.Size = new Size(33, 17);
			this.checkBoxCam0.TabIndex = 6;
			this.checkBoxCam0.Text = "On";
			this.checkBoxCam0.UseVisualStyleBackColor = true;
			this.checkBoxCam0.CheckedChanged += new EventHandler(this.checkBoxCam0_CheckedChanged);
			// checkBoxCam1
			this.checkBoxCam1.AutoSize = true;
			this.checkBoxCam1.Location = new Point(45, 39);
			this.checkBoxCam1.Name = "checkBoxCam1";
			this.checkBoxCam1.Size = new Size(33, 17);
			this.checkBoxCam1.TabIndex = 7;
			this.checkBoxCam1.Text = "On";
			this.checkBoxCam1.UseVisualStyleBackColor = true;
			this.checkBoxCam1.CheckedChanged += new EventHandler(this.checkBoxCam1_CheckedChanged);
			// checkBoxCam2
			this.checkBoxCam2.AutoSize = true;
			this.checkBoxCam2.Location = new Point(84, 39);
			this.checkBoxCam2.Name = "checkBoxCam2";
			this.checkBoxCam2.Size = new Size(33, 17);
			this.checkBoxCam2.TabIndex = 8;
			this.checkBoxCam2.Text = "On";
			this.checkBoxCam2.UseVisualStyleBackColor = true;
			this.checkBoxCam2.CheckedChanged += new EventHandler(this.checkBoxCam2_CheckedChanged);
			// checkBoxCam3
			this.checkBoxCam3.AutoSize = true;
			this.checkBoxCam3.Location = new Point(123, 39);
			this.checkBoxCam3.Name = "checkBoxCam3";
			this.checkBoxCam3.Size = new Size(33, 17);
			this.checkBoxCam3.TabIndex = 9;
			this.checkBoxCam3.Text = "On";
			this.checkBoxCam3.UseVisualStyleBackColor = true;
			this.checkBoxCam3.CheckedChanged += new EventHandler(this.checkBoxCam3_CheckedChanged);
			// checkBoxCam4
			this.checkBoxCam4.AutoSize = true;
			this.checkBoxCam4.Location = new Point(162, 39);
			this.checkBoxCam4.Name = "checkBoxCam4";
			this.checkBoxCam4.Size = new Size(33, 17);
			this.checkBoxCam4.TabIndex = 10;
			this.checkBoxCam4.Text = "On";
			this.checkBoxCam4.UseVisualStyleBackColor = true;
			this.checkBoxCam4.CheckedChanged += new EventHandler(this.checkBoxCam4_CheckedChanged);
			// checkBoxCam5
			this.checkBoxCam5.AutoSize = true;
			this.checkBoxCam5.Location = new Point(201, 39);
			this.checkBoxCam5.Name = "checkBoxCam5";
			this.checkBoxCam5.Size = new Size(33, 17);
			this.checkBoxCam5.TabIndex = 11;
			this.checkBoxCam5.Text = "On";
			this.checkBoxCam5.UseVisualStyleBackColor = true;
			this.checkBoxCam5.CheckedChanged += new EventHandler(this.checkBoxCam5_CheckedChanged);
			// buttonImageFlush
			this.buttonImageFlush.Location = new Point(6, 59);
			this.buttonImageFlush.Name = "buttonImageFlush";
			this.buttonImageFlush.Size = new Size(90, 23);
			this.buttonImageFlush.TabIndex = 12;
			this.buttonImageFlush.Text = "Flush images";
			this.buttonImageFlush.UseVisualStyleBackColor = true;
			this.buttonImageFlush.Click += new EventHandler(this.buttonImageFlush_Click);
			// groupBox13
			this.groupBox13.Controls.Add(this.comboBoxAdjustmentRangeLever);
			this.groupBox13.Controls.Add(this.buttonResetAdjustmentsLever);
			this.groupBox13.Controls.Add(this.buttonApplyLever);
			this.groupBox13.Controls.Add(this.trackBarLeverX);
			this.groupBox13.Controls.Add(this.trackBarLeverY);
			this.groupBox13.Controls.Add(this.trackBarLeverZ);
			this.groupBox13.Location = new Point(360, 6);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new Size(336, 96);
			this.groupBox13.TabIndex = 1;
			this.groupBox13.Text = "Lever arm adjustment";
			// comboBoxAdjustmentRangeLever
			this.comboBoxAdjustmentRangeLever.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxAdjustmentRangeLever.FormattingEnabled = true;
			this.comboBoxAdjustmentRangeLever.Items.AddRange(new object[] {
			"+/- 0.001 m",
			"+/- 0.01 m",
			"+/- 0.03 m",
			"+/- 0.1 m"});
			this.comboBoxAdjustmentRangeLever.Location = new Point(6, 20);
			this.comboBoxAdjustmentRangeLever.Name = "comboBoxAdjustmentRangeLever";
			this.comboBoxAdjustmentRangeLever.Size = new Size(121, 21);
			this.comboBoxAdjustmentRangeLever.TabIndex = 0;
			this.comboBoxAdjustmentRangeLever.SelectedIndexChanged += new EventHandler(this.comboBoxAdjustmentRange_SelectedIndexChanged);
			// buttonResetAdjustmentsLever
			this.buttonResetAdjustmentsLever.Location = new Point(133, 19);
			this.buttonResetAdjustmentsLever.Name = "buttonResetAdjustmentsLever";
			this.buttonResetAdjustmentsLever.Size = new Size(75, 23);
			this.buttonResetAdjustmentsLever.TabIndex = 1;
			this.buttonResetAdjustmentsLever.Text = "Reset";
			this.buttonResetAdjustmentsLever.UseVisualStyleBackColor = true;
			// buttonApplyLever
			this.buttonApplyLever.Location = new Point(214, 19);
			this.buttonApplyLever.Name = "buttonApplyLever";
			this.buttonApplyLever.Size = new Size(75, 23);
			this.buttonApplyLever.TabIndex = 2;
			this.buttonApplyLever.Text = "Apply";
			this.buttonApplyLever.UseVisualStyleBackColor = true;
			// trackBarLeverX
			this.trackBarLeverX.Location = new Point(6, 45);
			this.trackBarLeverX.Maximum = 100;
			this.trackBarLeverX.Minimum = -100;
			this.trackBarLeverX.Name = "trackBarLeverX";
			this.trackBarLeverX.Size = new Size(104, 45);
			this.trackBarLeverX.TabIndex = 3;
			this.trackBarLeverX.Value = 0;
			// trackBarLeverY
			this.trackBarLeverY.Location = new Point(116, 45);
			this.trackBarLeverY.Maximum = 100;
			this.trackBarLeverY.Minimum = -100;
			this.trackBarLeverY.Name = "trackBarLeverY";
			this.trackBarLeverY.Size = new Size(104, 45);
			this.trackBarLeverY.TabIndex = 4;
			this.trackBarLeverY.Value = 0;
			// trackBarLeverZ
			this.trackBarLeverZ.Location = new Point(226, 45);
			this.trackBarLeverZ.Maximum = 100;
			this.trackBarLeverZ.Minimum = -100;
			this.trackBarLeverZ.Name = "trackBarLeverZ";
			this.trackBarLeverZ.Size = new Size(104, 45);
			this.trackBarLeverZ.TabIndex = 5;
			this.trackBarLeverZ.Value = 0;
			// groupBox14
			this.groupBox14.Controls.Add(this.labelLeverX);
			this.groupBox14.Controls.Add(this.labelLeverY);
			this.groupBox14.Controls.Add(this.labelLeverZ);
			this.groupBox14.Location = new Point(702, 19);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new Size(95, 70);
			this.groupBox14.TabIndex = 2;
			this.groupBox14.Text = "Lever arm [m]";
			// labelLeverX
			this.labelLeverX.AutoSize = true;
			this.labelLeverX.Location = new Point(6, 19);
			this.labelLeverX.Name = "labelLeverX";
			this.labelLeverX.Size = new Size(49, 13);
			this.labelLeverX.TabIndex = 0;
			this.labelLeverX.Text = "X: 0.000";
			// labelLeverY
			this.labelLeverY.AutoSize = true;
			this.labelLeverY.Location = new Point(6, 35);
			this.labelLeverY.Name = "labelLeverY";
			this.labelLeverY.Size = new Size(49, 13);
			this.labelLeverY.TabIndex = 1;
			this.labelLeverY.Text = "Y: 0.000";
			// labelLeverZ
			this.labelLeverZ.AutoSize = true;
			this.labelLeverZ.Location = new Point(6, 51);
			this.labelLeverZ.Name = "labelLeverZ";
			this.labelLeverZ.Size = new Size(49, 13);
			this.labelLeverZ.TabIndex = 2;
			this.labelLeverZ.Text = "Z: 0.000";
			// tabPageCameraAdjustment
			this.tabPageCameraAdjustment.Controls.Add(this.groupBox11);
			this.tabPageCameraAdjustment.Controls.Add(this.groupBox10);
			this.tabPageCameraAdjustment.Controls.Add(this.trackBarF1);
			this.tabPageCameraAdjustment.Controls.Add(this.trackBarF2);
			this.tabPageCameraAdjustment.Controls.Add(this.trackBarF3);
			this.tabPageCameraAdjustment.Controls.Add(this.trackBarF4);
			this.tabPageCameraAdjustment.Controls.Add(this.trackBarF5);
			this.tabPageCameraAdjustment.Controls.Add(this.label29);
			this.tabPageCameraAdjustment.Controls.Add(this.textBoxR0);
			this.tabPageCameraAdjustment.Controls.Add(this.label31);
			this.tabPageCameraAdjustment.Controls.Add(this.textBoxA3);
			this.tabPageCameraAdjustment.Controls.Add(this.label32);
			this.tabPageCameraAdjustment.Controls.Add(this.textBoxA5);
			this.tabPageCameraAdjustment.Controls.Add(this.label33);
			this.tabPageCameraAdjustment.Controls.Add(this.textBoxP1);
			this.tabPageCameraAdjustment.Controls.Add(this.label34);
			this.tabPageCameraAdjustment.Controls.Add(this.textBoxP2);
			this.tabPageCameraAdjustment.Controls.Add(this.buttonResetAdjustmentsLens);
			this.tabPageCameraAdjustment.Controls.Add(this.buttonApplyLens);
			this.tabPageCameraAdjustment.Location = new Point(4, 22);
			this.tabPageCameraAdjustment.Name = "tabPageCameraAdjustment";
			this.tabPageCameraAdjustment.Padding = new Padding(3);
			this.tabPageCameraAdjustment.Size = new Size(1272, 179);
			this.tabPageCameraAdjustment.TabIndex = 7;
			this.tabPageCameraAdjustment.Text = "Camera adjustment";
			this.tabPageCameraAdjustment.UseVisualStyleBackColor = true;
			// groupBox11
			this.groupBox11.Controls.Add(this.comboBoxAdjustmentRange);
			this.groupBox11.Controls.Add(this.buttonResetAdjustment);
			this.groupBox11.Controls.Add(this.buttonApplyAttitudeCorr);
			this.groupBox11.Controls.Add(this.trackBarHeading);
			this.groupBox11.Controls.Add(this.trackBarRoll);
			this.groupBox11.Controls.Add(this.trackBarPitch);
			this.groupBox11.Controls.Add(this.buttonCenterHeading);
			this.groupBox11.Controls.Add(this.buttonCenterRoll);
			this.groupBox11.Controls.Add(this.buttonCenterPitch);
			this.groupBox11.Location = new Point(6, 6);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new Size(336, 122);
			this.groupBox11.TabIndex = 0;
			this.groupBox11.Text = "Attitude (heading, roll, pitch)";
			// comboBoxAdjustmentRange
			this.comboBoxAdjustmentRange.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxAdjustmentRange.FormattingEnabled = true;
			this.comboBoxAdjustmentRange.Items.AddRange(new object[] {
			"+/- 0.002",
			"+/- 0.01",
			"+/- 0.025",
			"+/- 0.05"});
			this.comboBoxAdjustmentRange.Location = new Point(6, 20);
			this.comboBoxAdjustmentRange.Name = "comboBoxAdjustmentRange";
			this.comboBoxAdjustmentRange.Size = new Size(121, 21);
			this.comboBoxAdjustmentRange.TabIndex = 0;
			this.comboBoxAdjustmentRange.SelectedIndexChanged += new EventHandler(this.comboBoxAdjustmentRange_SelectedIndexChanged);
			// buttonResetAdjustment
			this.buttonResetAdjustment.Location = new Point(133, 19);
			this.buttonResetAdjustment.Name = "buttonResetAdjustment";
			this.buttonResetAdjustment.Size = new Size(75, 23);
			this.buttonResetAdjustment.TabIndex = 1;
			this.buttonResetAdjustment.Text = "Reset";
			this.buttonResetAdjustment.UseVisualStyleBackColor = true;
			// buttonApplyAttitudeCorr
			this.buttonApplyAttitudeCorr.Location = new Point(214, 19);
			this.buttonApplyAttitudeCorr.Name = "buttonApplyAttitudeCorr";
			this.buttonApplyAttitudeCorr.Size = new Size(75, 23);
			this.buttonApplyAttitudeCorr.TabIndex = 2;
			this.buttonApplyAttitudeCorr.Text = "Apply";
			this.buttonApplyAttitudeCorr.UseVisualStyleBackColor = true;
			// trackBarHeading
			this.trackBarHeading.Location = new Point(6, 45);
			this.trackBarHeading.Maximum = 100;
			this.trackBarHeading.Minimum = -100;
			this.trackBarHeading.Name = "trackBarHeading";
			this.trackBarHeading.Size = new Size(104, 45);
			this.trackBarHeading.TabIndex = 3;
			this.trackBarHeading.Value = 0;
			this.trackBarHeading.Scroll += new EventHandler(this.trackBarHeading_Scroll);
			// trackBarRoll
			this.trackBarRoll.Location = new Point(116, 45);
			this.trackBarRoll.Maximum = 100;
			this.trackBarRoll.Minimum = -100;
			this.trackBarRoll.Name = "trackBarRoll";
			this.trackBarRoll.Size = new Size(104, 45);
			this.trackBarRoll.TabIndex = 4;
			this.trackBarRoll.Value = 0;
			this.trackBarRoll.Scroll += new EventHandler(this.trackBarRoll_Scroll);
			// trackBarPitch
			this.trackBarPitch.Location = new Point(226, 45);
			this.trackBarPitch.Maximum = 100;
			this.trackBarPitch.Minimum = -100;
			this.trackBarPitch.Name = "trackBarPitch";
			this.trackBarPitch.Size = new Size(104, 45);
			this.trackBarPitch.TabIndex = 5;
			this.trackBarPitch.Value = 0;
			this.trackBarPitch.Scroll += new EventHandler(this.trackBarPitch_Scroll);
			// buttonCenterHeading
			this.buttonCenterHeading.Location = new Point(6, 93);
			this.buttonCenterHeading.Name = "buttonCenterHeading";
			this.buttonCenterHeading.Size = new Size(104, 23);
			this.buttonCenterHeading.TabIndex = 6;
			this.buttonCenterHeading.Text = "Center H";
			this.buttonCenterHeading.UseVisualStyleBackColor = true;
			// buttonCenterRoll
			this.buttonCenterRoll.Location = new Point(116, 93);
			this.buttonCenterRoll.Name = "buttonCenterRoll";
			this.buttonCenterRoll.Size = new Size(104, 23);
			this.buttonCenterRoll.TabIndex = 7;
			this.buttonCenterRoll.Text = "Center R";
			this.buttonCenterRoll.UseVisualStyleBackColor = true;
			// buttonCenterPitch
			this.buttonCenterPitch.Location = new Point(226, 93);
			this.buttonCenterPitch.Name = "buttonCenterPitch";
			this.buttonCenterPitch.Size = new Size(104, 23);
			this.buttonCenterPitch.TabIndex = 8;
			this.buttonCenterPitch.Text = "Center P";
			this.buttonCenterPitch.UseVisualStyleBackColor = true;
			// groupBox10
			this.groupBox10.Controls.Add(this.comboBoxAdjustmentRangePP);
			this.groupBox10.Controls.Add(this.buttonResetAdjustmentPP);
			this.groupBox10.Controls.Add(this.buttonApplyPrincipalPointCorrection);
			this.groupBox10.Controls.Add(this.trackBarDx);
			this.groupBox10.Controls.Add(this.trackBarDy);
			this.groupBox10.Controls.Add(this.trackBarDz);
			this.groupBox10.Controls.Add(this.buttonCenterPX);
			this.groupBox10.Controls.Add(this.buttonCenterPY);
			this.groupBox10.Controls.Add(this.buttonCenterPZ);
			this.groupBox10.Location = new Point(348, 6);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new Size(336, 122);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.Text = "Principal point";
			// comboBoxAdjustmentRangePP
			this.comboBoxAdjustmentRangePP.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxAdjustmentRangePP.FormattingEnabled = true;
			this.comboBoxAdjustmentRangePP.Items.AddRange(new object[] {
			"+/- 0.1",
			"+/- 0.5",
			"+/- 1.0",
			"+/- 2.0"});
			this.comboBoxAdjustmentRangePP.Location = new Point(6, 20);
			this.comboBoxAdjustmentRangePP.Name = "comboBoxAdjustmentRangePP";
			this.comboBoxAdjustmentRangePP.Size = new Size(121, 21);
			this.comboBoxAdjustmentRangePP.TabIndex = 0;
			this.comboBoxAdjustmentRangePP.SelectedIndexChanged += new EventHandler(this.comboBoxAdjustmentRange_SelectedIndexChanged);
			// buttonResetAdjustmentPP
			this.buttonResetAdjustmentPP.Location = new Point(133, 19);
			this.buttonResetAdjustmentPP.Name = "buttonResetAdjustmentPP";
			this.buttonResetAdjustmentPP.Size = new Size(75, 23);
			this.buttonResetAdjustmentPP.TabIndex = 1;
			this.buttonResetAdjustmentPP.Text = "Reset";
			this.buttonResetAdjustmentPP.UseVisualStyleBackColor = true;
			// buttonApplyPrincipalPointCorrection
			this.buttonApplyPrincipalPointCorrection.Location = new Point(214, 19);
			this.buttonApplyPrincipalPointCorrection.Name = "buttonApplyPrincipalPointCorrection";
			this.buttonApplyPrincipalPointCorrection.Size = new Size(75, 23);
			this.buttonApplyPrincipalPointCorrection.TabIndex = 2;
			this.buttonApplyPrincipalPointCorrection.Text = "Apply";
			this.buttonApplyPrincipalPointCorrection.UseVisualStyleBackColor = true;
			// trackBarDx
			this.trackBarDx.Location = new Point(6, 45);
			this.trackBarDx.Maximum = 100;
			this.trackBarDx.Minimum = -100;
			this.trackBarDx.Name = "trackBarDx";
			this.trackBarDx.Size = new Size(104, 45);
			this.trackBarDx.TabIndex = 3;
			this.trackBarDx.Value = 0;
			this.trackBarDx.Scroll += new EventHandler(this.trackBarDx_Scroll);
			// trackBarDy
			this.trackBarDy.Location = new Point(116, 45);
			this.trackBarDy.Maximum = 100;
			this.trackBarDy.Minimum = -100;
			this.trackBarDy.Name = "trackBarDy";
			this.trackBarDy.Size = new Size(104, 45);
			this.trackBarDy.TabIndex = 4;
			this.trackBarDy.Value = 0;
			this.trackBarDy.Scroll += new EventHandler(this.trackBarDy_Scroll);
			// trackBarDz
			this.trackBarDz.Location = new Point(226, 45);
			this.trackBarDz.Maximum = 100;
			this.trackBarDz.Minimum = -100;
			this.trackBarDz.Name = "trackBarDz";
			this.trackBarDz.Size = new Size(104, 45);
			this.trackBarDz.TabIndex = 5;
			this.trackBarDz.Value = 0;
			this.trackBarDz.Scroll += new EventHandler(this.trackBarDz_Scroll);
			// buttonCenterPX
			this.buttonCenterPX.Location = new Point(6, 93);
			this.buttonCenterPX.Name = "buttonCenterPX";
			this.buttonCenterPX.Size = new Size(104, 23);
			this.buttonCenterPX.TabIndex = 6;
			this.buttonCenterPX.Text = "Center X";
			this.buttonCenterPX.UseVisualStyleBackColor = true;
			// buttonCenterPY
			this.buttonCenterPY.Location = new Point(116, 93);
			this.buttonCenterPY.Name = "buttonCenterPY";
			this.buttonCenterPY.Size = new Size(104, 23);
			this.buttonCenterPY.TabIndex = 7;
			this.buttonCenterPY.Text = "Center Y";
			this.buttonCenterPY.UseVisualStyleBackColor = true;
			// buttonCenterPZ
			this.buttonCenterPZ.Location = new Point(226, 93);
			this.buttonCenterPZ.Name = "buttonCenterPZ";
			this.buttonCenterPZ.Size = new Size(104, 23);
			this.buttonCenterPZ.TabIndex = 8;
			this.buttonCenterPZ.Text = "Center Z";
			this.buttonCenterPZ.UseVisualStyleBackColor = true;
			// trackBarF1
			this.trackBarF1.Location = new Point(696, 6);
			this.trackBarF1.Maximum = 100;
			this.trackBarF1.Minimum = -100;
			this.trackBarF1.Name = "trackBarF1";
			this.trackBarF1.Size = new Size(104, 45);
			this.trackBarF1.TabIndex = 2;
			this.trackBarF1.Value = 0;
			// trackBarF2
			this.trackBarF2.Location = new Point(806, 6);
			this.trackBarF2.Maximum = 100;
			this.trackBarF2.Minimum = -100;
			this.trackBarF2.Name = "trackBarF2";
			this.trackBarF2.Size = new Size(104, 45);
			this.trackBarF2.TabIndex = 3;
			this.trackBarF2.Value = 0;
			// trackBarF3
			this.trackBarF3.Location = new Point(916, 6);
			this.trackBarF3.Maximum = 100;
			this.trackBarF3.Minimum = -100;
			this.trackBarF3.Name = "trackBarF3";
			this.trackBarF3.Size = new Size(104, 45);
			this.trackBarF3.TabIndex = 4;
			this.trackBarF3.Value = 0;
			// trackBarF4
			this.trackBarF4.Location = new Point(1026, 6);
			this.trackBarF4.Maximum = 100;
			this.trackBarF4.Minimum = -100;
			this.trackBarF4.Name = "trackBarF4";
			this.trackBarF4.Size = new Size(104, 45);
			this.trackBarF4.TabIndex = 5;
			this.trackBarF4.Value = 0;
			// trackBarF5
			this.trackBarF5.Location = new Point(1136, 6);
			this.trackBarF5.Maximum = 100;
			this.trackBarF5.Minimum = -100;
			this.trackBarF5.Name = "trackBarF5";
			this.trackBarF5.Size = new Size(104, 45);
			this.trackBarF5.TabIndex = 6;
			this.trackBarF5.Value = 0;
			// label29
			this.label29.AutoSize = true;
			this.label29.Location = new Point(696, 57);
			this.label29.Name = "label29";
			this.label29.Size = new Size(13, 13);
			this.label29.TabIndex = 7;
			this.label29.Text = "R0";
			// textBoxR0
			this.textBoxR0.Location = new Point(715, 54);
			this.textBoxR0.Name = "textBoxR0";
			this.textBoxR0.Size = new Size(50, 20);
			this.textBoxR0.TabIndex = 8;
			// label31
			this.label31.AutoSize = true;
			this.label31.Location = new Point(771, 57);
			this.label31.Name = "label31";
			this.label31.Size = new Size(13, 13);
			this.label31.TabIndex = 9;
			this.label31.Text = "A3";
			// textBoxA3
			this.textBoxA3.Location = new Point(790, 54);
			this.textBoxA3.Name = "textBoxA3";
			this.textBoxA3.Size = new Size(50, 20);
			this.textBoxA3.TabIndex = 10;
			// label32
			this.label32.AutoSize = true;
			this.label32.Location = new Point(846, 57);
			this.label32.Name = "label32";
			this.label32.Size = new Size(13, 13);
			this.label32.TabIndex = 11;
			this.label32.Text = "A5";
			// textBoxA5
			this.textBoxA5.Location = new Point(865, 54);
			this.textBoxA5.Name = "textBoxA5";
			this.textBoxA5.Size = new Size(50, 20);
			this.textBoxA5.TabIndex = 12;
			// label33
			this.label33.AutoSize = true;
			this.label33.Location = new Point(921, 57);
			this.label33.Name = "label33";
			this.label33.Size = new Size(13, 13);
			this.label33.TabIndex = 13;
			this.label33.Text = "P1";
			// textBoxP1
			this.textBoxP1.Location = new Point(940, 54);
			this.textBoxP1.Name = "textBoxP1";
			this.textBoxP1.Size = new Size(50, 20);
			this.textBoxP1.TabIndex = 14;
			// label34
			this.label34.AutoSize = true;
			this.label34.Location = new Point(996, 57);
			this.label34.Name = "label34";
			this.label34.Size = new Size(13, 13);
			this.label34.TabIndex = 15;
			this.label34.Text = "P2";
			// textBoxP2
			this.textBoxP2.Location = new Point(1015, 54);
			this.textBoxP2.Name = "textBoxP2";
			this.textBoxP2.Size = new Size(50, 20);
			this.textBoxP2.TabIndex = 16;
			// buttonResetAdjustmentsLens
			this.buttonResetAdjustmentsLens.Location = new Point(696, 77);
			this.buttonResetAdjustmentsLens.Name = "buttonResetAdjustmentsLens";
			this.buttonResetAdjustmentsLens.Size = new Size(75, 23);
			this.buttonResetAdjustmentsLens.TabIndex = 17;
			this.buttonResetAdjustmentsLens.Text = "Reset";
			this.buttonResetAdjustmentsLens.UseVisualStyleBackColor = true;
			// buttonApplyLens
			this.buttonApplyLens.Location = new Point(777, 77);
			this.buttonApplyLens.Name = "buttonApplyLens";
			this.buttonApplyLens.Size = new Size(75, 23);
			this.buttonApplyLens.TabIndex = 18;
			this.buttonApplyLens.Text = "Apply";
			this.buttonApplyLens.UseVisualStyleBackColor = true;
			// tabPage2
			this.tabPage2.Controls.Add(this.flowLayoutPanel4);
			this.tabPage2.Location = new Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(3);
			this.tabPage2.Size = new Size(1272, 179);
			this.tabPage2.TabIndex = 8;
			this.tabPage2.Text = "Intensity filter";
			this.tabPage2.UseVisualStyleBackColor = true;
			// flowLayoutPanel4
			this.flowLayoutPanel4.AutoScroll = true;
			this.flowLayoutPanel4.Controls.Add(this.label6);
			this.flowLayoutPanel4.Controls.Add(this.trackBar1);
			this.flowLayoutPanel4.Controls.Add(this.label8);
			this.flowLayoutPanel4.Controls.Add(this.trackBar2);
			this.flowLayoutPanel4.Dock = DockStyle.Fill;
			this.flowLayoutPanel4.Location = new Point(3, 3);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			this.flowLayoutPanel4.Size = new Size(1266, 173);
			this.flowLayoutPanel4.TabIndex = 0;
			// label6
			this.label6.AutoSize = true;
			this.label6.Location = new Point(3, 3);
			this.label6.Name = "label6";
			this.label6.Size = new Size(19, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Low";
			// trackBar1
			this.trackBar1.Location = new Point(28, 3);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new Size(104, 45);
			this.trackBar1.TabIndex = 1;
			// label8
			this.label8.AutoSize = true;
			this.label8.Location = new Point(138, 3);
			this.label8.Name = "label8";
			this.label8.Size = new Size(25, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "High";
			// trackBar2
			this.trackBar2.Location = new Point(169, 3);
			this.trackBar2.Name = "trackBar2";
			this.trackBar2.Size = new Size(104, 45);
			this.trackBar2.TabIndex = 3;
			// tabPage3
			this.tabPage3.Controls.Add(this.flowLayoutPanel5);
			this.tabPage3.Location = new Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new Padding(3);
			this.tabPage3.Size = new Size(1272, 179);
			this.tabPage3.TabIndex = 9;
			this.tabPage3.Text = "Color balance";
			this.tabPage3.UseVisualStyleBackColor = true;
			// flowLayoutPanel5
			this.flowLayoutPanel5.AutoScroll = true;
			this.flowLayoutPanel5.Controls.Add(this.label10);
			this.flowLayoutPanel5.Controls.Add(this.trackBar3);
			this.flowLayoutPanel5.Controls.Add(this.label9);
			this.flowLayoutPanel5.Controls.Add(this.trackBar4);
			this.flowLayoutPanel5.Controls.Add(this.label11);
			this.flowLayoutPanel5.Controls.Add(this.trackBar5);
			this.flowLayoutPanel5.Dock = DockStyle.Fill;
			this.flowLayoutPanel5.Location = new Point(3, 3);
			this.flowLayoutPanel5.Name = "flowLayoutPanel5";
			this.flowLayoutPanel5.Size = new Size(1266, 173);
			this.flowLayoutPanel5.TabIndex = 0;
			// label10
			this.label10.AutoSize = true;
			this.label10.Location = new Point(3, 3);
			this.label10.Name = "label10";
			this.label10.Size = new Size(19, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Red";
			// trackBar3
			this.trackBar3.Location = new Point(28, 3);
			this.trackBar3.Name = "trackBar3";
			this.trackBar3.Size = new Size(104, 45);
			this.trackBar3.TabIndex = 1;
			// label9
			this.label9.AutoSize = true;
			this.label9.Location = new Point(138, 3);
			this.label9.Name = "label9";
			this.label9.Size = new Size(31, 13);
			this.label9.TabIndex = 2;
			this.label9.Text = "Green";
			// trackBar4
			this.trackBar4.Location = new Point(175, 3);
			this.trackBar4.Name = "trackBar4";
			this.trackBar4.Size = new Size(104, 45);
			this.trackBar4.TabIndex = 3;
			// label11
			this.label11.AutoSize = true;
			this.label11.Location = new Point(285, 3);
			this.label11.Name = "label11";
			this.label11.Size = new Size(25, 13);
			this.label11.TabIndex = 4;
			this.label11.Text = "Blue";
			// trackBar5
			this.trackBar5.Location = new Point(316, 3);
			this.trackBar5.Name = "trackBar5";
			this.trackBar5.Size = new Size(104, 45);
			this.trackBar5.TabIndex = 5;
			// splitContainer1
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 229);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new Size(1280, 549);
			this.splitContainer1.SplitterDistance = 638;
			this.splitContainer1.TabIndex = 2;
			this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// contextMenuStrip1
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
			this.enableSnapOnClassToolStripMenuItem,
			this.disableSnapOnClassToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// enableSnapOnClassToolStripMenuItem
			this.enableSnapOnClassToolStripMenuItem.Name = "enableSnapOnClassToolStripMenuItem";
			this.enableSnapOnClassToolStripMenuItem.Text = "Enable snap on class";
			// disableSnapOnClassToolStripMenuItem
			this.disableSnapOnClassToolStripMenuItem.Name = "disableSnapOnClassToolStripMenuItem";
			this.disableSnapOnClassToolStripMenuItem.Text = "Disable snap on class";
			// Form1
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1280, 800);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.tabLayers);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "Point Cloud Viewer";
			this.Load += new EventHandler(this.Form1_Load);
			this.Shown += new EventHandler(this.Form1_Shown);
			this.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
			this.SizeChanged += new EventHandler(this.Form1_SizeChanged);
			this.KeyDown += new KeyEventHandler(this.Form1_KeyDown);
			this.KeyUp += new KeyEventHandler(this.Form1_KeyUp);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabLayers.ResumeLayout(false);
			this.tabLayers.PerformLayout();
			this.tabPageDisplay.ResumeLayout(false);
			this.tabPageDisplay.PerformLayout();
			this.flowLayoutPanel10.ResumeLayout(false);
			this.flowLayoutPanel10.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxCamera.ResumeLayout(false);
			this.groupBoxCamera.PerformLayout();
			this.groupBoxStereo.ResumeLayout(false);
			this.groupBoxStereo.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBoxFitView.ResumeLayout(false);
			this.groupBoxFitView.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPageChannel.ResumeLayout(false);
			this.tabPageChannel.PerformLayout();
			this.flowLayoutPanel12.ResumeLayout(false);
			this.flowLayoutPanel12.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBoxRGB.ResumeLayout(false);
			this.groupBoxRGB.PerformLayout();
			this.groupBoxRGBI.ResumeLayout(false);
			this.groupBoxRGBI.PerformLayout();
			this.groupBoxSurface.ResumeLayout(false);
			this.groupBoxSurface.PerformLayout();
			this.groupBoxElevation.ResumeLayout(false);
			this.groupBoxElevation.PerformLayout();
			this.groupBoxDensityClip.ResumeLayout(false);
			this.groupBoxDensityClip.PerformLayout();
			this.groupBoxDistance.ResumeLayout(false);
			this.groupBoxDistance.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.flowLayoutPanel6.ResumeLayout(false);
			this.flowLayoutPanel6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBoxGeometry.ResumeLayout(false);
			this.groupBoxGeometry.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.tabPageUser.ResumeLayout(false);
			this.tabPageUser.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.tabPageTrj.ResumeLayout(false);
			this.tabPageTrj.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tabPageImages.ResumeLayout(false);
			this.tabPageImages.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.tabPageCameras.ResumeLayout(false);
			this.tabPageCameras.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.tabPageCameraAdjustment.ResumeLayout(false);
			this.tabPageCameraAdjustment.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.flowLayoutPanel4.ResumeLayout(false);
			this.flowLayoutPanel4.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.flowLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel5.PerformLayout();
			((ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
