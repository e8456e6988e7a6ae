using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// Asks the user for a file to open.
    /// </summary>
    public static class Openfile
    {
        /// <summary>
        /// pattern is the extensions ("*.gif;*.jpg"), description the filter's caption. Returns
        /// the chosen path, or "" when the user cancels.
        /// </summary>
        public static string getFileName(string pattern, string description)
        {
            using (var dlg = new OpenFileDialog { Filter = description + "|" + pattern, CheckFileExists = true })
            {
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }
    }
}
