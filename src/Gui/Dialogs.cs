/*
 * Modal dialogs and small windows for the main program. ControlsDialog keeps every preset it has
 * opened in a dictionary and edits the one shown through the bindings field. Each binding change
 * is rebuilt as text, passed back through setText, and redrawn by fill. About and ProjectInfo fill
 * their text once, in the constructor, from engine calls. QuickHelp lists the bound controls by
 * category. HiresSettings and StealthMouseSettings expose their controls for the caller to fill
 * and read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>
    /// The Configure Controls dialog: every control by category with its bindings in the chosen
    /// preset. It edits copies, so Cancel keeps the bindings that were in use.
    /// </summary>
    public class ControlsDialog : Form
    {
        /// <summary>
        /// The preset being shown; it is always also a value in presets, so edits made through it
        /// are kept there too.
        /// </summary>
        public ControlBindings bindings;
        private string userFile;
        private string presetFolder;
        private bool invertShift;
        // The presets shown in the dialog, by name, with their edits.
        private Dictionary<string, ControlBindings> presets = new Dictionary<string, ControlBindings>();

        private Label labelPreset;
        private ComboBox comboBoxPreset;
        private ListView listViewControls;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderMode;
        private ColumnHeader columnHeaderBinding1;
        private ColumnHeader columnHeaderBinding2;
        private Button buttonBinding1;
        private Button buttonBinding2;
        private Button buttonRestore;
        private Label labelConflicts;
        private Button buttonOK;
        private Button buttonCancel;

        public ControlsDialog(ControlBindings current, string userFile, string presetFolder, bool invertShift)
        {
            InitializeComponent();
            this.userFile = userFile;
            this.presetFolder = presetFolder;
            this.invertShift = invertShift;
            // The clone is what gets edited, so the bindings handed in stay as they were until the
            // caller takes the result.
            bindings = current.clone();
            presets[bindings.presetName] = bindings;
            comboBoxPreset.Items.AddRange(ControlBindings.presetNames(presetFolder).ToArray());
            // The clone is stored in presets before this line because setting the selection raises
            // SelectedIndexChanged, which then finds the name and keeps the clone instead of
            // loading the preset from the user file.
            comboBoxPreset.SelectedItem = bindings.presetName;
            fill();
        }

        /// <summary>
        /// The presets shown in the dialog; one that was left as it was gives the user file the
        /// same lines again.
        /// </summary>
        public IEnumerable<ControlBindings> changedPresets()
        {
            // Returns every preset opened in the dialog, edited or not, each under its own name.
            return presets.Values;
        }

        private void InitializeComponent()
        {
            this.labelPreset = new System.Windows.Forms.Label();
            this.comboBoxPreset = new System.Windows.Forms.ComboBox();
            this.listViewControls = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBinding1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBinding2 = new System.Windows.Forms.ColumnHeader();
            this.buttonBinding1 = new System.Windows.Forms.Button();
            this.buttonBinding2 = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.labelConflicts = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelPreset
            //
            this.labelPreset.AutoSize = true;
            this.labelPreset.Location = new System.Drawing.Point(12, 15);
            this.labelPreset.Name = "labelPreset";
            this.labelPreset.TabIndex = 0;
            this.labelPreset.Text = "Preset:";
            //
            // comboBoxPreset
            //
            this.comboBoxPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreset.Location = new System.Drawing.Point(70, 12);
            this.comboBoxPreset.Name = "comboBoxPreset";
            this.comboBoxPreset.Size = new System.Drawing.Size(250, 21);
            this.comboBoxPreset.TabIndex = 1;
            this.comboBoxPreset.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreset_SelectedIndexChanged);
            //
            // listViewControls
            //
            this.listViewControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewControls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderMode,
            this.columnHeaderBinding1,
            this.columnHeaderBinding2});
            this.listViewControls.FullRowSelect = true;
            this.listViewControls.HideSelection = false;
            this.listViewControls.Location = new System.Drawing.Point(12, 45);
            this.listViewControls.MultiSelect = false;
            this.listViewControls.Name = "listViewControls";
            this.listViewControls.Size = new System.Drawing.Size(696, 380);
            this.listViewControls.TabIndex = 2;
            this.listViewControls.View = System.Windows.Forms.View.Details;
            this.listViewControls.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewControls_MouseDoubleClick);
            //
            // columnHeaderName
            //
            this.columnHeaderName.Text = "Control";
            this.columnHeaderName.Width = 280;
            //
            // columnHeaderMode
            //
            this.columnHeaderMode.Text = "Mode";
            this.columnHeaderMode.Width = 70;
            //
            // columnHeaderBinding1
            //
            this.columnHeaderBinding1.Text = "Binding";
            this.columnHeaderBinding1.Width = 160;
            //
            // columnHeaderBinding2
            //
            this.columnHeaderBinding2.Text = "Second binding";
            this.columnHeaderBinding2.Width = 160;
            //
            // buttonBinding1
            //
            this.buttonBinding1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBinding1.Location = new System.Drawing.Point(12, 435);
            this.buttonBinding1.Name = "buttonBinding1";
            this.buttonBinding1.Size = new System.Drawing.Size(120, 23);
            this.buttonBinding1.TabIndex = 3;
            this.buttonBinding1.Text = "Binding...";
            this.buttonBinding1.Click += new System.EventHandler(this.buttonBinding1_Click);
            //
            // buttonBinding2
            //
            this.buttonBinding2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBinding2.Location = new System.Drawing.Point(138, 435);
            this.buttonBinding2.Name = "buttonBinding2";
            this.buttonBinding2.Size = new System.Drawing.Size(120, 23);
            this.buttonBinding2.TabIndex = 4;
            this.buttonBinding2.Text = "Second binding...";
            this.buttonBinding2.Click += new System.EventHandler(this.buttonBinding2_Click);
            //
            // buttonRestore
            //
            this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRestore.Location = new System.Drawing.Point(264, 435);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(120, 23);
            this.buttonRestore.TabIndex = 5;
            this.buttonRestore.Text = "Restore Original";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            //
            // labelConflicts
            //
            this.labelConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConflicts.ForeColor = System.Drawing.Color.DarkRed;
            this.labelConflicts.Location = new System.Drawing.Point(12, 466);
            this.labelConflicts.Name = "labelConflicts";
            this.labelConflicts.Size = new System.Drawing.Size(696, 18);
            this.labelConflicts.TabIndex = 6;
            //
            // buttonOK
            //
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(552, 490);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(633, 490);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            //
            // ControlsDialog
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(720, 525);
            this.Controls.Add(this.labelPreset);
            this.Controls.Add(this.comboBoxPreset);
            this.Controls.Add(this.listViewControls);
            this.Controls.Add(this.buttonBinding1);
            this.Controls.Add(this.buttonBinding2);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.labelConflicts);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.Name = "ControlsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Controls";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Lists every control by category with its bindings; the chosen row stays chosen.
        private void fill()
        {
            // The index can be restored after the rebuild because the rows come back from the same
            // entries in the same order.
            int selected = listViewControls.SelectedIndices.Count > 0 ? listViewControls.SelectedIndices[0] : -1;
            listViewControls.BeginUpdate();
            listViewControls.Items.Clear();
            listViewControls.Groups.Clear();
            // GroupBy keeps categories in the order they first appear, and entries in their order
            // within each category.
            foreach (var category in ControlBindings.entries.GroupBy(e => e.category))
            {
                ListViewGroup group = listViewControls.Groups.Add(category.Key, category.Key);
                foreach (ControlEntry entry in category)
                {
                    // Only the first two bindings have columns; any further ones are not shown.
                    List<ControlBinding> l = bindings.get(entry.id());
                    ListViewItem item = new ListViewItem(new string[] { entry.name, entry.mode.ToString(),
                        l.Count > 0 ? l[0].displayText() : "", l.Count > 1 ? l[1].displayText() : "" }, group);
                    // editBinding reads the control back from the row's Tag.
                    item.Tag = entry;
                    listViewControls.Items.Add(item);
                }
            }
            if (selected >= 0)
            {
                listViewControls.Items[selected].Selected = true;
                listViewControls.Items[selected].EnsureVisible();
            }
            listViewControls.EndUpdate();
        }

        private void comboBoxPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A preset shown before comes back with its edits.
            string name = (string)comboBoxPreset.SelectedItem;
            // On a miss, TryGetValue sets bindings to null, which the next line replaces, so the
            // field is set on both paths.
            if (!presets.TryGetValue(name, out bindings))
            {
                // Each preset is loaded at most once per dialog; switching back to it later shows
                // its edits.
                bindings = ControlBindings.loadUserPreset(userFile, name, presetFolder, invertShift);
                presets[name] = bindings;
            }
            // A conflict message belongs to the preset that was shown before, so it is cleared.
            labelConflicts.Text = "";
            fill();
        }

        /// <summary>
        /// Edits the first or the second binding of the chosen control (Unbind removes it), and
        /// shows the controls that the new binding collides with.
        /// </summary>
        private void editBinding(int slot)
        {
            if (listViewControls.SelectedItems.Count == 0)
                return;
            ControlEntry entry = (ControlEntry)listViewControls.SelectedItems[0].Tag;
            // A copy, so the list is rebuilt locally and only stored through setText.
            List<ControlBinding> l = new List<ControlBinding>(bindings.get(entry.id()));
            ControlBinding result;
            using (ControlBindingEditor editor = new ControlBindingEditor(entry, slot < l.Count ? l[slot] : null))
            {
                if (editor.ShowDialog(this) != DialogResult.OK)
                    return;
                result = editor.result;
            }
            // Example: with [A, B] and slot 1, a new C gives [A] then [A, C]; with [A] and slot 1
            // nothing is removed and C lands at index 1; unbinding slot 0 of [A, B] leaves [B], so
            // the second binding moves up to first.
            if (slot < l.Count)
                l.RemoveAt(slot);
            if (result != null)
                l.Insert(Math.Min(slot, l.Count), result);
            string error = null;
            // The list is written back as text joined by "; ", and setText parses it; if that
            // fails, its error text is shown and the conflict check is skipped.
            if (!bindings.setText(entry.id(), string.Join("; ", l.ConvertAll(b => b.ToString()).ToArray()), ref error))
                labelConflicts.Text = error;
            else
            {
                List<string> conflicts = bindings.conflicts(entry.id(), result);
                labelConflicts.Text = conflicts.Count == 0 ? "" :
                    result.displayText() + " is also bound to " + string.Join(", ", conflicts.ToArray());
            }
            // The rows are redrawn in both cases, so they always show what bindings holds.
            fill();
        }

        private void buttonBinding1_Click(object sender, EventArgs e)
        {
            editBinding(0);
        }

        private void buttonBinding2_Click(object sender, EventArgs e)
        {
            editBinding(1);
        }

        // A double click edits the binding of the column clicked, the first one elsewhere.
        private void listViewControls_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit = listViewControls.HitTest(e.Location);
            // Subitem 3 is the Second binding column; a double click on any other column or off a
            // row edits slot 0, and editBinding returns if no row is selected.
            editBinding(hit.Item != null && hit.Item.SubItems.IndexOf(hit.SubItem) == 3 ? 1 : 0);
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // The preset as it comes, under its own name also where its file is gone.
            string name = bindings.presetName;
            // Loading the preset as it comes drops every edit made to it in this dialog.
            bindings = ControlBindings.fromPreset(name, presetFolder, invertShift);
            bindings.presetName = name;
            // Replacing the entry makes changedPresets return the restored bindings.
            presets[name] = bindings;
            labelConflicts.Text = "";
            fill();
        }
    }

    /// <summary>The program and the licence that the engine gives; while it gives none, it says so.</summary>
    public class About : Form
    {
        private Label labelProduct;
        private Label labelLicence;
        private Button buttonOK;

        public unsafe About()
        {
            InitializeComponent();
            // Six 256-character stack buffers for the engine to fill; new string reads each one up
            // to its first null character.
            char* a = stackalloc char[256], b = stackalloc char[256], c = stackalloc char[256],
                d = stackalloc char[256], e = stackalloc char[256], f = stackalloc char[256];
            // A return of 0 means the engine gave no licence text.
            if (Module1.pcvGetLisenseInformation(a, b, c, d, e, f) == 0)
                labelLicence.Text = "No licence information is given.";
            else
                labelLicence.Text = string.Join(Environment.NewLine, new string(a), new string(b), new string(c),
                    new string(d), new string(e), new string(f));
        }

        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelLicence = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelProduct
            //
            this.labelProduct.AutoSize = true;
            this.labelProduct.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "Point Cloud Viewer";
            //
            // labelLicence
            //
            this.labelLicence.Location = new System.Drawing.Point(12, 40);
            this.labelLicence.Name = "labelLicence";
            this.labelLicence.Size = new System.Drawing.Size(336, 90);
            this.labelLicence.TabIndex = 1;
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(273, 137);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            //
            // About
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(360, 172);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelLicence);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>The controls and what they do, with the bindings in use.</summary>
    public class QuickHelp : Form
    {
        private TextBox textBoxHelp;

        public QuickHelp(ControlBindings controls)
        {
            InitializeComponent();
            var text = new System.Text.StringBuilder();
            // Same grouping and order as the list in ControlsDialog.
            foreach (var category in ControlBindings.entries.GroupBy(e => e.category))
            {
                text.AppendLine(category.Key);
                foreach (ControlEntry entry in category)
                {
                    List<ControlBinding> l = controls.get(entry.id());
                    // A control without a binding does nothing.
                    if (l.Count == 0)
                        continue;
                    // With bindings A and B and a mode other than Any, the line reads "    A / B
                    // (mode name mode): name - description"; for Any the mode part is left out.
                    text.AppendLine("    " + string.Join(" / ", l.ConvertAll(b => b.displayText()).ToArray())
                        + (entry.mode == ControlMode.Any ? "" : " (" + entry.mode + " mode)")
                        + ": " + entry.name + " - " + entry.description);
                }
                // The blank line and the category heading are written even when every control in
                // that category was skipped.
                text.AppendLine();
            }
            textBoxHelp.Text = text.ToString();
        }

        private void InitializeComponent()
        {
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // textBoxHelp
            //
            this.textBoxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxHelp.TabIndex = 0;
            this.textBoxHelp.TabStop = false;
            this.textBoxHelp.WordWrap = false;
            //
            // QuickHelp
            //
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.textBoxHelp);
            this.Name = "QuickHelp";
            this.Text = "Quick help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>The loaded project as the engine describes it.</summary>
    public class ProjectInfo : Form
    {
        private TextBox textBoxInfo;

        public unsafe ProjectInfo()
        {
            InitializeComponent();
            char* files;
            long points, minZ_mm, maxZ_mm;
            int fileCount, width, depth;
            // On success the engine fills all seven outputs through the pointers.
            if (!Module1.pcvGetProjectInfo(&files, &points, &minZ_mm, &maxZ_mm, &fileCount, &width, &depth))
                textBoxInfo.Text = "No project is loaded.";
            else
                textBoxInfo.Text = string.Format("Points: {0:N0}\r\nElevation: {1:F3} to {2:F3}\r\nArea: {3} x {4}\r\nFiles: {5}\r\n{6}",
                    points, minZ_mm / 1000.0, maxZ_mm / 1000.0, width, depth, fileCount,
                    System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)files).Replace("\n", "\r\n"));
        }

        private void InitializeComponent()
        {
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // textBoxInfo
            //
            this.textBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxInfo.TabIndex = 0;
            this.textBoxInfo.TabStop = false;
            this.textBoxInfo.WordWrap = false;
            //
            // ProjectInfo
            //
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.textBoxInfo);
            this.Name = "ProjectInfo";
            this.Text = "Project info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>The size in pixels of a high resolution snapshot.</summary>
    public class HiresSettings : Form
    {
        private Label labelWidth;
        private Label labelHeight;
        /// <summary>
        /// Read by the caller after OK; nothing here checks that they hold numbers.
        /// </summary>
        public TextBox textBoxWidth_pix;
        public TextBox textBoxHeight_pix;
        private Button buttonOK;
        private Button buttonCancel;

        public HiresSettings()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxWidth_pix = new System.Windows.Forms.TextBox();
            this.textBoxHeight_pix = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelWidth
            //
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(12, 15);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "Width (pixels)";
            //
            // textBoxWidth_pix
            //
            this.textBoxWidth_pix.Location = new System.Drawing.Point(110, 12);
            this.textBoxWidth_pix.Name = "textBoxWidth_pix";
            this.textBoxWidth_pix.Size = new System.Drawing.Size(80, 20);
            this.textBoxWidth_pix.TabIndex = 1;
            //
            // labelHeight
            //
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(12, 41);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.TabIndex = 2;
            this.labelHeight.Text = "Height (pixels)";
            //
            // textBoxHeight_pix
            //
            this.textBoxHeight_pix.Location = new System.Drawing.Point(110, 38);
            this.textBoxHeight_pix.Name = "textBoxHeight_pix";
            this.textBoxHeight_pix.Size = new System.Drawing.Size(80, 20);
            this.textBoxHeight_pix.TabIndex = 3;
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(34, 72);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(115, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            //
            // HiresSettings
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(204, 107);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.textBoxWidth_pix);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.textBoxHeight_pix);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HiresSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hires snapshot";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The stealth mouse: which of its buttons does what (stored from 1, 0 for none), the speeds
    /// and the directions.
    /// </summary>
    public class StealthMouseSettings : Form
    {
        /// <summary>
        /// Item i is button i + 1, matching the stored numbering from 1 that select converts.
        /// </summary>
        static readonly object[] buttonNames = { "Button 1", "Button 2", "Button 3", "Button 4", "Button 5",
            "Button 6", "Button 7", "Button 8", "Button 9", "Button 10", "Button 11", "Button 12" };

        public ComboBox comboBoxLMB, comboBoxMMB, comboBoxRMB, comboBoxShift, comboBoxMoveXy,
            comboBoxCtrl, comboBoxEndEdit, comboBoxUndo, comboBoxTopView, comboBoxMoveZ;
        public TrackBar trackBarSpeedXY, trackBarSpeedZ;
        public CheckBox checkBoxInversePan, checkBoxInverseZ;
        private Label labelLMB, labelMMB, labelRMB, labelShift, labelMoveXy, labelCtrl, labelEndEdit, labelUndo,
            labelTopView, labelMoveZ, labelSpeedXY, labelSpeedZ;
        private Button buttonOK;
        private Button buttonCancel;

        public StealthMouseSettings()
        {
            InitializeComponent();
        }

        public void init(int lmb, int mmb, int rmb, int shift, int moveXy, int ctrl, int endEdit, int undo,
            int top, int moveZ, int speedXY, int speedZ, int inversePan, int inverseZ)
        {
            select(comboBoxLMB, lmb);
            select(comboBoxMMB, mmb);
            select(comboBoxRMB, rmb);
            select(comboBoxShift, shift);
            select(comboBoxMoveXy, moveXy);
            select(comboBoxCtrl, ctrl);
            select(comboBoxEndEdit, endEdit);
            select(comboBoxUndo, undo);
            select(comboBoxTopView, top);
            select(comboBoxMoveZ, moveZ);
            // A TrackBar throws when Value is set outside Minimum..Maximum, so both speeds are
            // clamped first; with Minimum 1 and the default Maximum of 10, a stored 0 becomes 1
            // and a stored 15 becomes 10.
            trackBarSpeedXY.Value = Math.Max(trackBarSpeedXY.Minimum, Math.Min(speedXY, trackBarSpeedXY.Maximum));
            trackBarSpeedZ.Value = Math.Max(trackBarSpeedZ.Minimum, Math.Min(speedZ, trackBarSpeedZ.Maximum));
            // Any nonzero stored flag counts as checked.
            checkBoxInversePan.Checked = inversePan != 0;
            checkBoxInverseZ.Checked = inverseZ != 0;
        }

        // A stored button from 1; 0, or one that the list does not hold, chooses none.
        static void select(ComboBox comboBox, int button)
        {
            // For example, button 3 selects index 2 ("Button 3"), 0 gives -1, and 13 against
            // twelve items also gives -1.
            comboBox.SelectedIndex = button <= comboBox.Items.Count ? button - 1 : -1;
        }

        private void InitializeComponent()
        {
            this.labelLMB = new System.Windows.Forms.Label();
            this.comboBoxLMB = new System.Windows.Forms.ComboBox();
            this.labelMMB = new System.Windows.Forms.Label();
            this.comboBoxMMB = new System.Windows.Forms.ComboBox();
            this.labelRMB = new System.Windows.Forms.Label();
            this.comboBoxRMB = new System.Windows.Forms.ComboBox();
            this.labelShift = new System.Windows.Forms.Label();
            this.comboBoxShift = new System.Windows.Forms.ComboBox();
            this.labelMoveXy = new System.Windows.Forms.Label();
            this.comboBoxMoveXy = new System.Windows.Forms.ComboBox();
            this.labelCtrl = new System.Windows.Forms.Label();
            this.comboBoxCtrl = new System.Windows.Forms.ComboBox();
            this.labelEndEdit = new System.Windows.Forms.Label();
            this.comboBoxEndEdit = new System.Windows.Forms.ComboBox();
            this.labelUndo = new System.Windows.Forms.Label();
            this.comboBoxUndo = new System.Windows.Forms.ComboBox();
            this.labelTopView = new System.Windows.Forms.Label();
            this.comboBoxTopView = new System.Windows.Forms.ComboBox();
            this.labelMoveZ = new System.Windows.Forms.Label();
            this.comboBoxMoveZ = new System.Windows.Forms.ComboBox();
            this.labelSpeedXY = new System.Windows.Forms.Label();
            this.trackBarSpeedXY = new System.Windows.Forms.TrackBar();
            this.labelSpeedZ = new System.Windows.Forms.Label();
            this.trackBarSpeedZ = new System.Windows.Forms.TrackBar();
            this.checkBoxInversePan = new System.Windows.Forms.CheckBox();
            this.checkBoxInverseZ = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedXY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedZ)).BeginInit();
            this.SuspendLayout();
            //
            // labelLMB
            //
            this.labelLMB.AutoSize = true;
            this.labelLMB.Location = new System.Drawing.Point(12, 18);
            this.labelLMB.Name = "labelLMB";
            this.labelLMB.TabIndex = 0;
            this.labelLMB.Text = "Left button";
            //
            // comboBoxLMB
            //
            this.comboBoxLMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLMB.Items.AddRange(buttonNames);
            this.comboBoxLMB.Location = new System.Drawing.Point(112, 15);
            this.comboBoxLMB.Name = "comboBoxLMB";
            this.comboBoxLMB.Size = new System.Drawing.Size(120, 21);
            this.comboBoxLMB.TabIndex = 1;
            //
            // labelMMB
            //
            this.labelMMB.AutoSize = true;
            this.labelMMB.Location = new System.Drawing.Point(12, 45);
            this.labelMMB.Name = "labelMMB";
            this.labelMMB.TabIndex = 2;
            this.labelMMB.Text = "Middle button";
            //
            // comboBoxMMB
            //
            this.comboBoxMMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMMB.Items.AddRange(buttonNames);
            this.comboBoxMMB.Location = new System.Drawing.Point(112, 42);
            this.comboBoxMMB.Name = "comboBoxMMB";
            this.comboBoxMMB.Size = new System.Drawing.Size(120, 21);
            this.comboBoxMMB.TabIndex = 3;
            //
            // labelRMB
            //
            this.labelRMB.AutoSize = true;
            this.labelRMB.Location = new System.Drawing.Point(12, 72);
            this.labelRMB.Name = "labelRMB";
            this.labelRMB.TabIndex = 4;
            this.labelRMB.Text = "Right button";
            //
            // comboBoxRMB
            //
            this.comboBoxRMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRMB.Items.AddRange(buttonNames);
            this.comboBoxRMB.Location = new System.Drawing.Point(112, 69);
            this.comboBoxRMB.Name = "comboBoxRMB";
            this.comboBoxRMB.Size = new System.Drawing.Size(120, 21);
            this.comboBoxRMB.TabIndex = 5;
            //
            // labelShift
            //
            this.labelShift.AutoSize = true;
            this.labelShift.Location = new System.Drawing.Point(12, 99);
            this.labelShift.Name = "labelShift";
            this.labelShift.TabIndex = 6;
            this.labelShift.Text = "Shift";
            //
            // comboBoxShift
            //
            this.comboBoxShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShift.Items.AddRange(buttonNames);
            this.comboBoxShift.Location = new System.Drawing.Point(112, 96);
            this.comboBoxShift.Name = "comboBoxShift";
            this.comboBoxShift.Size = new System.Drawing.Size(120, 21);
            this.comboBoxShift.TabIndex = 7;
            //
            // labelMoveXy
            //
            this.labelMoveXy.AutoSize = true;
            this.labelMoveXy.Location = new System.Drawing.Point(12, 126);
            this.labelMoveXy.Name = "labelMoveXy";
            this.labelMoveXy.TabIndex = 8;
            this.labelMoveXy.Text = "Move XY";
            //
            // comboBoxMoveXy
            //
            this.comboBoxMoveXy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMoveXy.Items.AddRange(buttonNames);
            this.comboBoxMoveXy.Location = new System.Drawing.Point(112, 123);
            this.comboBoxMoveXy.Name = "comboBoxMoveXy";
            this.comboBoxMoveXy.Size = new System.Drawing.Size(120, 21);
            this.comboBoxMoveXy.TabIndex = 9;
            //
            // labelCtrl
            //
            this.labelCtrl.AutoSize = true;
            this.labelCtrl.Location = new System.Drawing.Point(262, 18);
            this.labelCtrl.Name = "labelCtrl";
            this.labelCtrl.TabIndex = 10;
            this.labelCtrl.Text = "Ctrl";
            //
            // comboBoxCtrl
            //
            this.comboBoxCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCtrl.Items.AddRange(buttonNames);
            this.comboBoxCtrl.Location = new System.Drawing.Point(362, 15);
            this.comboBoxCtrl.Name = "comboBoxCtrl";
            this.comboBoxCtrl.Size = new System.Drawing.Size(120, 21);
            this.comboBoxCtrl.TabIndex = 11;
            //
            // labelEndEdit
            //
            this.labelEndEdit.AutoSize = true;
            this.labelEndEdit.Location = new System.Drawing.Point(262, 45);
            this.labelEndEdit.Name = "labelEndEdit";
            this.labelEndEdit.TabIndex = 12;
            this.labelEndEdit.Text = "End edit";
            //
            // comboBoxEndEdit
            //
            this.comboBoxEndEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndEdit.Items.AddRange(buttonNames);
            this.comboBoxEndEdit.Location = new System.Drawing.Point(362, 42);
            this.comboBoxEndEdit.Name = "comboBoxEndEdit";
            this.comboBoxEndEdit.Size = new System.Drawing.Size(120, 21);
            this.comboBoxEndEdit.TabIndex = 13;
            //
            // labelUndo
            //
            this.labelUndo.AutoSize = true;
            this.labelUndo.Location = new System.Drawing.Point(262, 72);
            this.labelUndo.Name = "labelUndo";
            this.labelUndo.TabIndex = 14;
            this.labelUndo.Text = "Undo";
            //
            // comboBoxUndo
            //
            this.comboBoxUndo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUndo.Items.AddRange(buttonNames);
            this.comboBoxUndo.Location = new System.Drawing.Point(362, 69);
            this.comboBoxUndo.Name = "comboBoxUndo";
            this.comboBoxUndo.Size = new System.Drawing.Size(120, 21);
            this.comboBoxUndo.TabIndex = 15;
            //
            // labelTopView
            //
            this.labelTopView.AutoSize = true;
            this.labelTopView.Location = new System.Drawing.Point(262, 99);
            this.labelTopView.Name = "labelTopView";
            this.labelTopView.TabIndex = 16;
            this.labelTopView.Text = "Top view";
            //
            // comboBoxTopView
            //
            this.comboBoxTopView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTopView.Items.AddRange(buttonNames);
            this.comboBoxTopView.Location = new System.Drawing.Point(362, 96);
            this.comboBoxTopView.Name = "comboBoxTopView";
            this.comboBoxTopView.Size = new System.Drawing.Size(120, 21);
            this.comboBoxTopView.TabIndex = 17;
            //
            // labelMoveZ
            //
            this.labelMoveZ.AutoSize = true;
            this.labelMoveZ.Location = new System.Drawing.Point(262, 126);
            this.labelMoveZ.Name = "labelMoveZ";
            this.labelMoveZ.TabIndex = 18;
            this.labelMoveZ.Text = "Move Z";
            //
            // comboBoxMoveZ
            //
            this.comboBoxMoveZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMoveZ.Items.AddRange(buttonNames);
            this.comboBoxMoveZ.Location = new System.Drawing.Point(362, 123);
            this.comboBoxMoveZ.Name = "comboBoxMoveZ";
            this.comboBoxMoveZ.Size = new System.Drawing.Size(120, 21);
            this.comboBoxMoveZ.TabIndex = 19;
            //
            // labelSpeedXY
            //
            this.labelSpeedXY.AutoSize = true;
            this.labelSpeedXY.Location = new System.Drawing.Point(12, 160);
            this.labelSpeedXY.Name = "labelSpeedXY";
            this.labelSpeedXY.TabIndex = 20;
            this.labelSpeedXY.Text = "Speed XY";
            //
            // trackBarSpeedXY
            //
            this.trackBarSpeedXY.Location = new System.Drawing.Point(112, 150);
            this.trackBarSpeedXY.Minimum = 1;
            this.trackBarSpeedXY.Name = "trackBarSpeedXY";
            this.trackBarSpeedXY.Size = new System.Drawing.Size(120, 45);
            this.trackBarSpeedXY.TabIndex = 21;
            this.trackBarSpeedXY.Value = 5;
            //
            // labelSpeedZ
            //
            this.labelSpeedZ.AutoSize = true;
            this.labelSpeedZ.Location = new System.Drawing.Point(262, 160);
            this.labelSpeedZ.Name = "labelSpeedZ";
            this.labelSpeedZ.TabIndex = 22;
            this.labelSpeedZ.Text = "Speed Z";
            //
            // trackBarSpeedZ
            //
            this.trackBarSpeedZ.Location = new System.Drawing.Point(362, 150);
            this.trackBarSpeedZ.Minimum = 1;
            this.trackBarSpeedZ.Name = "trackBarSpeedZ";
            this.trackBarSpeedZ.Size = new System.Drawing.Size(120, 45);
            this.trackBarSpeedZ.TabIndex = 23;
            this.trackBarSpeedZ.Value = 5;
            //
            // checkBoxInversePan
            //
            this.checkBoxInversePan.AutoSize = true;
            this.checkBoxInversePan.Location = new System.Drawing.Point(12, 200);
            this.checkBoxInversePan.Name = "checkBoxInversePan";
            this.checkBoxInversePan.TabIndex = 24;
            this.checkBoxInversePan.Text = "Inverse pan";
            //
            // checkBoxInverseZ
            //
            this.checkBoxInverseZ.AutoSize = true;
            this.checkBoxInverseZ.Location = new System.Drawing.Point(262, 200);
            this.checkBoxInverseZ.Name = "checkBoxInverseZ";
            this.checkBoxInverseZ.TabIndex = 25;
            this.checkBoxInverseZ.Text = "Inverse Z";
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(326, 235);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 26;
            this.buttonOK.Text = "OK";
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(407, 235);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 27;
            this.buttonCancel.Text = "Cancel";
            //
            // StealthMouseSettings
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 270);
            this.Controls.Add(this.labelLMB);
            this.Controls.Add(this.comboBoxLMB);
            this.Controls.Add(this.labelMMB);
            this.Controls.Add(this.comboBoxMMB);
            this.Controls.Add(this.labelRMB);
            this.Controls.Add(this.comboBoxRMB);
            this.Controls.Add(this.labelShift);
            this.Controls.Add(this.comboBoxShift);
            this.Controls.Add(this.labelMoveXy);
            this.Controls.Add(this.comboBoxMoveXy);
            this.Controls.Add(this.labelCtrl);
            this.Controls.Add(this.comboBoxCtrl);
            this.Controls.Add(this.labelEndEdit);
            this.Controls.Add(this.comboBoxEndEdit);
            this.Controls.Add(this.labelUndo);
            this.Controls.Add(this.comboBoxUndo);
            this.Controls.Add(this.labelTopView);
            this.Controls.Add(this.comboBoxTopView);
            this.Controls.Add(this.labelMoveZ);
            this.Controls.Add(this.comboBoxMoveZ);
            this.Controls.Add(this.labelSpeedXY);
            this.Controls.Add(this.trackBarSpeedXY);
            this.Controls.Add(this.labelSpeedZ);
            this.Controls.Add(this.trackBarSpeedZ);
            this.Controls.Add(this.checkBoxInversePan);
            this.Controls.Add(this.checkBoxInverseZ);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StealthMouseSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stealth Mouse";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedXY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>The main window's modeless label window (DForm), made hidden; nothing shows it.</summary>
    public class LabelForm : Form
    {
        /// <summary>
        /// Each call returns a new form that is not shown.
        /// </summary>
        public static LabelForm CreateNewModeless(int maxLength)
        {
            return new LabelForm();
        }

        public LabelForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // LabelForm
            //
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LabelForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
