/*
 * Runs one slicing job on a background thread, using values copied out of the form. gogo waits for
 * the folder scan, sets the progress maximum to the file count, and picks byte conversions for the
 * chosen unit. It stops early if the unit is unknown or the largest file is bigger than one part;
 * otherwise it hands the list to FilesBinPackerAndCopy and then shows a result dialog. Every exit
 * calls the form's button_START_Click through Invoke, which puts the form back into its idle
 * state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DirectorySlicer
{
    class workerThread
    {
        private Form1 form;
        private System.Threading.Thread readerThread;
        private FileCollector collector;
        private String comboBox_KindOfSizeText;
        private String textBox_sizeText;
        private String textBox_sourcePathText;
        private String textBox_destPathText;
        private bool makeHardLinks;

        public workerThread(Form1 form, System.Threading.Thread readerThread, FileCollector collector, String comboBox_KindOfSizeText, String textBox_sizeText, String textBox_sourcePathText, String textBox_destPathText, bool makeHardLinks)
        {
            this.form = form;
            this.readerThread = readerThread;
            this.collector = collector;
            this.comboBox_KindOfSizeText = comboBox_KindOfSizeText;
            this.textBox_sizeText = textBox_sizeText;
            this.textBox_sourcePathText = textBox_sourcePathText;
            this.textBox_destPathText = textBox_destPathText;
            this.makeHardLinks = makeHardLinks;
        }

        public void gogo()
        {

            Object[] msg1 = new Object[1] { "scanning files ..." };
            form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msg1);
            // Join blocks until the scan finishes, so getFileList sees the complete list. START
            // can only be enabled after a valid source has started a scan, so readerThread is set
            // by then.
            readerThread.Join();
            List<FileContainer> fileList = collector.getFileList();
            // Gives one progress step per file, matching the single progressAdd call doCopy makes
            // for each file.
            form.Invoke(new Logger.UpdateProgressSettingCallback(Logger.progressBarSet), fileList.Count);

            long sizeOfLargestFile = 0;
            convertToByte convert;
            convertFromByte revert;
            // The unit text comes from the form's unit box. Only "MB", "GB" and "TB" are handled,
            // each with decimal factors of 1000.
            switch(comboBox_KindOfSizeText)
            {
                case "MB":
                    convert = convertMBToByte;
                    revert = convertByteToMB;
                    break;
                case "GB":
                    convert = convertGBToByte;
                    revert = convertByteToGB;
                    break;
                case "TB":
                    convert = convertTBToByte;
                    revert = convertByteToTB;
                    break;

                default:
                    Object[] msgErr = new Object[1] { "ERROR: unknown type of size \"" + comboBox_KindOfSizeText + "\"" };
                    form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msgErr);
                    // Passing null for sender and args works because the stop branch only forwards
                    // them to sourceOrPathChanged, which does not read them.
                    form.Invoke(new Form1.button_START_Click_CALL(form.button_START_Click), null, null);
                    return;
            }
            foreach (FileContainer file in fileList)
            {
                if (file.getSize() > sizeOfLargestFile)
                {
                    sizeOfLargestFile = file.getSize();
                }
            }
            Object[] sizeMsg = new Object[1] { "size of largest file: " + revert(sizeOfLargestFile) + comboBox_KindOfSizeText};
            form.Invoke(new Logger.UpdateLogCallback(Logger.Log), sizeMsg);

            // Reads a comma as a decimal point, as the form's check does. For example, "4,7" with
            // GB becomes about 4,700,000,000 bytes, rounded by float precision.
            float sizePreSelected = (float)double.Parse(this.textBox_sizeText.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            long size = convert(sizePreSelected);

            // The dialog texts are looked up by key in the form's resources.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // A file larger than one part could never fit in a bin, so the job stops here before
            // anything is copied.
            if (sizeOfLargestFile > size)
            {
                Object[] msg = new Object[4] { resources.GetString("sizeDialog_Text"), resources.GetString("sizeDialog_Heading"), MessageBoxButtons.OK, MessageBoxIcon.Warning };
                form.Invoke(new Form1.showMessageBoxCALL(form.showMessageBox), msg);
                form.Invoke(new Form1.button_START_Click_CALL(form.button_START_Click), null, null);
                return;
            }

            
            FilesBinPackerAndCopy binPacker = new FilesBinPackerAndCopy(fileList, textBox_sourcePathText, textBox_destPathText, size, form, this.makeHardLinks);

            Object[] msg2 = new Object[1] { "calculating partitions..." };
            form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msg2);
            // A file that cannot be copied or linked (gone since the scan, unreadable, no room)
            // ends the job with an error instead of the ready dialog.
            try
            {
                binPacker.binPackAndCopy();
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                Object[] msgErr = new Object[1] { "ERROR: " + ex.Message };
                form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msgErr);
                form.Invoke(new Form1.button_START_Click_CALL(form.button_START_Click), null, null);
                return;
            }
            // Reached only after every file has been copied, linked or found already present.
            Object[] msg3 = new Object[4] { resources.GetString("readyDialog_Text"), resources.GetString("readyDialog_Heading"), MessageBoxButtons.OK, MessageBoxIcon.Information };
            form.Invoke(new Form1.showMessageBoxCALL(form.showMessageBox), msg3);
            form.Invoke(new Form1.button_START_Click_CALL(form.button_START_Click), null, null);
        }




        private delegate float convertFromByte(long size);
        private delegate long convertToByte(float size);
        /// <summary>
        /// Decimal units: 650,000,000 bytes reports as 650 MB.
        /// </summary>
        public static float convertByteToMB(long size)
        {
            return size / 1000000.0f;
        }
        public static float convertByteToGB(long size)
        {
            return size / 1000000000.0f;
        }
        public static float convertByteToTB(long size)
        {
            return size / 1000000000000.0f;
        }

        /// <summary>
        /// The float product is cut down to whole bytes. A float holds about seven significant
        /// digits, so large results such as 8.5 GB are close to the exact value but not exact.
        /// </summary>
        public static long convertMBToByte(float size)
        {
            return (long)(size * 1000.0f * 1000.0f);
        }
        public static long convertGBToByte(float size)
        {
            return (long)(size * 1000.0f * 1000.0f * 1000.0f);
        }
        public static long convertTBToByte(float size)
        {
            return (long)(size * 1000.0f * 1000.0f * 1000.0f * 1000.0f);
        }
    }
}
