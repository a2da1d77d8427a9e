using BrisaVio.DataModel;
using System;
using System.IO;

namespace BrisaVio.Classes
{
    /// <summary>
    /// Scans the temp folder into GlobalPath.
    /// </summary>
    public class Cleaner
    {
        /// <summary>
        /// Empties the list and zeroes the totals, so a rescan does not add onto the last one.
        /// </summary>
        public void Reset()
        {
            GlobalPath.FuckingFileList.Clear();
            GlobalPath.TotalFile = 0;
            GlobalPath.TotalSize = 0;
            GlobalPath.TotalSizeNotUse = 0;
        }

        /// <summary>
        /// Walks the temp folder and all its subfolders. Every file is counted; the ones that no
        /// program holds open are listed too.
        /// </summary>
        public void Setup()
        {
            Scan(GlobalPath.TempPath);
        }

        private void Scan(string folder)
        {
            string[] files;
            string[] folders;
            try
            {
                files = Directory.GetFiles(folder);
                folders = Directory.GetDirectories(folder);
            }
            catch (UnauthorizedAccessException)
            {
                // Temp folders hold subfolders of other users; the scan passes them over.
                return;
            }

            foreach (var file in files)
            {
                var length = new FileInfo(file).Length;
                GlobalPath.TotalFile++;
                GlobalPath.TotalSize += length;

                try
                {
                    // Opening with no sharing fails while another program holds the file open.
                    using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }

                GlobalPath.FuckingFileList.Add(new FuckingFileModel { PathFile = file });
                GlobalPath.TotalSizeNotUse += length;
            }

            foreach (var subfolder in folders)
            {
                Scan(subfolder);
            }
        }
    }
}
