using System;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>
    /// The log: each line goes to stderr and to the console window, once that window exists.
    /// Inside namespace Gui, Console.WriteLine binds here.
    /// </summary>
    public static class Console
    {
        public static ConsoleForm form;

        public static void WriteLine(string text)
        {
            System.Console.Error.WriteLine(text);
            ConsoleForm f = form;
            if (f != null && f.IsHandleCreated)
                f.BeginInvoke(new Action<string>(f.append), text);
        }

        public static void Log(this string text)
        {
            WriteLine(text);
        }

        public static void Log(this Exception x, string context)
        {
            WriteLine(context + ": " + x.GetType().Name + ": " + x.Message);
        }
    }

    /// <summary>The window that shows the log lines.</summary>
    public class ConsoleForm : Form
    {
        private TextBox textBoxLog;

        public ConsoleForm()
        {
            InitializeComponent();
            Console.form = this;
        }

        private void InitializeComponent()
        {
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // textBoxLog
            //
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.TabIndex = 0;
            //
            // ConsoleForm
            //
            this.ClientSize = new System.Drawing.Size(640, 320);
            this.Controls.Add(this.textBoxLog);
            this.Name = "ConsoleForm";
            this.ShowInTaskbar = false;
            this.Text = "Console";
            this.ResumeLayout(false);
            this.PerformLayout();
            // The handle is made now, so that lines logged before the window is shown are kept.
            this.CreateHandle();
        }

        public void append(string text)
        {
            textBoxLog.AppendText(text + Environment.NewLine);
        }
    }
}
