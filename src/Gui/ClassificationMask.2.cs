using System;
using System.Text;

namespace Gui
{
    public partial class ClassificationMask
    {
        /// <summary>
        /// Takes the point class file whose classes the list shows. Without one, the default list
        /// stays.
        /// </summary>
        public void setPtcFile(string ptcFileName)
        {
            ptcFile = ptcFileName;
            if (ptcFileName != null && System.IO.File.Exists(ptcFileName))
                throw new NotImplementedException("Classification");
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
                    cMask256->bits[code >> 5] |= 1u << (int)(code & 31);
            }
        }

        public unsafe bool enabledByClassification(byte code)
        {
            return (cMask256->bits[code >> 5] & (1u << (code & 31))) != 0;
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
            throw new NotImplementedException("Classification");
        }
    }
}
