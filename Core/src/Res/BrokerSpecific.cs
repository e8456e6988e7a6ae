/*
 * Loads Res.dll from the application's startup folder once, in the static constructor, and
 * forwards string lookups by reflection to the Res.BrokerSpecific type inside it. When the file is
 * absent, every lookup returns null. When loading throws, a message box shows the error and
 * Application.Exit is called.
 */
#region

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace Core.Res
{
    public class BrokerSpecific
    {
        private static readonly Assembly asm;
        private static readonly Type asmType;
        private static readonly bool isLoaded;
        #region Methods

        static BrokerSpecific()
        {
            try
            {
                string resAsmPath = Application.StartupPath + "\\Res.dll";
                if (File.Exists(resAsmPath))
                {
                    asm = Assembly.LoadFrom(resAsmPath);
                    asmType = asm.GetType("Res.BrokerSpecific");
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                isLoaded = false;
                MessageBox.Show("Could not load the resources...\r\n" + ex.Message);
                Application.Exit();
            }
        }

        public static string Get(string key)
        {
            if (!isLoaded) return null;
            // string.Concat turns a null result from the reflected Get into an empty string, and
            // any other object into its ToString text.
            return string.Concat(asmType.GetMethod("Get", new Type[] {typeof(string)}).Invoke(null, new object[] {key}));
        }

        public static string Get(string key, bool arabic)
        {
            return "";
        }


        #endregion
    }
}
