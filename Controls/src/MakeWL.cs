/*
 * Builds the watchlist menus: one menu per exchange with Indices, Sectors and Other Groups
 * submenus, plus a futures menu, a personal-watchlist menu and a recommended-watchlist menu. Each
 * builder creates its menu, attaches a DropDownOpening handler and calls that handler once right
 * away. Items therefore exist before the first opening and are rebuilt from the symbol maps on
 * each later opening. The submenu handlers ignore their sender and read shared static fields (mid,
 * FnOtype and the menu references) set by the most recent builder or opening. Each handled item
 * click raises a CHANGEWL event with a market id, the clicked item's string form and a list type
 * code.
 */
using System;
using AppLogs;
using Core;
using Strings;
using Symbols;
using System.Collections.Generic;
using System.Windows.Forms;
using WL;
using Images;

namespace Controls
{
    public static class MakeWL
    {
       /// <summary>
       /// Holds the menu most recently built or opened of each kind; the drop-down handlers fill
       /// these fields, not their sender.
       /// </summary>
       static CMenu menu;
       static CMenu menuMInd;
       static CMenu menuSec;
       static CMenu menuOG;
       static CMenu menuFO;
       static CMenu menuWatch;
       static CMenu menubkr;

       static ToolStripMenuItem mit;
       /// <summary>
       /// Market id of the exchange menu last built or opened; the Indices, Sectors and Other
       /// Groups handlers query the symbol map with it.
       /// </summary>
       static int mid;
       /// <summary>
       /// Member order matters: menu_DropDownOpening picks members by numeric values 0, 1 and 2,
       /// and their names become the submenu captions.
       /// </summary>
       private enum ChgWL { INDICES,SECTORSS, OGROUPS };
       /// <summary>
       /// List type code sent with futures clicks; every assignment in this class sets it to FnO.
       /// </summary>
       static string FnOtype;

       /// <summary>
       /// Creates an exchange menu named after the market, then fills it at once by calling its own
       /// opening handler.
       /// </summary>
       public static CMenu MakeExgWL(string menuname)
       {
           menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
           mid = UC.GetMarketID(menuname);
           menu.DropDownOpening += menu_DropDownOpening;
           menu_DropDownOpening(menu, EventArgs.Empty);
           return menu;
       }

       /// <summary>
       /// Runs on every opening and first re-points menu and mid at the sender, so the submenus
       /// built below query the exchange that is opening.
       /// </summary>
       static void menu_DropDownOpening(object sender, EventArgs e)
       {
           menu = (CMenu)sender;
           mid = UC.GetMarketID(menu.Name);
           menu.DropDownItems.Clear();
           // With three members the count minus 3 is 0, and Enum.Parse of "0" gives INDICES, which
           // becomes the caption; k and l likewise give 1 (SECTORSS) and 2 (OGROUPS). Adding or
           // reordering members shifts these captions.
           var j = Enum.GetNames(typeof(ChgWL)).Length - 3;
           
           var indicesCaption = Enum.Parse(typeof(ChgWL), j.ToString()).ToString();
           menu.DropDownItems.Add(MakeMIndWL(indicesCaption));
           int k = Enum.GetNames(typeof(ChgWL)).Length - 2;
           var sectorsCaption = Enum.Parse(typeof(ChgWL), k.ToString()).ToString();
           menu.DropDownItems.Add(MakeSectorWL(sectorsCaption));
           int l = Enum.GetNames(typeof(ChgWL)).Length - 1;
           var groupsCaption = Enum.Parse(typeof(ChgWL), l.ToString()).ToString();
           menu.DropDownItems.Add(MakeOGWL(groupsCaption));
       }

       public static CMenu MakeMIndWL(string menuname)
        {
            menuMInd = new CMenu(menuname);
            menuMInd.DropDownOpening += menuMInd_DropDownOpening;
            // Passes the exchange menu as sender, but the handler ignores it and fills menuMInd
            // from the shared mid.
            menuMInd_DropDownOpening(menu, EventArgs.Empty);
            return menuMInd;
        }

