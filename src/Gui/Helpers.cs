using System;
using System.Diagnostics;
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
            // The frame loop runs at most this often.
            const int framesPerSecond = 60;
            private readonly Stopwatch clock = Stopwatch.StartNew();

            /// <summary>Waits for the next frame's turn, a sixtieth of a second after the last one.</summary>
            public void wait()
            {
                int remaining_ms = 1000 / framesPerSecond - (int)clock.ElapsedMilliseconds;
                if (remaining_ms > 0)
                    System.Threading.Thread.Sleep(remaining_ms);
                clock.Restart();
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
