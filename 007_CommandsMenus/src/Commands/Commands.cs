using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Commands.Menus;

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
                ToolStripMenuItem item;
                if (type == typeof(ViewChangeRTL))
                    item = ViewChangeRTL.LanguageMenu;
                else
                {
                    item = new CMenu(id);
                    item.Click += (s, e) => EventManager.Invoke(id);
                }
                // A key the feature master lists shows up to the user's level; the others always.
                item.Visible = !FeatureMaster.IsKey(id) || FeatureMaster.AcceptedSilent(id);
                tops[family].DropDownItems.Add(item);
            }

            // Added last, the menu takes the top edge before the panels.
            AppFrame.AppForm.MainMenuStrip = bar;
            AppFrame.AppForm.Controls.Add(bar);
        }
    }
}