       static void menuMInd_DropDownOpening(object sender, EventArgs e)
       {
            menuMInd.DropDownItems.Clear();
            // M selects the market's index list. A null result leaves the submenu empty, null
            // entries are skipped, and Tag keeps each name's position in the returned array.
            string[] strIndices = SIMap.Indices(mid, "M");  
           if (strIndices == null)
           {
               return;
           }
            for (int i = 0; i < strIndices.Length; i++ )           
            {
                if (strIndices[i] != null)
                    {
                    mit = new ToolStripMenuItem(strIndices[i]) { Tag = i };
                    mit.Click += ExgExgfire;
                    menuMInd.DropDownItems.Add(mit);
                     }
            }
       }

       public static CMenu MakeSectorWL(string menuname)
       {
           menuSec = new CMenu(menuname);
           menuSec.DropDownOpening += menuSector_DropDownOpening;
           menuSector_DropDownOpening(menu, EventArgs.Empty);
           return menuSec;
       }

       static void menuSector_DropDownOpening(object sender, EventArgs e)
       {
           menuSec.DropDownItems.Clear();
           // Same as the Indices handler, but with the SR list code.
           string[] strIndices = SIMap.Indices(mid, "SR");
           if (strIndices == null)
           {
               return;
           }

           for (int i = 0; i < strIndices.Length; i++)
           {
               if (strIndices[i] != null)
               {
                   mit = new ToolStripMenuItem(strIndices[i]) { Tag = i };
                   mit.Click += ExgExgfire;
                   menuSec.DropDownItems.Add(mit);
                 }
           }
       }

       public static CMenu MakeOGWL(string menuname)
       {
           menuOG = new CMenu(menuname);
           menuOG.DropDownOpening += menuOG_DropDownOpening;
           menuOG_DropDownOpening(menu, EventArgs.Empty);
           return menuOG;
       }

       static void menuOG_DropDownOpening(object sender, EventArgs e)
       {
           menuOG.DropDownItems.Clear();
           List<int> lstofson = Symbols.Symbols.CashInFO(mid);          
           // The four futures entries appear only when the market has a cash-in-FnO list no larger
           // than FeatureMaster.TotalSymbol; SelectWatchListDialog.FillIndices applies the same
           // test.
           if(lstofson != null && lstofson.Count <= FeatureMaster.TotalSymbol )
           {
           string[] strarrayofson = new string[] { "Underlying FnO Scrips", "Near Futures", "Next Futures", "Far Futures" };
               for (int i = 0; i < strarrayofson.Length; i++)
               {
                   if(strarrayofson[i] != null )
                   {
                       // These entries go through ExgFOfire with FnOtype, while the group names
                       // added below go through ExgExgfire with code I.
                       FnOtype = "FnO";
                       mit = new ToolStripMenuItem(strarrayofson[i]) { Tag = i };
                       mit.Click += ExgFOfire;
                       menuOG.DropDownItems.Add(mit);
                   }
               }     
           }
           // The OG list is requested with the extra true argument, which the dialog also passes
           // as its scanner flag for this category.
           string[] symbols = SIMap.Indices(mid, "OG", true);
           if (symbols == null)
           {
               return;
           }
           for (int i = 0; i < symbols.Length; i++)
           {
               if (symbols[i] != null)
               {
                   mit = new ToolStripMenuItem(symbols[i]) { Tag = i };
                   mit.Click += ExgExgfire;
                   menuOG.DropDownItems.Add(mit);
               }
           }
       }

       public static void ExgExgfire(object src, EventArgs e)
       {
           var clickedItem = src as ToolStripMenuItem; if (clickedItem == null) return;
           // The item's owner is the category submenu, and that submenu's owner is the exchange
           // menu, whose Text is turned back into a market id. The item must therefore sit two
           // levels under an exchange menu.
           int mid = UC.GetMarketID(clickedItem.OwnerItem.OwnerItem.Text);
           EventManager.Invoke("CHANGEWL", new[] { mid.ToString(), src.ToString(), "I" });

       }

