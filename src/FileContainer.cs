/*
 * Wraps one file path together with its length in bytes, which is read once in the constructor.
 * Instances compare by size from largest to smallest, so sorting a list of them puts the biggest
 * files first.
 */
using System;
using System.IO;

namespace DirectorySlicer
{
    class FileContainer : System.IComparable
    {
        private string path;
        /// <summary>
        /// Stays -1 when the length cannot be read, for example for a missing path, so such a file
        /// sorts after every readable one.
        /// </summary>
        private long size=-1;

        public FileContainer(string path)
        {
            this.path = path;
            try
            {
                FileInfo info = new FileInfo(path);
                size = info.Length;
            }
            catch (Exception)
            {
            }
        }
        
        public long getSize()
        {
            return this.size;
        }
        public string getLocation()
        {
            return this.path;
        }

        #region Implementation of System.IComparable
        int System.IComparable.CompareTo(Object obj)
        {
            if (obj == this)
            {
                return 0;
            }

            FileContainer no = (FileContainer)obj;
            if (this.getSize() > no.getSize()) return -1;
            if (no.getSize() > this.getSize()) return 1;
            return 0;
        }
        #endregion
    }
}
