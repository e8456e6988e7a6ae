/*
 * Holds one advisory row and builds a menu whose items open advisory windows. MakeMenu creates the
 * menu, hooks DropDownOpening and runs that handler once, so items exist before the first opening.
 * Each opening rebuilds one item per AdClType value, tagged with its integer. A click turns the
 * tag back into an integer and DisplayMenu maps it to a window created through WorkSpace.Manager.
 * The handler refills the menu in the static field, which is the one MakeMenu built last.
 */
using System;
using System.Collections.Concurrent;
using Core;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using WL;
using System.Net.Http;


namespace Controls
{
    public class AdvisoryClData
    {
        public String Sno = "";
        public String Scrip = "";
        public int Token;
        public String InitDate = "";
        public float InitPrice=0;
         public float StopL;
        public float Target;
         public float GRetPer=0;
        public String LS = "";

        /// <summary>
        /// Kept as text, not a number; defaults to "0" unless the nine-argument constructor sets
        /// it.
        /// </summary>
        public String trDays = "0";
        
        public AdvisoryClData(int tok,String sno, String scrip, String ls, String initdt, float initpri, float stoploss,float Target, String trdays)
        {
            this.Token = tok;
            this.Sno = sno;
            this.Scrip = scrip;
            this.InitDate = initdt;
            this.InitPrice = initpri;
            this.LS = ls;
            this.StopL = stoploss;
            this.Target = Target;
            this.trDays = trdays;
        }

        /// <summary>
        /// Sets neither StopL nor trDays, so StopL stays 0 and trDays stays "0".
        /// </summary>
        public AdvisoryClData(int tok,String sno, String scrip, String ls, String initdt, float initpri,float Target)
        {
            this.Token = tok;
            this.Sno = sno;
            this.Scrip = scrip;
            this.InitDate = initdt;
            this.InitPrice = initpri;
            this.LS = ls;
            this.Target = Target;
        }

      
    }

    public static class AdClSubMenu
    {
        private static CMenu menu;
        private static ToolStripMenuItem mit;
        public enum AdClType
        {
            MONEYMOMENTUM = 0,
            FDPP = 1,
            AP = 2,
            WS = 3,
            SPH =4,
            TECHCL=5,
            GROWTHVALUE=6
        }

        public static CMenu MakeMenu(string menuname)
        {
            menu = new CMenu(menuname);
            menu.Image = Images.Images.Get(menuname);
            menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(menu, EventArgs.Empty);
            return menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            menu.DropDownItems.Clear();
            // Enum.Parse on the loop index as a numeric string gives the member with that value,
            // so this relies on AdClType values running 0 to count minus one with no gaps. For
            // example, 3 parses to WS, and "WS" is looked up in Strings for the item text.
            for (int i = 0; i < Enum.GetNames(typeof(AdClType)).Length; i++)
            {
                mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(AdClType), i.ToString()).ToString()));
                // Holds the boxed index; Sector reads it back through ToString and int.Parse.
                mit.Tag = i;
                mit.Click += new EventHandler(Sector);
                menu.DropDownItems.Add(mit);
            }
        }
       
        private static void Sector(Object src, EventArgs e)
        {
            ToolStripMenuItem mi = src as ToolStripMenuItem;
            if (mi == null) return;
            int submenuId = int.Parse(mi.Tag.ToString());
            DisplayMenu(submenuId);
        }

        private static void DisplayMenu(int submenuId)
        {
            // Cases 1 to 4 open the same FrmAdvisoryCal form, passing submenuId minus one (0 to
            // 3). Cases 0 and 5 both check the MONEYMOMENTUM feature and open nothing when it is
            // not accepted.
            switch (submenuId)
            {
                case 0:
                    if (FeatureMaster.Accepted("MONEYMOMENTUM"))
                        WorkSpace.Manager.Create("Controls", "FrmMoneyMomentum", (IEventSource)null, WindowsBound.Get("FrmMoneyMomentum"));
                    else
                        return;
                    break;

                case 1:
                    WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 0, WindowsBound.Get("FrmAdvisoryCal"));
                    break;

                case 2:
                    WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 1, WindowsBound.Get("FrmAdvisoryCal"));
                    break;

                case 3:
                    WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 2, WindowsBound.Get("FrmAdvisoryCal"));
                    break;
                case 4:
                    WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 3, WindowsBound.Get("FrmAdvisoryCal"));
                    break;

                case 5:
                    if(FeatureMaster.Accepted("MONEYMOMENTUM"))
                    WorkSpace.Manager.Create("Controls", "FrmTechCl", (IEventSource)null, WindowsBound.Get("FrmTechCl"));
                    else
                        return;
                    break;

                case 6:
                    WorkSpace.Manager.Create("Controls", "FrmGrowthValue", (IEventSource)null, WindowsBound.Get("FrmGrowthValue"));
                    break;
              
            }
        }


    }
}
