/*
 * Shows one chart window for either a single instrument token or a named sector/index, taken from
 * the ChartSelection in Args. SetText builds it once through an Init overload, which sets the
 * caption, scripType and a docked chart. OnShown passes the symbol to the chart and marks its key
 * open in FeatureMaster, and OnClosing clears that key. Accept matches incoming selections against
 * the same key form.
 */
namespace Prog;

using System;
using System.Windows.Forms;
using Core;

public class FrmMainChart : WSForm
{
    private const int WM_KEYUP = 0x101;
    private const int WM_KEYDOWN = 0x100;
    private Charting.Graph.Chart _chart;
    private string _desc  = "";
    private bool _inited;
    private bool _isSector;

    private string _ldesc = "";
    public  string scripType;
    private int    _token;

    /// <summary>
    /// Returns false for non-ChartSelection input or a key already open; otherwise true when the
    /// chart limit is reached (after a message) or when the index name or token equals this
    /// window's.
    /// </summary>
    public override bool Accept(object args)
    {
        var argsTok = args as global::Controls.ChartSelection;
        if (argsTok == null)
            return false;

        var myArgsTok = Args as global::Controls.ChartSelection;
        if (myArgsTok == null)
            return false;


        // The index name is the key only when both selections carry one; otherwise token 1234
        // becomes "1234", the same text OnShown registers.
        var sym = argsTok.IndexName != "" && myArgsTok.IndexName != ""
                      ? argsTok.IndexName
                      : argsTok.Token.ToString();
        //get chart object key
        if (FeatureMaster.ChartSymbolDict.ContainsKey(sym)) return false;

        if (FeatureMaster.ChartSymbolDict.Count >= FeatureMaster.TotalChart)
        {
            ConfirmBox.Show("You have exceeded maximum number of Chart's");
            return true;
        }

        if (argsTok.IndexName != "" && myArgsTok.IndexName != "")
            return argsTok.IndexName == myArgsTok.IndexName;

        return argsTok.Token == myArgsTok.Token;
    }

    /// <summary>
    /// Escape closes on either key message, Shift+Z minimizes a normal or maximized window, and
    /// Ctrl+Z on key-down toggles maximized and normal.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m)
    {
        if (m.Msg == WM_KEYUP || m.Msg == WM_KEYDOWN)
            if (m.WParam.ToInt32() == (int)Keys.Escape)
                Close();

        if (ModifierKeys == Keys.Shift && m.WParam.ToInt32() == (int)Keys.Z)
        {
            if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                WindowState = FormWindowState.Minimized;
        }
        else if (m.Msg == WM_KEYDOWN && ModifierKeys == Keys.Control && m.WParam.ToInt32() == (int)Keys.Z)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }

        return base.ProcessKeyPreview(ref m);
    }

    protected override void SetText()
    {
        var args = Args as global::Controls.ChartSelection;


        if (null == args)
            return;

        // Each Init call adds a new chart control, so _inited keeps it from being built twice.
        if (!_inited)
        {
            if (args.IndexName == "")
                Init(args.Token);
            else
                Init(args.IndexName);


            _inited = true;
        }
    }

    /// <summary>
    /// Sector/index charts have no token, so _token stays 0 and the caption uses market name 0.
    /// </summary>
    private void Init(string iname)
    {
        _desc = _ldesc = iname;
        scripType = "CM";
        CInit();
        _isSector = true;
    }

    private void Init(int token)
    {
        _token = token;
        _desc = Symbols.Symbols.Ticker(token);
        _ldesc = Symbols.Symbols.Name(token);
        UpdateScripType(token);
        CInit();
        _isSector = false;
    }

    /// <summary>
    /// Reads _token and _ldesc for the caption, so both Init overloads assign them before calling
    /// here.
    /// </summary>
    private void CInit()
    {
        Text = Strings.Strings.Get("CHART") + " - " + Symbols.Symbols.MarketName(_token) + "." + _ldesc;
        SuspendLayout();

        _chart = new Charting.Graph.Chart();
        _chart.Dock = DockStyle.Fill;
        Controls.Add(_chart);

        ResumeLayout(false);
    }

    /// <summary>
    /// Checked in order: cash type C gives CM, an option type other than XX gives OP, a positive
    /// FOMonth gives F plus its value (4 gives F4), else the expiry month decides.
    /// </summary>
    public void UpdateScripType(int token)
    {
        if (Symbols.Symbols.ExType(token) == "C")
        {
            scripType = "CM";
            return;
        }

        if (Symbols.Symbols.OPType(token) != "XX")
        {
            scripType = "OP";
            return;
        }

        // Characters 4–5 of ExpDate are read as the month, so it needs six characters even when
        // FOMonth decides; a failed parse leaves m at 0, which matches no month and ends in F3.
        int.TryParse(Symbols.Symbols.ExpDate(token).Substring(4, 2), out var m);

        var curM = DateTime.Today.Month;

        var fmo = Symbols.Symbols.FOMonth(token);
        if (fmo > 0)
        {
            switch (fmo)
            {
                case 1:
                    scripType = "F1";
                    return;
                case 2:
                    scripType = "F2";
                    return;
                case 3:
                    scripType = "F3";
                    return;
                default:
                    scripType = "F" + fmo;
                    return;
            }
        }

        // With today in March, expiry month 3 gives F1, 4 gives F2, any other F3.
        if (m == curM)
        {
            scripType = "F1";
        }
        else if (m == curM + 1)
        {
            scripType = "F2";
        }
        else if (m == curM + 2)
        {
            scripType = "F3";
        }
        else
        {
            scripType = "F3";
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);

        // Marks the key open; OnClosing clears the same key. _chart must already exist from
        // SetText.
        FeatureMaster.UpdateChartSymbol(_isSector ? _desc : _token.ToString(), true);

        _chart.SetMarketSymbol(_isSector, scripType, _desc, _token);


    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        FeatureMaster.UpdateChartSymbol(_isSector ? _desc : _token.ToString(), false);

        base.OnClosing(e);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // FrmMainChart
        // 
        ClientSize  = new System.Drawing.Size(284, 264);
        Name        = "FrmMainChart";
        RightToLeft = RightToLeft.No;
        ResumeLayout(false);
    }

    #endregion
}
