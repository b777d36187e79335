/*
 * Shows the point classes as a checked list and keeps three tables per list position: a class
 * code, a color index and an RGB value. It also owns a native block through cMask256. The
 * constructor sets the defaults: each code equals its position, every item is checked, and
 * updateMask is called. The Invert and All buttons only change check marks; updateMask runs on
 * Apply, on reset and in setEnabledClasses. getPtcFileName finds the point class file named in a
 * project file, and the other public methods translate between list positions and class codes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static Module1;

namespace Gui
{
    //**************************************************************
    public partial class ClassificationMask : System.Windows.Forms.Form
    {
        /// <summary>
        /// Color index for each list position. Of the 256 entries, only positions 1 to 12 get
        /// nonzero defaults and all others stay zero.
        /// </summary>
        uint[] classificationColorIndexes;

        /// <summary>
        /// Native block from Module1.NewMemory(36), created in makeDefaultClassificationList and
        /// handed to Module1.delete with the same size in Dispose(true).
        /// </summary>
        public unsafe ClassificationMask256* cMask256;
        /// <summary>
        /// Class code of each list position: entry i belongs to checkedListBoxClasses item i. The
        /// defaults are the identity, so item 6 has code 6, and the lookups in this form search it
        /// by position.
        /// </summary>
        public uint[] classificationLevels;

        /// <summary>
        /// RGB value per list position; the defaults give every listed position the same value.
        /// </summary>
        public uint[] classificationColorRgbTable;

        /// <summary>
        /// Set false by the defaults and not changed anywhere in this form.
        /// </summary>
        public bool hasRgb;

        private Button buttonLoadPTC;
        /// <summary>
        /// Null from the constructor and read here only for the error text of setEnabledClasses;
        /// getPtcFileName returns its path instead of storing it here.
        /// </summary>
        public string ptcFile;
        /// <summary>
        /// Set by getPtcFileName once the project file has been read through without an exception.
        /// </summary>
        public string prjFile;

        private Button buttonOk;
        private Button buttonInvert;
        public CheckedListBox checkedListBoxClasses;
        private Button buttonAll;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private System.ComponentModel.Container components;

        //------------------------------------------------------------
        public ClassificationMask()
        {
            // If building the form fails, the base form is disposed before the exception is
            // rethrown.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                ptcFile = null;
                prjFile = null;
                // Must follow InitializeComponent, because it walks the list items that the
                // designer code adds.
                makeDefaultClassificationList();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        //------------------------------------------------------------
        [HandleProcessCorruptedStateExceptions]
        protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only an explicit disposal passes cMask256 to Module1.delete; finalization passes
            // false and leaves the block alone.
            if (disposing)
            {
               // The finally block keeps the base disposal running even if a component or the
               // native release throws.
               try
               {
                   if (components != null)
                       components.Dispose();
                   Module1.delete(cMask256, 36);
               }
               finally
               {
                  base.Dispose(true);
               }
            }
            else
            base.Dispose(false);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //------------------------------------------------------------
        void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonInvert = new System.Windows.Forms.Button();
            this.checkedListBoxClasses = new System.Windows.Forms.CheckedListBox();
            this.buttonAll = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLoadPTC = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(4, 2);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(112, 35);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "Apply";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonInvert
            //
            this.buttonInvert.Location = new System.Drawing.Point(3, 3);
            this.buttonInvert.Name = "buttonInvert";
            this.buttonInvert.Size = new System.Drawing.Size(118, 35);
            this.buttonInvert.TabIndex = 15;
            this.buttonInvert.Text = "Invert";
            this.buttonInvert.UseVisualStyleBackColor = true;
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            //
            // checkedListBoxClasses
            //
            this.checkedListBoxClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxClasses.FormattingEnabled = true;
            this.checkedListBoxClasses.Items.AddRange(new object[] {
            "Unclassified",
            "Default",
            "Ground",
            "Low vegetation",
            "Medium vegetation",
            "High vegetation",
            "Building",
            "Low point",
            "Model keypoints",
            "Vector building",
            "Bridge",
            "Class 11",
            "Class 12",
            "Class 13",
            "Class 14",
            "Class 15",
            "Class 16",
            "Class 17",
            "Class 18",
            "Class 19",
            "Class 20",
            "Class 21",
            "Class 22",
            "Class 23",
            "Class 24",
            "Class 25",
            "Class 26",
            "Class 27",
            "Class 28",
            "Class 29",
            "Class 30",
            "Class 31"});
            this.checkedListBoxClasses.Location = new System.Drawing.Point(0, 0);
            this.checkedListBoxClasses.Name = "checkedListBoxClasses";
            this.checkedListBoxClasses.Size = new System.Drawing.Size(530, 730);
            this.checkedListBoxClasses.TabIndex = 16;
            //
            // buttonAll
            //
            this.buttonAll.Location = new System.Drawing.Point(127, 3);
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.Size = new System.Drawing.Size(118, 35);
            this.buttonAll.TabIndex = 17;
            this.buttonAll.Text = "All";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.buttonInvert);
            this.flowLayoutPanel1.Controls.Add(this.buttonAll);
            this.flowLayoutPanel1.Controls.Add(this.buttonLoadPTC);
            this.flowLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(530, 41);
            this.flowLayoutPanel1.TabIndex = 18;
            //
            // buttonLoadPTC
            //
            this.buttonLoadPTC.Location = new System.Drawing.Point(251, 3);
            this.buttonLoadPTC.Name = "buttonLoadPTC";
            this.buttonLoadPTC.Size = new System.Drawing.Size(118, 35);
            this.buttonLoadPTC.TabIndex = 18;
            this.buttonLoadPTC.Text = "Attach PTC";
            this.buttonLoadPTC.UseVisualStyleBackColor = true;
            this.buttonLoadPTC.Click += new System.EventHandler(this.buttonLoadPTC_Click);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.checkedListBoxClasses);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 771);
            this.panel1.TabIndex = 19;
            //
            // panel2
            //
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 730);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(530, 41);
            this.panel2.TabIndex = 18;
            //
            // panel3
            //
            this.panel3.Controls.Add(this.buttonOk);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(410, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(120, 41);
            this.panel3.TabIndex = 19;
            //
            // ClassificationMask
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 771);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ClassificationMask";
            this.Text = "Classification Visibility";
            this.Load += new System.EventHandler(this.ClassificationMask_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //------------------------------------------------------------
        unsafe void makeDefaultClassificationList() {
            // Builds the default state: gets the native block, fills the per-position tables,
            // checks every item, then calls updateMask.
            hasRgb = false;

            cMask256 = (ClassificationMask256*)Module1.NewMemory(36);
            cMask256->classes = 1;

            classificationLevels = new uint[256];
            classificationColorIndexes = new uint[256];
            classificationColorRgbTable = new uint[256];

            //
            // default uint16 -> rgb mapping
            //
            for (int i = 0; i < 256 && i < this.checkedListBoxClasses.Items.Count; i++)
            {
                // The list holds 32 designer items, so only positions 0 to 31 are filled here;
                // entries 32 to 255 of all three tables stay zero.
                classificationLevels[i] = (uint)i;
                classificationColorIndexes[i] = 0;
                classificationColorRgbTable[i] = 0xffffff;

                this.checkedListBoxClasses.SetItemChecked(i, true);
            }

            // These run after the loop, so they replace its zeros. Positions 0, 1, 10, 11 and
            // every position above 12 keep color index zero.
            classificationColorIndexes[1] = 0;
            classificationColorIndexes[2] = 6;
            classificationColorIndexes[3] = 114;
            classificationColorIndexes[4] = 50;
            classificationColorIndexes[5] = 2;
            classificationColorIndexes[6] = 3;
            classificationColorIndexes[7] = 5;
            classificationColorIndexes[8] = 43;
            classificationColorIndexes[9] = 41;
            classificationColorIndexes[10] = 0;
            classificationColorIndexes[11] = 0;
            classificationColorIndexes[12] = 8;

            updateMask();
        }

        //------------------------------------------------------------
        public void updateGui()
        {
            // Sets each check from enabledByClassification for the item's class code, the reverse
            // direction of setEnabledClasses. Codes of 256 or more cannot fit the byte argument
            // and leave their check unchanged.
            for (int i = 0; i < 256 && i < this.checkedListBoxClasses.Items.Count; i++)
            {
                var code = classificationLevels[i];
                if (code < 256)
                    this.checkedListBoxClasses.SetItemChecked(i, enabledByClassification((byte)code));
            }
            System.GC.KeepAlive(this);
        }

        //**********************************************************************
        public string setEnabledClasses(int[] codes)
        {
            int i, j;
            // Validates first: if any requested code is not the code of some list item, nothing
            // changes and an error text is returned. For example, codes {2, 40} with the default
            // list name class 40 and list the known codes 0 to 31.
            int[] classCodes = getClassCodes();

            for(j = 0; j < codes.Length; j++)
            {
                if (Array.IndexOf(classCodes, codes[j]) < 0)
                {
                    var names = new StringBuilder();

                    for(i = 0; i < classCodes.Length; i++)
                    {
                        int c = classCodes[i];
                        names.Append(names.Length != 0 ? ", " : "").Append(c);
                    }

                    // Names the first unknown code and the attached point class file, or none when
                    // no file has been set.
                    var rtnval = String.Format("Class {0} is not in the class list (point class file: {1}); known classes: {2}", codes[j],
                        this.ptcFile != null ? this.ptcFile : "none", names);
                    System.GC.KeepAlive(this);
                    return rtnval;
                }
            }

            // Every item is set, not only the requested ones. Codes {2, 6} leave exactly items 2
            // and 6 checked, and an empty array unchecks them all.
            for(i = 0; i < this.checkedListBoxClasses.Items.Count; i++)
            {
                bool b = Array.IndexOf(codes, (int)classificationLevels[i]) >= 0;
                this.checkedListBoxClasses.SetItemChecked(i, b);
            }

            // The mask is recomputed before null is returned to signal success.
            updateMask();
            return null;
        }

        //----------------------------------------------------------------
        public int[] getClassCodes()
        {
            int i;
            // One code per list item, in list order; with the default list this is 0 to 31.
            var rtnVal = new int[this.checkedListBoxClasses.Items.Count];
            for (i = 0; i < rtnVal.Length; i++)
                rtnVal[i] = (int)this.classificationLevels[i];

            return rtnVal;
        }

        //------------------------------------------------------------
        public string getPtcFileName(string prjFileName)
        {
            int index;
            // This local hides the field of the same name, so the field is not changed here.
            string ptcFile = null;

            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(prjFileName, System.Text.Encoding.Default);
                string line = null;

                // Scans the whole file, and each line containing PointClasses= replaces the
                // result, so the last such line wins.
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("PointClasses="))
                    {
                        // 13 is the length of PointClasses=, so the name is the rest of the line
                        // after its last occurrence; for example, PointClasses=b.ptc gives b.ptc.
                        index = line.LastIndexOf("PointClasses=") + 13;
                        string fileName = new string(line.ToCharArray(index, line.Length - index));
                        Console.WriteLine(fileName);
                        // The directory ends at the last forward slash, or at the last backslash
                        // when there is none, and the name is appended to it. C:\data\a.prj with
                        // b.ptc finds the backslash at index 7 and gives C:\data\b.ptc.
                        index = prjFileName.LastIndexOf("/");
                        if (index < 0) index = prjFileName.LastIndexOf("\\");
                        // No separator, or one at index 0, 1 or the last character, gives no
                        // directory; the scan stops and returns the earlier result, or null.
                        if (index > 1 && index < prjFileName.Length - 1)
                        {
                            ptcFile = new string(prjFileName.ToCharArray(0, index + 1)) + fileName;
                            Console.WriteLine(ptcFile);
                        }
                        else
                            break;
                    }
                }
                file.Close();
                // Reached only when reading succeeded; an exception skips this line and returns
                // whatever was found before it, or null.
                prjFile = prjFileName;
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot open project file\n");
                Console.WriteLine(e.Message);
            }

            System.GC.KeepAlive(this);
            return ptcFile;
        }

        //-----------------------------------------------------------
        void ClassificationMask_Load(object sender, System.EventArgs e)
        {
            // Checks are refreshed from enabledByClassification each time the form loads.
            updateGui();
        }

        //-----------------------------------------------------------
        void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Apply recomputes the mask from the current checks and calls printClassification
            // before closing; the button's DialogResult is OK.
            updateMask();
            printClassification();
            Close();
        }

        //-----------------------------------------------------------
        void buttonInvert_Click(object sender, System.EventArgs e)
        {
            // Only the check marks flip; updateMask is not called until Apply or reset.
            for (int i = 0; i < 256 && i < this.checkedListBoxClasses.Items.Count; i++)
            {
                bool checkState = !checkedListBoxClasses.GetItemChecked(i);
                checkedListBoxClasses.SetItemChecked(i, checkState);
            }
            System.GC.KeepAlive(this);
        }

        //-------------------------------------------------------------
        void buttonAll_Click(object sender, System.EventArgs e)
        {
            // Only the check marks change; reset reuses this handler and then calls updateMask.
            for (int i = 0; i < 256 && i < this.checkedListBoxClasses.Items.Count; i++)
            {
                this.checkedListBoxClasses.SetItemChecked(i, true);
            }
            System.GC.KeepAlive(this);
        }

        //-------------------------------------------------------------
        public uint[] getClassificationLevels()
        {
            // Returns the array itself, so changes made by the caller alter this form's codes.
            return classificationLevels;
        }
        //-------------------------------------------------------------
        public void reset()
        {
            buttonAll_Click(this, new EventArgs());
            updateMask();
        }

        //-------------------------------------------------------------
        public string getClassificationName(int classificationCode)
        {
            // Linear search of list positions for the code. The first matching item's text is
            // returned, or an empty string when no item has that code, such as 40 with the default
            // list.
            for (int i = 0; i < this.checkedListBoxClasses.Items.Count; i++)
            {
                if (classificationCode == (int)classificationLevels[i])
                {
                    var str = this.checkedListBoxClasses.Items[i].ToString();
                    System.GC.KeepAlive(this);
                    return str;
                }
            }
            System.GC.KeepAlive(this);
            return "";
        }
    }
}
