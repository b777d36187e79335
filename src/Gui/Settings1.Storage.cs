using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Gui
{
    public partial class Settings1
    {
        // What an empty settings file gives; every other box keeps the designer's text.
        static readonly string[] defaults = {
            "textBoxImageWidth=1920", "textBoxImageHeight=1080", "textBoxGPUMemoryAllocation=2048",
            "textBoxCPUMemoryLimit=8192", "textBoxGpuImageMem=512", "textBoxPupillaryDistance=64",
            "textBoxMonitorDistance_cm=70", "textBoxMonitorHeight_cm=30", "textBoxCSWidth=100",
            "textBoxCSThickness=10", "textBoxPlaneOffset=0", "comboBoxStereoMode=0",
            "comboBoxAngleUnits=0", "stealthSpeedXY=5", "stealthSpeedZ=5"
        };

        public Settings1() : this(null, true)
        {
        }

        /// <summary>
        /// The settings of the given folder. Unless defaultsOnly is set, the saved ones are read,
        /// so a new instance drops what was edited and not saved.
        /// </summary>
        public Settings1(string folder, bool defaultsOnly)
        {
            InitializeComponent();
            if (folder != null)
                iniFileName = Path.Combine(folder, "settings.ini");
            apply(parse(defaults));
            parseNumericFields();
            if (!defaultsOnly)
                load();
            initializing = false;
        }

        /// <summary>
        /// Reads iniFileName; a missing file leaves the values as they are. The numbers are read
        /// after the boxes, since the main window changes some of them without a box.
        /// </summary>
        public void load()
        {
            if (iniFileName != null && File.Exists(iniFileName))
                apply(parse(File.ReadAllLines(iniFileName)));
            needSave = false;
        }

        public void save()
        {
            if (iniFileName == null)
                return;
            var lines = new List<string>();
            foreach (Control c in Controls)
            {
                if (c is TextBox) lines.Add(c.Name + "=" + c.Text);
                else if (c is CheckBox) lines.Add(c.Name + "=" + ((CheckBox)c).Checked);
                else if (c is ComboBox) lines.Add(c.Name + "=" + ((ComboBox)c).SelectedIndex);
                else if (c is TrackBar) lines.Add(c.Name + "=" + ((TrackBar)c).Value);
            }
            foreach (var f in storedFields())
                lines.Add(f.Name + "=" + f.GetValue(this));
            File.WriteAllLines(iniFileName, lines.ToArray());
            needSave = false;
        }

        /// <summary>The numbers that the text boxes hold; a box that holds none shows its number again.</summary>
        public void parseNumericFields()
        {
            parse(textBoxRgbBitWidth, ref rgbBitWidth);
            parse(textBoxMonitorDistance_cm, ref screenDistance_cm);
            parse(textBoxMonitorHeight_cm, ref screenHeight_cm);
            parse(textBoxImageWidth, ref maxWidth);
            parse(textBoxImageHeight, ref maxHeight);
            parse(textBoxGPUMemoryAllocation, ref gpuAlloc);
            parse(textBoxCPUMemoryLimit, ref cpuLimit);
            parse(textBoxGpuImageMem, ref gpuImageMem);
            parse(textBoxLineWidth, ref lineWidth);
            parse(textBoxHue, ref hue);
            parse(textBoxPupillaryDistance, ref pupillaryDistance_mm);
            parse(textBoxCSWidth, ref csWidth);
            parse(textBoxCSThickness, ref csThickness);
            parse(textBoxPlaneOffset, ref planeOffset_mm);
        }

        static void parse(TextBox box, ref int value)
        {
            int number;
            if (int.TryParse(box.Text, out number))
                value = number;
            else
                box.Text = value.ToString();
        }

        // The public string and int fields: directories, session file and the stealth mouse.
        IEnumerable<System.Reflection.FieldInfo> storedFields()
        {
            foreach (var f in typeof(Settings1).GetFields())
                if ((f.FieldType == typeof(string) || f.FieldType == typeof(int)) && f.Name != "iniFileName")
                    yield return f;
        }

        static Dictionary<string, string> parse(string[] lines)
        {
            var values = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
            }
            return values;
        }

        void apply(Dictionary<string, string> values)
        {
            foreach (Control c in Controls)
            {
                string v;
                if (!values.TryGetValue(c.Name, out v)) continue;
                if (c is TextBox) c.Text = v;
                else if (c is CheckBox) ((CheckBox)c).Checked = v == "True";
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = Math.Min(int.Parse(v), ((ComboBox)c).Items.Count - 1);
                else if (c is TrackBar) ((TrackBar)c).Value = Math.Max(((TrackBar)c).Minimum, Math.Min(int.Parse(v), ((TrackBar)c).Maximum));
            }
            foreach (var f in storedFields())
            {
                string v;
                if (!values.TryGetValue(f.Name, out v)) continue;
                if (f.FieldType == typeof(int)) f.SetValue(this, int.Parse(v));
                else f.SetValue(this, v.Length == 0 ? null : v);
            }
        }
    }
}
