/*
 * This control downloads a compressed text feed and splits it into four lists of rows: indices,
 * commodities, ADRs and LME inventory. Each list is shown in its own table. A background thread
 * started in OnLoad calls Process every two minutes while holding _sync. The Refresh button takes
 * the same lock, so a manual refresh and a timed one never overlap. Process clears the lists,
 * fills them section by section and then calls TblUpdate, which sets each table's row count on the
 * UI thread. The tables then fetch cell text through the paint handlers and PaintValue.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Symbols;
using X.Pack;

#endregion

namespace Prog
{
	public class WorldMarket : UserControl
	{
		#region Variables

		#region Private

		/// <summary>
		/// Commodity rows drawn by _tbl2 through tbl2_PaintCell.
		/// </summary>
		private readonly List<WorldIndices> _com = new List<WorldIndices>();
		/// <summary>
		/// The address is built once per instance from LoginManager.DataServerIP when the field is
		/// initialized.
		/// </summary>
		private readonly string _path = "https://" + LoginManager.DataServerIP + "/CommonServices/WorldMarkets/WorldIndicesXc.txt";
		/// <summary>
		/// Process uses this client for each download and calls Dispose on it after every attempt,
		/// whether the download succeeded or failed.
		/// </summary>
		private readonly CWC _wcobj = new CWC();
		/// <summary>
		/// Index rows from feed section 0, drawn by _tbl1.
		/// </summary>
		private readonly List<WorldIndices> _wi = new List<WorldIndices>();
		/// <summary>
		/// ADR rows from section 4, with the price reformatted, drawn by _tbl3.
		/// </summary>
		private readonly List<WorldIndices> _adr = new List<WorldIndices>();
		/// <summary>
		/// LME rows from section 5, drawn by _tbl4 on the Others tab.
		/// </summary>
		private readonly List<WorldIndices> _others = new List<WorldIndices>();
		/// <summary>
		/// The four paint handlers share this scratch reference, which holds the row last passed to
		/// PaintValue.
		/// </summary>
		private WorldIndices _i;
		private Thread _t;
		/// <summary>
		/// Checked by the loop in Start and cleared in OnHandleDestroyed.
		/// </summary>
		private bool _proceed = true;
		/// <summary>
		/// Both Start and btnRefresh_Click lock on this, so only one Process call runs at a time.
		/// </summary>
		private readonly object _sync = new object();

		/// <summary>
		/// Tables and layout managers are paired by number: _tblN is built from _tmN, and
		/// CustFontChanged reapplies _tmN to _tblN.
		/// </summary>
		private Table _tbl1, _tbl2, _tbl3,_tbl4;
		private TableManager _tm1, _tm2, _tm3,_tm4;

		#region Columns

		/// <summary>
		/// PaintValue matches each column ID string to choose a field. If an ID is renamed here,
		/// the case in PaintValue must be renamed too.
		/// </summary>
		private readonly TableColumn[] _colcom =
			{
				new TableColumn("Commodity", 120, 0, true, false),
				new TableColumn("Rate(USD)", 80, 1, true),
				new TableColumn("CHG", 70, 2, true),
				new TableColumn("INDEX_CHANGE_PERCENT", 70, 3, true),
				new TableColumn("LOCALTIME", 50, 4, true),
			};

		private readonly TableColumn[] _colind =
			{
				new TableColumn("INDEX_NAME", 80, 0, true, false),
				new TableColumn("INDEXVAL", 80, 1, true),
				new TableColumn("CHG", 70, 2, true),
				new TableColumn("INDEX_CHANGE_PERCENT", 70, 3, true),
				new TableColumn("LOCALTIME", 50, 4, true),
			};

		private readonly TableColumn[] _coladr =
			{
				new TableColumn("Ticker", 75, 0, true, false),
				new TableColumn("SYM_VAL", 75, 1, true),
				new TableColumn("CHG", 65, 2, true),
				new TableColumn("INDEX_CHANGE_PERCENT", 60, 3, true),
				new TableColumn("LOCALTIME", 140, 4, true),
			};

		private readonly TableColumn[] _colOthers =
			{
				new TableColumn("Ticker", 150, 0, true, false),
				new TableColumn("LME", 130, 1, true),
				new TableColumn("DATE", 65, 2, true),
			};


		#endregion

		#endregion

		#region Public

		public string Screenreference;

		#endregion

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Set from the "COMMODITY FORECAST" row of section 5 and opened by linklbl1. It stays
		/// empty until a feed has been parsed.
		/// </summary>
		private string _link1 = "";
		/// <summary>
		/// Set from the "ECONOMIC CALENDER" row of section 5 and opened by linkLbl2.
		/// </summary>
		private string _link2 = "";

		#region Constructor

		public WorldMarket()
		{
			InitializeComponent();
			TableCreation();
			Logs.WriteFeatureCount("WORLDMARKET");
		    linklbl1.LinkBehavior = LinkBehavior.NeverUnderline;
		    linkLbl2.LinkBehavior = LinkBehavior.NeverUnderline;
		}

	    public WorldMarket(string wspace)
		{
			// Row 1 of tableLayoutPanel1 holds both lblNote and btnRefresh, so the zero height set
			// below collapses the Refresh button's row as well.
			InitializeComponent();
			TableCreation();
			// This constructor hides the note row by giving it zero height, and it does not change
			// the link underline style.
			tableLayoutPanel1.RowStyles[1].Height = 0; //-- Hide Note
			Logs.WriteFeatureCount("WORLDMARKET");
		}



		/// <summary>
		/// Loads the four saved layouts, builds one table per layout with its column set, hooks up
		/// the paint handlers and places each grid on its page.
		/// </summary>
		private void TableCreation()
		{
			_tm1 = TableManagers.Get("WORLDMKTCOM");
			_tm2 = TableManagers.Get("WORLDMKTIND");
			_tm3 = TableManagers.Get("WORLDMKTARD");
			_tm4 = TableManagers.Get("WORLDMKTOTHER");

			_tbl1 = new Table(_tm1, _colind);
			_tbl2 = new Table(_tm2, _colcom);
			_tbl3 = new Table(_tm3, _coladr);
		    _tbl4 = new Table(_tm4, _colOthers);

			_tbl1.PaintCell += tbl1_PaintCell;
			_tbl2.PaintCell += tbl2_PaintCell;
			_tbl3.PaintCell += tbl3_Paintcell;
		    _tbl4.PaintCell += tbl4_Paintcell;


			tabPageindex.Controls.Add(_tbl1.Grid);
			tabPagecommodity.Controls.Add(_tbl2.Grid);
			tabAdr.Controls.Add(_tbl3.Grid);
		    pnlothers.Controls.Add(_tbl4.Grid);

			// OnHandleDestroyed removes this same handler.
			EventManager.Add("GlobalFontChanged", CustFontChanged);
		}

		private void CustFontChanged(object obj)
		{
			_tbl1.Customize(_tm1);
			_tbl2.Customize(_tm2);
			_tbl3.Customize(_tm3);
		    _tbl4.Customize(_tm4);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// The loop starts only after load, so the window handle that the Invoke calls in Process
		/// and TblUpdate depend on already exists.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// This is a background thread so it does not keep the process alive after the window
			// closes.
			_t = new Thread(Start) { IsBackground = true, Name = "World Indices thread" };
			_t.Start();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Process runs at once, then again after every two-minute sleep. While it holds the lock,
		/// a Refresh click returns without doing anything.
		/// </summary>
		private void Start()
		{
			while (_proceed)
			{
				lock (_sync)
				{
					Process();
				}
				// 120000 ms is two minutes, which matches the note shown under the tabs.
				Thread.Sleep(120000);
			}
		}

		/// <summary>
		/// Rebuilds all four lists from one download. Each row is a comma-separated line, and its
		/// first five fields are passed to WorldIndices in order.
		/// </summary>
		private void Process()
		{
			_wi.Clear();
			_com.Clear();
			_adr.Clear();
			_others.Clear();
			byte[] szFileData;
			try
			{
				// Any exception from the download is swallowed and handled the same as receiving
				// no data.
				szFileData = _wcobj.DownloadData(_path);
			}
			catch
			{
				szFileData = null;
			}
			finally
			{
				_wcobj.Dispose();
			}

			// The lists are already cleared, so on this early return the paint handlers find no
			// rows until the next successful download.
			if (szFileData == null) return;

			var data = Compression.Decompress(szFileData);
			// This return and the one above both skip TblUpdate, so the tables keep their previous
			// row counts while the lists are empty.
			if (data == "") return;

			// Rows are split only on "\r\n". A section that uses bare "\n" line breaks is read as
			// a single row.
			string [] newlinedelimeter = new string[] { "\r\n" };
			// The payload is split into sections on "||". Section 0 holds indices, sections 1 and
			// 2 both feed the commodity list, section 4 holds ADR rows and section 5 holds LME
			// rows and link rows. Section 3 is not read.
			string[] lines = data.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

			// The split removes empty sections, which moves every later section down one place.
			// For "a||||b", lines is {"a","b"}, so b is parsed as commodities.
			if (lines.Length < 1) return;
			string [] indices = lines[0].Split(newlinedelimeter, StringSplitOptions.RemoveEmptyEntries);
			
			// Each section has its own try, so a section that is missing or malformed is logged
			// and left empty while the later sections still load.
			try
			{
			    foreach (var t in indices)
			    {
			        string[] go = t.Split(',');
			        // Rows with fewer than five comma fields are skipped, and extra fields are
			        // ignored.
			        if (go.Length < 5) continue;

			        _wi.Add(new WorldIndices(go[0], go[1], go[2], go[3], go[4]));
			    }
			}
			catch (Exception ex)
			{
			    Logs.Write(ex);
			}
			

			try
			{
                indices = lines[1].Split(newlinedelimeter, StringSplitOptions.RemoveEmptyEntries);
			    foreach (var t in indices)
			    {
			        string[] go = t.Split(',');
			        if (go.Length < 5) continue;

			        // Rows from section 1 come first in _com, followed by the rows from section 2.
			        _com.Add(new WorldIndices(go[0], go[1], go[2], go[3], go[4]));
			    }
			}
			catch (Exception ex)
			{
			    Logs.Write(ex);
			}

            try
            {
                indices = lines[2].Split(newlinedelimeter, StringSplitOptions.RemoveEmptyEntries);
                foreach (var t in indices)
                {
                    string[] go = t.Split(',');
                    if (go.Length < 5) continue;

                    _com.Add(new WorldIndices(go[0], go[1], go[2], go[3], go[4]));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            try
            {
                // float.Parse throws on a bad value, which drops this row and every row after it
                // in this section.
                indices = lines[4].Split(newlinedelimeter, StringSplitOptions.RemoveEmptyEntries);
                foreach (var t in indices)
                {
                    string[] go = t.Split(',');
                    if (go.Length < 5) continue;
                    // Parsing uses the current culture, so the same text can produce a different
                    // number on a machine whose decimal separator is not ".".
                    var v = float.Parse(go[1]);
                    // The price is reformatted with two decimals and group separators, e.g.
                    // "1234.5" becomes "1,234.50" in an en-US culture.
                    _adr.Add(new WorldIndices(go[0], v.ToString("N2"), go[2], go[3], go[4]));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }



			try
			{
			    indices = lines[5].Split(newlinedelimeter, StringSplitOptions.RemoveEmptyEntries); 
				foreach (var terminal in indices)
				{
				    // This per-row try means a bad LME row drops only itself.
				    try
				    {
				        string[] go = terminal.Split(',');
				        // A row needs at least two fields so that a link row has its URL in go[1].
				        if (go.Length < 2) continue;

				        // The continue statements inside this switch skip to the next row. Rows
				        // named "Script" are skipped, and the two link rows set the label text and
				        // store the URL.
				        switch (go[0])
				        {
				            case "Script":
				                continue;

				            case "COMMODITY FORECAST":
				                _link1 = go[1];
				                // Process may be running on the background thread, so the label
				                // text is set through Invoke. Invoke waits until the UI thread has
				                // applied the change.
				                Invoke((MethodInvoker)(() => linklbl1.Text = go[0]));
				                continue;

				            case "ECONOMIC CALENDER":
				                _link2 = go[1];
				                Invoke((MethodInvoker)(() => linkLbl2.Text = go[0]));
				                continue;
				        }

				        // LME rows need a name, a value and a date. Their change fields stay
				        // empty.
				        if (go.Length < 3) continue;
				        // For example, "X,12.5,D" shows 12.50 in the LME column and D in the DATE
				        // column.
				        var v = float.Parse(go[1]);
				        _others.Add(new WorldIndices(go[0], v.ToString("N2"), "", "", go[2]));
				    }
				    catch (Exception ex)
				    {
				        Logs.Write("Exception in others tab loading...\t" + terminal + "\t" + ex);
				    }
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
			// This runs even if some sections failed, so each table shows whatever its list
			// managed to collect.
			TblUpdate();
		}



		/// <summary>
		/// Any exception, including one thrown by Invoke, is swallowed so that the caller's loop
		/// carries on.
		/// </summary>
		private void TblUpdate()
		{
			try
			{
				// Process runs on the download thread, or on the UI thread from Refresh; the row
				// counts are set on the UI thread either way.
				MethodInvoker update = () =>
				{
					// The tables hold no data themselves. Setting RowCount and invalidating makes
					// them repaint by calling the paint handlers.
					_tbl1.RowCount = _wi.Count;
					_tbl1.InvalidateTable();
					_tbl2.RowCount = _com.Count;
					_tbl2.InvalidateTable();
					_tbl3.RowCount = _adr.Count;
					_tbl3.InvalidateTable();
					_tbl4.RowCount = _others.Count;
					_tbl4.InvalidateTable();
				};
				if (InvokeRequired)
					Invoke(update);
				else
					update();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Grid rows map by index onto _wi. The other three handlers do the same with their own
		/// lists.
		/// </summary>
		private void tbl1_PaintCell(PaintCellArgs e)
		{
			// Rows past the list are skipped because RowCount can be larger than the list after a
			// clear.
			if (e.Row >= _wi.Count) return;
			_i = _wi[e.Row];
			PaintValue(e, _i);
		}



		private void tbl2_PaintCell(PaintCellArgs e)
		{
			if (e.Row >= _com.Count) return;
			_i = _com[e.Row];
			PaintValue(e, _i);
		}

		private void tbl3_Paintcell(PaintCellArgs e)
		{
			if (e.Row >= _adr.Count) return;
			_i = _adr[e.Row];
			PaintValue(e, _i);
		}

		private void tbl4_Paintcell(PaintCellArgs e)
		{
			if (e.Row >= _others.Count) return;
			_i = _others[e.Row];
			PaintValue(e, _i);
		}

		/// <summary>
		/// Column IDs are shared across the four tables, so every new column ID needs a case here.
		/// </summary>
		private static void PaintValue(PaintCellArgs e, WorldIndices i)
		{
			string column_value = "";
			// The first switch picks the field for the column, and the second switch then chooses
			// the text colour.
			switch (e.ID)
			{
				case "Ticker":
				case "Commodity":
				case "INDEX_NAME":
					column_value = i.name;
					break;
				case "SYM_VAL":
				case "Rate(USD)":
				case "INDEXVAL":
			    case "LME":
					column_value = i.value;
					break;
				case "CHG":
					column_value = i.change;
					break;
				case "INDEX_CHANGE_PERCENT":
					column_value = i.changeper;
					break;
				default:
                    // LOCALTIME and DATE are matched by prefix, and both show the localtime field.
                    if (e.ID.StartsWith("LOCALTIME") || e.ID.StartsWith("DATE"))// new column (DATE) in LME tab
						column_value = i.localtime;
					break;
			}

			switch (e.ID)
			{
                case "CHG":
			    
			        float results;
			        // A value that does not parse leaves 0, which is coloured as up.
			        float.TryParse(column_value, out results);
					// For example, "-0.75" gets the down colour and "0" gets the up colour.
					e.TextColor = results < 0 ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
					break;
                case "INDEX_CHANGE_PERCENT":
                case "LME":
                // These columns are coloured by their text. A leading "-" is down, "0.00" or "NA"
                // keeps the default colour, and anything else is up.
                if (column_value.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (column_value.StartsWith("0.00") || column_value.StartsWith("NA"))
                { }
                else
                    e.TextColor = TableDefaults.ChangeUpColor;
                break;

			}

			// A column ID that matches no case gets an empty cell.
			e.CellValue = column_value;
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Saves each table's current layout back under its key and tells the loop to stop.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			// The layouts are saved under the same keys they were loaded with in TableCreation.
			TableManagers.Set("WORLDMKTCOM", _tm1);
			TableManagers.Set("WORLDMKTIND", _tm2);
			TableManagers.Set("WORLDMKTARD", _tm3);
			TableManagers.Set("WORLDMKTOTHER", _tm4);
			// The loop only checks this flag after its sleep, so the thread can run for up to two
			// more minutes.
			_proceed = false;
			base.OnHandleDestroyed(e);
		}

		#endregion


		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Process runs on the UI thread here, so the button stays disabled until the download
			// and parse finish.
			if (!Monitor.TryEnter(_sync)) return;
			try
			{
				btnRefresh.Enabled = false;
				Process();
				btnRefresh.Enabled = true;
			}
			finally
			{
				Monitor.Exit(_sync);
			}

		}


		#region links

		/// <summary>
		/// Opens the URL received from the feed and marks the link as visited.
		/// </summary>
		private void linklbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
     		    OpenLink(_link1);
				linklbl1.LinkVisited = true;

		}

		private void linkLbl2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

			linkLbl2.LinkVisited = true;
		    OpenLink(_link2);

		}

		private static void OpenLink(string link)
		{
			Uri uri;
			// Only absolute http or https URLs are opened. A link that has not been received yet
			// does nothing.
			if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
			    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
			}
		}

		#endregion



		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Row 0 of tableLayoutPanel1 holds the tab control across both columns. Row 1 holds the
		/// note and the Refresh button. The Others tab stacks a title, the LME grid panel and the
		/// two link labels.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    this.tabControl1 = new System.Windows.Forms.TabControl();
		    this.tabPageindex = new System.Windows.Forms.TabPage();
		    this.tabPagecommodity = new System.Windows.Forms.TabPage();
		    this.tabAdr = new System.Windows.Forms.TabPage();
		    this.tabOthers = new System.Windows.Forms.TabPage();
		    this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
		    this.pnlothers = new Core.CPanel();
		    this.lbldata1 = new Core.CLabel();
		    this.linklbl1 = new System.Windows.Forms.LinkLabel();
		    this.linkLbl2 = new System.Windows.Forms.LinkLabel();
		    this.lblNote = new Core.CLabel();
		    this.btnRefresh = new System.Windows.Forms.Button();
		    this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
		    this.tabControl1.SuspendLayout();
		    this.tabOthers.SuspendLayout();
		    this.tableLayoutPanel2.SuspendLayout();
		    this.tableLayoutPanel1.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // tabControl1
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 2);
		    this.tabControl1.Controls.Add(this.tabPageindex);
		    this.tabControl1.Controls.Add(this.tabPagecommodity);
		    this.tabControl1.Controls.Add(this.tabAdr);
		    this.tabControl1.Controls.Add(this.tabOthers);
		    this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tabControl1.Location = new System.Drawing.Point(0, 0);
		    this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
		    this.tabControl1.Name = "tabControl1";
		    this.tabControl1.SelectedIndex = 0;
		    this.tabControl1.Size = new System.Drawing.Size(376, 251);
		    this.tabControl1.TabIndex = 0;
		    // 
		    // tabPageindex
		    // 
		    this.tabPageindex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.tabPageindex.Location = new System.Drawing.Point(4, 23);
		    this.tabPageindex.Margin = new System.Windows.Forms.Padding(0);
		    this.tabPageindex.Name = "tabPageindex";
		    this.tabPageindex.Size = new System.Drawing.Size(368, 224);
		    this.tabPageindex.TabIndex = 0;
		    this.tabPageindex.Text = "Index";
		    this.tabPageindex.UseVisualStyleBackColor = true;
		    // 
		    // tabPagecommodity
		    // 
		    this.tabPagecommodity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.tabPagecommodity.Location = new System.Drawing.Point(4, 23);
		    this.tabPagecommodity.Margin = new System.Windows.Forms.Padding(0);
		    this.tabPagecommodity.Name = "tabPagecommodity";
		    this.tabPagecommodity.Size = new System.Drawing.Size(368, 224);
		    this.tabPagecommodity.TabIndex = 1;
		    this.tabPagecommodity.Text = "Commodity";
		    this.tabPagecommodity.UseVisualStyleBackColor = true;
		    // 
		    // tabAdr
		    // 
		    this.tabAdr.Location = new System.Drawing.Point(4, 23);
		    this.tabAdr.Margin = new System.Windows.Forms.Padding(0);
		    this.tabAdr.Name = "tabAdr";
		    this.tabAdr.Size = new System.Drawing.Size(368, 224);
		    this.tabAdr.TabIndex = 2;
		    this.tabAdr.Text = "ADR";
		    this.tabAdr.UseVisualStyleBackColor = true;
		    // 
		    // tabOthers
		    // 
		    this.tabOthers.Controls.Add(this.tableLayoutPanel2);
		    this.tabOthers.Location = new System.Drawing.Point(4, 23);
		    this.tabOthers.Name = "tabOthers";
		    this.tabOthers.Size = new System.Drawing.Size(368, 224);
		    this.tabOthers.TabIndex = 3;
		    this.tabOthers.Text = "Others";
		    this.tabOthers.UseVisualStyleBackColor = true;
		    // 
		    // tableLayoutPanel2
		    // 
		    this.tableLayoutPanel2.ColumnCount = 1;
		    this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this.tableLayoutPanel2.Controls.Add(this.pnlothers, 0, 1);
		    this.tableLayoutPanel2.Controls.Add(this.lbldata1, 0, 0);
		    this.tableLayoutPanel2.Controls.Add(this.linklbl1, 0, 2);
		    this.tableLayoutPanel2.Controls.Add(this.linkLbl2, 0, 3);
		    this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
		    this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		    this.tableLayoutPanel2.RowCount = 4;
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.64463F));
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.35537F));
		    this.tableLayoutPanel2.Size = new System.Drawing.Size(368, 224);
		    this.tableLayoutPanel2.TabIndex = 0;
		    // 
		    // pnlothers
		    // 
		    this.pnlothers.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pnlothers.Location = new System.Drawing.Point(3, 28);
		    this.pnlothers.Name = "pnlothers";
		    this.pnlothers.Size = new System.Drawing.Size(362, 141);
		    this.pnlothers.TabIndex = 0;
		    // 
		    // lbldata1
		    // 
		    this.lbldata1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.lbldata1.AutoSize = true;
		    this.lbldata1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lbldata1.ForeColor = System.Drawing.Color.Black;
		    this.lbldata1.Location = new System.Drawing.Point(3, 5);
		    this.lbldata1.Name = "lbldata1";
		    this.lbldata1.Size = new System.Drawing.Size(362, 14);
		    this.lbldata1.TabIndex = 1;
		    this.lbldata1.Text = "LME INVENTORY DATA";
		    // 
		    // linklbl1
		    // 
		    this.linklbl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.linklbl1.AutoSize = true;
		    this.linklbl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.linklbl1.LinkColor = System.Drawing.Color.RoyalBlue;
		    this.linklbl1.Location = new System.Drawing.Point(3, 175);
		    this.linklbl1.Name = "linklbl1";
		    this.linklbl1.Size = new System.Drawing.Size(362, 14);
		    this.linklbl1.TabIndex = 2;
		    this.linklbl1.TabStop = true;
		    this.linklbl1.Text = "linkLabel1";
		    this.linklbl1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklbl1_LinkClicked);
		    // 
		    // linkLbl2
		    // 
		    this.linkLbl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		            | System.Windows.Forms.AnchorStyles.Right)));
		    this.linkLbl2.AutoSize = true;
		    this.linkLbl2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.linkLbl2.LinkColor = System.Drawing.Color.RoyalBlue;
		    this.linkLbl2.Location = new System.Drawing.Point(3, 193);
		    this.linkLbl2.Name = "linkLbl2";
		    this.linkLbl2.Size = new System.Drawing.Size(362, 14);
		    this.linkLbl2.TabIndex = 3;
		    this.linkLbl2.TabStop = true;
		    this.linkLbl2.Text = "linkLabel2";
		    this.linkLbl2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLbl2_LinkClicked);
		    // 
		    // lblNote
		    // 
		    this.lblNote.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.lblNote.AutoSize = true;
		    this.lblNote.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.lblNote.Location = new System.Drawing.Point(0, 255);
		    this.lblNote.Margin = new System.Windows.Forms.Padding(0);
		    this.lblNote.Name = "lblNote";
		    this.lblNote.Size = new System.Drawing.Size(199, 14);
		    this.lblNote.TabIndex = 1;
		    this.lblNote.Text = "* Updates automatically every 2 minutes";
		    // 
		    // btnRefresh
		    // 
		    this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
		    this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.btnRefresh.Location = new System.Drawing.Point(301, 251);
		    this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
		    this.btnRefresh.Name = "btnRefresh";
		    this.btnRefresh.Size = new System.Drawing.Size(75, 23);
		    this.btnRefresh.TabIndex = 0;
		    this.btnRefresh.Text = "Refresh";
		    this.btnRefresh.UseVisualStyleBackColor = true;
		    this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
		    // 
		    // tableLayoutPanel1
		    // 
		    this.tableLayoutPanel1.ColumnCount = 2;
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
		    this.tableLayoutPanel1.Controls.Add(this.lblNote, 0, 1);
		    this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
		    this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 1, 1);
		    this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		    this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
		    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		    this.tableLayoutPanel1.RowCount = 2;
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
		    this.tableLayoutPanel1.Size = new System.Drawing.Size(376, 274);
		    this.tableLayoutPanel1.TabIndex = 0;
		    // 
		    // WorldMarket
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.tableLayoutPanel1);
		    this.Name = "WorldMarket";
		    this.Size = new System.Drawing.Size(376, 274);
		    this.tabControl1.ResumeLayout(false);
		    this.tabOthers.ResumeLayout(false);
		    this.tableLayoutPanel2.ResumeLayout(false);
		    this.tableLayoutPanel2.PerformLayout();
		    this.tableLayoutPanel1.ResumeLayout(false);
		    this.tableLayoutPanel1.PerformLayout();
		    this.ResumeLayout(false);

		}
		private Button btnRefresh;
		private CLabel lblNote;
		private TabControl tabControl1;
		private TabPage tabPageindex;
		private TabPage tabPagecommodity;
		private CTableLayoutPanel tableLayoutPanel1;
        private TabPage tabAdr;
        private TabPage tabOthers;
        private CTableLayoutPanel tableLayoutPanel2;
        private CPanel pnlothers;
        private CLabel lbldata1;
        private LinkLabel linklbl1;
        private LinkLabel linkLbl2;

	}
}
