using System;
using System.IO;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>Where the program and its files live.</summary>
    public static class Disk
    {
        public static string GetApplicationFolder()
        {
            return Path.GetDirectoryName(Program.CommandLine.TerraStereoPath ?? Application.ExecutablePath);
        }

        // The config folder sits under the root; a portable install keeps both in one folder.
        public static string GetRootFolder()
        {
            return GetApplicationFolder();
        }
    }

    public static class Win32
    {
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            FrameChanged = 0x20
        }
    }

    /// <summary>The windowing library; one instance serves the program.</summary>
    public class GLFW
    {
    }

    public delegate int delegateCallback(int n);

    public static class UtilityTimer
    {
        /// <summary>Paces the frame loop.</summary>
        public static FpsCtrlType FpsCtrl = new FpsCtrlType();

        public class FpsCtrlType
        {
            public void wait()
            {
                throw new NotImplementedException("Views");
            }
        }
    }

    public static class CursorBridge
    {
        /// <summary>The key modifiers as the GUI thread sees them.</summary>
        public static Keys KeyModifier_Gui
        {
            get { return Control.ModifierKeys; }
        }
    }
}
