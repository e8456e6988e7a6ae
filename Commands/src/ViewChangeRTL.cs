/*
 * Builds the language drop-down menu and the LANGUAGE command that switches the interface between
 * English and right-to-left Arabic. Clicking a menu item raises the LANGUAGE event with that
 * item's tag. Action then applies a tag to LoginManager.Language, Strings.Strings.IsArabic and the
 * main form's RightToLeft.
 */
using System;
using System.Windows.Forms;

using Core;
using Strings;

namespace Commands.Menus
{
    public class ViewChangeRTL : Command
    {
        static CMenu menu;
        static ToolStripMenuItem mia;
        static ToolStripMenuItem mie;

        static ViewChangeRTL()
        {
            menu = new CMenu("LANGUAGE");
            // The blank item gives the menu a drop-down so DropDownOpening can fire, and the
            // handler clears it on the first opening.
            menu.DropDownItems.Add("");
            menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
        }

        /// <summary>
        /// Rebuilds both items on every opening. The checked index depends on English being added
        /// first and the Arabic-labelled item second.
        /// </summary>
        static void menu_DropDownOpening(object sender, EventArgs e)
        {
            menu.DropDownItems.Clear();
            mie = new ToolStripMenuItem("English");
            mie.Tag = "E";
            mie.Click += new EventHandler(fire);
            menu.DropDownItems.Add(mie);
            mia = new ToolStripMenuItem("عربي");
            mia.Tag = "A";
            mia.Click += new EventHandler(fire);
            menu.DropDownItems.Add(mia);
            ((ToolStripMenuItem)menu.DropDownItems[Strings.Strings.IsArabic ? 1 : 0]).Checked = true;
        }

        static void fire(object src, EventArgs e)
        {
            EventManager.Invoke("LANGUAGE", ((ToolStripItem)src).Tag.ToString());
        }

        public static CMenu LanguageMenu
        {
            get { return menu; 
                 }
        }

        public override string ID
        {
            get
            {
              return "LANGUAGE";
            }
        }

        public override void Action(object obj)
        {
            // A null or empty argument leaves the language and layout unchanged.
            if (obj == null) return;
            var lang = obj.ToString();
            if (lang == "") return;
            // Any tag other than "E" counts as right-to-left. For example, "A" sets
            // RightToLeft.Yes and "E" sets RightToLeft.No.
            var RTL = !lang.Equals("E");
            LoginManager.Language = lang;
            Strings.Strings.IsArabic = RTL;
            AppFrame.AppForm.RightToLeft = RTL ? RightToLeft.Yes : RightToLeft.No;
            AppFrame.AppForm.Focus();
        }
    }
}
