/*
 * Keeps the per-user workspace state in static fields, which the static constructor sets up once:
 * it creates the workspace folder under LoginManager.UserPath if missing and registers every file
 * name in it as a custom workspace. Built-in workspaces are UserControl classes created by name
 * through reflection, while custom ones are WorkspacePanel layouts read from and written to XML
 * files in that folder. Both kinds go through LoadControl, which swaps the single control in
 * AppFrame.WorkPanel, and then record the active name and the window title. A custom layout is
 * written back when its panel's handle is destroyed. MkCustomWorkSpaceMenu must run before any
 * menu item is added or removed, because those calls use the menu it stores.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog.WorkSpaces
{
    public class WorkSpaceManager
    {
        static readonly WorkSpaceManager Wmgr;
        /// <summary>
        /// Checked alongside the custom names so a save cannot reuse one of its keys, and cleared
        /// of an entry when that workspace is deleted.
        /// </summary>
        static readonly Dictionary<string, Control> AllWs;
        /// <summary>
        /// Key and value are both the workspace name, which is also the file name under
        /// _workspacePath; the key set decides what counts as a custom workspace.
        /// </summary>
        static readonly Dictionary<string, string> _customWorkspaces;
        static readonly string CwsFile;
        static readonly string _workspacePath;
        /// <summary>
        /// Name of the workspace now shown; loaders compare against it to skip reloading the same
        /// one.
        /// </summary>
        static string _activeWs;
        /// <summary>
        /// One shared label that LoadControl places in the work panel while the next workspace
        /// control is being created, then removes again.
        /// </summary>
        static readonly Label LblStatusMsg;

        /// <summary>
        /// Menu built by the last MkCustomWorkSpaceMenu call; later adds and removes act only on
        /// this instance.
        /// </summary>
        static CMenu _menu;
        static WorkSpaceManager()
        {
            Wmgr = new WorkSpaceManager();
            AllWs = new Dictionary<string, Control>();
            _customWorkspaces = new Dictionary<string, string>();
            CwsFile = LoginManager.UserPath + "\\cws.dat";
            _workspacePath = LoginManager.UserPath + "\\Workspaces";
            LblStatusMsg = new Label { Dock = DockStyle.Fill, Text = "Loading......", Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 25, System.Drawing.FontStyle.Regular), ForeColor = System.Drawing.Color.MediumBlue, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            LblStatusMsg.CreateControl();
            // The folder is created before it is listed, so GetFiles in LoadWorkSpaceNamesFromFile
            // does not fail on a first run.
            if (!Directory.Exists(_workspacePath))
            {
                Directory.CreateDirectory(_workspacePath);
            }
            LoadWorkSpaceNamesFromFile();
        }

        /// <summary>
        /// Registers each file directly in the folder under its full name, extension included; a
        /// file "Scalp.xml" is listed as "Scalp.xml". Subfolders are not listed.
        /// </summary>
        private static void LoadWorkSpaceNamesFromFile()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(_workspacePath);
            FileInfo[] fileInfo = dirInfo.GetFiles("*");
            foreach (FileInfo fi in fileInfo)
            {
                _customWorkspaces[fi.Name] = fi.Name;
            }
        }

        public static string ActiveWorkSpace
        {
            get { return _activeWs; }
            set { _activeWs = value; }
        }

        public static void Savecws()
        {

        }

        //-----------------------------------------------LOAD DEFAULT WORKSPACE WHEN THE APPLICATION STARTS-------------
        public static void LoadWorkSpace(string wsname)
        {
            // A custom name wins over a built-in class of the same name, because it is checked
            // first.
            if (_customWorkspaces.ContainsKey(wsname))
            {
                LoadCustomWS(wsname);
                return;
            }
            if (FeatureMaster.AcceptedSilent(wsname))
            {
                LoadSystemWS(wsname);
                return;
            }

            //LOAD DEFAULT WORKSPACE THAT IS SET BY ADMIN
            if (LoginManager.Entitlement >= 7 && !string.IsNullOrEmpty(wsname))
            {
                if (!string.IsNullOrEmpty(FeatureMaster.DefaultWspace))
                {
                    LoadSystemWS(FeatureMaster.DefaultWspace);
                    LoginManager.DefaultWorkSpace = FeatureMaster.DefaultWspace;
                    return;
                }
                if (LoginManager.IsOMSValid)
                {
                    // For Omnesys, a stored LoginManager default is reused, or HomePage is loaded
                    // and stored.
                    if (TradeFactory.OmsVendorInitialized == OmsVendor.Omnesys)	//Omnesys
                    {
                        if (string.IsNullOrEmpty(LoginManager.DefaultWorkSpace))
                        {
                            LoadSystemWS("HomePage");
                            LoginManager.DefaultWorkSpace = "HomePage";
                            return;
                        }
                        LoadSystemWS(LoginManager.DefaultWorkSpace);
                        return;
                    }

                    if (string.IsNullOrEmpty(LoginManager.DefaultWorkSpace))
                    {
                        LoadSystemWS("Trader");
                        LoginManager.DefaultWorkSpace = "Trader";
                        return;
                    }
                    LoadSystemWS(LoginManager.DefaultWorkSpace);
                    return;
                }
                LoadSystemWS("HomePage");
                LoginManager.DefaultWorkSpace = "HomePage";
                return;
            }
            //----------IF ADMIN HAS NOT SET ANY WORKSPACE-------------------
            if (!string.IsNullOrEmpty(FeatureMaster.DefaultWspace))
            {
                LoadSystemWS(FeatureMaster.DefaultWspace);
                LoginManager.DefaultWorkSpace = FeatureMaster.DefaultWspace;
                return;
            }
            if (LoginManager.IsOMSValid)
            {
                if (TradeFactory.OmsVendorInitialized == OmsVendor.Omnesys)
                {
                    LoadSystemWS("HomePage");
                    LoginManager.DefaultWorkSpace = "HomePage";
                    return;
                }

                LoadSystemWS("Trader");
                LoginManager.DefaultWorkSpace = "Trader";
                return;
            }
            LoadSystemWS("HomePage");
            LoginManager.DefaultWorkSpace = "HomePage";
        }

        //********************************LOAD HARDCODED WORKSPACE****************************************************************
        public static void LoadSystemWS(string wsname)
        {
            UserControl ws;
            if (string.IsNullOrEmpty(wsname)) return;
            // Reload is skipped when the name is already active, except for WorkSpaceCreator,
            // which gets a fresh instance each time.
            if (wsname.Equals(ActiveWorkSpace) && wsname != "WorkSpaceCreator") return;

            ws = GetControl(wsname);
            // An unknown class name or a throwing constructor yields null, and then the panel and
            // ActiveWorkSpace stay unchanged.
            if (ws == null) return;
            LoadControl(ws);
            ActiveWorkSpace = wsname;
            // Every built-in workspace control is expected to set Tag to its title text before it
            // reaches this line.
            AppFrame.TitleText = ws.Tag.ToString();
        }

        public static void LoadSymbolView(int mid, int sid)
        {

        }

        //----------------------------ADD WORKSPACES TO APPFRAME WORKPANEL------------------------------
        private static void LoadControl(Control control)
        {
            control.Enabled = true;
            // Only the first child is examined, as the panel holds one workspace at a time.
            if (AppFrame.WorkPanel.Controls.Count > 0)
            {
                var ws = AppFrame.WorkPanel.Controls[0];
                // A WorkSpaceCreator is only removed and disabled, so that instance lives on. Any
                // other control is disposed, which also removes it from the panel and, for a
                // WorkspacePanel, destroys its handle and triggers the layout write-back.
                if (ws != null && ws.GetType() == typeof(WorkSpaceCreator))
                {
                    AppFrame.WorkPanel.Controls.RemoveAt(0);
                    ws.Enabled = false;
                }
                else if (ws != null)
                {
                    ws.Enabled = false;
                    ws.Dispose();
                }
            }

            // The status label is added and painted at once, so "Loading......" stays visible
            // during the synchronous CreateControl of a possibly heavy workspace.
            AppFrame.WorkPanel.Controls.Add(LblStatusMsg);
            AppFrame.WorkPanel.Refresh();
            control.CreateControl();
            control.Dock = DockStyle.Fill;
            // Index 0 is now the status label, which is removed before the new control goes in.
            AppFrame.WorkPanel.Controls.RemoveAt(0);
            AppFrame.WorkPanel.Controls.Add(control);
        }

        //------------------------------DYNAMICALLY CALL HARDCODED WORKSPACE CLASS----------------------------------
        private static UserControl GetControl(string wSname)
        {
            UserControl ws;
            try
            {
                var ownAssembly = Assembly.GetExecutingAssembly();
                string assemblyName = ownAssembly.GetName().Name;

                // The type name is built as "<assembly name>.WorkSpaces.<wsname>". A missing type
                // gives null from CreateInstance, and a type that is not a UserControl gives null
                // from the cast.
                ws = ownAssembly.CreateInstance(assemblyName + ".WorkSpaces." + wSname) as UserControl;
            }
            catch (Exception ee)
            {
                ws = null;
                Logs.Write(ee);
            }

            return ws;
        }
        //************************************SETS THE SELECTED WORKSPACE AS DEFAULT WORKSPACE--------------------------------
        public static void SetDefaultWorkspace()
        {
            // A title of WORKSPACECREATOR marks an unsaved creator layout, which cannot become the
            // default.
            if (AppFrame.TitleText == "WORKSPACECREATOR")
            {
                ConfirmBox.Show("You can't set the default workspace until it is saved");
                return;
            }

            // Custom names are shown as they are, while built-in titles are looked up as string
            // keys for display. On OK, the class or file name in _activeWs is stored, not the
            // title.
            if (ConfirmBox.Show(string.Format(Strings.Strings.Get("SETDEFAULTWSMSG"), _customWorkspaces.ContainsKey(AppFrame.TitleText) ? AppFrame.TitleText : Strings.Strings.Get(AppFrame.TitleText)),
                                ConfirmBox.Buttons.OKCancel, ConfirmBox.Icons.Question) == DialogResult.OK)
            {
                LoginManager.DefaultWorkSpace = _activeWs;
            }

        }

        //***********************************WORKSPACE SELECT DIALOG UI------------------------------
        public static string[] GetCustomWorkSpaceList()
        {
            // The active entry gets a localized suffix, so that array element no longer equals its
            // dictionary key.
            var list = new string[_customWorkspaces.Keys.Count];
            int i = 0;
            foreach (string custWsName in _customWorkspaces.Keys)
            {
                list[i] = custWsName;
                if (custWsName == ActiveWorkSpace)
                    list[i] += " (" + Strings.Strings.Get("CURRENTWORKSPACE") + ")";
                i++;
            }
            return list;
        }

        //*************************************WORKSPACE DELETE UI--------------------------------------
      
        public static bool DeleteCustomWorkSpace(string WSName)
        {

            // An unknown name returns false without touching the disk.
            if (!_customWorkspaces.ContainsKey(WSName))
                return false;
            string filePath = String.Format("{0}\\{1}", _workspacePath, WSName);
            if (File.Exists(filePath))
                File.Delete(filePath);
            // If the deleted workspace is still on screen, its later handle destruction finds no
            // entry here, so UpdateWorkSpace does not write the file back.
            _customWorkspaces.Remove(WSName);
            if (AllWs.ContainsKey(WSName))
                AllWs.Remove(WSName);
            // RemoveByKey finds the item through the Name set in AddCustomMenuItems.
            RemoveCustomMenuItems(WSName);
            return true;
        }

        //*****************************************MAKE CUSTOM WORKSPACES MENU*****************************************************
        public static CMenu MkCustomWorkSpaceMenu(string mname)
        {
            // Each call replaces the stored menu, so earlier menus no longer receive added or
            // removed items.
            _menu = new CMenu(mname);
            if (_customWorkspaces == null || _customWorkspaces.Count == 0) return _menu;
            foreach (KeyValuePair<string, string> custws in _customWorkspaces)
            {
                AddCustomMenuItems(custws.Key);
            }
            return _menu;
        }

        private static void AddCustomMenuItems(string itemName)
        {
            // Name matches the text so RemoveCustomMenuItems can find the item by key.
            var item = new ToolStripMenuItem(itemName) { Name = itemName };
            item.Click += OnCustomWorkspace;
            _menu.DropDownItems.Add(item);
        }
        private static void RemoveCustomMenuItems(string itemName)
        {
            _menu.DropDownItems.RemoveByKey(itemName);
        }

        private static void OnCustomWorkspace(object sender, EventArgs e)
        {
            // For a menu item, ToString returns its text, which is the workspace name.
            // SaveWorkSpace passes the name string itself as sender.
            LoadCustomWS(sender.ToString());
        }
        //********************************************LOAD SAVED WORKSPACE UI-------------------------------------
        public static void LoadCustomWS(string cwsname)
        {
            // Choosing the workspace already shown does nothing.
            if (cwsname == ActiveWorkSpace) return;
            string filePath = String.Format("{0}\\{1}", _workspacePath, cwsname);
            if (!File.Exists(filePath))
            {
                ConfirmBox.Show(string.Format("Workspace configuration file is not present for '{0}'",cwsname));
                return;
            }

            // A read error is logged and the partly loaded panel is discarded without being shown.
            var workspacePanel = new WorkspacePanel { Dock = DockStyle.Fill };
            try
            {
                using (XmlTextReader reader = new XmlTextReader(File.OpenRead(filePath)))
                {
                    // Skips the XML declaration and the warning comment written by
                    // WriteWorkspaceXml, landing on the root element.
                    reader.MoveToContent();

                    // The root must be Container; otherwise an empty panel is shown. LoadXml runs
                    // once per Count with the same reader. A missing Count converts to 0, and a
                    // non-numeric Count throws and is caught below.
                    if (reader.Name.Equals("Container"))
                    {
                        var childCount = Convert.ToInt32(reader.GetAttribute("Count"));
                        for (int i = 0; i < childCount; i++)
                            workspacePanel.LoadXml(reader);
                    }

                }
            }
            catch (Exception e)
            {
                Logs.Write(e);
                workspacePanel.Dispose();
                return;
            }
            // The handler is attached only after a successful read. When LoadControl later
            // disposes this panel, the layout is written back under the file name held in Tag.
            workspacePanel.HandleDestroyed += OnCustomWSHandleDestroyed;
            workspacePanel.Tag = cwsname;
            LoadControl(workspacePanel);
            ActiveWorkSpace = cwsname;
            AppFrame.TitleText = cwsname;
        }

        private static void OnCustomWSHandleDestroyed(object sender, EventArgs e)
        {
            UpdateWorkSpace((WorkspacePanel)sender);
        }

        private static void UpdateWorkSpace(WorkspacePanel workspacePanel)
        {
            // Only names still registered are written, so a deleted workspace is not recreated.
            if (!_customWorkspaces.ContainsKey(workspacePanel.Tag.ToString())) return;
            WriteWorkspaceXml(workspacePanel, workspacePanel.Tag.ToString());
        }
        //***********************************SAVE WORKSPACE UI----------------------------------
        public static void SaveWorkSpace(WorkspacePanel workspacePanel)
        {
            var workSpaceName = InputBox.Show(Strings.Strings.Get("SAVEWORKSPACE"), Strings.Strings.Get("ENTERNAMEWS"), "");
            workSpaceName = workSpaceName.Trim();
       
            // A blank or all-space name cancels silently.
            if (string.IsNullOrEmpty(workSpaceName))
            {
                return;
            }
            // Name matching uses the dictionary's default ordinal, case-sensitive comparison.
            if (_customWorkspaces.ContainsKey(workSpaceName) || AllWs.ContainsKey(workSpaceName))
            {
                ConfirmBox.Show(Strings.Strings.Get("MSG_WSNAMEEXISTS"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            // The file is written first, then the name is registered, added to the menu and
            // loaded, which replaces the panel now shown.
            WriteWorkspaceXml(workspacePanel, workSpaceName);
            _customWorkspaces[workSpaceName] = workSpaceName;
            AddCustomMenuItems(workSpaceName);
            OnCustomWorkspace(workSpaceName, EventArgs.Empty);
        }

        //***************************************WORKSPACE LAYOUT FILE UPDATE UI--------------------
        private static void WriteWorkspaceXml(WorkspacePanel workspacePanel, string workspaceName)
        {
            try
            {
                // The path is the folder plus the bare name with no extension, and an existing
                // file of that name is overwritten.
                using (XmlTextWriter writer = new XmlTextWriter(String.Format("{0}\\{1}", _workspacePath,workspaceName), System.Text.Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 2;
                    writer.WriteStartDocument();
                    // Written before the root element; MoveToContent skips it when the file is
                    // read back.
                    writer.WriteComment("!! WARNING: DO NOT MODIFY, AUTOMATICALLY GENERATED FILE. WORKSPACE WILL NOT LOAD IF THIS FILE GET MODIFIED !!");
                    workspacePanel.SaveXml(writer);
                    writer.WriteEndDocument();
                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                // Write errors are only logged; callers get no result, and the in-memory
                // registration is left unchanged.
                Logs.Write(e);
            }

        }
    }
}
