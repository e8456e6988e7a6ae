using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Core;
using Prog;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    public class ProgWorkspaceJobsTests
    {
        // A fresh start in its own domain, signed in at level 5 under a feature master that lists
        // the features below; the program's MDIWorkSpace opens the windows (those of a plug-in
        // part it records, since the tests run without MONO_IOMAP to find the part's file), and
        // the main menu's commands are registered.
        static AppDomain Start()
        {
            var domain = AppDomain.CreateDomain("ProgWorkspaceJobsTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "ProgWorkspaceJobsTests";
                LoginManager.Entitlement = 5;
                LoginManager.LoadAppData();
                TestMaster.Load();
                Core.Table.Themes.LoadTheme(0);
                string fm = "FE\r\n" + string.Concat("DETAILEDQUOTE CUSTOMWORKSPACE StandardAndNews".Split(' ').Select(k => k + "\t3\t" + k + "\r\n"));
                FeatureMaster.Populate(Convert.ToBase64String(Encoding.ASCII.GetBytes(fm)));
                typeof(WorkSpace.Manager).GetField("_workSpace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new PlugInRecorder());
                global::Commands.Commands.Init();
            });
            return domain;
        }

        class PlugInRecorder : MDIWorkSpace
        {
            public static readonly List<string> Opened = new List<string>();

            public override void Create(string assemblyName, string typeName, object args, System.Drawing.Rectangle bounds)
            {
                Opened.Add(assemblyName + "." + typeName);
            }
        }

        // Runs the action, answering each modal box it raises with its default button, and an
        // input box with the text given.
        static void Answering(string input, Action action)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        foreach (var text in Descendants(box).OfType<TextBox>()) text.Text = input;
                        box.DialogResult = box.AcceptButton.DialogResult;
                    }
                };
                timer.Start();
                action();
            }
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// The windows that the menus, the symbol menu and an index row ask for by one name open
        /// from where they stand: the trend scanner (Tools, F&O) and the symbol view in Prog, an
        /// index's detailed quote from the Controls part.
        /// </summary>
        [Fact]
        public void WindowsAskedForByNameOpenFromWhereTheyStand()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                var bounds = new System.Drawing.Rectangle(0, 0, 400, 300);
                WorkSpace.Manager.Create("FrmTrendScan", null, bounds);
                WorkSpace.Manager.Create("Frmsymview", TestMaster.Reliance, bounds);
                Controls.SymCMenu.IsDoubleClickChart = false;
                new Controls.SymCMenu().DoubleClickEventIndex("NIFTY 50");
                var open = WorkSpace.wsforms.Take(WorkSpace.nforms).ToList();
                AppDomain.CurrentDomain.SetData("open", open.Select(f => f.GetType().FullName).Concat(PlugInRecorder.Opened).ToArray());
                foreach (var f in open) f.Close();
            });
            Assert.Equal(new[] { "Prog.FrmTrendScan", "Prog.Frmsymview", "Controls.FrmIndexDQ" }, (string[])domain.GetData("open"));
        }

        /// <summary>
        /// A custom workspace made in the creator (Workspace > Create Workspace), holding a control
        /// of a sub-namespace, is saved under the name typed, listed and shown, its layout brings
        /// that control back, it becomes the default (Set as Default Workspace) and, once another
        /// workspace is shown, goes with Delete Workspace.
        /// </summary>
        [Fact]
        public void ACustomWorkspaceMadeInTheCreatorIsSavedLoadedSetAsDefaultAndDeleted()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                var found = new List<object>();
                EventManager.Invoke("CREATEWORKSPACE");
                var creator = AppFrame.WorkPanel.Controls[0];
                var save = Descendants(creator).OfType<ToolStrip>().Single().Items["tsbtnSave"];
                Descendants(creator).OfType<WorkspacePanel>().Single().Controls.Add(new WorkSpaceEditor());
                Answering("Jobs18", save.PerformClick);
                // The layout file as LoadCustomWS reads it.
                string file = LoginManager.UserPath + "\\Workspaces\\Jobs18";
                var loaded = new WorkspacePanel();
                using (var reader = new XmlTextReader(new StringReader(File.ReadAllText(file))))
                {
                    reader.MoveToContent();
                    loaded.LoadXml(reader);
                }
                found.AddRange(new object[] { creator.GetType().FullName, AppFrame.TitleText, string.Join(",", WorkSpaceManager.GetCustomWorkSpaceList()),
                    loaded.Controls[0].GetType().FullName });

                Answering("", () => EventManager.Invoke("SETDEFAULTWORKSPACE"));
                found.Add(LoginManager.DefaultWorkSpace);

                EventManager.Invoke("CREATEWORKSPACE");
                EventManager.Invoke("DELETEWORKSPACE");
                var dialog = WorkSpace.wsforms.Take(WorkSpace.nforms).OfType<FrmDeleteWorkspace>().Single();
                Descendants(dialog).OfType<ListBox>().Single().SelectedItem = "Jobs18";
                Answering("", Descendants(dialog).OfType<Button>().Single(b => b.Text == "Delete").PerformClick);
                dialog.Close();
                found.AddRange(new object[] { WorkSpaceManager.GetCustomWorkSpaceList().Length, File.Exists(file) });
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            Assert.Equal(new object[] { "Prog.WorkSpaces.WorkSpaceCreator", "Jobs18", "Jobs18 (Current)", "Prog.WorkSpaces.WorkSpaceEditor", "Jobs18", 0, false },
                (object[])domain.GetData("found"));
        }

        /// <summary>
        /// The favourite workspaces offer Standard with News under the key they open it by, and the
        /// Charting and Advanced Chart workspaces load by name; the advanced chart follows the
        /// symbol selected in its watch list.
        /// </summary>
        [Fact]
        public void FavouriteWorkspacesOfferNewsAndLoadTheChartWorkspaces()
        {
            var domain = Start();
            domain.DoCallBack(() =>
            {
                var found = new List<object>();
                using (var select = new SelectFavWspace())
                {
                    select.Show();
                    var list = Descendants(select).OfType<CheckedListBox>().Single();
                    list.SetItemChecked(list.Items.IndexOf("Standard with News"), true);
                    Descendants(select).OfType<Button>().Single(b => b.Text == "Done").PerformClick();
                }
                found.Add(Store.Get("FAVWS"));
                foreach (var ws in new[] { "Charting", "AdvChartWorkspace" })
                {
                    WorkSpaceManager.LoadSystemWS(ws);
                    found.AddRange(new object[] { AppFrame.WorkPanel.Controls[0].GetType().FullName, AppFrame.TitleText });
                }
                EventManager.Invoke("ChartSymbolChanged", TestMaster.Reliance + "\tAdvChartWorkspace");
                found.Add(Descendants(AppFrame.WorkPanel).OfType<global::Charting.Graph.Chart>().Single().Token);
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            Assert.Equal(new object[] { "STANDARDWITHNEWS,", "Prog.WorkSpaces.Charting", "CHARTING", "Prog.WorkSpaces.AdvChartWorkspace", "ADVCHARTWORKSPACE", TestMaster.Reliance },
                (object[])domain.GetData("found"));
        }
    }
}
