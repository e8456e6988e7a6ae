/*
 * Two menus that open web pages taken from FeatureMaster.EnrichURL. Both classes build their
 * drop-down the same way: MakeMenu creates it, hooks DropDownOpening and fills it once, and each
 * opening rebuilds one item per enum member with a localized label. They differ in how a click
 * picks the URL: ENRICHRREPORT keys the lookup on the item's visible text, while ENRICHTREND uses
 * the item's Tag index. Process.Start then opens the looked-up string.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AppLogs;
using Core;
using WL;
using Images;
using Strings;

namespace Controls
{
    /// <summary>
    /// Report menu with TAMIL, ENGLISH and EQUITY entries; its static fields hold only the menu
    /// from the latest MakeMenu call.
    /// </summary>
    public class ENRICHRREPORT
    {
        private enum ReportType
        {
            TAMIL, ENGLISH, EQUITY,
        }
        private static CMenu _menu;
        private static ToolStripMenuItem _mit;

        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;

            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();
            int cnt = Enum.GetNames(typeof(ReportType)).Length;
            for (int i = 0; i < cnt; i++)
            {
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(ReportType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += EnrichReport;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void EnrichReport(object src, EventArgs e)
        {
            ToolStripMenuItem mit = src as ToolStripMenuItem;
            if (mit == null) return;
            // The key comes from the displayed label, not the enum name, so a label such as
            // "Tamil" becomes the key "TAMIL"; the lookup needs each label, upper-cased, to match
            // a key in EnrichURL.
            DisplayMenu(mit.Text.ToString());
        }
        private static void DisplayMenu(string submenu)
        {
            System.Diagnostics.Process.Start(FeatureMaster.EnrichURL[submenu.ToUpper()]);
        }
    }
    /// <summary>
    /// Trend menu with TRENDCOMMODITY, TRENDEQUITY and TRENDFO entries, built the same way as
    /// ENRICHRREPORT.
    /// </summary>
    public class ENRICHTREND
    {
        private enum ReportType
        {
            TRENDCOMMODITY, TRENDEQUITY, TRENDFO,
        }
        private static CMenu _menu;
        private static ToolStripMenuItem _mit;

        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.DropDownOpening += menu_DropDownOpening;

            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();
            int cnt = Enum.GetNames(typeof(ReportType)).Length;
            for (int i = 0; i < cnt; i++)
            {
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(ReportType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += EnrichTrend;
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void EnrichTrend(object src, EventArgs e)
        {
            ToolStripMenuItem mit = src as ToolStripMenuItem;
            if (mit == null) return;
            DisplayMenu(Int32.Parse(mit.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuid)
        {
            string url = "";
            // The Tag index maps to a fixed key in ReportType order, so unlike ENRICHRREPORT the
            // label text does not affect which URL opens; any other index leaves url as
            // initialized.
            switch (submenuid)
            {
                case 0:
                    url = FeatureMaster.EnrichURL["TRENDCOMMODITY"];
                    break;
                case 1:
                    url = FeatureMaster.EnrichURL["TRENDEQUITY"];
                    break;
                case 2:
                    url = FeatureMaster.EnrichURL["TRENDFO"];
                    break;
            }
            System.Diagnostics.Process.Start(url);
        }
    }
}
