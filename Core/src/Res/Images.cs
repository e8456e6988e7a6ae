/*
 * Loads Res.dll from the startup folder in the static constructor and reads icons and images from
 * its Res.Images type by reflection. If the file is missing, AppIcon, Get and GetTransparent
 * return null. A load error shows a message box and calls Application.Exit.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace Core.Res
{
    public class Images
    {
        private static readonly Assembly asm;
        private static readonly Type asmType;
        private static readonly bool isLoaded;
        #region Methods

        static Images()
        {
            try
            {
                string resAsmPath = Application.StartupPath + "\\Res.dll";
                if (File.Exists(resAsmPath))
                {
                    asm = Assembly.LoadFrom(resAsmPath);
                    asmType = asm.GetType("Res.Images");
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

        public static Icon AppIcon
        {
            get
            {
                if (!isLoaded) return null;

                // The static AppIcon property is read through reflection on each access, and the
                // as cast yields null when the value is not an Icon.
                var res = asmType.GetProperty("AppIcon").GetValue(null, null) as Icon;
                return res;
            }
        }

        public static Cursor GetCursor(string key)
        {
            return null;
        }

        public static Image Get(string key)
        {
            if (!isLoaded) return null;

            // The method is looked up by name and a single string parameter on every call; a
            // result that is not an Image comes back as null.
            var img = asmType.GetMethod("Get", new Type[] {typeof(string)}).Invoke(null, new object[] {key}) as Image;
            return img;
        }
        public static Image GetTransparent(string key)
        {
            if (!isLoaded) return null;
            var img = asmType.GetMethod("GetTransparent", new Type[] { typeof(string) }).Invoke(null, new object[] { key }) as Image;
            return img;
        }

        #endregion
    }
}
