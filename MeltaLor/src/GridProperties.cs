namespace MeltaLor
{
    /// <summary>
    /// The stored place of one grid column: where it is shown, how wide, and whether it is shown.
    /// </summary>
    public class GridProperties
    {
        public GridProperties(int displayIndex, int columnWidth, bool visible)
        {
            DisplayIndex = displayIndex;
            ColumnWidth = columnWidth;
            Visible = visible;
        }

        public int DisplayIndex { get; set; }

        public int ColumnWidth { get; set; }

        public bool Visible { get; set; }
    }
}
