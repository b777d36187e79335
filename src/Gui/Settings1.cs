/*
 * Backs a settings dialog whose text boxes, check boxes and combo boxes hold paths, memory limits,
 * image size, stereo and display values, with public fields beside them for the rest of the
 * program to read. When a value box loses focus, its handler calls parseNumericFields and then
 * Settings1_Validated, which refreshes three read-only labels: detected GPU memory, frame buffer
 * memory and a max-visible estimate. The initializing flag holds those recalculations off while it
 * is true. Closing with OK parses once more and copies the line width into ModelArray, and the
 * Stealth Mouse button round-trips the stealth fields through a StealthMouseSettings dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;


namespace Gui
{
    public partial class Settings1 : System.Windows.Forms.Form
    {
        public string defaultTerraScanProjectDir;
        public string defaultShapeFileDir;
        public string defaultSessionFile;
        public int rgbBitWidth;
        public int screenDistance_cm;
        public int screenHeight_cm;

        /// <summary>
        /// Public and disabled in the designer with the text "m", so users cannot edit the unit
        /// here; only code can change it.
        /// </summary>
        public TextBox textBoxUnits;
        public ComboBox comboBoxAngleUnits;
        public int maxWidth;
        public int maxHeight;
        public int gpuAlloc;
        public int cpuLimit;
        public int gpuImageMem;
        public int lineWidth;
        public int hue;
        /// <summary>
        /// stealthLMB through stealthMoveZ hold one-based combo choices from StealthMouseSettings,
        /// and they are also passed back into that dialog's init so it opens on the current
        /// choices.
        /// </summary>
        public int stealthLMB;
        public int stealthMMB;
        public int stealthRMB;
        public int stealthShift;
        public int stealthMoveXy;
        public int stealthCtrl;
        public int stealthEndEdit;
        public int stealthUndo;
        public int stealthTop;
        public int stealthMoveZ;
        /// <summary>
        /// The two speed fields hold raw track bar values, and the two inverse fields hold 1 for
        /// checked and 0 for unchecked.
        /// </summary>
        public int stealthSpeedXY;
        public int stealthSpeedZ;
        public int stealthInversePan;
        public int stealthInverseZ;
        public CheckBox checkBoxRemoteDesktop;
        public TextBox textBoxLineWidth;
        public int labelScaling;

        public int pupillaryDistance_mm;
        public int quality;
        public int nearClip;
        public int deltaZ;
        public int csWidth;
        public int csThickness;
        public int planeOffset_mm;
        public bool needSave = false;

        /// <summary>
        /// While true, Settings1_Validated and the image size and stereo handlers skip parsing and
        /// recalculation. The pupillary distance and RGB bit width handlers still call
        /// parseNumericFields, but the label refresh inside Validated stays off.
        /// </summary>
        private bool initializing = true;
        private Label labelDetectedMaxGPUMemory;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label labelFrameBuffer;
        private Label label14;
        private Label label13;
        public TextBox textBoxCPUMemoryLimit;
        public CheckBox checkBoxInvertShift;
        public TrackBar trackBarGray;
        private Label label16;
        private Label label17;
        public ComboBox comboBoxStereoMode;
        private TextBox textBoxPupillaryDistance;
        private Label label18;
        private Label label4;
        private Button button1;
        private Button button2;
        public TextBox textBoxRgbBitWidth;
        private Label label15;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private TextBox textBoxMonitorDistance_cm;
        private Label label23;
        private Label label24;
        private TextBox textBoxMonitorHeight_cm;
        public TextBox textBoxGpuImageMem;
        public CheckBox checkBoxUseXyzSnap;
        public TextBox textBoxCSWidth;
        public TextBox textBoxCSThickness;
        private Label label25;
        private Label label26;
        public CheckBox checkBoxDynamicCS;
        private Button buttonStealthMouse;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        public TextBox textBoxPlaneOffset;
        private Label label33;
        private Label label34;
        private Label labelMaxVisibleGs;
        public CheckBox checkBox8k;
        public CheckBox checkBoxDirectMode;
        public TextBox textBoxHue;
        private Label label35;
        public string iniFileName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button buttonSetSurveyPath;
        private Button buttonSetRecordDir;
        public TextBox textBoxSurveyPath;
        public TextBox textBoxRecordDir;
        public TextBox textBoxGPUMemoryAllocation;
        public CheckBox checkBoxInvertPan;
        public CheckBox checkBoxCPU;
        public TextBox textBoxImageWidth;
        private Label label5;
        public TextBox textBoxImageHeight;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;

        #region Designer Code
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the component container is released first, and the finally
            // makes base.Dispose(true) run even if that release throws. The false path touches no
            // managed components.
            if (disposing)
            {
                try
                {
                    disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private void disposeComponents()
        {
            // Read into a local and null-checked, because a form without designer components
            // leaves this field null.
            System.ComponentModel.Container container = components;
            if (container != null)
            {
                container.Dispose();
            }
            // Keeps the form reachable until the container disposal above has finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            buttonSetSurveyPath = new System.Windows.Forms.Button();
            textBoxSurveyPath = new System.Windows.Forms.TextBox();
            textBoxRecordDir = new System.Windows.Forms.TextBox();
            buttonSetRecordDir = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            textBoxGPUMemoryAllocation = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            checkBoxInvertPan = new System.Windows.Forms.CheckBox();
            checkBoxCPU = new System.Windows.Forms.CheckBox();
            textBoxImageWidth = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxImageHeight = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            labelDetectedMaxGPUMemory = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            labelFrameBuffer = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            textBoxCPUMemoryLimit = new System.Windows.Forms.TextBox();
            checkBoxInvertShift = new System.Windows.Forms.CheckBox();
            trackBarGray = new System.Windows.Forms.TrackBar();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            comboBoxStereoMode = new System.Windows.Forms.ComboBox();
            textBoxPupillaryDistance = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            textBoxRgbBitWidth = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            textBoxUnits = new System.Windows.Forms.TextBox();
            comboBoxAngleUnits = new System.Windows.Forms.ComboBox();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            textBoxMonitorDistance_cm = new System.Windows.Forms.TextBox();
            label23 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            textBoxMonitorHeight_cm = new System.Windows.Forms.TextBox();
            textBoxGpuImageMem = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            checkBoxUseXyzSnap = new System.Windows.Forms.CheckBox();
            checkBoxRemoteDesktop = new System.Windows.Forms.CheckBox();
            label26 = new System.Windows.Forms.Label();
            textBoxLineWidth = new System.Windows.Forms.TextBox();
            checkBoxDynamicCS = new System.Windows.Forms.CheckBox();
            buttonStealthMouse = new System.Windows.Forms.Button();
            label27 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            textBoxCSWidth = new System.Windows.Forms.TextBox();
            label29 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            textBoxCSThickness = new System.Windows.Forms.TextBox();
            label31 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            textBoxPlaneOffset = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            labelMaxVisibleGs = new System.Windows.Forms.Label();
            checkBox8k = new System.Windows.Forms.CheckBox();
            checkBoxDirectMode = new System.Windows.Forms.CheckBox();
            textBoxHue = new System.Windows.Forms.TextBox();
            label35 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)trackBarGray).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 12);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(270, 20);
            label1.TabIndex = 2;
            label1.Text = "Root path of TerraSurvey  installation";
            // 
            // buttonSetSurveyPath
            // 
            buttonSetSurveyPath.Location = new System.Drawing.Point(615, 5);
            buttonSetSurveyPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            buttonSetSurveyPath.Name = "buttonSetSurveyPath";
            buttonSetSurveyPath.Size = new System.Drawing.Size(112, 35);
            buttonSetSurveyPath.TabIndex = 3;
            buttonSetSurveyPath.Text = "set";
            buttonSetSurveyPath.UseVisualStyleBackColor = true;
            buttonSetSurveyPath.Click += new System.EventHandler(buttonSetSurveyPath_Click);
            // 
            // textBoxSurveyPath
            // 
            textBoxSurveyPath.Location = new System.Drawing.Point(300, 8);
            textBoxSurveyPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxSurveyPath.Name = "textBoxSurveyPath";
            textBoxSurveyPath.Size = new System.Drawing.Size(304, 26);
            textBoxSurveyPath.TabIndex = 4;
            // 
            // textBoxRecordDir
            // 
            textBoxRecordDir.Location = new System.Drawing.Point(300, 54);
            textBoxRecordDir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxRecordDir.Name = "textBoxRecordDir";
            textBoxRecordDir.Size = new System.Drawing.Size(304, 26);
            textBoxRecordDir.TabIndex = 7;
            // 
            // buttonSetRecordDir
            // 
            buttonSetRecordDir.Location = new System.Drawing.Point(615, 49);
            buttonSetRecordDir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            buttonSetRecordDir.Name = "buttonSetRecordDir";
            buttonSetRecordDir.Size = new System.Drawing.Size(112, 35);
            buttonSetRecordDir.TabIndex = 6;
            buttonSetRecordDir.Text = "set";
            buttonSetRecordDir.UseVisualStyleBackColor = true;
            buttonSetRecordDir.Click += new System.EventHandler(buttonSetRecordDir_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(18, 58);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(223, 20);
            label2.TabIndex = 5;
            label2.Text = "TerraStereo Working Directory";
            // 
            // textBoxGPUMemoryAllocation
            // 
            textBoxGPUMemoryAllocation.Location = new System.Drawing.Point(300, 183);
            textBoxGPUMemoryAllocation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxGPUMemoryAllocation.Name = "textBoxGPUMemoryAllocation";
            textBoxGPUMemoryAllocation.Size = new System.Drawing.Size(145, 26);
            textBoxGPUMemoryAllocation.TabIndex = 9;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(13, 183);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(250, 20);
            label3.TabIndex = 8;
            label3.Text = "GPU Memory Allocation (MBytes)*";
            // 
            // checkBoxInvertPan
            // 
            checkBoxInvertPan.AutoSize = true;
            checkBoxInvertPan.Location = new System.Drawing.Point(531, 399);
            checkBoxInvertPan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxInvertPan.Name = "checkBoxInvertPan";
            checkBoxInvertPan.Size = new System.Drawing.Size(204, 24);
            checkBoxInvertPan.TabIndex = 14;
            checkBoxInvertPan.Text = "Invert Panning Direction";
            checkBoxInvertPan.UseVisualStyleBackColor = true;
            checkBoxInvertPan.Visible = false;
            // 
            // checkBoxCPU
            // 
            checkBoxCPU.AutoSize = true;
            checkBoxCPU.Location = new System.Drawing.Point(531, 467);
            checkBoxCPU.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxCPU.Name = "checkBoxCPU";
            checkBoxCPU.Size = new System.Drawing.Size(163, 24);
            checkBoxCPU.TabIndex = 18;
            checkBoxCPU.Text = "Force CPU Mode*";
            checkBoxCPU.UseVisualStyleBackColor = true;
            // 
            // textBoxImageWidth
            // 
            textBoxImageWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxImageWidth.Location = new System.Drawing.Point(369, 102);
            textBoxImageWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxImageWidth.Name = "textBoxImageWidth";
            textBoxImageWidth.Size = new System.Drawing.Size(76, 26);
            textBoxImageWidth.TabIndex = 20;
            textBoxImageWidth.Tag = "";
            textBoxImageWidth.Leave += new System.EventHandler(textBoxImageWidth_Leave);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(18, 102);
            label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(264, 20);
            label5.TabIndex = 19;
            label5.Text = "Hires Image and max Window Size *";
            // 
            // textBoxImageHeight
            // 
            textBoxImageHeight.Location = new System.Drawing.Point(528, 102);
            textBoxImageHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxImageHeight.Name = "textBoxImageHeight";
            textBoxImageHeight.Size = new System.Drawing.Size(76, 26);
            textBoxImageHeight.TabIndex = 21;
            textBoxImageHeight.Tag = "";
            textBoxImageHeight.Leave += new System.EventHandler(textBoxImageHeight_Leave);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(302, 106);
            label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(56, 20);
            label6.TabIndex = 22;
            label6.Text = "Width*";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(460, 106);
            label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(62, 20);
            label7.TabIndex = 23;
            label7.Text = "Height*";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(615, 106);
            label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(49, 20);
            label8.TabIndex = 24;
            label8.Text = "Pixels";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(353, 696);
            label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(137, 20);
            label9.TabIndex = 25;
            label9.Text = "(*) restart required";
            // 
            // labelDetectedMaxGPUMemory
            // 
            labelDetectedMaxGPUMemory.AutoSize = true;
            labelDetectedMaxGPUMemory.Location = new System.Drawing.Point(550, 183);
            labelDetectedMaxGPUMemory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelDetectedMaxGPUMemory.Name = "labelDetectedMaxGPUMemory";
            labelDetectedMaxGPUMemory.Size = new System.Drawing.Size(54, 20);
            labelDetectedMaxGPUMemory.TabIndex = 27;
            labelDetectedMaxGPUMemory.Text = "51288";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(460, 183);
            label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(75, 20);
            label10.TabIndex = 28;
            label10.Text = "Detected";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(615, 183);
            label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(60, 20);
            label11.TabIndex = 29;
            label11.Text = "Mbytes";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(615, 137);
            label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(60, 20);
            label12.TabIndex = 31;
            label12.Text = "Mbytes";
            // 
            // labelFrameBuffer
            // 
            labelFrameBuffer.AutoSize = true;
            labelFrameBuffer.Location = new System.Drawing.Point(550, 137);
            labelFrameBuffer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelFrameBuffer.Name = "labelFrameBuffer";
            labelFrameBuffer.Size = new System.Drawing.Size(54, 20);
            labelFrameBuffer.TabIndex = 30;
            labelFrameBuffer.Text = "51200";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(460, 137);
            label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(84, 20);
            label14.TabIndex = 32;
            label14.Text = "Frame Buf";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(13, 260);
            label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(239, 20);
            label13.TabIndex = 33;
            label13.Text = "CPU Memory Use Limit (MBytes)";
            // 
            // textBoxCPUMemoryLimit
            // 
            textBoxCPUMemoryLimit.Location = new System.Drawing.Point(300, 257);
            textBoxCPUMemoryLimit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxCPUMemoryLimit.Name = "textBoxCPUMemoryLimit";
            textBoxCPUMemoryLimit.Size = new System.Drawing.Size(145, 26);
            textBoxCPUMemoryLimit.TabIndex = 34;
            // 
            // checkBoxInvertShift
            // 
            checkBoxInvertShift.AutoSize = true;
            checkBoxInvertShift.Location = new System.Drawing.Point(531, 367);
            checkBoxInvertShift.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxInvertShift.Name = "checkBoxInvertShift";
            checkBoxInvertShift.Size = new System.Drawing.Size(112, 24);
            checkBoxInvertShift.TabIndex = 35;
            checkBoxInvertShift.Text = "Invert Shift";
            checkBoxInvertShift.UseVisualStyleBackColor = true;
            // 
            // trackBarGray
            // 
            trackBarGray.LargeChange = 26;
            trackBarGray.Location = new System.Drawing.Point(202, 322);
            trackBarGray.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            trackBarGray.Maximum = 255;
            trackBarGray.Name = "trackBarGray";
            trackBarGray.Size = new System.Drawing.Size(306, 69);
            trackBarGray.TabIndex = 37;
            trackBarGray.TickFrequency = 26;
            trackBarGray.Scroll += new System.EventHandler(trackBarGray_Scroll);
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(13, 331);
            label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(174, 20);
            label16.TabIndex = 38;
            label16.Text = "Background Gray Level";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(14, 415);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(107, 20);
            label17.TabIndex = 42;
            label17.Text = "Stereo Mode*";
            // 
            // comboBoxStereoMode
            // 
            comboBoxStereoMode.FormattingEnabled = true;
            comboBoxStereoMode.Items.AddRange(new object[] { "OpenGL", "Anaglyph Red / Cyan", "OpenGL inverse L/R", "Line interlaced (even lines left)", "Line interlaced (even lines right)" });
            comboBoxStereoMode.Location = new System.Drawing.Point(127, 407);
            comboBoxStereoMode.Name = "comboBoxStereoMode";
            comboBoxStereoMode.Size = new System.Drawing.Size(363, 28);
            comboBoxStereoMode.TabIndex = 43;
            comboBoxStereoMode.SelectedIndexChanged += new System.EventHandler(comboBoxStereoMode_SelectedIndexChanged);
            // 
            // textBoxPupillaryDistance
            // 
            textBoxPupillaryDistance.Location = new System.Drawing.Point(163, 443);
            textBoxPupillaryDistance.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxPupillaryDistance.Name = "textBoxPupillaryDistance";
            textBoxPupillaryDistance.Size = new System.Drawing.Size(72, 26);
            textBoxPupillaryDistance.TabIndex = 44;
            textBoxPupillaryDistance.Leave += new System.EventHandler(textBoxPupillaryDistance_Leave);
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(13, 446);
            label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(134, 20);
            label18.TabIndex = 45;
            label18.Text = "Pupillary Distance";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(243, 446);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 20);
            label4.TabIndex = 46;
            label4.Text = "mm";
            // 
            // button1
            // 
            button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button1.Location = new System.Drawing.Point(18, 689);
            button1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(189, 35);
            button1.TabIndex = 47;
            button1.Text = "Cancel";
            button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            button2.Location = new System.Drawing.Point(532, 689);
            button2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(189, 35);
            button2.TabIndex = 48;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            // 
            // textBoxRgbBitWidth
            // 
            textBoxRgbBitWidth.Location = new System.Drawing.Point(300, 293);
            textBoxRgbBitWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxRgbBitWidth.Name = "textBoxRgbBitWidth";
            textBoxRgbBitWidth.Size = new System.Drawing.Size(72, 26);
            textBoxRgbBitWidth.TabIndex = 50;
            textBoxRgbBitWidth.Text = "8";
            textBoxRgbBitWidth.Leave += new System.EventHandler(textBoxRgbBitWidth_Leave);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(13, 296);
            label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(152, 20);
            label15.TabIndex = 49;
            label15.Text = "RGB Actual Bit Size";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(286, 446);
            label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(105, 20);
            label19.TabIndex = 52;
            label19.Text = "Distance Unit";
            // 
            // textBoxUnits
            // 
            textBoxUnits.Enabled = false;
            textBoxUnits.Location = new System.Drawing.Point(417, 443);
            textBoxUnits.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxUnits.Name = "textBoxUnits";
            textBoxUnits.Size = new System.Drawing.Size(72, 26);
            textBoxUnits.TabIndex = 51;
            textBoxUnits.Text = "m";
            // 
            // comboBoxAngleUnits
            // 
            comboBoxAngleUnits.FormattingEnabled = true;
            comboBoxAngleUnits.Items.AddRange(new object[] { "Degree", "Gon" });
            comboBoxAngleUnits.Location = new System.Drawing.Point(369, 476);
            comboBoxAngleUnits.Name = "comboBoxAngleUnits";
            comboBoxAngleUnits.Size = new System.Drawing.Size(121, 28);
            comboBoxAngleUnits.TabIndex = 53;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(286, 480);
            label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(58, 20);
            label20.TabIndex = 54;
            label20.Text = "Angles";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(243, 481);
            label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(30, 20);
            label21.TabIndex = 57;
            label21.Text = "cm";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(13, 481);
            label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(129, 20);
            label22.TabIndex = 56;
            label22.Text = "Monitor Distance";
            // 
            // textBoxMonitorDistance_cm
            // 
            textBoxMonitorDistance_cm.Location = new System.Drawing.Point(163, 478);
            textBoxMonitorDistance_cm.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxMonitorDistance_cm.Name = "textBoxMonitorDistance_cm";
            textBoxMonitorDistance_cm.Size = new System.Drawing.Size(72, 26);
            textBoxMonitorDistance_cm.TabIndex = 55;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(243, 516);
            label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(30, 20);
            label23.TabIndex = 60;
            label23.Text = "cm";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(13, 516);
            label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(116, 20);
            label24.TabIndex = 59;
            label24.Text = "Window Height";
            // 
            // textBoxMonitorHeight_cm
            // 
            textBoxMonitorHeight_cm.Location = new System.Drawing.Point(163, 513);
            textBoxMonitorHeight_cm.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxMonitorHeight_cm.Name = "textBoxMonitorHeight_cm";
            textBoxMonitorHeight_cm.Size = new System.Drawing.Size(72, 26);
            textBoxMonitorHeight_cm.TabIndex = 58;
            // 
            // textBoxGpuImageMem
            // 
            textBoxGpuImageMem.Location = new System.Drawing.Point(300, 218);
            textBoxGpuImageMem.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxGpuImageMem.Name = "textBoxGpuImageMem";
            textBoxGpuImageMem.Size = new System.Drawing.Size(145, 26);
            textBoxGpuImageMem.TabIndex = 62;
            textBoxGpuImageMem.Leave += new System.EventHandler(textBoxGpuImageMem_Leave);
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(13, 221);
            label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(261, 20);
            label25.TabIndex = 61;
            label25.Text = "GPU Mem for Img/Gaussians (MB)*";
            // 
            // checkBoxUseXyzSnap
            // 
            checkBoxUseXyzSnap.AutoSize = true;
            checkBoxUseXyzSnap.Location = new System.Drawing.Point(531, 533);
            checkBoxUseXyzSnap.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxUseXyzSnap.Name = "checkBoxUseXyzSnap";
            checkBoxUseXyzSnap.Size = new System.Drawing.Size(166, 24);
            checkBoxUseXyzSnap.TabIndex = 63;
            checkBoxUseXyzSnap.Text = "Use full XYZ Snap";
            checkBoxUseXyzSnap.UseVisualStyleBackColor = true;
            // 
            // checkBoxRemoteDesktop
            // 
            checkBoxRemoteDesktop.AutoSize = true;
            checkBoxRemoteDesktop.Location = new System.Drawing.Point(531, 433);
            checkBoxRemoteDesktop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxRemoteDesktop.Name = "checkBoxRemoteDesktop";
            checkBoxRemoteDesktop.Size = new System.Drawing.Size(156, 24);
            checkBoxRemoteDesktop.TabIndex = 64;
            checkBoxRemoteDesktop.Text = "Remote Desktop";
            checkBoxRemoteDesktop.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(286, 515);
            label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(84, 20);
            label26.TabIndex = 66;
            label26.Text = "Line Width";
            // 
            // textBoxLineWidth
            // 
            textBoxLineWidth.Location = new System.Drawing.Point(417, 512);
            textBoxLineWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxLineWidth.Name = "textBoxLineWidth";
            textBoxLineWidth.Size = new System.Drawing.Size(72, 26);
            textBoxLineWidth.TabIndex = 65;
            textBoxLineWidth.Text = "2";
            // 
            // checkBoxDynamicCS
            // 
            checkBoxDynamicCS.AutoSize = true;
            checkBoxDynamicCS.Location = new System.Drawing.Point(531, 567);
            checkBoxDynamicCS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxDynamicCS.Name = "checkBoxDynamicCS";
            checkBoxDynamicCS.Size = new System.Drawing.Size(199, 24);
            checkBoxDynamicCS.TabIndex = 67;
            checkBoxDynamicCS.Text = "Dynamic Cross Section";
            checkBoxDynamicCS.UseVisualStyleBackColor = true;
            // 
            // buttonStealthMouse
            // 
            buttonStealthMouse.Location = new System.Drawing.Point(532, 644);
            buttonStealthMouse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            buttonStealthMouse.Name = "buttonStealthMouse";
            buttonStealthMouse.Size = new System.Drawing.Size(189, 35);
            buttonStealthMouse.TabIndex = 68;
            buttonStealthMouse.Text = "Stealth Mouse";
            buttonStealthMouse.UseVisualStyleBackColor = true;
            buttonStealthMouse.Click += new System.EventHandler(buttonStealthMouse_Click);
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(243, 552);
            label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(30, 20);
            label27.TabIndex = 71;
            label27.Text = "cm";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(13, 552);
            label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(76, 20);
            label28.TabIndex = 70;
            label28.Text = "CS Width";
            // 
            // textBoxCSWidth
            // 
            textBoxCSWidth.Location = new System.Drawing.Point(163, 549);
            textBoxCSWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxCSWidth.Name = "textBoxCSWidth";
            textBoxCSWidth.Size = new System.Drawing.Size(72, 26);
            textBoxCSWidth.TabIndex = 69;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(243, 584);
            label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(30, 20);
            label29.TabIndex = 74;
            label29.Text = "cm";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(13, 584);
            label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(106, 20);
            label30.TabIndex = 73;
            label30.Text = "CS Thickness";
            // 
            // textBoxCSThickness
            // 
            textBoxCSThickness.Location = new System.Drawing.Point(163, 581);
            textBoxCSThickness.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxCSThickness.Name = "textBoxCSThickness";
            textBoxCSThickness.Size = new System.Drawing.Size(72, 26);
            textBoxCSThickness.TabIndex = 72;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(243, 620);
            label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(35, 20);
            label31.TabIndex = 77;
            label31.Text = "mm";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(13, 620);
            label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(94, 20);
            label32.TabIndex = 76;
            label32.Text = "Plane offset";
            // 
            // textBoxPlaneOffset
            // 
            textBoxPlaneOffset.Location = new System.Drawing.Point(163, 617);
            textBoxPlaneOffset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxPlaneOffset.Name = "textBoxPlaneOffset";
            textBoxPlaneOffset.Size = new System.Drawing.Size(72, 26);
            textBoxPlaneOffset.TabIndex = 75;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(615, 218);
            label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(43, 20);
            label33.TabIndex = 80;
            label33.Text = "MGs";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(460, 218);
            label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(88, 20);
            label34.TabIndex = 79;
            label34.Text = "Max Visible";
            // 
            // labelMaxVisibleGs
            // 
            labelMaxVisibleGs.AutoSize = true;
            labelMaxVisibleGs.Location = new System.Drawing.Point(550, 218);
            labelMaxVisibleGs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelMaxVisibleGs.Name = "labelMaxVisibleGs";
            labelMaxVisibleGs.Size = new System.Drawing.Size(18, 20);
            labelMaxVisibleGs.TabIndex = 78;
            labelMaxVisibleGs.Text = "1";
            // 
            // checkBox8k
            // 
            checkBox8k.AutoSize = true;
            checkBox8k.Location = new System.Drawing.Point(531, 601);
            checkBox8k.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBox8k.Name = "checkBox8k";
            checkBox8k.Size = new System.Drawing.Size(108, 24);
            checkBox8k.TabIndex = 81;
            checkBox8k.Text = "Record 8k";
            checkBox8k.UseVisualStyleBackColor = true;
            // 
            // checkBoxDirectMode
            // 
            checkBoxDirectMode.AutoSize = true;
            checkBoxDirectMode.Location = new System.Drawing.Point(531, 499);
            checkBoxDirectMode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkBoxDirectMode.Name = "checkBoxDirectMode";
            checkBoxDirectMode.Size = new System.Drawing.Size(306, 24);
            checkBoxDirectMode.TabIndex = 84;
            checkBoxDirectMode.Text = "Direct Mode (Single GPU only)*";
            checkBoxDirectMode.UseVisualStyleBackColor = true;
            // 
            // textBoxHue
            // 
            textBoxHue.Location = new System.Drawing.Point(300, 365);
            textBoxHue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBoxHue.Name = "textBoxHue";
            textBoxHue.Size = new System.Drawing.Size(72, 26);
            textBoxHue.TabIndex = 83;
            textBoxHue.Text = "45";
            textBoxHue.MouseLeave += new System.EventHandler(textBoxHue_MouseLeave);
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(13, 368);
            label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(142, 20);
            label35.TabIndex = 82;
            label35.Text = "Class highlight hue";
            // 
            // Settings1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(860, 734);
            Controls.Add(textBoxHue);
            Controls.Add(label35);
            Controls.Add(checkBoxDirectMode);
            Controls.Add(checkBox8k);
            Controls.Add(label33);
            Controls.Add(label34);
            Controls.Add(labelMaxVisibleGs);
            Controls.Add(label31);
            Controls.Add(label32);
            Controls.Add(textBoxPlaneOffset);
            Controls.Add(label29);
            Controls.Add(label30);
            Controls.Add(textBoxCSThickness);
            Controls.Add(label27);
            Controls.Add(label28);
            Controls.Add(textBoxCSWidth);
            Controls.Add(buttonStealthMouse);
            Controls.Add(checkBoxDynamicCS);
            Controls.Add(label26);
            Controls.Add(textBoxLineWidth);
            Controls.Add(checkBoxRemoteDesktop);
            Controls.Add(checkBoxUseXyzSnap);
            Controls.Add(textBoxGpuImageMem);
            Controls.Add(label25);
            Controls.Add(label23);
            Controls.Add(label24);
            Controls.Add(textBoxMonitorHeight_cm);
            Controls.Add(label21);
            Controls.Add(label22);
            Controls.Add(textBoxMonitorDistance_cm);
            Controls.Add(label20);
            Controls.Add(comboBoxAngleUnits);
            Controls.Add(label19);
            Controls.Add(textBoxUnits);
            Controls.Add(textBoxRgbBitWidth);
            Controls.Add(label15);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(label4);
            Controls.Add(label18);
            Controls.Add(textBoxPupillaryDistance);
            Controls.Add(comboBoxStereoMode);
            Controls.Add(label17);
            Controls.Add(label16);
            Controls.Add(trackBarGray);
            Controls.Add(checkBoxInvertShift);
            Controls.Add(textBoxCPUMemoryLimit);
            Controls.Add(label13);
            Controls.Add(label14);
            Controls.Add(label12);
            Controls.Add(labelFrameBuffer);
            Controls.Add(label11);
            Controls.Add(label10);
            Controls.Add(labelDetectedMaxGPUMemory);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(textBoxImageHeight);
            Controls.Add(textBoxImageWidth);
            Controls.Add(label5);
            Controls.Add(checkBoxCPU);
            Controls.Add(checkBoxInvertPan);
            Controls.Add(textBoxGPUMemoryAllocation);
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(textBoxSurveyPath);
            Controls.Add(buttonSetSurveyPath);
            Controls.Add(buttonSetRecordDir);
            Controls.Add(textBoxRecordDir);
            Controls.Add(label2);
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "Settings1";
            Text = "Settings";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Settings1_FormClosing);
            Validated += new System.EventHandler(Settings1_Validated);
            ((System.ComponentModel.ISupportInitialize)trackBarGray).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        /// <summary>
        /// Lets the user pick a folder. Only an OK result writes the chosen path into the survey
        /// path box, so Cancel leaves the typed text as it was. The using block disposes the dialog
        /// on both paths.
        /// </summary>
        private void buttonSetSurveyPath_Click(object sender, System.EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog())
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                GC.KeepAlive(this);
                return;
            }
            else
            {
                this.textBoxSurveyPath.Text = folderBrowserDialog1.SelectedPath;
                this.textBoxSurveyPath.Refresh();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same flow as the survey path button, but it fills the record directory box.
        /// </summary>
        private void buttonSetRecordDir_Click(object sender, System.EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog())
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                GC.KeepAlive(this);
                return;
            }
            else
            {
                this.textBoxRecordDir.Text = folderBrowserDialog1.SelectedPath;
                this.textBoxRecordDir.Refresh();
            }
            GC.KeepAlive(this);
        }

        void Settings1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only OK applies the line width; Cancel drops the edits.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                return;
            // parseNumericFields runs first so lineWidth reflects what is in the box at closing,
            // not an earlier parse. The value is offset by 0.1, so a width of 2 is stored as 2.1f.
            this.parseNumericFields();
            ModelArray.lineWidth = this.lineWidth + 0.1f;
        }

        /// <summary>
        /// Leave fires on focus loss, so the Frame Buf and Max Visible labels update once the user
        /// tabs or clicks away from the width box.
        /// </summary>
        private void textBoxImageWidth_Leave(object sender, System.EventArgs e)
        {
            if (this.initializing != true)
            {
                this.parseNumericFields();
                Settings1_Validated(this, new System.EventArgs());
            }
        }

        private void textBoxImageHeight_Leave(object sender, System.EventArgs e)
        {
            if (this.initializing != true)
            {
                this.parseNumericFields();
                Settings1_Validated(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Same guarded parse-and-recalculate step as the image size handlers.
        /// </summary>
        private void checkBoxEnableStereo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.initializing != true)
            {
                this.parseNumericFields();
                Settings1_Validated(this, new System.EventArgs());
            }
        }

        private void Settings1_Validated(object sender, System.EventArgs e)
        {
            if (this.initializing != true)
            {
                int imageWidth;
                int imageHeight;

                // Refreshed from Module1.pcvGetGPUDetectedMemory on every recalculation, replacing
                // the designer placeholder text.
                this.labelDetectedMaxGPUMemory.Text = System.Convert.ToString(Module1.pcvGetGPUDetectedMemory());
                // A box that holds no number shows its number again before it is read here.
                this.parseNumericFields();
                imageHeight = System.Convert.ToInt32(this.textBoxImageHeight.Text);
                imageWidth = System.Convert.ToInt32(this.textBoxImageWidth.Text);

                // Only the Frame Buf label uses this value. The Gaussian estimate below uses its
                // own frameMem.
                this.labelFrameBuffer.Text = System.Convert.ToString(Module1.pcvCalcFrameBufMemory(imageHeight, imageWidth, true));

                // Integer math, evaluated left to right: for 1920 x 1080, 1080 / 8 = 135, 135 *
                // 1920 = 259200, / 8 = 32400, + 1 = 32401, * 4 = 129604. Height is divided before
                // the multiply, so any height below 8 gives 0 and leaves frameMem at 4.
                ulong frameMem = (ulong)((imageHeight / 8 * imageWidth / 8 + 1) * 4);
                // frameMem is divided by 1000000 before the subtraction. With 1000 in the GPU
                // image memory box and the 1920 x 1080 frameMem above, (1000 - 0.129604) / 148.96
                // is about 6.71, and the label shows two decimals. A box value below frameMem /
                // 1000000 gives a negative figure.
                double maxVisibleMGs = (System.Convert.ToDouble(textBoxGpuImageMem.Text) - frameMem / 1000000.0) / 148.96;
                labelMaxVisibleGs.Text = maxVisibleMGs.ToString("F2");
            }
            GC.KeepAlive(this);
        }

        private void trackBarGray_Scroll(object sender, System.EventArgs e)
        {
        }

        private void comboBoxStereoMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        public IPEndPoint getIP()
        {
            // Builds a new endpoint with a fixed address and port 4510 on each call. No setting on
            // this form changes either value.
            return new IPEndPoint(new IPAddress((long)2824732329U), 4510);
        }

        private void textBoxPupillaryDistance_Leave(object sender, System.EventArgs e)
        {
            // Unlike the image size handlers, this runs parseNumericFields even while initializing
            // is true. Only the label refresh inside Settings1_Validated is held back.
            parseNumericFields();
            Settings1_Validated(this, EventArgs.Empty);
        }

        private void textBoxRgbBitWidth_Leave(object sender, System.EventArgs e)
        {
            // Same unguarded parse as the pupillary distance handler.
            parseNumericFields();
            Settings1_Validated(this, EventArgs.Empty);
        }

        private void buttonStealthMouse_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the sub-dialog whether the user confirms or cancels.
            using (StealthMouseSettings mouseSettings = new StealthMouseSettings())
            {
                // load 
                mouseSettings.init(stealthLMB, stealthMMB, stealthRMB, stealthShift, stealthMoveXy, stealthCtrl, stealthEndEdit, stealthUndo, stealthTop, stealthMoveZ, stealthSpeedXY, stealthSpeedZ, stealthInversePan, stealthInverseZ);

                // On any result but OK the method returns before copying, so every stealth field
                // keeps its previous value.
                if (mouseSettings.ShowDialog() != DialogResult.OK)
                    return;


                // SelectedIndex + 1 makes each stored choice one-based: the first entry is stored
                // as 1, and no selection (index -1) is stored as 0.
                stealthLMB = mouseSettings.comboBoxLMB.SelectedIndex + 1;
                stealthMMB = mouseSettings.comboBoxMMB.SelectedIndex + 1;
                stealthRMB = mouseSettings.comboBoxRMB.SelectedIndex + 1;
                stealthShift = mouseSettings.comboBoxShift.SelectedIndex + 1;
                stealthMoveXy = mouseSettings.comboBoxMoveXy.SelectedIndex + 1;
                stealthCtrl = mouseSettings.comboBoxCtrl.SelectedIndex + 1;
                stealthEndEdit = mouseSettings.comboBoxEndEdit.SelectedIndex + 1;
                stealthUndo = mouseSettings.comboBoxUndo.SelectedIndex + 1;
                stealthTop = mouseSettings.comboBoxTopView.SelectedIndex + 1;
                stealthMoveZ = mouseSettings.comboBoxMoveZ.SelectedIndex + 1;
                stealthSpeedXY = mouseSettings.trackBarSpeedXY.Value;
                stealthSpeedZ = mouseSettings.trackBarSpeedZ.Value;
                stealthInversePan = mouseSettings.checkBoxInversePan.Checked ? 1 : 0;
                stealthInverseZ = mouseSettings.checkBoxInverseZ.Checked ? 1 : 0;

            }

            GC.KeepAlive(this);
        }

        private void textBoxGpuImageMem_Leave(object sender, System.EventArgs e)
        {
            // Goes straight to Settings1_Validated, which calls parseNumericFields itself before
            // reading the boxes. The Max Visible figure therefore picks up the new memory value.
            Settings1_Validated(this, EventArgs.Empty);
        }

        private void textBoxHue_MouseLeave(object sender, System.EventArgs e)
        {
            // Wired to MouseLeave rather than Leave, so the refresh runs when the pointer leaves
            // the box, not when focus does.
            Settings1_Validated(this, EventArgs.Empty);
        }
    }
}
