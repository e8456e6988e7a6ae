/*
 * Builds the configuration menu from ConfigType, hiding feature-gated entries and nesting the
 * themes menu. MakeMenu stores the menu statically, hooks DropDownOpening and fills it once; each
 * opening clears it and checks the feature flags again, so entries can appear or vanish between
 * openings. Every plain entry keeps its enum index in Tag, and DisplayMenu maps that index to a
 * dialog or to a window made through WorkSpace.Manager.
 */
using System;
using System.Windows.Forms;
using Anns;
using Core;
using Images;
using Strings;
using Core.Table;
using X.Pack;

namespace Controls
{
    public class Configuration
    {

        #region Menuname

        private static CMenu _menu;
        private static ToolStripMenuItem _mit;


        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };

            _menu.DropDownOpening += menu_DropDownOpening;
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        #endregion

        #region Menu Details
        private enum ConfigType
        {
            LIMITS, ALARM, SETKEYWORDS, NEWSSOURCES, SETDOUBLECLICKEVENT, SETSCANNEREVENT, SETDEFAULTEXCHANGE, SHORTKEYMANAGER, SETGLOBALFONT, FLASHCOLORS, THEMES
        }
        #endregion


        static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            // Tags keep the enum index even when earlier entries are hidden: with LIMITS and ALARM
            // refused, the first visible entry is SETKEYWORDS, yet its Tag is still 2 and it opens
            // the keyword dialog.
            for (var i = 0; i < Enum.GetNames(typeof(ConfigType)).Length; i++)
            {
                var sval = Enum.Parse(typeof(ConfigType), i.ToString()).ToString();

                var enumval = (ConfigType)Enum.Parse(typeof(ConfigType), i.ToString());
                switch (enumval)
                {
                    // THEMES gets its own submenu built by Themes.MakeMenu in place of a plain
                    // item, which the check further down skips.
                    case ConfigType.THEMES:
                        _menu.DropDownItems.Add(Themes.MakeMenu("THEMES"));
                        break;
                    case ConfigType.LIMITS:
                        // The continue skips the rest of the loop body, so an entry refused by
                        // FeatureMaster.AcceptedSilent gets no menu item at all.
                        if (!FeatureMaster.AcceptedSilent("LIMITS")) continue;
                        break;
                    case ConfigType.ALARM:
                        if (!FeatureMaster.AcceptedSilent("ALARM")) continue;
                        break;
                    case ConfigType.NEWSSOURCES:
                        if (!FeatureMaster.AcceptedSilent("NEWSSOURCES")) continue;
                        break;
                    case ConfigType.FLASHCOLORS:
                        if (!FeatureMaster.AcceptedSilent("FLASHCOLORS")) continue;
                        break;
                  
                    case ConfigType.SHORTKEYMANAGER:
                        if (!FeatureMaster.AcceptedSilent("SHORTKEYMANAGER")) continue;
                        break;
                    case ConfigType.SETGLOBALFONT:
                        // The separator is added before the font entry, so it splits the entries
                        // above SETGLOBALFONT from the rest.
                        _menu.DropDownItems.Add(new ToolStripSeparator());
                        break;

                }
               
                if (sval != "THEMES")
                {
                    // CheckOnClick makes the item toggle a check mark on every click, as well as
                    // firing Configuresubfire.
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(sval)) { CheckOnClick = true, Tag = i };
                    _mit.Click += Configuresubfire;
                    _menu.DropDownItems.Add(_mit);
                }

                
            }
        }

        private static void Configuresubfire(object src, EventArgs e)
        {
            var nitem = src as ToolStripMenuItem;
            if (nitem == null) return;

            DisplayMenu(int.Parse(nitem.Tag.ToString()));

        }


        static void DisplayMenu(int submenuId)
        {
            // Cases run 0 to 9 in ConfigType order; THEMES (10) has no plain item, so any other
            // value falls to default and nothing opens. LIMITS, ALARM and FLASHCOLORS are checked
            // again with FeatureMaster.Accepted at click time.
            switch (submenuId)
            {
                case 0:
                    if (FeatureMaster.Accepted("LIMITS"))
                        WorkSpace.Manager.Create("FrmConfigure",null,WindowsBound.Get("FrmConfigure"));
                    break;
                case 1:
                    if (FeatureMaster.Accepted("ALARM"))
                        WorkSpace.Manager.Create("Core", "FrmAlarm", null, WindowsBound.Get("FrmAlarm"));
                    break;
                case 2:
                    // SetKeyword opens as a modal dialog, so the call returns only after it
                    // closes.
                    var setkeywords = new SetKeyword();
                    setkeywords.ShowDialog();
                    break;
                case 3:
                    WorkSpace.Manager.Create("Controls", "FrmNewssrc", null, WindowsBound.Get("FrmNewssrc"));
                    break;
                case 4:
                    WorkSpace.Manager.Create("Controls", "FrmDoubleClickEvent", null, WindowsBound.Get("FrmDoubleClickEvent"));
                    break;
                case 5:
                    WorkSpace.Manager.Create("Controls", "FrmScannersingleevent", null, WindowsBound.Get("FrmScannersingleevent"));
                    break;
                case 6:
                    WorkSpace.Manager.Create("Controls", "FrmSetDefaultExchange", null, WindowsBound.Get("FrmSetDefaultExchange"));
                    break;
                case 7:
                    WorkSpace.Manager.Create("Controls", "FrmShortCutKeyMgr", null, WindowsBound.Get("FrmShortCutKeyMgr"));
                    break;
                case 8:
                    WorkSpace.Manager.Create("Controls", "FrmGlobalFontSettings", null, WindowsBound.Get("FrmGlobalFontSettings"));
                    break;
                case 9:
                    if (FeatureMaster.Accepted("FLASHCOLORS"))
                        WorkSpace.Manager.Create("Controls", "FrmFlashColors", null, WindowsBound.Get("FrmFlashColors"));
                    break;

                default:
                    return;
            }
        }


    }


}
