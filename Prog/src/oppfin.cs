/*
 * Keeps a per-user map from list names to item strings, stored as a binary-serialized file under
 * the user's folder. The static constructor copies an embedded default file into place when none
 * exists. It then reads the file through a binder that admits only the dictionary's own types. Any
 * failure is logged and leaves an empty dictionary, so the shared map is never null once a member
 * is touched. Callers read and change that map directly, and SaveOpplis writes it back whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;

namespace Prog
{
    public class oppfin
    {
        /// <summary>
        /// Key is a list name, value is that list's items held as one string.
        /// </summary>
        public static Dictionary<string, string> oppitems;
        static string fname;

        static oppfin()
        {
            fname = Core.LoginManager.UserPath + @"\opplis.dat";
            // If seeding fails, the next check finds no file and the map starts empty.
            if (!File.Exists(fname)) { GetEmbeddedResource(); }
            // Read user wls from FIle
            if (File.Exists(fname))
            {
                try
                {
                    using (FileStream rder = new FileStream(fname, FileMode.Open, FileAccess.Read))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // The binder rejects any type outside its list, and the resulting
                        // exception lands in the catch below.
                        bf.Binder = new OpplisBinder();
                        // The "as" cast gives null when the file holds some other object, which
                        // the null check further down then replaces.
                        oppitems = bf.Deserialize(rder) as Dictionary<string, string>;
                    }
                }
                catch (Exception ex) { oppitems = null; AppLogs.Logs.Write(ex, "WList"); }
            }

            if (oppitems == null) { oppitems = new Dictionary<string, string>(); }
        }
        /// <summary>
        /// Runs only when the instance kept in dum is finalized, giving a save without an explicit
        /// call.
        /// </summary>
        ~oppfin()
        {
            SaveOpplis();
        }
        public static void SaveOpplis()
        {
            try
            {
                // Rebuilt on each save so a changed UserPath is written to, not the path captured
                // at startup.
                fname = Core.LoginManager.UserPath + @"\opplis.dat";
                if (!Directory.Exists(Core.LoginManager.UserPath))
                {
                    Directory.CreateDirectory(Core.LoginManager.UserPath);
                }
                // FileMode.Create truncates any existing file before the full map is written.
                using (FileStream wrt = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(wrt, oppitems);
                }
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex); }
        }
        static private readonly oppfin dum = new oppfin();
        private static void GetEmbeddedResource()
        {
            try
            {
                // Get Embedded Resource
                Type cls = typeof(oppfin);
                // The name is scoped by oppfin's namespace, so the resource looked up is
                // "Prog.opplis.dat".
                Stream stm = cls.Assembly.GetManifestResourceStream(cls, "opplis.dat");
                // Without the resource no file is written.
                if (stm == null) { return; }// Something is wrong
                byte[] opplis = new byte[stm.Length];
                stm.Read(opplis, 0, opplis.Length);
                // Write to the required folder
                using (FileStream wrt = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    wrt.Write(opplis, 0, opplis.Length);
                }


            }
            catch (Exception ex) { AppLogs.Logs.Write(ex, "WList"); }

        }
        /// <summary>
        /// Adds the name, or replaces the whole item string if the name already exists.
        /// </summary>
        public static void AddWLItems(string wlName, string items)
        {
            if (oppitems.ContainsKey(wlName)) { oppitems[wlName] = items; }
            else
            {
                oppitems.Add(wlName, items);
            }
        }
        public static bool AddWL(string wlName)
        {
            return true;
        }

        public static string[] GetWL()
        {
            // Returns a copy, so changing the array does not touch the map.
            string[] wls = new string[oppitems.Keys.Count];
            oppitems.Keys.CopyTo(wls, 0);
            return wls;
        }

        public static void DeleteWL(string wlName)
        {
            // An unknown name is ignored.
            if (oppitems.ContainsKey(wlName)) { oppitems.Remove(wlName); }
        }



        public static void RemoveItem(string wlName, int token)
        {
            if (oppitems.ContainsKey(wlName)) { oppitems[wlName].Remove(token); }
        }

        public static void RemoveAll(string wlName)
        {
        }

        public static string GetWLItems(string wlName)
        {
            // Null, empty and unknown names all give null, so callers cannot tell them apart.
            if (wlName == null || wlName == "") { return null; }
            if (oppitems.ContainsKey(wlName))
            { return oppitems[wlName]; }
            return null;
        }

        public static int GetWLItemsCount(string wlName)
        {
            return 0;
        }

        /// <summary>
        /// Matches against list names, not items, with an exact case-sensitive comparison.
        /// </summary>
        public static bool Contains(string token)
        {
            string[] wlnames = GetWL();
            foreach (string wln in wlnames)
            {
                if (wln != null && wln == token) { return true; }
            }
            return false;
        }

        // Only lets the stored string dictionary be read back from the file
        private sealed class OpplisBinder : SerializationBinder
        {
            /// <summary>
            /// Allows the dictionary, its entry pair and pair-array types, strings, and the default
            /// string comparer's runtime type.
            /// </summary>
            private static readonly Type[] allowed =
            {
                typeof(Dictionary<string, string>),
                typeof(KeyValuePair<string, string>),
                typeof(KeyValuePair<string, string>[]),
                typeof(string),
                EqualityComparer<string>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves without throwing, so an unresolvable name gives null and falls through
                // to the exception.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t != null && Array.IndexOf(allowed, t) >= 0) { return t; }
                throw new SerializationException("Unexpected type in opplis.dat: " + typeName);
            }
        }

    }
}
