using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// The column layout of each book's grid, kept in Core.Store under "Column Order:" and the
    /// grid's name (OrderBook, RmsLimits, ...) as "column:displayIndex:width:visible" entries
    /// joined by ';'.
    /// </summary>
    public static class ClassColumnOrder
    {
        private const string Key = "Column Order:";

        /// <summary>
        /// The stored layout by column name, or null when none was saved for the grid.
        /// </summary>
        public static Dictionary<string, GridProperties> GetStoredData(string gridName)
        {
            string stored = Core.Store.Get(Key + gridName);
            if (string.IsNullOrEmpty(stored)) return null;

            var items = new Dictionary<string, GridProperties>();
            foreach (string entry in stored.Split(';'))
            {
                string[] parts = entry.Split(':');
                int displayIndex, width;
                bool visible;
                if (parts.Length < 4 || !int.TryParse(parts[1], out displayIndex) || !int.TryParse(parts[2], out width)
                    || !bool.TryParse(parts[3], out visible))
                    continue;
                items[parts[0]] = new GridProperties(displayIndex, width, visible);
            }
            return items;
        }

        public static void SaveData(Dictionary<string, GridProperties> gridItems, string gridName)
        {
            var entries = new List<string>();
            foreach (var item in gridItems)
                entries.Add(item.Key + ":" + item.Value.DisplayIndex + ":" + item.Value.ColumnWidth + ":" + item.Value.Visible);
            Core.Store.Insert(Key + gridName, string.Join(";", entries));
        }
    }
}
