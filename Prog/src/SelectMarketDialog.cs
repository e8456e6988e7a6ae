/*
 * Lists the broker's markets by name in a modal dialog; the static Show returns the chosen list
 * position, or -1 when cancelled, closed with Escape or with nothing selected.
 */
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog;

public class SelectMarketDialog : WSForm
{
    private const int WM_KEYUP = 0x101;

    public int MarketId;
    private Button btnCancel;
    private Button btnOk;
    private FlowLayoutPanel flCommand;
    private ListBox lstMarket;
    private TableLayoutPanel tableLayoutPanel1;

    public SelectMarketDialog()
    {
        // Buttons must exist before SetCaption sets their text.
        InitializeComponent();
        SetCaption();
        LoadList();
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
        if (m.Msg == WM_KEYUP)
            if (m.WParam.ToInt32() == (int)Keys.Escape)
                Close();

        return base.ProcessKeyPreview(ref m);
    }

    protected override void OnRightToLeftChanged(System.EventArgs e)
    {
        SetCaption();
        base.OnRightToLeftChanged(e);
    }

    private void SetCaption()
    {
        Text = Strings.Strings.Get("SELECTMARKET");
        btnOk.Text = Strings.Strings.Get("OK");
        btnCancel.Text = Strings.Strings.Get("CANCEL");
    }

    /// <summary>
    /// Items follow broker-index order, so list position equals the i given to GetBrokerMktID; an
    /// exception is logged and keeps any items already added.
    /// </summary>
    private void LoadList()
    {
        try
        {
            lstMarket.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
                lstMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            if (lstMarket.Items.Count > 0) lstMarket.SelectedIndex = 0;
        }
        catch (System.Exception err)
        {
            Logs.Write(err);
        }
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        lstMarket = new System.Windows.Forms.ListBox();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        btnOk = new System.Windows.Forms.Button();
        flCommand = new System.Windows.Forms.FlowLayoutPanel();
        btnCancel = new System.Windows.Forms.Button();
        tableLayoutPanel1.SuspendLayout();
        flCommand.SuspendLayout();
        SuspendLayout();
        // 
        // lstMarket
        // 
        lstMarket.Dock = System.Windows.Forms.DockStyle.Fill;
        lstMarket.FormattingEnabled = true;
        lstMarket.IntegralHeight = false;
        lstMarket.Location = new System.Drawing.Point(3, 3);
        lstMarket.Name = "lstMarket";
        lstMarket.Size = new System.Drawing.Size(184, 234);
        lstMarket.TabIndex = 0;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        tableLayoutPanel1.Controls.Add(lstMarket, 0, 0);
        tableLayoutPanel1.Controls.Add(flCommand, 1, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 1;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new System.Drawing.Size(260, 240);
        tableLayoutPanel1.TabIndex = 1;
        // 
        // btnOk
        // 
        btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnOk.Location = new System.Drawing.Point(3, 3);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(63, 23);
        btnOk.TabIndex = 1;
        btnOk.UseVisualStyleBackColor = true;
        // 
        // flCommand
        // 
        flCommand.Controls.Add(btnOk);
        flCommand.Controls.Add(btnCancel);
        flCommand.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        flCommand.Location = new System.Drawing.Point(190, 0);
        flCommand.Margin = new System.Windows.Forms.Padding(0);
        flCommand.Name = "flCommand";
        flCommand.Size = new System.Drawing.Size(70, 100);
        flCommand.TabIndex = 2;
        flCommand.WrapContents = false;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(3, 32);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(63, 23);
        btnCancel.TabIndex = 3;
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // SelectMarketDialog
        // 
        AcceptButton = btnOk;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(260, 240);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        Name = "SelectMarketDialog";
        tableLayoutPanel1.ResumeLayout(false);
        flCommand.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    public static int Show()
    {
        var dlg = new SelectMarketDialog();
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            // The result is the list position, not the value GetBrokerMktID returns.
            if (dlg.lstMarket.SelectedIndex < 0) return -1;

            return dlg.lstMarket.SelectedIndex;
        }

        return -1;
    }
}
