using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gui
{
    public class ControlsDialog : Form
    {
        public ControlBindings bindings;

        public ControlsDialog(ControlBindings current, string userFile, string presetFolder, bool invertShift)
        {
            throw new NotImplementedException("Dialogs");
        }

        public IEnumerable<ControlBindings> changedPresets()
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    public class About : Form
    {
        public About()
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    public class QuickHelp : Form
    {
        public QuickHelp()
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    public class ProjectInfo : Form
    {
        public ProjectInfo()
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    public class HiresSettings : Form
    {
        public TextBox textBoxWidth_pix;
        public TextBox textBoxHeight_pix;

        public HiresSettings()
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    public class StealthMouseSettings : Form
    {
        public ComboBox comboBoxLMB, comboBoxMMB, comboBoxRMB, comboBoxShift, comboBoxMoveXy,
            comboBoxCtrl, comboBoxEndEdit, comboBoxUndo, comboBoxTopView, comboBoxMoveZ;
        public TrackBar trackBarSpeedXY, trackBarSpeedZ;
        public CheckBox checkBoxInversePan, checkBoxInverseZ;

        public StealthMouseSettings()
        {
            throw new NotImplementedException("Dialogs");
        }

        public void init(int lmb, int mmb, int rmb, int shift, int moveXy, int ctrl, int endEdit, int undo,
            int top, int moveZ, int speedXY, int speedZ, int inversePan, int inverseZ)
        {
            throw new NotImplementedException("Dialogs");
        }
    }

    /// <summary>A modeless window of text labels, made hidden and shown when there is something to show.</summary>
    public class LabelForm : Form
    {
        private Label labelText;
        public int maxLength;

        public static LabelForm CreateNewModeless(int maxLength)
        {
            LabelForm form = new LabelForm();
            form.maxLength = maxLength;
            return form;
        }

        public LabelForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // labelText
            //
            this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText.Name = "labelText";
            this.labelText.TabIndex = 0;
            //
            // LabelForm
            //
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LabelForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
