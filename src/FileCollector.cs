using System;
using System.Collections.Generic;
using System.IO;

namespace DirectorySlicer
{
    /// <summary>
    /// Collects every file below a folder on the reader thread. Each path begins with the folder
    /// path exactly as given, which FilesBinPackerAndCopy cuts off again.
    /// </summary>
    class FileCollector
    {
        private string path;
        private List<FileContainer> fileList = new List<FileContainer>();

        public FileCollector(string path)
        {
            this.path = path;
        }

        public void loadFileList(Form1 form)
        {
            collect(path);
            Object[] msg = new Object[1] { "" + fileList.Count + " files found" };
            form.Invoke(new Logger.UpdateLogCallback(Logger.Log), msg);
        }

        /// <summary>
        /// A folder that cannot be listed is passed over: an exception on the reader thread would
        /// end the whole program.
        /// </summary>
        private void collect(string folder)
        {
            try
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    fileList.Add(new FileContainer(file));
                }
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    collect(dir);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
        }

        public List<FileContainer> getFileList()
        {
            return fileList;
        }
    }
}
