namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "HomePage" workspace that WorkSpaceManager.LoadSystemWS and the navigation bar's home
    /// button load by name: the top stocks of the chosen market and index (Evviro.TopStksHomePage),
    /// titled HOMEPAGE, the title MainProg checks before showing flash news.
    /// </summary>
    public class HomePage : Evviro.TopStksHomePage
    {
        public HomePage()
        {
            Tag = "HOMEPAGE";
            AppLogs.Logs.WriteFeatureCount("HOMEPAGE");
        }
    }
}
