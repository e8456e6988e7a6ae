/*
 * Builds the chart's File drop-down and sends each item's click to a method on the Chart passed to
 * MakeMenu. The items are rebuilt from the FileType enum every time the drop-down opens, and each
 * item is tagged with its enum position. The click handler reads that tag back, and DisplayMenu
 * maps it to a chart action by the same number. So the enum order, the separator positions and the
 * DisplayMenu cases must stay in step: inserting a member shifts every later tag. MakeMenu must
 * run first, since it stores the chart and fills the items.
 */
using System;
using System.Windows.Forms;
using Charting.Images;
using Core;

namespace Charting.Graph
{
    public class FileMenu
    {
        private CMenu _menu;
        private ToolStripMenuItem _mit;
        private Chart _chart;

        /// <summary>
        /// Declaration order is both the menu order and each item's numeric Tag. DisplayMenu's
        /// cases 0 to 12 match these positions one for one; for example, SAVEASIMG is 7 and case 7
        /// calls SaveAsImage.
        /// </summary>
        private enum FileType
        {
            LOADFILE,
            SAVEFILE,

            LOADTEMP,
            SAVETEMP,
            DWLDTEMP,

            LOADSTUDIES,
            SAVESTUDIES,

            SAVEASIMG,
           
            SETDEFTEMP,
            AUTODEFTEMP,
            REMDEFTEMP,

            SETTINGS,

            PRINTCHART
        }

        public FileMenu()
        { }

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;         
            _menu = new CMenu(menuname);
            // Rebuilding on every opening keeps the AUTODEFTEMP caption in line with the chart's
            // current flag. The direct call fills the list once, so the menu has items before it
            // is first opened.
            _menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private void menu_DropDownOpening(object sender, EventArgs e)
        {
            // Clearing first stops each opening from appending a second copy of all thirteen items
            // and their separators.
            _menu.DropDownItems.Clear();
            var mname = "";
            var img = "";

            for (var i = 0; i < Enum.GetNames(typeof (FileType)).Length; i++)
            {
                // Enum.Parse on the numeric string yields the member with that value, so i walks
                // the members in declared order. mname and img are assigned in every case, so no
                // caption carries over from the previous item.
                switch ((FileType) (Enum.Parse(typeof (FileType), i.ToString())))
                {
                    case FileType.LOADFILE:
                        mname = "Load File";
                        img = "";
                        break;
                    case FileType.SAVEFILE:
                        mname = "Save as File";
                        img = "";
                        break;
                    case FileType.LOADTEMP:
                        mname = "Load Template";
                        img = "OPENCHART";
                        break;
                    case FileType.SAVETEMP:
                        mname = "Save Template";
                        img = "SAVECHART";
                        break;
                    case FileType.DWLDTEMP:
                        mname = "Download Template";
                        img = "";
                        break;
                    case FileType.LOADSTUDIES:
                        mname = "Load Line Studies";
                        img = "";
                        break;
                    case FileType.SAVESTUDIES:
                        mname = "Save Line Studies";
                        img = "";
                        break;
                    case FileType.SAVEASIMG:
                        mname = "Save as Image";
                        img = "COPYIMG";
                        break;
                    case FileType.SETDEFTEMP:
                        mname = "Set as Default Template";
                        img = "";
                        break;
                    case FileType.AUTODEFTEMP:
                        // The caption shows the current state. Clicking this item (tag 9) flips
                        // IsAutoDefaultTemplateSave, so the next opening shows the other word.
                        mname = _chart.IsAutoDefaultTemplateSave ? "ON - Auto Default Template" : "OFF - Auto Default Template";
                        img = "";
                        break;
                    case FileType.REMDEFTEMP:
                        mname = "Remove Default Template";
                        img = "";
                        break;
                    case FileType.SETTINGS:
                        mname = "Settings";
                        img = "CONFIGURE";
                        break;
                    case FileType.PRINTCHART:
                        mname = "Print";
                        img = "PRINTCHART";
                        break;
                }
                // Tag keeps the loop index, which Filesmi turns back into the submenu id; _mit
                // ends up holding only the last item created.
                _mit = new ToolStripMenuItem(mname) {Tag = i, Image = ChartImages.Get(img)};
                _mit.Click += Filesmi;
                _menu.DropDownItems.Add(_mit);

                // Separators follow items 1, 4, 6, 7 and 10. This gives the groups: file
                // load/save, the three template items, the two line-study items, image, the three
                // default-template items, then Settings and Print.
                switch (i)
                {
                    case 1:
                    case 4:                    
                    case 6:                      
                    case 7:                      
                    case 10:                       
                        _menu.DropDownItems.Add(new ToolStripSeparator());
                        break;
                }
            }
        }

        private void Filesmi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            // Senders that are not menu items are ignored; the tag is read back through ToString
            // and int.Parse.
            DisplayMenu(int.Parse(mit.Tag.ToString()));
        }

        /// <summary>
        /// Maps a FileType position to the Chart call; ids outside 0 to 12 match no case and do
        /// nothing.
        /// </summary>
        private void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                case 0:
                    _chart.LoadFromFile();
                    break;
                case 1:
                    _chart.SaveAsFile();
                    break;
                case 2:
                    _chart.LoadTemplate();
                    break;
                case 3:
                    _chart.SaveTemplate();
                break;
                case 4:
                    _chart.DwldTemplate();
                    break;
                case 5:
                    _chart.LoadLineStudies();
                    break;
                case 6:
                    _chart.SaveLineStudies();
                    break;
                case 7:
                    _chart.SaveAsImage();
                    break;
                case 8:
                    _chart.SetDefaultTemplate();
                    break;
                case 9:
                    _chart.IsAutoDefaultTemplateSave = !_chart.IsAutoDefaultTemplateSave;
                    break;
                case 10:
                    _chart.RemoveDefaultTemplate();
                    break;
                case 11:
                    _chart.DefaultSettings();
                    break;
                case 12:
                    _chart.PrintChart();
                    break;
            }
        }
    }
}
