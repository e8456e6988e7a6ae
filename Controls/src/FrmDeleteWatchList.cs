using Core;

namespace Controls
{
    /// <summary>
    /// The Watchlist menu's Delete window: the watch list dialog over the user's own lists, whose
    /// Delete removes the selected one. One is open at a time.
    /// </summary>
    public class FrmDeleteWatchList : SelectWatchListDialog
    {
        /// <summary>
        /// The list being deleted, set before "WLDelete" is raised so each open watch view can
        /// tell whether it shows that list.
        /// </summary>
        public static string DeleteWatchListName { get; set; }

        public FrmDeleteWatchList() : base(true)
        {
            Text = "Delete Watch List";
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
