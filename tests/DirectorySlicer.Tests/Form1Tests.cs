/*
 * Exercises Form1 end to end in a fresh random temp folder, with source files written under music
 * and output going to out, both deleted again in Dispose. Each test fills the boxes through Enter,
 * presses START through RunJob, then reads the log box, the copied files and the titles of the
 * dialogs the shared timer closed. RunJob waits until the button reads START again and then checks
 * the idle state, so a job that never finishes fails after thirty seconds. The closer timer is a
 * Windows Forms timer, so it ticks only while the test pumps events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DirectorySlicer;
using Xunit;

/// <summary>
/// Drives Form1 as a user does: texts into the boxes, START pressed, dialogs closed by a timer.
/// </summary>
public class Form1Tests : IDisposable
{
    /// <summary>
    /// A random name gives each test its own tree, so tests never see each other's files.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly string source;
    private readonly string dest;
    private readonly Form1 form = new Form1();
    private readonly HashSet<Form> dialogs = new HashSet<Form>();
    private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

    /// <summary>Every dialog the job opens is recorded and closed, as a user would.</summary>
    public Form1Tests()
    {
        source = Path.Combine(dir, "music");
        // CreateDirectory returns the new folder, and FullName makes the destination absolute; the
        // source folder is made later by Write.
        dest = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
        form.Show();
        closer.Tick += (s, e) =>
        {
            // ToList copies the open forms first, because closing one changes
            // Application.OpenForms while it is being walked.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
            {
                // The set keeps a dialog only once even if it is still open on a later tick.
                dialogs.Add(open);
                open.Close();
            }
        };
        closer.Start();
    }

    public void Dispose()
    {
        closer.Stop();
        form.Close();
        Directory.Delete(dir, true);
    }

    private T Find<T>(string name) where T : Control
    {
        // Searches nested containers too; index 0 throws if no control has that name.
        return (T)form.Controls.Find(name, true)[0];
    }

    private string Write(string path, int size)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // Each byte depends on the size as well as the position, so files of different sizes
        // differ; for size 1000 the first byte is (byte)1000 = 232.
        File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i % 251 + size)).ToArray());
        return path;
    }

    private void Enter(string source, string dest, string size)
    {
        Find<TextBox>("textBox_sourcePath").Text = source;
        Find<TextBox>("textBox_destPath").Text = dest;
        Find<TextBox>("textBox_size").Text = size;
    }

    /// <summary>Presses START and pumps events until the form is idle again.</summary>
    private void RunJob()
    {
        Button start = Find<Button>("button_START");
        start.PerformClick();
        DateTime until = DateTime.Now.AddSeconds(30);
        // While a job runs the button shows another text; pumping lets the job's invoked updates
        // and the closer timer run.
        while (start.Text != "START" && DateTime.Now < until)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
        AssertIdle();
    }

    private void AssertIdle()
    {
        Assert.Equal("START", Find<Button>("button_START").Text);
        Assert.True(Find<Button>("button_START").Enabled);
        Assert.True(Find<TextBox>("textBox_sourcePath").Enabled && Find<TextBox>("textBox_size").Enabled);
        // A finished or stopped job must also reset the progress bar to zero.
        Assert.Equal(0, Find<ProgressBar>("progressBar").Value);
    }

    private string Log
    {
        get { return Find<TextBox>("textBox_log").Text; }
    }

    [Fact]
    public void StartShowsReadyLogAndDisabledStart()
    {
        Assert.Contains("program ready", Log);
        Assert.False(Find<Button>("button_START").Enabled);
    }

    [Fact]
    public void InputsEnableStartOnlyWhenAllAreValid()
    {
        TextBox sourceBox = Find<TextBox>("textBox_sourcePath");
        Enter(Path.Combine(dir, "missing"), dir, "1");
        Assert.Equal(Color.OrangeRed, sourceBox.BackColor);
        Assert.False(Find<Button>("button_START").Enabled);

        // Dest and size are already valid here, so fixing the source alone enables START.
        sourceBox.Text = dir;
        Assert.NotEqual(Color.OrangeRed, sourceBox.BackColor);
        Assert.True(Find<Button>("button_START").Enabled);

        Find<TextBox>("textBox_size").Text = "abc";
        Assert.Equal(Color.OrangeRed, Find<TextBox>("textBox_size").BackColor);
        Assert.False(Find<Button>("button_START").Enabled);

        // A comma decimal counts as a valid size, the same form the presets write.
        Find<TextBox>("textBox_size").Text = "2,5";
        Assert.True(Find<Button>("button_START").Enabled);

        // Relative paths with the same first letter name no drive and are still taken.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Enter(Path.GetFileName(dir), Path.Combine(Path.GetFileName(dir), "out"), "1");
        Assert.True(Find<Button>("button_START").Enabled);
    }

    [Fact]
    public void PresetFillsSizeAndHandEditsResetIt()
    {
        ComboBox preset = Find<ComboBox>("dropdown_preset");
        ComboBox unit = Find<ComboBox>("comboBox_KindOfSize");
        preset.SelectedItem = "DVD-5 (4.7GB)";
        Assert.Equal("4,7", Find<TextBox>("textBox_size").Text);
        Assert.Equal("GB", unit.Text);
        Assert.Equal("DVD-5 (4.7GB)", preset.Text);

        // A hand edit of the size drops the preset back to its first entry.
        Find<TextBox>("textBox_size").Text = "3";
        Assert.Equal(0, preset.SelectedIndex);

        preset.SelectedItem = "CD-80 (700MB)";
        Assert.Equal("MB", unit.Text);
        // Changing the unit counts as a hand edit as well.
        unit.SelectedIndex = 2;
        Assert.Equal(0, preset.SelectedIndex);
    }

    [Fact]
    public void CopySlicesLargestFirstIntoFirstPartWithRoom()
    {
        // The source path stands again inside one file's path: only the leading one is cut off.
        var expected = new Dictionary<string, string>
        {
            { Write(Path.Combine(source, "x.bin"), 600000), Path.Combine(dest, "music_1", "x.bin") },
            { Write(Path.Combine(source, "a", "y.bin"), 500000), Path.Combine(dest, "music_2", "a", "y.bin") },
            { Write(Path.Combine(source, "a", "b", "z.bin"), 400000), Path.Combine(dest, "music_1", "a", "b", "z.bin") },
            { Write(Path.Combine(source, "a") + source + "/w.bin", 100000), Path.Combine(dest, "music_2", "a") + source + "/w.bin" },
        };
        // The expected paths trace first fit, largest first: 600000 opens part 1, 500000 does not
        // fit beside it and opens part 2, 400000 joins part 1, and 100000 no longer fits there so
        // goes to part 2.
        Enter(source, dest, "1");

        RunJob();

        Assert.Contains("2 bins will be created", Log);
        foreach (var pair in expected)
        {
            Assert.Equal(File.ReadAllBytes(pair.Key), File.ReadAllBytes(pair.Value));
        }
        // Exactly four files under dest means no file was written twice.
        Assert.Equal(4, Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Length);
        // The progress bar's maximum is the number of files, here 4.
        Assert.Equal(4, Find<ProgressBar>("progressBar").Maximum);
        Assert.Equal(new[] { "Ready" }, dialogs.Select(d => d.Text));

        // The root as source has no folder name: its parts are "_1", "_2", ...
        string file = Path.Combine(source, "x.bin");
        // Runs the packer directly on the test thread, with the drive root as source path and a
        // part size of 1000000.
        new FilesBinPackerAndCopy(new List<FileContainer> { new FileContainer(file) }, Path.GetPathRoot(file), dest, 1000000, form, false).binPackAndCopy();
        Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(dest, "_1") + file));
    }

    [Fact]
    public void HardLinksShareTheOriginalsBytes()
    {
        string original = Write(Path.Combine(source, "a", "p.jpg"), 1000);
        Enter(source, dest, "1");
        Find<CheckBox>("checkBox_HardLinks").Checked = true;

        RunJob();

        // Appending after the job changes the linked file too, because a hard link shares its
        // data; a copy would keep the old bytes.
        File.AppendAllText(original, "appended");
        Assert.Equal(File.ReadAllBytes(original), File.ReadAllBytes(Path.Combine(dest, "music_1", "a", "p.jpg")));
    }

    [Fact]
    public void FileGoneSinceTheScanEndsCopyAndLinkJobsWithAnError()
    {
        string gone = Write(Path.Combine(source, "gone.bin"), 1000);
        Enter(source, dest, "1");
        // Pumps events for at most 1000 × 5 ms until the scan has logged the file, so the deletion
        // comes after it was listed.
        for (int i = 0; i < 1000 && !Log.Contains("1 files found"); i++)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
        File.Delete(gone);

        RunJob();
        Assert.Contains("ERROR: ", Log);

        Find<CheckBox>("checkBox_HardLinks").Checked = true;
        // The same stale list then fails in link mode with a message of its own.
        RunJob();
        Assert.Contains("could not be made", Log);
        // Neither failure opens a dialog.
        Assert.Empty(dialogs);
    }

    [Fact]
    public void PartSmallerThanLargestFileIsRefused()
    {
        Write(Path.Combine(source, "x.bin"), 600000);
        // The test relies on a part of 0,1 being smaller than the 600000-byte file.
        Enter(source, dest, "0,1");

        RunJob();

        Assert.Equal(new[] { "File larger than one part" }, dialogs.Select(d => d.Text));
        Assert.Empty(Directory.GetFileSystemEntries(dest));
    }

    [Fact]
    public void StopEndsTheRunningJob()
    {
        Write(Path.Combine(source, "x.bin"), 1000);
        Enter(source, dest, "1");
        Button start = Find<Button>("button_START");

        start.PerformClick();
        // While a job runs the same button reads stop, and the second click ends the job.
        Assert.Equal("stop", start.Text);
        start.PerformClick();
        // Pumps events for about a second so the stopped job can bring the form back to idle.
        for (int i = 0; i < 100; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        AssertIdle();
        Assert.Empty(dialogs);
        // An empty destination shows the job stopped before any output remained.
        Assert.Empty(Directory.GetFileSystemEntries(dest));
    }
}
