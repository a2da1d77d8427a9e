using BrisaVio.DataModel;
using System.Collections.Generic;
using System.IO;

namespace BrisaVio.Classes
{
    /// <summary>
    /// The result of the last scan, which the home page fills and the main page reads.
    /// </summary>
    public static class GlobalPath
    {
        /// <summary>
        /// The folder the scan walks: the user's temp folder.
        /// </summary>
        public static string TempPath { get; set; } = Path.GetTempPath();

        /// <summary>
        /// The files that no program holds open, so they can be cleaned now.
        /// </summary>
        public static List<FuckingFileModel> FuckingFileList { get; set; } = new List<FuckingFileModel>();

        /// <summary>
        /// How many files the scan found, in use or not.
        /// </summary>
        public static int TotalFile { get; set; }

        /// <summary>
        /// The size in bytes of every file the scan found.
        /// </summary>
        public static double TotalSize { get; set; }

        /// <summary>
        /// The size in bytes of the files in FuckingFileList.
        /// </summary>
        public static double TotalSizeNotUse { get; set; }
    }
}
