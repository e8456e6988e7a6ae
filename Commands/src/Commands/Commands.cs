using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Controls;
using Commands.Menus;
using Prog.WorkSpaces;

namespace Commands
{
    /// <summary>
    /// Makes every command of this part, registers its Action under its ID with EventManager, and
    /// puts the main menu on the main window: a top menu a family, named by the start of the
    /// command classes' names, an item a command, which invokes the command's ID.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// The families in their order on the menu bar: the class names' start and the caption's key.
        /// </summary>
        static readonly string[] Families = { "File", "View", "WatchList", "Tool", "FNO", "Trade", "Limit", "Reports", "Plus", "Windows", "Workspace", "Help" };
        static readonly string[] Captions = { "FILE", "VIEW", "WATCHLIST", "TOOLS", "FNO", "TRADE", "LIMITS", "REPORTS", "PLUS", "WINDOWS", "Workspace", "HELP" };

        public static void Init()
        {
            var bar = new MenuStrip { Name = "MainMenu" };
            var tops = new CMenu[Families.Length];
            for (int i = 0; i < tops.Length; i++)
                bar.Items.Add(tops[i] = new CMenu(Captions[i]));

            var registered = new HashSet<string>();
            var types = typeof(Commands).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract);
            foreach (var type in types.OrderBy(t => t.Name))
            {
                var cmd = (Command)Activator.CreateInstance(type, true);
                string id = cmd.ID;
                // A View or Tools window that F&O offers too (ACTIVECONTRACTS, OPTIONSCALC,
                // NIFTYPCANLY) is registered once, so an invoke opens one window.
                if (registered.Add(id))
                    EventManager.Add(id, cmd.Action);

                int family = Array.FindIndex(Families, f => type.Name.StartsWith(f));
                if (family < 0) continue;
                // The language, theme and web link commands do nothing themselves: their sub-menus
                // stand in their place.
                ToolStripMenuItem item = id == "LANGUAGE" ? ViewChangeRTL.LanguageMenu : id == "THEMES" ? Themes.MakeMenu(id) : id == "WebLinks" ? WebLinks.MakeMenu(id) : null;
                if (item == null)
                {
                    item = new CMenu(id);
                    item.Click += (s, e) => EventManager.Invoke(id);
                }
                tops[family].DropDownItems.Add(item);
            }

            // The parts' other ready-made sub-menus, beside their families' commands.
            tops[0].DropDownItems.AddRange(new ToolStripItem[] { BackupData.MakeMenu("BACKUPUSERDATA"), RestoreData.MakeMenu("RESTOREUSERDATA") });
            tops[1].DropDownItems.AddRange(new ToolStripItem[] { Indices.MakeMenu("INDICES"), Sectors.MakeMenu("SECTORSS") });
            tops[3].DropDownItems.AddRange(new ToolStripItem[] { TechnicalRpt.MakeMenu("TECHNICALRPT"), Configuration.MakeMenu("CONFIGURE") });
            tops[5].DropDownItems.AddRange(new ToolStripItem[] { BasketOrder.MakeMenu("BASKETORDER"), CoverOrder.MakeMenu("COVERORDER") });
            tops[10].DropDownItems.Add(WorkSpaceManager.MkCustomWorkSpaceMenu("CUSTOMWORKSPACE"));

            // An item whose key (its Name) the feature master lists shows up to the user's level;
            // the others always.
            foreach (var top in tops)
                foreach (ToolStripItem item in top.DropDownItems)
                    item.Visible = !FeatureMaster.IsKey(item.Name) || FeatureMaster.AcceptedSilent(item.Name);

            // Added last, the menu takes the top edge before the panels.
            AppFrame.AppForm.MainMenuStrip = bar;
            AppFrame.AppForm.Controls.Add(bar);
        }
    }
}
