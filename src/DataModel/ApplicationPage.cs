namespace BrisaVio.DataModel
{
    /// <summary>
    /// The pages the main window can show.
    /// </summary>
    public enum ApplicationPage
    {
        HomePage,
        MainPage
    }
}
