/*
 * Loads Res.dll from the startup folder once, in the static constructor, and reads strings by
 * calling its Res.Strings.Get(string) through reflection. If the file is absent, lookups return
 * null; a load error shows a message and requests exit.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Core.Res
{
    /// <summary>Strings class of Resource Module</summary>
    public class Strings
    {
        private static Assembly asm;
        private static Type asmType;
        private static bool isLoaded;

        static Strings()
        {
            try
            {
                string path = Application.StartupPath + "\\Res.dll";
                if (File.Exists(path))
                {
                    Strings.asm = Assembly.LoadFrom(path);
                    Strings.asmType = Strings.asm.GetType("Res.Strings");
                    Strings.isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                Strings.isLoaded = false;
                MessageBox.Show("Could not load the resources...\r\n" + ex.Message);
                Application.Exit();
            }
        }

        public static string Get(string key)
        {
            if (!Strings.isLoaded)
                return null;
            // string.Concat on one object returns an empty string when the resource method returns
            // null, so a loaded assembly never yields null here.
            return string.Concat(Strings.asmType.GetMethod("Get", new Type[] { typeof(string) }).Invoke(null, new object[] { key }));
        }

        /// <summary>Gets strings by key</summary>
        /// <param name="key">Key of the string</param>
        /// <param name="arabic">Mirror flag</param>
        /// <returns>Corresponding string</returns>
        public static string Get(string key, bool arabic)
        {
            // Always returns an empty string; neither key nor arabic is used.
            return "";
        }
    }
}
