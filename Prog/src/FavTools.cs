/*
 * Shows the user's favorite tools as rows of icon plus name, and opens the matching window when a
 * row's name is clicked. The list comes from FavouriteList; when that returns null, a default list
 * is built from the feature-accepted entries and saved to Store under "FAVTOOLS".
 * "GlobalFontChanged" re-applies the table font and "FavoriteToolsChanged" reloads the list. Both
 * handlers are registered in the constructor and removed when the window handle is destroyed. The
 * ADD toolbar button opens a SelFavTools popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Core;
using Core.Table;
using WL;
using Strings;

namespace Prog
{
	public class FavTools : WndFrame
	{
		/// <summary>
		/// Tool keys in display order: table row N shows element N. The whole list is replaced on
		/// each reload.
		/// </summary>
		private List<string> _toolsList = new List<string>();
		private Table _tbl;
		private TableManager _tm;
		private IContainer components;
		/// <summary>
		/// Candidates for the default list; each is kept only if FeatureMaster.AcceptedSilent
		/// accepts its key.
		/// </summary>
		private readonly string[] _defaultlist = { "LIVESCANNER", "TRENDSCANNER", "SCRSLEVELS", "UNUSUALVOL","TOPSTOCKSHISTORY" };

		/// <summary>
		/// The IDs "FLAG" and "ToolsItem" are what tbl_PaintCell switches on; index 1 is the text
		/// column the cursor handlers test.
		/// </summary>
		private readonly TableColumn[] _col = 
				{
                    new TableColumn("FLAG", 30, 0, true, false),
					new TableColumn("ToolsItem", 50, 1,true,false),
					};
		/// <summary>
		/// InitTable already loads the list, so rows exist before the event handlers are
		/// registered.
		/// </summary>
		public FavTools()
		{
			InitializeComponent();
			InitTable();
			AddToolBarItems(MkToolBarRight());
            CaptionText = "Favorite Tools";
			EventManager.Add("GlobalFontChanged", CustFontChanged);
			EventManager.Add("FavoriteToolsChanged", ToolsSelChanged);
		}
		private void ToolsSelChanged(object obj)
		{
			GetSelectList();
		}
		private void InitTable()
		{
			_tm = TableManagers.Get();
			// Font family and style follow the table defaults, but the size is fixed at 8.2.
			_tbl = new Table(_tm, _col) { ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.2f, TableDefaults.ItemsFont.Style), HeaderVisible = false, RowHeight = 20 };
			_tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
			_tbl.MouseEntered += tbl_MouseEntered;
			_tbl.MouseLeaved += tbl_MouseLeaved;
			_tbl.AllowRowSelect = true;
			AddTableControl(_tbl.Grid);
			GetSelectList();
		}
		/// <summary>
		/// Takes the new default font family and style but keeps the fixed 8.2 size, then repaints.
		/// </summary>
		private void CustFontChanged(object obj)
		{
			_tbl.Customize(_tm);
			_tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.2f, TableDefaults.ItemsFont.Style);
			_tbl.InvalidateTable();
		}
		/// <summary>
		/// Unregisters both handlers so EventManager stops calling into this destroyed window.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			EventManager.Remove("FavoriteToolsChanged", ToolsSelChanged);
			base.OnHandleDestroyed(e);
		}
		private void GetSelectList()
		{
            _toolsList = FavouriteList.GetFavToolsList();
            
            // Only null triggers the defaults; an empty stored list stays empty and shows only
            // blank rows.
            if (_toolsList == null)
            {
                _toolsList = new List<string>();
                foreach (var k in _defaultlist.Where(t => FeatureMaster.AcceptedSilent(t)))
                {
                    _toolsList.Add(k);
                }
                // SCRSLEVELS is added when the RSSYMCROSS feature is accepted, the same feature
                // its click handler checks.
                if (FeatureMaster.AcceptedSilent("RSSYMCROSS"))
                {
                    _toolsList.Add("SCRSLEVELS");
                }
                // Joins the keys with a trailing comma, e.g. LIVESCANNER and TRENDSCANNER give
                // "LIVESCANNER,TRENDSCANNER,".
                var s1 = _toolsList.Aggregate("", (current, k) => current + (k + ","));
				Store.Insert("FAVTOOLS", s1);
            }
			RefreshTable();
		}
		private void RefreshTable()
		{
			// Shows at least 5 rows: 3 tools give 5 rows, the last two blank; 7 tools give 7 rows.
			_tbl.RowCount = (_toolsList==null) ? 0 : _toolsList.Count>=5? _toolsList.Count:5;
			_tbl.InvalidateTable();
		}
		private ToolStripItem[] MkToolBarRight()
		{
			var addbtn = new CToolButton("ADD", "ADD", NullEventSource.Source);
			addbtn.Click += PopupWindow;
			return new ToolStripItem[] { addbtn };
		}
		private void PopupWindow(object sender, EventArgs e)
		{
			var popup = new SelFavTools();
			popup.Show();
		}
		private void tbl_PaintCell(PaintCellArgs e)
		{
			// Blank padding rows past the end of the list are left unpainted.
			if (_toolsList == null || _toolsList.Count <= 0 || _toolsList.Count <= e.Row) return;
			string cmdstr = _toolsList[e.Row];
            switch (e.ID)
            {
                case "FLAG":
                    // The FLAG cell draws the menu image keyed by the tool key, plus the favorite
                    // marker.
                    e.DrawMenuImage = cmdstr;
                    e.DrawFavoriteImage = true;
					break;
                case "ToolsItem":
                    // The text shown is Get() of the key, not the raw key.
                    e.CellValue = cmdstr.Get();
                    break;
            }
		}
		private void tbl_MouseEntered(int rowIndex, int colIndex)
		{
			if (_toolsList == null || _toolsList.Count <= 0 || _toolsList.Count <= rowIndex) return;
			// Real rows get the hand cursor only over the name column; padding rows leave the
			// cursor unchanged.
			_tbl.Grid.Cursor = colIndex == 1 ? Cursors.Hand : Cursors.Default;
		}
		/// <summary>
		/// Uses the same rule as entering, so the cursor follows the column of the cell just left.
		/// </summary>
		private void tbl_MouseLeaved(int rowIndex, int colIndex)
		{
			if (_toolsList == null || _toolsList.Count <= 0 || _toolsList.Count <= rowIndex) return;
			_tbl.Grid.Cursor = colIndex == 1 ? Cursors.Hand : Cursors.Default;
		}
		/// <summary>
		/// Opens the window for the clicked key at its saved bounds from WindowsBound. Most cases
		/// first check FeatureMaster.Accepted, sometimes under a different key (SCRSLEVELS uses
		/// RSSYMCROSS, CIRCUITBREAKER uses CIRCUITBRKRS, OPPURTUNITYFINDER uses OPPORTUNITY).
		/// PORTFOLIOMANAGER and unknown keys do nothing.
		/// </summary>
		private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
		{
            if (_toolsList == null || _toolsList.Count <= 0 || _toolsList.Count <= rowIndex) return;
			string cmdstr = _toolsList[rowIndex];
            switch(cmdstr)
			{
				case "HEATMAP":
					WorkSpace.Manager.Create("Controls", "FrmHeatMap", null, WindowsBound.Get("FrmHeatMap"));
					break;
				case "MKTDYNAMICS":
					if (FeatureMaster.Accepted(cmdstr))
						WorkSpace.Manager.Create("FrmMarketDynamics", null, WindowsBound.Get("FrmMarketDynamics"));
					break;
				case "MARKETBREADTH":
					// Entitlement strictly above UserGold opens the full breadth window; equal or
					// lower opens FrmMBLowEnd.
					if (FeatureMaster.Accepted(cmdstr))
						if (LoginManager.Entitlement > FeatureMaster.UserGold)
							WorkSpace.Manager.Create("FrmMktBreadth", null, WindowsBound.Get("FrmMktBreadth"));
						else
							WorkSpace.Manager.Create("FrmMBLowEnd", null, WindowsBound.Get("FrmMBLowEnd"));
					break;
				case "MKTMETER":
					if (FeatureMaster.Accepted(cmdstr))
						WorkSpace.Manager.Create("FrmMarketMeter",null, WindowsBound.Get("FrmMarketMeter"));
					break;
				case "SYMBOLMETER":
					if (FeatureMaster.Accepted(cmdstr))
						WorkSpace.Manager.Create("FrmSymbolMeter", null, WindowsBound.Get("FrmSymbolMeter"));
					break;
				case "INDEXMETER":
					if (FeatureMaster.Accepted(cmdstr))
						WorkSpace.Manager.Create("FrmSectorMeter", null, WindowsBound.Get("FrmSectorMeter"));
					break;
				case "LIVESCANNER":
					WorkSpace.Manager.Create("FrmLiveScanner",null, WindowsBound.Get("FrmLiveScanner"));
					break;
				case "TRENDSCANNER":
					WorkSpace.Manager.Create("FrmTrendScan", null, WindowsBound.Get("FrmTrendScan"));
					break;
				case "SCRSLEVELS":
					if (FeatureMaster.Accepted("RSSYMCROSS"))
						WorkSpace.Manager.Create("FrmSCRSLevels", null, WindowsBound.Get("FrmSCRSLevels"));
					break;
				case "INTRAHL":
                    if (FeatureMaster.Accepted(cmdstr)) 
                        WorkSpace.Manager.Create("Controls", "FrmIntradayHL", null, WindowsBound.Get("FrmIntradayHL"));
					break;
				case "CIRCUITBREAKER":
                    if (FeatureMaster.Accepted("CIRCUITBRKRS"))
                        WorkSpace.Manager.Create("FrmCircuitbreaker", null, WindowsBound.Get("FrmCircuitbreaker"));
					break;
				case "ONLYBUYORSELL":
                    if (FeatureMaster.Accepted(cmdstr))
                        WorkSpace.Manager.Create("Frmonlybuyersandsellers", null, WindowsBound.Get("Frmonlybuyersandsellers"));
					break;
				case "OPPURTUNITYFINDER":
                    if (FeatureMaster.Accepted("OPPORTUNITY")) 
                        WorkSpace.Manager.Create("FrmOppurtunityFinder", null, WindowsBound.Get("FrmOppurtunityFinder"));
					break;
				case "UNUSUALVOL":
                    if (FeatureMaster.Accepted(cmdstr))
                        WorkSpace.Manager.Create("FrmUnusualVol", null, WindowsBound.Get("FrmUnusualVol"));
                    break;
				case "OHLWATCH":
                    WorkSpace.Manager.Create("Controls", "FrmOhlWatch", null, WindowsBound.Get("FrmOhlWatch"));
					break;
                case "TOPSTOCKSHISTORY":
                    WorkSpace.Manager.Create("Prog", "FrmTopStockHistory", null, WindowsBound.Get("FrmTopStockHistory"));
                    break;
                case "PORTFOLIOMANAGER":
                    break;
                case "MKTGALAXY":
                    if (FeatureMaster.Accepted(cmdstr))
                        WorkSpace.Manager.Create("Controls", "FrmMktGalaxy", null, WindowsBound.Get("FrmMktGalaxy"));
					break;
				case "DMACRSOSSOVER":
					if (FeatureMaster.Accepted("DMACRSOSSOVER"))
						WorkSpace.Manager.Create("Controls", "FrmDMACrossOver", null, WindowsBound.Get("FrmDMACrossOver"));
					break;
			}
		}
		/// <summary>
		/// Disposes the components container only on an explicit dispose, then lets the base class
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
