/*
 * Keeps one TableManager per source name in a static dictionary, loaded from a per-user settings
 * file when the type is first used and written back by Save. Reading goes through a
 * SerializationBinder that lets BinaryFormatter create only string, dictionary, Core.Table and
 * System.Drawing types. A saved "TableDefaults" entry feeds fonts and text colours back into
 * TableDefaults, adjusted to the current theme. Update does the reverse, pushing TableDefaults
 * into every entry before saving. Set and RemoveTableStructure suppress finalization of managers
 * that leave the dictionary, so their finalizers do not put them back.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

#endregion

namespace Core.Table
{
    public class TableManagers
    {
        #region Deceleration

        private static readonly Dictionary<string, TableManager> TableManegers = new Dictionary<string, TableManager>();
        /// <summary>
        /// Computed once at type initialization, so LoginManager.UserPath must already hold the
        /// user's folder before TableManagers is first touched.
        /// </summary>
        private static readonly string FilePath = LoginManager.UserPath + "\\elbatt.set";

        #endregion

        private sealed class TableSettingsBinder : SerializationBinder
        {
            private static readonly Assembly[] KnownAssemblies =
            {
                typeof(TableManager).Assembly,
                typeof(System.Drawing.Color).Assembly,
                typeof(string).Assembly
            };

            /// <summary>
            /// Joins the type and assembly names and resolves them through ResolveAssembly with
            /// throwOnError false. An unknown assembly or type yields null and ends in the
            /// SerializationException, as does any type that IsAllowed rejects.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = null;
                if (typeName != null)
                {
                    string qualifiedName = String.IsNullOrEmpty(assemblyName) ? typeName : typeName + ", " + assemblyName;
                    type = Type.GetType(qualifiedName, ResolveAssembly, null, false);
                }
                if (type != null && IsAllowed(type))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in table settings: " + typeName);
            }

            private static Assembly ResolveAssembly(AssemblyName name)
            {
                foreach (Assembly known in KnownAssemblies)
                {
                    // Matches on the simple name only, ignoring version, culture and public key,
                    // so a file written by another build of the same assembly still binds.
                    if (String.Equals(known.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return known;
                    }
                }
                return null;
            }

            /// <summary>
            /// Recursive: an array is judged by its element type. A generic passes only if it is
            /// one of the four listed core-library definitions, its first argument is string and
            /// its other arguments pass. For example, Dictionary&lt;string, TableManager&gt;
            /// passes, while Dictionary&lt;int, TableManager&gt; fails on its first argument.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    // The assembly check matters most for the two comparers, which are matched by
                    // name only.
                    if (definition.Assembly != typeof(string).Assembly ||
                        (definition != typeof(Dictionary<,>) &&
                         definition != typeof(KeyValuePair<,>) &&
                         definition.FullName != "System.Collections.Generic.GenericEqualityComparer`1" &&
                         definition.FullName != "System.Collections.Generic.ObjectEqualityComparer`1"))
                    {
                        return false;
                    }
                    Type[] args = type.GetGenericArguments();
                    if (args.Length == 0 || args[0] != typeof(string))
                    {
                        return false;
                    }
                    for (int i = 1; i < args.Length; i++)
                    {
                        if (!IsAllowed(args[i]))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                if (type == typeof(string))
                {
                    return true;
                }
                string ns = type.Namespace ?? "";
                // The trailing dot in the prefix test keeps a namespace such as Core.TableX out.
                if (type.Assembly == typeof(TableManager).Assembly &&
                    (ns == "Core.Table" || ns.StartsWith("Core.Table.", StringComparison.Ordinal)))
                {
                    return true;
                }
                return type.Assembly == typeof(System.Drawing.Color).Assembly &&
                       (ns == "System.Drawing" || ns.StartsWith("System.Drawing.", StringComparison.Ordinal));
            }
        }

        /// <summary>
        /// An unknown name is ignored. The entry leaves memory only, and the file drops it at the
        /// next Save.
        /// </summary>
        public static void RemoveTableStructure(string wlname)
        {
            if (!TableManegers.ContainsKey(wlname))
            {
                return;
            }
            // The removed settings must not put themselves back when collected.
            GC.SuppressFinalize(TableManegers[wlname]);
            TableManegers.Remove(wlname);

        }
        #region Methods

        /// <summary>
        /// Static field initializers run first, so a missing, unreadable or rejected file leaves
        /// TableManegers as the empty dictionary. The empty catch swallows every exception, and
        /// TableDefaults changes made before an exception stay in place.
        /// </summary>
        static TableManagers()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    using (Stream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        var formatter = new BinaryFormatter();
                        formatter.Binder = new TableSettingsBinder();
                        stream.Position = 0;
                        // The as cast gives null when the stream holds something else, which is
                        // why later code checks for null.
                        TableManegers = formatter.Deserialize(stream) as Dictionary<string, TableManager>;
                    }
                    if (TableManegers != null && TableManegers.ContainsKey("TableDefaults"))
                    {
                        TableManager dtm = TableManegers["TableDefaults"];

                        TableDefaults.ItemsFont = dtm.ItemsFont;
                        TableDefaults.HeaderFont = dtm.HeaderFont;
                        // Id 1 is LIGHT, and CurrentThemeId returns 0 (DARK) until
                        // Themes.LoadTheme has run. Saved Color.White text turns black on the
                        // light theme, and saved black turns white on any other; for example, a
                        // saved ItemsColor of White with theme 1 gives Black for ForeColor and
                        // ItemsColor. Color equality also compares known-colour identity, so a
                        // white built with FromArgb does not match Color.White.
                        if (Themes.CurrentThemeId() == 1)
                        {
                            TableDefaults.ForeColor = dtm.ItemsColor == System.Drawing.Color.White ? System.Drawing.Color.Black : dtm.ItemsColor;
                            TableDefaults.HeaderForeColor = dtm.HeaderColor == System.Drawing.Color.White ? System.Drawing.Color.Black : dtm.HeaderColor;

                            TableDefaults.ItemsColor = dtm.ItemsColor == System.Drawing.Color.White ? System.Drawing.Color.Black : dtm.ItemsColor;
                        }
                        else
                        {
                            TableDefaults.ForeColor = dtm.ItemsColor == System.Drawing.Color.Black ? System.Drawing.Color.White : dtm.ItemsColor;
                            TableDefaults.HeaderForeColor = dtm.HeaderColor == System.Drawing.Color.Black ? System.Drawing.Color.White : dtm.HeaderColor;

                            TableDefaults.ItemsColor = dtm.ItemsColor == System.Drawing.Color.Black ? System.Drawing.Color.White : dtm.ItemsColor;
                        }
                        // An empty saved colour falls back to the value TableDefaults starts with.
                        TableDefaults.SelectionBackColor = dtm.SelectionBackColor.IsEmpty ? System.Drawing.Color.FromArgb(253, 191, 130) : dtm.SelectionBackColor;
                    }
                }
                else
                {
                    // With no settings file, Open Sans is used only if it is installed: GDI+
                    // substitutes another family for a missing one, so the created font's Name
                    // then differs. The switch also requires TradeFactory.OmsVendorInitialized to
                    // be 0.
                    const string font = "Open Sans";
                    var f = new System.Drawing.Font(font, 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    if (TradeFactory.OmsVendorInitialized == 0 && f.Name.ToUpper() == font.ToUpper())
                    {
                        TableDefaults.HeaderFont = new System.Drawing.Font("Open Sans", 10, System.Drawing.FontStyle.Regular);
                        TableDefaults.ItemsFont = new System.Drawing.Font("Open Sans", 9.75f, System.Drawing.FontStyle.Regular);
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Writes the whole dictionary, including any TableDefaults entry, and truncates the old
        /// file. The binder is not used when writing, and any failure is silently ignored.
        /// </summary>
        public static void Save()
        {
            try
            {
                if (!Directory.Exists(LoginManager.UserPath))
                {
                    Directory.CreateDirectory(LoginManager.UserPath);
                }
                using (Stream stream = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
                {
                    var formatter = new BinaryFormatter();
                    formatter.Serialize(stream, TableManegers);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overwrites every entry's fonts, header colour, items colour and selection colour with
        /// the current TableDefaults, discarding per-table choices for those. It then makes sure a
        /// TableDefaults entry exists and saves. The new entry is built from TableDefaults, so it
        /// matches what was just pushed.
        /// </summary>
        public static void Update()
        {
            foreach (KeyValuePair<string, TableManager> tableManager in TableManegers)
            {
                tableManager.Value.ItemsFont = TableDefaults.ItemsFont;
                tableManager.Value.HeaderFont = TableDefaults.HeaderFont;

                tableManager.Value.HeaderColor = TableDefaults.HeaderForeColor;

                tableManager.Value.ItemsColor = TableDefaults.ForeColor;
                tableManager.Value.SelectionBackColor = TableDefaults.SelectionBackColor;
            }
            if (TableManegers != null && !TableManegers.ContainsKey("TableDefaults"))
            {
                var dtm = new TableManager("TableDefaults");
                TableManegers.Add("TableDefaults", dtm);
            }
            Save();
        }

        /// <summary>
        /// Returns the stored instance, so every caller for the same source shares and changes one
        /// object; otherwise it creates, registers and returns a new one. A null source throws from
        /// ContainsKey.
        /// </summary>
        public static TableManager Get(string source)
        {
            if (TableManegers != null && TableManegers.ContainsKey(source))
            {
                return TableManegers[source];
            }
            var result = new TableManager(source);

            if (TableManegers != null)
                TableManegers.Add(source, result);

            return result;
        }

        public static TableManager Get()
        {
            return new TableManager();
        }

        /// <summary>
        /// Only replaces an entry that already exists; it never adds one. The replaced settings no
        /// longer put themselves back when collected.
        /// </summary>
        public static void Set(string source, TableManager tableManager)
        {
            if (String.IsNullOrEmpty(source))
            {
                return;
            }
            if (TableManegers.ContainsKey(source))
            {
                GC.SuppressFinalize(TableManegers[source]);
                TableManegers[source] = tableManager;
            }
        }

        #endregion
    }
}