       public static CMenu MakeFOWL(string menuname)
       {
           menuFO = new CMenu(menuname) { Image = Images.Images.Get(menuname) }; 
             FnOtype = "FnO";
             mit = new ToolStripMenuItem(Strings.Strings.Get(menuname)) { Tag = 0 };
             mit.Click += ExgFOfire;
             menuFO.DropDownItems.Add(mit);
            
           return menuFO;
       }

       /// <summary>
       /// Rebuilds the futures menu with one item per broker market, tagged by broker market
       /// position.
       /// </summary>
       static void menuFO_DropDownOpening(object sender, EventArgs e)
       {
           menuFO.DropDownItems.Clear();
           for (int i = 0; i < UC.GetBrokerMktCount(); i++)
           {
               mit = new ToolStripMenuItem(UC.GetMarketName(UC.GetBrokerMktID(i))) { Tag = i };
               mit.Click += ExgFOfire;
               menuFO.DropDownItems.Add(mit);
           }
       }

       public static void ExgFOfire(object src, EventArgs e)
       {
           var clickedItem = src as ToolStripMenuItem; if (clickedItem == null) return;
           // Same two-level owner walk as ExgExgfire, except for an item of the futures menu,
           // which sits one level below it and is itself captioned with the market's name.
           var market = clickedItem.OwnerItem == menuFO ? clickedItem : clickedItem.OwnerItem.OwnerItem;
           int mid = UC.GetMarketID(market.Text);
           // The third element is the shared FnOtype, so it is FnO whichever futures item was
           // clicked.
           EventManager.Invoke("CHANGEWL", new[] { mid.ToString(), src.ToString(), FnOtype });
       }

       public static CMenu MakeMYWL(string menuname)
        {
            menuWatch = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menuWatch.DropDownOpening += menuWatch_DropDownOpening;
            menuWatch_DropDownOpening(menu, EventArgs.Empty);
            return menuWatch;
        }

       /// <summary>
       /// A failure while reading watchlists is logged and leaves the menu empty or partly filled,
       /// instead of escaping the opening event.
       /// </summary>
       static void menuWatch_DropDownOpening(object sender, EventArgs e)
       {
           try
           {
               menuWatch.DropDownItems.Clear();
               string[] watches = WList.GetWL();
               if (watches == null) return;
               for (int i = 0; i < watches.Length; i++)
               {
                   // FAVSCRIPS is never listed; skipping it leaves a gap in the Tag numbering,
                   // since Tag is the position in the full list.
                   if (watches[i] == "FAVSCRIPS") continue;
                   mit = new ToolStripMenuItem(watches[i]) { Tag = i };
                   mit.Click += ExgWatchfire;
                   menuWatch.DropDownItems.Add(mit);
               }
           }
           catch (Exception ex)
           {
               Logs.Instance.Trace(ex.ToString());
           }
       }

       public static void ExgWatchfire(object src, EventArgs e)
        {
           // Personal watchlists are sent with a fixed market id of 1 and code W.
           EventManager.Invoke("CHANGEWL", new[] { "1", src.ToString(), "W" });          
        }

       public static CMenu MakeBkrWL(string p)
       {
           menubkr = new CMenu(p) { Image = Images.Images.Get(p) };
           menubkr.DropDownOpening += menubkr_DropDownOpening;
           menubkr_DropDownOpening(menu, EventArgs.Empty);
           return menubkr;
       }

       static void menubkr_DropDownOpening(object sender, EventArgs e)
       {
           menubkr.DropDownItems.Clear();
           // Unlike the personal list, this result has no null check, so GetBkrWL must return an
           // array.
           string[] watches = WList.GetBkrWL();
           for (int i = 0; i < watches.Length; i++)
           {
               mit = new ToolStripMenuItem(watches[i]) { Tag = i };
               mit.Click += BkrWatchfire;
               menubkr.DropDownItems.Add(mit);
           }
       }

       public static void BkrWatchfire(object src, EventArgs e)
       {
           // Recommended watchlists use market id 0 and code BR, the same values
           // SelectWatchListDialog reports for its BR node.
           EventManager.Invoke("CHANGEWL", new[] { "0", src.ToString(), "BR" });
       }
    }
}
