using System;
using System.Collections.Generic;

namespace DirectorySlicer
{
    /// <summary>
    /// One part of the slicing: the files packed into it and the sum of their sizes.
    /// </summary>
    class Bin
    {
        private List<FileContainer> files = new List<FileContainer>();
        private long size = 0;

        public void addFile(FileContainer file)
        {
            files.Add(file);
            size += file.getSize();
        }

        public long getSize()
        {
            return size;
        }
        public int getCount()
        {
            return files.Count;
        }
        public List<FileContainer> getFiles()
        {
            return files;
        }
    }
}
