/*
 * Shows two tabbed tables whose rows are read from compressed, tab-separated text files in the
 * all-users data folder, one file for each tab. The constructors build both tables and the
 * toolbar, then load the first tab's file. Switching tabs swaps the grid shown in pnlview, reloads
 * that tab's file into its list and tells an optional charting form. The paint handlers read those
 * shared lists to format each cell on demand, and the copy button writes the visible tab's list to
 * a text file. Table managers are fetched by key when the tables are built and stored back when
 * the handle is destroyed.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Core;
using Core.Table;
using AppLogs;
using Images;
using Strings;
using X.Pack;

namespace Prog
{
public partial class FII : Core.WndFrame
{
    #region Private Data Members
 
    /// <summary>
    /// Rows for the first tab. FIICheck replaces this list at its start, so it is non-null once any
    /// constructor has run.
    /// </summary>
    private List<FIIInfo> fiidata;
    /// <summary>
    /// Rows for the second tab. Only the tab handler calls DIICheck, so this stays null until that
    /// tab is first selected; tbl2_PaintCell checks for that.
    /// </summary>
    private List<FIIInfo> diidata;
    /// <summary>
    /// tbl1 is bound to tm1 and col, and tbl2 to tm2 and col1.
    /// </summary>
    private Table tbl1, tbl2;
    private TableManager tm1, tm2;
    /// <summary>
    /// Only the second constructor sets this. Tab changes notify it only when it is non-null.
    /// </summary>
    private FIICharting cBDCharting = null;
    /// <summary>
    /// Ends with a backslash, so file names are appended directly.
    /// </summary>
    private readonly string path = LoginManager.AllUsersPath + @"\Data\";
    /// <summary>
    /// Key of the visible tab, passed to the charting form. Only the tab handler changes it, so it
    /// stays "FII" until the first tab change.
    /// </summary>
    public string selectedTab="FII";


    /// <summary>
    /// Columns for the first tab. Their IDs are matched in tbl1_PaintCell and looked up as heading
    /// text when copying; OnCopyExcel writes row fields in this same order.
    /// </summary>
    readonly TableColumn[] col = new TableColumn[]
	{
		new TableColumn("DATE",80,0,true,false),
        new TableColumn("EQUITYDEBT",55,1,true,false),
		new TableColumn("GROSSPUR",80,2,true,true,TableDefaults.BidLight,TableDefaults.BidDark),
		new TableColumn("GROSSSALE",80,3,true,true,TableDefaults.AskLight,TableDefaults.AskDark),
		new TableColumn("NETINVESTMENT",80,4,true,true),
		new TableColumn("INVESTMENTUS",80,5,true,true),
        new TableColumn("CONVERSION",80,6,true,true)
	};

    /// <summary>
    /// Columns for the second tab: the first five IDs of col with other widths, without
    /// INVESTMENTUS or CONVERSION.
    /// </summary>
    readonly TableColumn[] col1 = new TableColumn[]
	{
		new TableColumn("DATE",100,0,true,false),
		new TableColumn("EQUITYDEBT",85,1,true,false),
		new TableColumn("GROSSPUR",90,2,true,true,TableDefaults.BidLight,TableDefaults.BidDark),
		new TableColumn("GROSSSALE",90,3,true,true,TableDefaults.AskLight,TableDefaults.AskDark),
		new TableColumn("NETINVESTMENT",90,4,true,true)
	};
    #endregion

    #region Constructor
    /// <summary>
    /// TableCreation must follow InitializeComponent because it adds controls to pnlview and
    /// pnlicon. It must also precede FIICheck, which sets tbl1.RowCount.
    /// </summary>
    public FII()
    {
        InitializeComponent();
        
        TableCreation();
        tabControl1.SelectedIndex = 0;
        // FIICheck is called directly here, so the first tab is filled without waiting for a tab
        // change.
        FIICheck();
		Logs.WriteFeatureCount("FIIACTIVITIES");
    }
    /// <summary>
    /// Stores the charting form before any other setup, so it is already set when a tab change
    /// notifies it.
    /// </summary>
    public FII(FIICharting cBDCharting)
    {
        this.cBDCharting = cBDCharting;
        InitializeComponent();

        TableCreation();
        tabControl1.SelectedIndex = 0;
        FIICheck();
		Logs.WriteFeatureCount("FIIACTIVITIES");
    }
    #endregion

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }
    #region Table Creation

    /// <summary>
    /// Fetches one table manager per key and binds each table to its column set and paint handler.
    /// Only tbl1's grid is shown at first. It then builds the copy and help toolbar inside pnlicon.
    /// </summary>
    private void TableCreation()
    {
        tm1 = TableManagers.Get("FII");
        tm2 = TableManagers.Get("DII");
        tbl1 = new Table(tm1, col);
        tbl1.PaintCell += new Table.OnPaintCell(tbl1_PaintCell);
        tbl2 = new Table(tm2, col1);
        tbl2.PaintCell += new Table.OnPaintCell(tbl2_PaintCell);

        // Only the first tab's grid goes in here; tabControl1_SelectedIndexChanged swaps grids
        // later.
        pnlview.Controls.Add(tbl1.Grid);

        // COPY TOOL BAR
        ToolStrip tstool = new ToolStrip();
        
        ToolStripButton tb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
		tb.ToolTipText = "Copy to XL";
        tb.Click += new System.EventHandler(OnCopyExcel);
        tb.Margin = new Padding(0, 0, 0, 2);
        tstool.Items.Add(tb);
        tstool.BackColor = System.Drawing.Color.Transparent;
        tstool.GripStyle = ToolStripGripStyle.Hidden;
        tstool.Renderer = new ToolStripOverride();
        tstool.Cursor = Cursors.Hand;

        ToolStripButton tb2 = new ToolStripButton(Images.Images.Get("HELP"));
        tb2.ToolTipText = Strings.Strings.Get("HELP");
        tb2.Click += new System.EventHandler(tb2_Click);

        tstool.Items.Add(tb2);
        tstool.Items.Add(tb2);
        tstool.BackColor = System.Drawing.Color.Transparent;
        tstool.GripStyle = ToolStripGripStyle.Hidden;
        tstool.Renderer = new ToolStripOverride();
        tstool.Cursor = Cursors.Hand;
        tstool.Anchor = AnchorStyles.Right;
        pnlicon.Controls.Add(tstool);

        lblnote.Text = "* " + Strings.Strings.Get("DATAFROMSEBI");
    }
    
    /// <summary>
    /// Opens the link stored under "FII" in the menu links. If the key is missing or the stored
    /// text is empty, nothing happens.
    /// </summary>
    private void tb2_Click(object sender, System.EventArgs e)
    {
        if (FeatureMaster.MenuLinks.ContainsKey("FII"))
        {
            string url = FeatureMaster.MenuLinks["FII"];

            if (url == "")
                return;

            System.Diagnostics.Process.Start(url);
        }
    }

    /// <summary>
    /// Opens the charting window through the workspace manager, using the bounds stored under the
    /// same name.
    /// </summary>
    private void Oncharting(object sender, System.EventArgs e)
    {
        Core.WorkSpace.Manager.Create("FrmFIICharting", null, WindowsBound.Get("FrmFIICharting"));
        
    }

    #region On Copy Excel 

    /// <summary>
    /// Returns early if the feature is not accepted, the dialog is cancelled or the chosen name is
    /// blank. It then builds one heading line and one line per row of the visible tab's list and
    /// writes them to the chosen file.
    /// </summary>
    private void OnCopyExcel(object sender, System.EventArgs e)
    {
        if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            return;
        
        string getfile = "";

        SaveFileDialog dialog = new SaveFileDialog();
		dialog.AddExtension = true;
		dialog.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";

        if (dialog.ShowDialog() != DialogResult.OK)
            return;
		getfile = dialog.FileName;

		if(getfile.Trim() == "")
			return;

        string rows = "";
        string headings = "";

        // The selected tab index decides which list and which column set are written.
        if (tabControl1.SelectedIndex == 0)
        {
            for (int i = 0; i < col.Length; i++)
            {

                headings = headings + Strings.Strings.Get(col[i].ID) + "\t";
            }
            for (int j = 0; j < fiidata.Count; j++)
            {
                // A row marked "Totals" is written as that single word, not as its fields.
                if (fiidata[j].Date == "Totals")
                    rows += "Totals \r\n";
                else
                    rows = rows + fiidata[j].Date + "\t" + fiidata[j].EquityDebt + "\t" + fiidata[j].GrossPurchase + "\t" + fiidata[j].GrossSale + "\t" + fiidata[j].Investment + "\t" + fiidata[j].InvestmentUs + "\t" + fiidata[j].Conversion + "\r\n";
            }
        }
        else if (tabControl1.SelectedIndex == 1)
        {
            for (int i = 0; i < col1.Length; i++)
            {
                headings = headings + Strings.Strings.Get(col1[i].ID) + "\t";

            }
            for (int j = 0; j < diidata.Count; j++)
            {
                if (diidata[j].Date == "Totals")
                    rows += "Totals \r\n";
                else
                    rows = rows + diidata[j].Date + "\t" + diidata[j].EquityDebt + "\t" + diidata[j].GrossPurchase + "\t" + diidata[j].GrossSale + "\t" + diidata[j].Investment + "\r\n";
            }
        }
        // Each heading is followed by a tab, so the heading line ends with a tab before the line
        // break.
        string s = headings + "\r\n" + rows;

        try
        {
            // FileMode.Create overwrites any existing file, and Encoding.Unicode writes UTF-16. A
            // failure, such as a file held open elsewhere, is only logged; the user sees nothing.
            StreamWriter m_writer = new StreamWriter(new FileStream(getfile, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
            using (m_writer)
            {
                m_writer.Write(s);
            }
        }
        catch (Exception ex)
        {
            Logs.Write(ex);
        }
    }
    #endregion OnCopyExcel

    #region On Table1PaintCell 

    /// <summary>
    /// Runs once per cell. It returns without setting a value while the list is null or empty, or
    /// when the row is past its end. Otherwise the column ID picks one field and formats it;
    /// numbers use two decimals.
    /// </summary>
    private void tbl1_PaintCell(PaintCellArgs e)
    {
        if (fiidata == null)
            return;
        if (fiidata.Count <= 0)
            return;
        if (e.Row >= fiidata.Count)
            return;

        string CellText = "";
        switch (e.ID)
        {
            case "DATE":
                CellText = fiidata[e.Row].Date;
                break;
            case "EQUITYDEBT":
                CellText = fiidata[e.Row].EquityDebt;
                break;
            case "GROSSPUR":
                // For row index 10 the numeric columns stay blank, and that row is later painted
                // gray.
                if (e.Row == 10)
                    break;
                CellText = fiidata[e.Row].GrossPurchase.ToString("F2");
                break;
            case "GROSSSALE":
                if (e.Row == 10)
                    break;
                CellText = fiidata[e.Row].GrossSale.ToString("F2");
                break;
            case "NETINVESTMENT":
                if (e.Row == 10)
                    break;
                CellText = fiidata[e.Row].Investment;
                if (CellText == "")
                    break;
                // Investment text may be wrapped in parentheses. They are stripped for parsing and
                // put back, so "(123.456)" shows as "(123.46)". A non-empty value that does not
                // parse throws here, out of the paint handler.
                float inv = float.Parse(CellText.TrimStart('(').TrimEnd(')'));
                if (CellText.StartsWith("("))
                    CellText = "(" + inv.ToString("F2") + ")";
                else
                    CellText = inv.ToString("F2");

                break;
            case "INVESTMENTUS":
                if (e.Row == 10)
                    break;
                CellText = fiidata[e.Row].InvestmentUs;
                if (CellText == "")
                    break;
                // Handles parentheses the same way as NETINVESTMENT.
                float inv1 = float.Parse(CellText.TrimStart('(').TrimEnd(')'));
                if (CellText.StartsWith("("))
                    CellText = "(" + inv1.ToString("F2") + ")";
                else
                    CellText = inv1.ToString("F2");

                break;

            case "CONVERSION":
                // Shows the value with "Rs." in front, the prefix FIICheck removed while parsing.
                // It is blanked when its two-decimal text starts with "0": 0 and 0.75 give blank
                // cells, while 12.5 gives "Rs.12.50".
                CellText = "Rs." + fiidata[e.Row].Conversion.ToString("F2");
                if (fiidata[e.Row].Conversion.ToString("F2").StartsWith("0"))
                {
                    CellText = "";

                }

                break;

        }

        // Text that starts with "(" or "-" gets the down color. Any other text, except text
        // starting with "0.00" or "NA", gets the up color. So "(5.00)" is down, "5.00" is up and
        // "0.00" keeps the default color.
        if (e.ID == "NETINVESTMENT" || e.ID=="INVESTMENTUS")
        {
            if (CellText.StartsWith("(") || CellText.StartsWith("-"))
                e.TextColor = TableDefaults.ChangeDownColor;
            else if (!CellText.StartsWith("0.00")&& !CellText.StartsWith("NA"))
                e.TextColor = TableDefaults.ChangeUpColor;
        }

        // Runs after the value colors, so row index 10 always has white text on gray.
        if (e.Row == 10)
        {
            e.FillColor = System.Drawing.Color.DarkGray;
            e.TextColor = System.Drawing.Color.White;

        }

        e.CellValue = CellText;


    }

    
    #endregion Table1PaintCell

    #region tbl2_PaintCell

    /// <summary>
    /// Second-tab version of tbl1_PaintCell. Row index 5 is the blank gray row, and GROSSPUR text
    /// starting with "0" is blanked.
    /// </summary>
    private void tbl2_PaintCell(PaintCellArgs e)
    {
        if (diidata == null)
            return;
        if (diidata.Count <= 0)
            return;
        if (e.Row >= diidata.Count)
            return;

        string CellText = "";
        switch (e.ID)
        {
            case "DATE":
                CellText = diidata[e.Row].Date;
                break;
            case "EQUITYDEBT":
                CellText = diidata[e.Row].EquityDebt;
                break;
            case "GROSSPUR":
                if (e.Row == 5)
                    break;
                CellText = diidata[e.Row].GrossPurchase.ToString("F2");
                if(CellText.StartsWith("0"))
                { CellText = ""; break; }
                break;
            case "GROSSSALE":
                if (e.Row == 5)
                    break;
                CellText = diidata[e.Row].GrossSale.ToString("F2");
                break;
            case "NETINVESTMENT":
                if (e.Row == 5)
                    break;
                CellText = diidata[e.Row].Investment;
                if (CellText == "")
                    break;
                float inv = float.Parse(CellText.TrimStart('(').TrimEnd(')'));
                if (CellText.StartsWith("("))
                    CellText = "(" + inv.ToString("F2") + ")";
                else
                    CellText = inv.ToString("F2");

                break;
        }

        // Only a leading "-" gives the down color here. A parenthesized value such as "(3.00)"
        // gets the up color, since it starts neither with "0.00" nor with "NA".
        if (e.ID == "NETINVESTMENT")
        {
            if (CellText.StartsWith("-"))
                e.TextColor = TableDefaults.ChangeDownColor;
            else if (!CellText.StartsWith("0.00") && !CellText.StartsWith("NA"))
                e.TextColor = TableDefaults.ChangeUpColor;
        }

        if (e.Row == 5)
        {
            e.FillColor = System.Drawing.Color.DarkGray;
            e.TextColor = System.Drawing.Color.White;

        }

        e.CellValue = CellText;


    }
    #endregion tbl2_PaintCell

    #region On Handle Destroyed 
    
    /// <summary>
    /// Stores tm1 and tm2 back under the keys TableCreation fetched them with.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
        TableManagers.Set("FII", tm1);
        TableManagers.Set("DII", tm2);
        base.OnHandleDestroyed(e);
    }

    #endregion OnHandleDestroyed

    #endregion

    #region FII Check

    /// <summary>
    /// Rebuilds fiidata from FII.txt on every call. If the file is missing or decompresses to empty
    /// text, the list stays empty and RowCount is left unchanged. Lines are split on CRLF and
    /// fields on tabs with empty entries removed, so an empty field changes the count. Seven
    /// fields: the date is reformatted and the conversion is parsed after its first three
    /// characters are dropped. Six fields: the date is kept and the conversion is 0. One field: a
    /// Totals marker. Other counts are skipped. A parse error stops the loop and is logged, with
    /// RowCount not updated.
    /// </summary>
    private void FIICheck()
    {
        try
        {
            fiidata = new List<FIIInfo>();
            string filepath = path + "FII.txt";
            if (!File.Exists(filepath)) return;

            using (StreamReader m_reader = new StreamReader(filepath))
            {
                // Decompresses the raw bytes; the reader opened above is not read from.
                string dcfile = Compression.Decompress(File.ReadAllBytes(filepath));
                if (dcfile == "")
                    return;
                string[] input = dcfile.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

              

                foreach (string lines in input)
                {
                    string[] items = lines.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 7)
                    {
                        fiidata.Add(new FIIInfo(GetDate(items[0]), items[1], float.Parse(items[2]),float.Parse(items[3]), items[4], items[5],float.Parse(items[6].Substring(3))));
                    }
                    if (items.Length == 6)
                        fiidata.Add(new FIIInfo(items[0], items[1], float.Parse(items[2]), float.Parse(items[3]), items[4], items[5],0.00f));
                    if (items.Length == 1)
                        fiidata.Add(new FIIInfo("Totals", "", 0, 0, "","",0.00f));

                }
            }

            // Only after RowCount matches the list are rows painted, and InvalidateTable then
            // repaints with the new data.
            tbl1.RowCount = fiidata.Count;

            tbl1.InvalidateTable();
        }
        catch (Exception ex)
        {
            Logs.Write(ex,"FII Activities");
        }
    }
    #endregion 

    #region DII Check
    /// <summary>
    /// Rebuilds diidata from DII.txt with the same early returns as FIICheck. Only five-field rows
    /// become data rows.
    /// </summary>
    private void DIICheck()
    {
        try
        {
            diidata = new List<FIIInfo>();
            string filepath = path + "DII.txt";
            if (!File.Exists(filepath)) return;

            using (StreamReader m_reader = new StreamReader(filepath))
            {
                string dcfile = Compression.Decompress(File.ReadAllBytes(filepath));

                if (dcfile == "")
                    return;

                
                // The file holds two sections split by "||". Rows in the first get their date
                // reformatted, rows in the second do not and may include Totals markers. With
                // fewer than two sections, sections[1] throws, and the error is only logged.
                string[] sections = dcfile.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

                // Five-field rows in the first section get their date reformatted.
                string[] input = sections[0].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string lines in input)
                {
                    string[] items = lines.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 5)
                    {
                        diidata.Add(new FIIInfo(GetDate(items[0]), items[1], float.Parse(items[2]),float.Parse(items[3]), items[4]));
                    }
                }

                // Five-field rows here keep their date text as stored. A single-field line adds a
                // Totals marker.
                string[] input1 = sections[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string lines in input1)
                {
                    string[] items = lines.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 5)
                        diidata.Add(new FIIInfo(items[0], items[1], float.Parse(items[2]), float.Parse(items[3]), items[4]));

                    if (items.Length == 1)
                        diidata.Add(new FIIInfo("Totals", "", 0, 0, ""));
                }
            }


            tbl2.RowCount = diidata.Count;

            tbl2.InvalidateTable();
        }
        catch (Exception ex)
        {
            Logs.Write(ex,"FII Activities");
        }
    }
	#endregion 

    #region Get Date

    /// <summary>
    /// Text shorter than eight characters is returned unchanged. Otherwise the first eight are read
    /// as four, two and two digits and reordered, so "12345678" becomes "78-56-1234"; characters
    /// after the eighth are dropped.
    /// </summary>
    private string GetDate(string d)
    {
        if (d == "" || d.Length < 8)
            return d;
        string y = d.Substring(0, 4);
        string m = d.Substring(4, 2);
        string dt = d.Substring(6, 2);

        return dt + "-" + m + "-" + y;
    }
    #endregion

    #region On Tab Selected Changed
    /// <summary>
    /// Clears the panel and adds the selected tab's grid. That tab's file is read again on every
    /// switch, so the table shows the file as it is at that moment.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnlview.Controls.Clear();
        if(tabControl1.SelectedIndex == 0)
        {
            pnlview.Controls.Add(tbl1.Grid);
            selectedTab = "FII";
            FIICheck();
            if (cBDCharting != null)
                cBDCharting.TabChageBasedOnParentForm(selectedTab);
        }
        else if(tabControl1.SelectedIndex == 1)
        {
            pnlview.Controls.Add(tbl2.Grid);
            selectedTab = "DII";
            DIICheck();
            if (cBDCharting != null)
                cBDCharting.TabChageBasedOnParentForm(selectedTab);
        }
    }
    #endregion
}

/// <summary>
/// One table row. Investment and InvestmentUs stay strings so that parentheses in the file reach
/// the paint handler.
/// </summary>
public class FIIInfo
{
    public string Date;
    public string EquityDebt;
    public float GrossPurchase;
    public float GrossSale;
    public string Investment;
    public string InvestmentUs;
    public float Conversion;

    public FIIInfo(string Date, string EquityDebt,float GrossPurchase, float GrossSale, string Investment,string InvestmentUs,float Conversion)
    {
        this.Date = Date;
        this.EquityDebt = EquityDebt;
        this.GrossPurchase = GrossPurchase;
        this.GrossSale = GrossSale;
        this.Investment = Investment;
        this.InvestmentUs = InvestmentUs;
        this.Conversion = Conversion;
    }
    /// <summary>
    /// Used for second-tab rows: InvestmentUs is left null and Conversion 0, since col1 has neither
    /// column.
    /// </summary>
    public FIIInfo(string Date, string EquityDebt, float GrossPurchase, float GrossSale, string Investment)
    {
        this.Date = Date;
        this.EquityDebt = EquityDebt;
        this.GrossPurchase = GrossPurchase;
        this.GrossSale = GrossSale;
        this.Investment = Investment;

    }
}
}
