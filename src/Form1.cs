/*
 * Main window that collects a source folder, a destination folder, a part size with its unit, and
 * a hard-link choice, and checks each of them live. When the source text names an existing folder,
 * a background thread starts scanning it with FileCollector. START passes that thread, the
 * collector and string copies of the inputs to workerThread, which runs on its own thread and
 * first waits for the scan. DictionarySelftesting enables START only while all three inputs are
 * marked valid. While a job runs, the inputs are disabled and START acts as stop; the worker calls
 * button_START_Click back through Invoke to restore the idle state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace DirectorySlicer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The preset dropdown shows these texts, and dropdown_preset_SelectedIndexChanged switches
        /// on the same constants to fill in the size and unit.
        /// </summary>
        private const string CD74 =     "CD-74 (650MB)";
        private const string CD80 =     "CD-80 (700MB)";
        private const string CD90 =     "CD-90 (800MB)";
        private const string DVD5 =     "DVD-5 (4.7GB)";
        private const string DVD9 =     "DVD-9 (8.5GB)";
        private const string BD =       "BD    (25GB)";
        private const string BDDL =     "BD-DL (50GB)";

        /// <summary>
        /// Holds the valid or invalid state of the three inputs and turns button_START on or off
        /// from it.
        /// </summary>
        private DictionarySelftesting beforeStartChecks;

        private List<String> presets = new List<string>();
        /// <summary>
        /// Set while a preset writes the size and unit, so their change handlers do not reset the
        /// preset to the blank entry.
        /// </summary>
        private bool selectingFromPreset = false;
        /// <summary>
        /// True from START until stop; decides which branch button_START_Click takes.
        /// </summary>
        private bool running = false;

        /// <summary>
        /// The scan thread for the current source. It is replaced on every change to a valid
        /// source, and the worker joins it before packing.
        /// </summary>
        private System.Threading.Thread readerThread;
        private FileCollector collector;
        private System.Threading.Thread worker;


        public Form1()
        {
            InitializeComponent();
            progressBar.Step = 1;
            beforeStartChecks = new DictionarySelftesting(button_START);

            // The blank first entry is index 0. Manual edits of the size or unit select it to show
            // that no preset applies.
            presets.Add("");
            presets.Add(CD74);
            presets.Add(CD80);
            presets.Add(CD90);
            presets.Add(DVD5);
            presets.Add(DVD9);
            presets.Add(BD);
            presets.Add(BDDL);

            dropdown_preset.DataSource = presets;

            // Each input starts as invalid so START stays disabled. Every handler removes its
            // entry before adding the new state, because Dictionary.Add throws on a duplicate key.
            beforeStartChecks.Add(textBox_sourcePath, false);
            beforeStartChecks.Add(textBox_destPath, false);
            beforeStartChecks.Add(textBox_size, false);

            // Selecting a unit fires its change handler, which sets the preset back to the blank
            // entry.
            comboBox_KindOfSize.SelectedIndex = 0;

            // Logger needs these controls before its first Log call; until then Log writes
            // nothing.
            Logger.SetLogger(textBox_log, progressBar);
            Logger.Log("program ready");
        }


        private void button1_sourceFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox_sourcePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        private void button_destFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog2.ShowDialog() == DialogResult.OK)
            {
                textBox_destPath.Text = folderBrowserDialog2.SelectedPath;
            }
        }

        /// <summary>
        /// Hard links are offered only when both paths sit on the same drive letter and that drive
        /// is NTFS, since a hard link cannot cross volumes. A network share or a relative path
        /// names no drive, so it is not offered there.
        /// </summary>
        private void sourceOrPathChanged(object sender, EventArgs e)
        {
            if (!(textBox_sourcePath.Text == "" || textBox_destPath.Text == "") &&
                textBox_sourcePath.Text.ToUpper()[0] == textBox_destPath.Text.ToUpper()[0])
            {
                try
                {
                    // DriveInfo is given the first character alone. A first character that is not
                    // a drive letter makes it throw, and the empty catch then falls through to the
                    // disabled state below.
                    DriveInfo info = new DriveInfo("" + textBox_sourcePath.Text[0]);
                    if (info.DriveFormat == "NTFS")
                    {
                        checkBox_HardLinks.Enabled = true;
                        // Links are checked by default whenever they are possible.
                        checkBox_HardLinks.Checked = true;
                        return;
                    }
                }
                catch (Exception)
                {
                }
            }
            checkBox_HardLinks.Enabled = false;
            checkBox_HardLinks.Checked = false;
        }

        private void textBox_sourcePath_TextChanged(object sender, EventArgs e)
        {
            beforeStartChecks.Remove(this.textBox_sourcePath);
            // Runs on every text change, so each keystroke that forms the path of an existing
            // folder starts a fresh scan.
            if (Directory.Exists(textBox_sourcePath.Text))
            {
                if (readerThread != null)
                {
                    // Stops any scan of an earlier folder, so readerThread and collector always
                    // belong to the same, newest source.
                    readerThread.Abort();
                }
                collector = new FileCollector(textBox_sourcePath.Text);
                readerThread = new Thread(() => collector.loadFileList(this));
                readerThread.Start();

                sourceOrPathChanged(sender, e);

                textBox_sourcePath.BackColor = Color.Empty;
                beforeStartChecks.Add(textBox_sourcePath, true);
            }
            else
            {
                // Hard links need both folders to be valid, so an invalid source turns the option
                // off and clears it.
                checkBox_HardLinks.Enabled = false;
                checkBox_HardLinks.Checked = false;

                textBox_sourcePath.BackColor = Color.OrangeRed;
                beforeStartChecks.Add(textBox_sourcePath, false);
            }
        }
        private void textBox_destPath_TextChanged(object sender, EventArgs e) 
        {
            beforeStartChecks.Remove(textBox_destPath);
            if (Directory.Exists(textBox_destPath.Text))
            {
                sourceOrPathChanged(sender, e);
                textBox_destPath.BackColor = Color.Empty;
                beforeStartChecks.Add(textBox_destPath, true);
            }
            else
            {
                checkBox_HardLinks.Enabled = false;
                checkBox_HardLinks.Checked = false;

                textBox_destPath.BackColor = Color.OrangeRed;
                beforeStartChecks.Add(textBox_destPath, false);
            }
        }
        private void textBox_size_TextChanged(object sender, EventArgs e) 
        {
            // A manual edit resets the preset to the blank entry; while a preset is being applied,
            // the flag prevents that.
            if (!selectingFromPreset)
            {
                dropdown_preset.SelectedIndex = 0;
            }
            beforeStartChecks.Remove(textBox_size);
            try
            {
                // Only whether the text parses is checked. A comma counts as a decimal point, so
                // "4,7" reads as 4.7.
                float.Parse(textBox_size.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                beforeStartChecks.Add(textBox_size, true);
                textBox_size.BackColor = Color.Empty;
            }
            catch (Exception)
            {
                beforeStartChecks.Add(textBox_size, false);
                textBox_size.BackColor = Color.OrangeRed;
            }
        }

        private void dropdown_preset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The presets write their numbers with a comma, as in "4,7". Both the size check and
            // the worker read that comma as a decimal point.
            switch (dropdown_preset.Text)
            {
                case CD74:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "650";
                    this.comboBox_KindOfSize.SelectedIndex = 0;
                    break;
                case CD80:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "700";
                    this.comboBox_KindOfSize.SelectedIndex = 0;
                    break;
                case CD90:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "800";
                    this.comboBox_KindOfSize.SelectedIndex = 0;
                    break;
                case DVD5:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "4,7";
                    this.comboBox_KindOfSize.SelectedIndex = 1;
                    break;
                case DVD9:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "8,5";
                    this.comboBox_KindOfSize.SelectedIndex = 1;
                    break;
                case BD:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "25";
                    this.comboBox_KindOfSize.SelectedIndex = 1;
                    break;
                case BDDL:
                    selectingFromPreset = true;
                    this.textBox_size.Text = "50";
                    this.comboBox_KindOfSize.SelectedIndex = 1;
                    break;
                default:
                    break;
            }

            Thread.Sleep(50);
            // Cleared only after both assignments above. Their change handlers run inside those
            // assignments and read the flag while it is still set.
            selectingFromPreset = false;
        }
        private void comboBox_KindOfSize_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (!selectingFromPreset)
            {
                dropdown_preset.SelectedIndex = 0;
            }
        }

        //called from thread and method to activate button again
        public delegate void button_START_Click_CALL(object sender, EventArgs e);

        /// <summary>
        /// Handles both START and stop. Besides the user's click, the worker calls it through
        /// Invoke with a null sender and null args when the job ends or fails. Those calls land in
        /// the stop branch because running is still true.
        /// </summary>
        internal void button_START_Click(object sender, EventArgs e)
        {
            if (!running)
            {
                running = true;
                button_START.Text = "stop";

                this.button_sourceFolder.Enabled = false;
                this.button_destFolder.Enabled = false;
                this.textBox_sourcePath.Enabled = false;
                this.textBox_destPath.Enabled = false;
                this.textBox_size.Enabled = false;
                this.dropdown_preset.Enabled = false;
                this.comboBox_KindOfSize.Enabled = false;
                // With the inputs disabled, the values handed to the worker keep matching what the
                // form shows.
                this.checkBox_HardLinks.Enabled = false;

                

                // The control values are copied as strings here, so the worker thread never reads
                // the controls directly.
                workerThread gogo = new workerThread(
                    this, 
                    readerThread, 
                    collector, 
                    comboBox_KindOfSize.Text, 
                    textBox_size.Text, 
                    textBox_sourcePath.Text, 
                    textBox_destPath.Text, 
                    checkBox_HardLinks.Checked);
                worker = new System.Threading.Thread(() => gogo.gogo());
                worker.Start();
            }
            else
            {
                if (worker != null)
                {
                    // Abort ends the worker at whatever point it has reached; any files already
                    // written stay in the destination.
                    worker.Abort();
                    worker = null;
                }
                // Empties the progress bar so the next run starts from zero.
                progressBar.Value = 0;

                running = false;
                button_START.Text = "START";

                this.button_sourceFolder.Enabled = true;
                this.button_destFolder.Enabled = true;
                this.textBox_sourcePath.Enabled = true;
                this.textBox_destPath.Enabled = true;
                this.textBox_size.Enabled = true;
                this.dropdown_preset.Enabled = true;
                this.comboBox_KindOfSize.Enabled = true;
                // Offered again only where the paths allow links, keeping the user's choice.
                bool hardLinks = this.checkBox_HardLinks.Checked;
                sourceOrPathChanged(sender, e);
                this.checkBox_HardLinks.Checked = hardLinks && this.checkBox_HardLinks.Enabled;
                
                Logger.Log("--------------------------------------------------------------------------------");
            }
        }


        //called by thread
        public delegate void showMessageBoxCALL(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        /// <summary>
        /// Runs on the UI thread when the worker calls it through Invoke. The worker stays blocked
        /// in that call until the box is closed.
        /// </summary>
        public void showMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(text, caption, buttons, icon);
        }

        //drag'n'drop
        private void textBox_sourcePath_DragDrop(object sender, DragEventArgs e)
        {
            // Takes the first dropped path, which DragEnter has already limited to a single item.
            // FullName turns it into an absolute path.
            FileInfo info = new FileInfo(((string[])e.Data.GetData(DataFormats.FileDrop))[0]);
            this.textBox_sourcePath.Text = info.FullName;
        }
        private void textBox_destPath_DragDrop(object sender, DragEventArgs e)
        {
            FileInfo info = new FileInfo(((string[])e.Data.GetData(DataFormats.FileDrop))[0]);
            this.textBox_destPath.Text = info.FullName;
        }
        private void textBox_Path_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] dataAtHand = (String[])e.Data.GetData(DataFormats.FileDrop);
                // A single dropped item with no extension is treated as a folder. A folder whose
                // name contains a dot is refused; an extensionless file is accepted, and the
                // TextChanged check then marks it invalid.
                if (dataAtHand.Length == 1 && new FileInfo(dataAtHand[0]).Extension == "")
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }





        /// <summary>
        /// class used to manage some checks
        /// </summary>
        internal class DictionarySelftesting
        {
            private Button button_start;

            public DictionarySelftesting(Button b)
            {
                button_start = b;
            }

            /// <summary>
            /// Keyed by control, with one entry for each of the three inputs the form registers.
            /// </summary>
            private Dictionary<Component, bool> dict = new Dictionary<Component,bool>(3);
            public void Add(Component c, bool b)
            {
                // Throws ArgumentException if the control is already present, which is why the
                // callers Remove it first.
                dict.Add(c, b);
                check();
            }
            public void Remove(Component c)
            {
                dict.Remove(c);
            }
            /// <summary>
            /// START is enabled only when exactly three entries exist and all of them are true.
            /// Remove does not run this check, so the button keeps its state until the next Add.
            /// </summary>
            private void check()
            {
                if (dict.Count != 3)
                {
                    button_start.Enabled = false;
                    return;
                }
                foreach (bool b in dict.Values)
                {
                    if (!b)
                    {
                        button_start.Enabled = false;
                        return;
                    }
                }
                button_start.Enabled = true;
            }
        }
    }
}
