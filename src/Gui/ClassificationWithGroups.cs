/*
 * A modal form with two parallel checked lists, one for visible and one for snappable classes,
 * where row i stands for the class code at index i of the array given to setClassificationLevels.
 * setMasks copies bits from two 256-class masks into the check boxes, and getMasks rebuilds the
 * masks from them, so setClassificationLevels must be called before either. Apply unchecks every
 * snappable row whose visible row is unchecked before the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>
    /// Which classes are visible and which can be snapped to while groups are edited. The two
    /// lists hold the classes of the class mask in its order.
    /// </summary>
    public class ClassificationWithGroups : Form
    {
        /// <summary>
        /// Row i of both lists must stand for the same class, since every loop below reads both
        /// lists with one index.
        /// </summary>
        public CheckedListBox checkedListBoxClassesVisible;
        public CheckedListBox checkedListBoxClassesSnappable;
        private Label labelVisible;
        private Label labelSnappable;
        private Button buttonOk;
        private Button buttonCancel;

        public ClassificationMask classificationMask;
        public ClassificationSelect classificationSelect;
        /// <summary>
        /// The class code for each list row, by index; it needs at least as many entries as the
        /// lists have rows.
        /// </summary>
        private uint[] classificationLevels;

        public ClassificationWithGroups(ClassificationMask mask, ClassificationSelect select)
        {
            InitializeComponent();
            classificationMask = mask;
            classificationSelect = select;
        }

        private void InitializeComponent()
        {
            this.labelVisible = new System.Windows.Forms.Label();
            this.labelSnappable = new System.Windows.Forms.Label();
            this.checkedListBoxClassesVisible = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxClassesSnappable = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelVisible
            //
            this.labelVisible.AutoSize = true;
            this.labelVisible.Location = new System.Drawing.Point(12, 9);
            this.labelVisible.Name = "labelVisible";
            this.labelVisible.Text = "Visible";
            //
            // labelSnappable
            //
            this.labelSnappable.AutoSize = true;
            this.labelSnappable.Location = new System.Drawing.Point(272, 9);
            this.labelSnappable.Name = "labelSnappable";
            this.labelSnappable.Text = "Snappable";
            //
            // checkedListBoxClassesVisible
            //
            this.checkedListBoxClassesVisible.CheckOnClick = true;
            this.checkedListBoxClassesVisible.Location = new System.Drawing.Point(12, 32);
            this.checkedListBoxClassesVisible.Name = "checkedListBoxClassesVisible";
            this.checkedListBoxClassesVisible.Size = new System.Drawing.Size(250, 500);
            this.checkedListBoxClassesVisible.TabIndex = 0;
            //
            // checkedListBoxClassesSnappable
            //
            this.checkedListBoxClassesSnappable.CheckOnClick = true;
            this.checkedListBoxClassesSnappable.Location = new System.Drawing.Point(272, 32);
            this.checkedListBoxClassesSnappable.Name = "checkedListBoxClassesSnappable";
            this.checkedListBoxClassesSnappable.Size = new System.Drawing.Size(250, 500);
            this.checkedListBoxClassesSnappable.TabIndex = 1;
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(422, 545);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 30);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Apply";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(12, 545);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            //
            // ClassificationWithGroups
            //
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(534, 585);
            this.Controls.Add(this.labelVisible);
            this.Controls.Add(this.labelSnappable);
            this.Controls.Add(this.checkedListBoxClassesVisible);
            this.Controls.Add(this.checkedListBoxClassesSnappable);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ClassificationWithGroups";
            this.Text = "Classes with Groups";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void setClassificationLevels(uint[] levels)
        {
            classificationLevels = levels;
        }

        /// <summary>Checks each listed class whose bit is set in the visible and snappable masks.</summary>
        public unsafe void setMasks(ClassificationMask256* visible, ClassificationMask256* snappable)
        {
            for (int i = 0; i < checkedListBoxClassesVisible.Items.Count; i++)
            {
                uint code = classificationLevels[i];
                // Codes of 256 and above lie outside a 256-class mask, so their rows keep whatever
                // check state they had.
                if (code >= 256) continue;
                checkedListBoxClassesVisible.SetItemChecked(i, visible->has(code));
                checkedListBoxClassesSnappable.SetItemChecked(i, snappable->has(code));
            }
        }

        /// <summary>Writes the checked visible and snappable classes into the two masks.</summary>
        public unsafe void getMasks(ClassificationMask256* visible, ClassificationMask256* snappable)
        {
            *visible = new ClassificationMask256 { classes = 1 };
            *snappable = new ClassificationMask256 { classes = 1 };
            // Both masks were just replaced, so what they held before the call does not carry
            // over.
            for (int i = 0; i < checkedListBoxClassesVisible.Items.Count; i++)
            {
                uint code = classificationLevels[i];
                if (code >= 256) continue;
                if (checkedListBoxClassesVisible.GetItemChecked(i))
                    visible->set(code);
                if (checkedListBoxClassesSnappable.GetItemChecked(i))
                    snappable->set(code);
            }
        }

        /// <summary>A class that is not visible cannot be snapped to.</summary>
        public void validateSnappable()
        {
            for (int i = 0; i < checkedListBoxClassesSnappable.Items.Count; i++)
                if (!checkedListBoxClassesVisible.GetItemChecked(i))
                    checkedListBoxClassesSnappable.SetItemChecked(i, false);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the form after this handler returns, so a caller
            // that reads getMasks afterwards gets the corrected snappable checks.
            validateSnappable();
        }
    }
}
