/*
 * Small modal dialog for picking one class code: a combo box with OK, which is the accept button,
 * and Cancel, each closing with its DialogResult. The caller supplies the code table with
 * setClassificationLevels and turns the chosen combo position back into a code with
 * getClassificationLevel.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using static Module1;

namespace Gui
{
    //**************************************************************
    public class ClassificationSelect : System.Windows.Forms.Form
    {
        private Button buttonOk;
        private Button button1;
        public ComboBox comboBoxClassificationCode;
        /// <summary>
        /// Kept by reference from setClassificationLevels; entry i gives the code for combo item i.
        /// </summary>
        private uint[] classificationLevels;
        private System.ComponentModel.Container components;

        //-----------------------------------------------
        public ClassificationSelect()
        {
            // A failed build disposes the base form before the exception is rethrown.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        //--------------------------------------------------------
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                       components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        //--------------------------------------------------------
        void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBoxClassificationCode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(279, 89);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(151, 35);
            this.buttonOk.TabIndex = 18;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            //
            // button1
            //
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(12, 89);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(151, 35);
            this.button1.TabIndex = 19;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            //
            // comboBoxClassificationCode
            //
            this.comboBoxClassificationCode.FormattingEnabled = true;
            this.comboBoxClassificationCode.Location = new System.Drawing.Point(12, 53);
            this.comboBoxClassificationCode.Name = "comboBoxClassificationCode";
            this.comboBoxClassificationCode.Size = new System.Drawing.Size(418, 28);
            this.comboBoxClassificationCode.TabIndex = 20;
            //
            // ClassificationSelect
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 138);
            this.Controls.Add(this.comboBoxClassificationCode);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonOk);
            this.Name = "ClassificationSelect";
            this.Text = "ClassificationSelect";
            this.ResumeLayout(false);
        }

        //-----------------------------------------------------------
        public void setClassificationLevels(uint[] levels)
        {
            this.classificationLevels = levels;
        }

        //------------------------------------------------------------
        public uint getClassificationLevel(int selectedIndex)
        {
            // Requires setClassificationLevels first, otherwise the array is null. An index
            // outside the array, such as -1 when nothing is selected, throws.
            return classificationLevels[selectedIndex];
        }

        //------------------------------------------------------------
    }
}
