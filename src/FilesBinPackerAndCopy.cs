/*
 * Groups a list of files into bins whose total stays within a byte limit, then copies or
 * hard-links each bin's files into its own numbered folder under the destination. binPackAndCopy
 * runs two steps in order. First, binPack sorts the files largest first and places each one in the
 * first bin with room. Then the bin count and sizes are logged, and doCopy writes bin n to
 * prefix_n, keeping each file's subfolder path relative to the source. Logging and progress go
 * through form.Invoke, and every file handled in doCopy advances the progress bar by one step.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DirectorySlicer
{
    class FilesBinPackerAndCopy
    {
        private List<FileContainer> files;
        private long sizeMax;
        private string cutOff;
        private string partDirPrefix;
        private string destPath;
        private Form1 form;
        private bool makeHardLinks;

        public FilesBinPackerAndCopy(List<FileContainer> files, string sourceFolderPath, string destFolderPath, long binSize, Form1 form, bool makeHardLinks)
        {
            this.files = files;
            this.sizeMax = binSize;
            this.destPath = destFolderPath;
            // doCopy strips this string from the front of every file path, so each file location
            // must begin with exactly this text.
            this.cutOff = sourceFolderPath;

            // The last non-empty path segment names the output folders, so "C:\\data\\music\\"
            // gives "music_1", "music_2" and so on; a trailing separator is dropped by
            // RemoveEmptyEntries. A drive root "C:\\" gives "C_1", the root "/" just "_1".
            String[] folders = sourceFolderPath.Split(new char[] { Path.DirectorySeparatorChar, Path.VolumeSeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            this.partDirPrefix = folders.Length > 0 ? folders[folders.Length-1] : "";

            this.form = form;

            this.makeHardLinks = makeHardLinks;
        }

        public void binPackAndCopy()
        {
            List<Bin> bins = binPack();
            // Bins are reported in creation order, which is the same order doCopy uses to number
            // their folders.
            Object[] msg1 = new object[1] { "" + bins.Count + " bins will be created with following sizes:" };
            form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msg1);
            for (int i = 0; i < bins.Count; i++)
            {
                // Sizes are shown in decimal megabytes, where 1 MB is 1,000,000 bytes.
                Object[] msg2 = new object[1] { "" + (i + 1) + ".) " + workerThread.convertByteToMB(bins[i].getSize()) + "MB (" + bins[i].getCount() + " files)" };
                form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msg2);
            }
            doCopy(bins);
        }


        private void doCopy(List<Bin> bins)
        {
            // Numbers the part folders from 1 in bin order, and goes up once per bin after all its
            // files are written.
            int counter = 1;

            foreach(Bin bin in bins){
                foreach(FileContainer file in bin.getFiles()) {
                    string location = file.getLocation();
                    // Removing the leading source prefix leaves the path relative to the source folder.
                    location = location.Substring(cutOff.Length);
                    String[] locationArray = location.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);

                    String relLocation = "";
                    // A file directly in the source folder gives one segment and leaves
                    // relLocation empty, so it lands at the top of its part folder. For example,
                    // cutOff "C:\data" with file "C:\data\a\b.txt" leaves "\a\b.txt". That splits
                    // into segments a and b.txt, and relLocation becomes "\a\" and then "a\".
                    if (locationArray.Length > 1)
                    {
                        relLocation = location.Substring(0, location.Length - locationArray[locationArray.Length - 1].Length);
                        if(relLocation[0]==Path.DirectorySeparatorChar) {
                            relLocation = relLocation.Substring(1);
                        }
                    }
                    location = locationArray[locationArray.Length - 1];

                    // With "music" as the prefix and counter 2, the folder is destPath\music_2
                    // plus the relative subfolder. CreateDirectory also makes any missing parent
                    // folders.
                    string dirToCreate = Path.Combine(destPath, partDirPrefix + "_" + counter, relLocation);
                    if (! Directory.Exists(dirToCreate)) {
                        Directory.CreateDirectory(dirToCreate);
                    }

                    location = Path.Combine(dirToCreate, location);


                    // A target that already exists is left as it is but still counts toward
                    // progress, so a rerun into the same destination keeps the earlier files.
                    if (! File.Exists(location))
                    {
                        if (makeHardLinks)
                        {
                            erstelleLink(file.getLocation(), location);
                        }
                        else
                        {
                            File.Copy(file.getLocation(), location, true);
                        }
                    }

                    form.Invoke(new Logger.UpdateProgressCallback(Logger.progressAdd));
                }
                counter++;
            }
        }

        private List<Bin> binPack()
        {
            List<Bin> binsList = new List<Bin>();

            // Sort uses FileContainer's CompareTo, which orders by size descending. Placing the
            // big files first is the first-fit decreasing scheme and tends to fill bins tightly.
            this.files.Sort();

            foreach (FileContainer file in files)
            {
                bool added = false;
                foreach (Bin bin in binsList)
                {
                    // A file is placed in the first bin where the bin's getSize plus the file's
                    // size stays within sizeMax. A file larger than sizeMax fits no bin and gets a
                    // new one of its own, but workerThread stops the job before packing in that
                    // case.
                    if (bin.getSize() + file.getSize() <= sizeMax)
                    {
                        bin.addFile(file);
                        added = true;
                        break;
                    }
                }

                if (! added)
                {
                    Bin newBin = new Bin();
                    newBin.addFile(file);
                    binsList.Add(newBin);
                }
            }

            return binsList;
        }

        /// <summary>
        /// Win32 CreateHardLink returns false on failure, and the security-attributes parameter is
        /// passed as IntPtr.Zero.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool CreateHardLink(string lpFileName, string lpExistingFileName, System.IntPtr IpSecurityAttributes);
        /// <summary>
        /// Argument order is reversed relative to the Win32 call: the new link name comes first
        /// there. A link that cannot be made throws, as File.Copy does, and ends the job.
        /// </summary>
        public static void erstelleLink(string quelle, string ziel) {
            if (! CreateHardLink(ziel, quelle, System.IntPtr.Zero))
            {
                throw new IOException("hard link \"" + ziel + "\" to \"" + quelle + "\" could not be made");
            }
        }
    }
}
