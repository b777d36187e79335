/*
 * Checks that Settings1 persists its values to a folder and reads them back, and that unparsable
 * number text leaves the previous value. Numbers typed into boxes only count after
 * parseNumericFields. Edits made after save are not seen by a second instance built on the same
 * folder.
 */
using System.IO;
using Gui;
using Xunit;

namespace Program.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackAndEditsDropped()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // A fresh folder holds no saved settings, so the defaults apply, such as a maximum
            // width of 1920.
            var settings = new Settings1(folder, false);
            Assert.Equal(1920, settings.maxWidth);

            // The dialog parses its boxes when it closes; the main window sets numbers directly.
            settings.textBoxImageWidth.Text = "2560";
            // Copies the typed 2560 into maxWidth. Without this call the box text would not reach
            // the saved value.
            settings.parseNumericFields();
            settings.pupillaryDistance_mm = 70;
            settings.checkBoxCPU.Checked = true;
            settings.comboBoxStereoMode.SelectedIndex = 2;
            settings.defaultSessionFile = "/data/last.tss";
            settings.stealthLMB = 3;
            settings.save();
            // Changed after save, so the reread instance shows the saved or default 1080, not
            // 1440.
            settings.textBoxImageHeight.Text = "1440";

            var reread = new Settings1(folder, false);
            Assert.Equal(2560, reread.maxWidth);
            Assert.Equal(70, reread.pupillaryDistance_mm);
            Assert.Equal("1080", reread.textBoxImageHeight.Text);
            Assert.True(reread.checkBoxCPU.Checked);
            Assert.Equal(2, reread.comboBoxStereoMode.SelectedIndex);
            Assert.Equal("/data/last.tss", reread.defaultSessionFile);
            Assert.Equal(3, reread.stealthLMB);
        }

        [Fact]
        public void TextThatIsNoNumberKeepsTheNumber()
        {
            var settings = new Settings1();
            settings.textBoxGpuImageMem.Text = "lots";
            settings.parseNumericFields();
            // The default of 512 survives because "lots" does not parse.
            Assert.Equal(512, settings.gpuImageMem);
        }
    }
}
