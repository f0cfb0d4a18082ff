/*
 * A static front over one shared instance that appends log lines to a text box and steps a
 * progress bar, once SetLogger has supplied both controls. The worker thread calls these static
 * methods through form.Invoke using the delegates declared here.
 */
using System;
using System.Windows.Forms;

namespace DirectorySlicer
{
    public sealed class Logger
    {
        private static readonly Logger instanceOfLogger = new Logger();
        private TextBox logBox;
        private ProgressBar progressBar;

        public delegate void UpdateLogCallback(String strMessage);
        public delegate void UpdateProgressCallback();
        public delegate void UpdateProgressSettingCallback(int max);

        public static void Log(String meldung)
        {
            instanceOfLogger.NeueMeldung(meldung);
        }

        public static void progressBarSet(int max)
        {
            instanceOfLogger.set(max);
        }
        public static void progressAdd()
        {
            instanceOfLogger.progress();
        }

        public static void SetLogger(TextBox logger, ProgressBar bar)
        {
            instanceOfLogger.logBox = logger;
            instanceOfLogger.progressBar = bar;
        }

        private void NeueMeldung(String meldung)
        {
            if (this.logBox != null)
            {
                logBox.AppendText(meldung + Environment.NewLine);
                // Moves the caret to the end and scrolls to it, so the newest line stays visible.
                logBox.SelectionStart = logBox.Text.Length;
                logBox.ScrollToCaret();
            }
        }

        /// <summary>
        /// Unlike logging, these two methods have no null check and depend on SetLogger having set
        /// the bar.
        /// </summary>
        private void set(int max)
        {
            this.progressBar.Maximum = max;
        }
        private void progress()
        {
            this.progressBar.PerformStep();
        }
    }
}
