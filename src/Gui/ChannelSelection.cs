/*
 * Collects what a project conversion prepares: the channels, the point class file, the trajectory
 * folder, and whether to make a shadow project with its block size in million points. The channel
 * check boxes are read and set through one ordered array, and names match the boxes' texts without
 * regard to case. The constructor stores the class mask but leaves the point class file box empty
 * until setClassificationMask fills it. OK and Cancel close the dialog with their dialog results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>
    /// The channels, point class file and trajectory that a project conversion prepares, and
    /// whether it makes a shadow project.
    /// </summary>
    public class ChannelSelection : Form
    {
        public TextBox textBoxPTC;
        public TextBox textBoxTrajectory;
        public CheckBox checkBoxRGB;
        public CheckBox checkBoxIntensity;
        public CheckBox checkBoxClassification;
        public CheckBox checkBoxGaussian;
        public CheckBox checkBoxDensity;
        public CheckBox checkBoxSurface;
        public CheckBox checkBoxElevation;
        public CheckBox checkBoxSurfel;
        public CheckBox checkBoxShadow;
        public NumericUpDown numericUpDownMpointsPerBlock;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label labelPTC;
        private Label labelTrajectory;
        private Button buttonOk;
        private Button buttonCancel;

        public ClassificationMask classificationMask;

        public ChannelSelection(ClassificationMask mask)
        {
            InitializeComponent();
            classificationMask = mask;
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxRGB = new System.Windows.Forms.CheckBox();
            this.checkBoxIntensity = new System.Windows.Forms.CheckBox();
            this.checkBoxClassification = new System.Windows.Forms.CheckBox();
            this.checkBoxGaussian = new System.Windows.Forms.CheckBox();
            this.checkBoxDensity = new System.Windows.Forms.CheckBox();
            this.checkBoxSurface = new System.Windows.Forms.CheckBox();
            this.checkBoxElevation = new System.Windows.Forms.CheckBox();
            this.checkBoxSurfel = new System.Windows.Forms.CheckBox();
            this.labelPTC = new System.Windows.Forms.Label();
            this.textBoxPTC = new System.Windows.Forms.TextBox();
            this.labelTrajectory = new System.Windows.Forms.Label();
            this.textBoxTrajectory = new System.Windows.Forms.TextBox();
            this.checkBoxShadow = new System.Windows.Forms.CheckBox();
            this.numericUpDownMpointsPerBlock = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMpointsPerBlock)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.Controls.Add(this.checkBoxRGB);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxIntensity);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxClassification);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxGaussian);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxDensity);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxSurface);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxElevation);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxSurfel);
            this.flowLayoutPanel1.Controls.Add(this.labelPTC);
            this.flowLayoutPanel1.Controls.Add(this.textBoxPTC);
            this.flowLayoutPanel1.Controls.Add(this.labelTrajectory);
            this.flowLayoutPanel1.Controls.Add(this.textBoxTrajectory);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxShadow);
            this.flowLayoutPanel1.Controls.Add(this.numericUpDownMpointsPerBlock);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(400, 420);
            this.flowLayoutPanel1.TabIndex = 0;
            //
            // checkBoxRGB
            //
            this.checkBoxRGB.Checked = true;
            this.checkBoxRGB.Name = "checkBoxRGB";
            this.checkBoxRGB.Text = "rgb";
            //
            // checkBoxIntensity
            //
            this.checkBoxIntensity.Checked = true;
            this.checkBoxIntensity.Name = "checkBoxIntensity";
            this.checkBoxIntensity.Text = "intensity";
            //
            // checkBoxClassification
            //
            this.checkBoxClassification.Name = "checkBoxClassification";
            this.checkBoxClassification.Text = "classification";
            //
            // checkBoxGaussian
            //
            this.checkBoxGaussian.Name = "checkBoxGaussian";
            this.checkBoxGaussian.Text = "gaussian";
            //
            // checkBoxDensity
            //
            this.checkBoxDensity.Name = "checkBoxDensity";
            this.checkBoxDensity.Text = "density";
            //
            // checkBoxSurface
            //
            this.checkBoxSurface.Name = "checkBoxSurface";
            this.checkBoxSurface.Text = "surface";
            //
            // checkBoxElevation
            //
            this.checkBoxElevation.Name = "checkBoxElevation";
            this.checkBoxElevation.Text = "elevation";
            //
            // checkBoxSurfel
            //
            this.checkBoxSurfel.Name = "checkBoxSurfel";
            this.checkBoxSurfel.Text = "surfel";
            //
            // labelPTC
            //
            this.labelPTC.AutoSize = true;
            this.labelPTC.Name = "labelPTC";
            this.labelPTC.Text = "Point class file";
            //
            // textBoxPTC
            //
            this.textBoxPTC.Name = "textBoxPTC";
            this.textBoxPTC.Size = new System.Drawing.Size(380, 26);
            //
            // labelTrajectory
            //
            this.labelTrajectory.AutoSize = true;
            this.labelTrajectory.Name = "labelTrajectory";
            this.labelTrajectory.Text = "Trajectory folder";
            //
            // textBoxTrajectory
            //
            this.textBoxTrajectory.Name = "textBoxTrajectory";
            this.textBoxTrajectory.Size = new System.Drawing.Size(380, 26);
            //
            // checkBoxShadow
            //
            this.checkBoxShadow.AutoSize = true;
            this.checkBoxShadow.Name = "checkBoxShadow";
            this.checkBoxShadow.Text = "Shadow project (million points per block)";
            //
            // numericUpDownMpointsPerBlock
            //
            this.numericUpDownMpointsPerBlock.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownMpointsPerBlock.Name = "numericUpDownMpointsPerBlock";
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(290, 430);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 30);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(10, 430);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            //
            // ChannelSelection
            //
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(400, 470);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ChannelSelection";
            this.Text = "Channel Selection";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMpointsPerBlock)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The eight channel boxes in display order; getChannelNames returns the checked texts in
        /// this same order.
        /// </summary>
        CheckBox[] channelBoxes()
        {
            return new CheckBox[] { checkBoxRGB, checkBoxIntensity, checkBoxClassification, checkBoxGaussian,
                                    checkBoxDensity, checkBoxSurface, checkBoxElevation, checkBoxSurfel };
        }

        /// <summary>
        /// Checks exactly the named channels (the names are the boxes' texts, in any case).
        /// Returns the first unknown name, and then changes nothing.
        /// </summary>
        public string setChannels(string[] names)
        {
            var boxes = channelBoxes();
            // Every name is checked before any box changes, so one unknown name leaves the
            // selection as it was: {"RGB", "depth"} returns "depth" and changes nothing.
            foreach (string name in names)
                if (Array.Find(boxes, b => string.Compare(b.Text, name, true) == 0) == null)
                    return name;
            // Boxes not named are unchecked, so an empty array clears every channel; a repeated
            // name changes nothing.
            foreach (CheckBox b in boxes)
                b.Checked = Array.Exists(names, n => string.Compare(b.Text, n, true) == 0);
            return null;
        }

        public string[] getChannelNames()
        {
            var names = new List<string>();
            foreach (CheckBox b in channelBoxes())
                if (b.Checked) names.Add(b.Text);
            return names.ToArray();
        }

        public void setShadowProject(bool shadow, int mpointsPerBlock)
        {
            checkBoxShadow.Checked = shadow;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside 0 to 1000, the
            // range set in InitializeComponent.
            numericUpDownMpointsPerBlock.Value = mpointsPerBlock;
        }

        /// <summary>The class mask whose point class file the selection shows.</summary>
        public void setClassificationMask(ClassificationMask mask)
        {
            classificationMask = mask;
            // A mask without a point class file empties the box.
            textBoxPTC.Text = mask.ptcFile ?? "";
        }
    }
}
