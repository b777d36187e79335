using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Gui
{
    public static class Program
    {
        /// <summary>
        /// What the command line asks for. The exe's own path comes first; the camera paths force
        /// the number of stereo pairs, and ExcludeCameras takes some of them away again.
        /// </summary>
        public static class CommandLine
        {
            public static string TerraStereoPath;
            public static int SettingsIndex = 1;
            public static string Cam2TerraStereoPath;
            public static string Cam3TerraStereoPath;
            public static string Cam4TerraStereoPath;
            public static string Cam5TerraStereoPath;
            public static int ExcludeCameras = 0;
            public static bool MCPMode = false;
            public static string ProjectFile;
        }

        /// <summary>
        /// Usage: Program.exe [project file] [--mcp] [--settings N] [--cam2 .. --cam5 folder]
        /// [--exclude N]
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            parseArguments(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            TextWriter protocol = null;
            if (CommandLine.MCPMode)
            {
                // Stdout carries the MCP answers alone: all else that writes to the console, Mono's
                // own messages too, goes to stderr, as the log does.
                protocol = new StreamWriter(System.Console.OpenStandardOutput(), new UTF8Encoding(false));
                System.Console.SetOut(System.Console.Error);
            }
            Form1 form = new Form1();
            // The server starts once the window is shown, so that its calls find the window's thread
            // running.
            if (protocol != null)
                form.Shown += delegate
                {
                    new McpServer(form, new StreamReader(System.Console.OpenStandardInput(), new UTF8Encoding(false)), protocol).start();
                };
            Application.Run(form);
        }

        public static void parseArguments(string[] args)
        {
            CommandLine.TerraStereoPath = Application.ExecutablePath;
            for (int i = 0; i < args.Length; i++)
            {
                // Each option that takes a value reads the next argument.
                switch (args[i].ToLowerInvariant())
                {
                    case "--mcp": CommandLine.MCPMode = true; break;
                    case "--settings": CommandLine.SettingsIndex = int.Parse(args[++i]); break;
                    case "--cam2": CommandLine.Cam2TerraStereoPath = args[++i]; break;
                    case "--cam3": CommandLine.Cam3TerraStereoPath = args[++i]; break;
                    case "--cam4": CommandLine.Cam4TerraStereoPath = args[++i]; break;
                    case "--cam5": CommandLine.Cam5TerraStereoPath = args[++i]; break;
                    case "--exclude": CommandLine.ExcludeCameras = int.Parse(args[++i]); break;
                    default: CommandLine.ProjectFile = args[i]; break;
                }
            }
        }
    }
}
