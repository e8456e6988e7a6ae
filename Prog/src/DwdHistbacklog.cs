/*
 * Builds two menus and handles clicks on their items. The first menu lists the DownloadType
 * values, and the second lists the broker's markets. Each menu is cleared and refilled whenever it
 * drops down, and once when it is created. A market click checks the feature gate and asks
 * DownloadHistoryBacklog to start a backlog download for that market, unless one is already
 * running, the market is inactive or the market is already marked as downloaded. A download-type
 * click sets DType and, for BYSYMBOL, opens the history-by-symbol window.
 */
using System;
using System.Windows.Forms;

using Core;
using Strings;

namespace Prog
{
    public static class DwdHistbacklog  //Download
    {

        public enum DownloadType
        {
            BYSYMBOL = 0
        }

        /// <summary>
        /// Kept static so the DropDownOpening handlers can refill the same menu instances; _mit is
        /// a scratch reference reused for each new item.
        /// </summary>
        private static CMenu _menu, _dwdsubmenu;
        private static ToolStripMenuItem _mit;
        private const string Str = "";
        /// <summary>
        /// _m keeps the ID of the market whose download was last started, so the "please wait"
        /// message can name it while IsRunning is true.
        /// </summary>
        private static int _mcount, _m;
        public static DownloadType DType;

        public static CMenu MakeMenu(string menuname)
        {

            _menu = new CMenu(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;
            // Calling the handler directly fills the menu at creation time; the event refills it
            // on every later opening.
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        public static CMenu DwdMakeMenu(string menuname)
        {
            _dwdsubmenu = new CMenu(menuname);
            _dwdsubmenu.DropDownOpening += dwdsubmenu_DropDownOpening;
            dwdsubmenu_DropDownOpening(_dwdsubmenu, EventArgs.Empty);
            return _dwdsubmenu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            // Each index is turned back into an enum value by parsing its numeric string, so the
            // labels follow the enum values 0 to n-1. The value's name is the key passed to
            // Strings.Get.
            for (int i = 0; i <= Enum.GetNames(typeof(DownloadType)).Length - 1; i++)
            {
                _mit = new ToolStripMenuItem(Strings.Strings.Get((Enum.Parse(typeof(DownloadType), i.ToString())).ToString()))
                {
                    CheckOnClick = true,
                    Tag = i
                };

                _mit.Click += Fire;

                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void dwdsubmenu_DropDownOpening(object sender, EventArgs e)
        {
            _dwdsubmenu.DropDownItems.Clear();
            // Each item's Tag is its position in the broker market list, not a market ID.
            // DownloadProcess converts it with GetBrokerMktID when the item is clicked.
            _mcount = UC.GetBrokerMktCount();

            for (int i = 0; i <= _mcount - 1; i++)
            {
                _mit = new ToolStripMenuItem(UC.GetMarketName(UC.GetBrokerMktID((i))))
                {
                    CheckOnClick = true,
                    Tag = i
                };

                _mit.Click += Dwdsubfire;

                _dwdsubmenu.DropDownItems.Add(_mit);
            }
        }

        private static void Fire(object src, EventArgs e)
        {
            ToolStripMenuItem mi = src as ToolStripMenuItem;
            if (mi == null) return;
            Process(int.Parse(mi.Tag.ToString()));
        }

        private static void Dwdsubfire(object src, EventArgs e)
        {
            ToolStripMenuItem mi = src as ToolStripMenuItem;

            if (mi == null) return;
            DownloadProcess(int.Parse(mi.Tag.ToString()));
        }

        private static void DownloadProcess(int histId)
        {

            if (!FeatureMaster.Accepted(Str))
                return;

            // The index is mapped back to a market ID. Because the menu is rebuilt on each
            // opening, the index matches the list that was shown.
            int id = UC.GetBrokerMktID(histId);
            string cmname = UC.GetMarketName(id);

            if (!DownloadHistoryBacklog.IsRunning)
            {
                if (UC.IsActiveMarket(id))
                {
                    _m = id;

                    // The entry is seeded with false so the indexer on the next check cannot throw
                    // KeyNotFoundException for a market seen for the first time.
                    if (!DownloadHistoryBacklog.Isdownloaded.ContainsKey(id))
                        DownloadHistoryBacklog.Isdownloaded.Add(id, false);

                    if (!DownloadHistoryBacklog.Isdownloaded[id])
                        DownloadHistoryBacklog.Init(id);

                    else
                        ConfirmBox.Show(cmname + " History backlog files are already downloaded. No need to download again...");
                }

                else
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + cmname + " " + Strings.Strings.Get("XCH"));
            }
            else
                ConfirmBox.Show("Please wait, " + UC.GetMarketName(_m) + " History backlog is downloading....");
        }

        private static void Process(int histId)
        {
            // The Tag index is parsed as a numeric string, so 0 becomes BYSYMBOL.
            DType = (DownloadType)Enum.Parse(typeof(DownloadType), histId.ToString());

            if (DwdHistbacklog.DType == DownloadType.BYSYMBOL && FeatureMaster.Accepted("DOWNLOADHISTORY"))
            {
                WorkSpace.Manager.Create("FrmHistbyDateandSym", null,WindowsBound.Get("FrmHistbyDateandSym"));
            }
        }
    }
}
