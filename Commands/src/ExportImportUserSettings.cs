using System.IO;
using System.IO.Compression;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// File > Export and Import user data: the user folder's files (watch lists, workspaces,
    /// alerts, tables, settings) as one .usf file, a zip archive of the folder.
    /// </summary>
    public static class ExportImportUserSettings
    {
        /// <summary>
        /// Saves what the program holds into the user folder first, then packs the folder.
        /// </summary>
        public static void SaveUserSettings(string fileName)
        {
            UserData.SaveLUserData();
            if (File.Exists(fileName))
                File.Delete(fileName);
            ZipFile.CreateFromDirectory(LoginManager.UserPath, fileName);
        }

        /// <summary>
        /// Writes each file of the archive over the user folder's own, one by one; the program
        /// reads them at its next start, and its own lists, alerts and settings are no longer
        /// written over them at exit.
        /// </summary>
        public static void ReadUserSettings(string fileName)
        {
            string folder = Path.GetFullPath(LoginManager.UserPath);
            using (var archive = ZipFile.OpenRead(fileName))
            {
                foreach (var entry in archive.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(folder, entry.FullName));
                    // Only plain files inside the user folder.
                    if (entry.Name.Length == 0 || !path.StartsWith(folder + Path.DirectorySeparatorChar))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
            LoginManager.IsClearPersistance = true;
        }
    }
}
