using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Core
{
    /// <summary>
    /// The user's saved choices (last selections, layouts, shortcut keys), a text value per key,
    /// kept in pwsl.dat in the user folder: one "key TAB value" line per entry. An unknown key
    /// reads as "". Insert writes the file at once, so a value survives a crash.
    /// </summary>
    public static class Store
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static readonly object Sync = new object();
        private static string _loadedPath;

        private static string FilePath
        {
            get { return LoginManager.UserPath + "\\pwsl.dat"; }
        }

        public static string Get(string key)
        {
            lock (Sync)
            {
                Load();
                string value;
                return key != null && Values.TryGetValue(key, out value) ? value : "";
            }
        }

        public static void Insert(string key, string value)
        {
            if (key == null) return;
            lock (Sync)
            {
                Load();
                // Line breaks would split the record, so they are stored as spaces.
                Values[key.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ")] =
                    (value ?? "").Replace("\r", " ").Replace("\n", " ");
                Save();
            }
        }

        public static void Save()
        {
            // An import or a clean-up of the user folder leaves its pwsl.dat for the next start.
            if (LoginManager.IsClearPersistance) return;
            lock (Sync)
            {
                Load();
                try
                {
                    var sb = new StringBuilder();
                    foreach (var kv in Values)
                    {
                        sb.Append(kv.Key).Append('\t').Append(kv.Value).Append("\r\n");
                    }
                    File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
                }
                catch (Exception)
                {
                    // An unwritable user folder keeps the values for this session only.
                }
            }
        }

        /// <summary>
        /// Reads the file on first use and again when the user folder changes (another login), so
        /// a pwsl.dat fetched by UserData.Get before that is taken in.
        /// </summary>
        private static void Load()
        {
            string path = FilePath;
            if (path == _loadedPath) return;
            _loadedPath = path;
            Values.Clear();
            try
            {
                if (!File.Exists(path)) return;
                foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int p = line.IndexOf('\t');
                    if (p > 0) Values[line.Substring(0, p)] = line.Substring(p + 1);
                }
            }
            catch (Exception)
            {
                // A damaged file reads as empty settings.
            }
        }
    }
}
