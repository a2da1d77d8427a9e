namespace BrisaVio.DataModel
{
    /// <summary>
    /// A temporary file that no program holds open, as the main page lists it.
    /// </summary>
    public class FuckingFileModel
    {
        /// <summary>
        /// The file's full path.
        /// </summary>
        public string PathFile { get; set; }
    }
}
