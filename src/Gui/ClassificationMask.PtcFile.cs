using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Gui
{
    public partial class ClassificationMask
    {
        /// <summary>
        /// Takes the point class file whose classes the list shows. Without one, the default list
        /// stays. The file is text, one class a line: code, name, colour index and, where the file
        /// has them, an RGB colour in hex (2,Ground,6,A05000). Lines that start with no code, such
        /// as a header, are skipped. The tables are filled in place: the select and groups dialogs
        /// hold the same levels array.
        /// </summary>
        public void setPtcFile(string ptcFileName)
        {
            ptcFile = ptcFileName;
            if (ptcFileName == null || !File.Exists(ptcFileName))
                return;
            hasRgb = false;
            Array.Clear(classificationLevels, 0, 256);
            Array.Clear(classificationColorIndexes, 0, 256);
            Array.Clear(classificationColorRgbTable, 0, 256);
            checkedListBoxClasses.Items.Clear();
            foreach (string line in File.ReadAllLines(ptcFileName))
            {
                string[] f = line.Split(',');
                uint code, rgb;
                int i = checkedListBoxClasses.Items.Count;
                if (f.Length < 2 || i >= 256 || !uint.TryParse(f[0].Trim(), out code))
                    continue;
                classificationLevels[i] = code;
                if (f.Length > 2)
                    uint.TryParse(f[2].Trim(), out classificationColorIndexes[i]);
                classificationColorRgbTable[i] = 0xffffff;
                if (f.Length > 3 && uint.TryParse(f[3].Trim(), System.Globalization.NumberStyles.HexNumber, null, out rgb))
                {
                    classificationColorRgbTable[i] = rgb;
                    hasRgb = true;
                }
                checkedListBoxClasses.Items.Add(f[1].Trim(), true);
            }
            updateMask();
        }

        /// <summary>Takes over the bits of the given mask and shows them.</summary>
        public unsafe void setMask(ClassificationMask256* mask)
        {
            *cMask256 = *mask;
            updateGui();
        }

        /// <summary>Writes the checked classes into the mask bits.</summary>
        public unsafe void updateMask()
        {
            for (int w = 0; w < 8; w++)
                cMask256->bits[w] = 0;
            for (int i = 0; i < 256 && i < checkedListBoxClasses.Items.Count; i++)
            {
                uint code = classificationLevels[i];
                if (code < 256 && checkedListBoxClasses.GetItemChecked(i))
                    cMask256->set(code);
            }
        }

        public unsafe bool enabledByClassification(byte code)
        {
            return cMask256->has(code);
        }

        /// <summary>Logs the codes of the classes that the mask lets through.</summary>
        public void printClassification()
        {
            var codes = new StringBuilder("Classes:");
            for (int code = 0; code < 256; code++)
                if (enabledByClassification((byte)code))
                    codes.Append(' ').Append(code);
            Console.WriteLine(codes.ToString());
        }

        void buttonLoadPTC_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Point class files (*.ptc)|*.ptc|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    setPtcFile(dialog.FileName);
            }
        }
    }
}
