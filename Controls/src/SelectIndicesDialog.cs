/*
 * Shows a modal checked list of the names from Symbols.SIMap.Indices, pre-checks the positions
 * passed in, and returns the checked positions when OK closes it. Both static Show overloads build
 * the dialog, run it and copy CheckedIndices into an array. The parameterless overload then maps
 * the first position back to a name. Escape is caught in ProcessKeyPreview as well as through
 * CancelButton.
 */
using System.Windows.Forms;
using Core;

namespace SDlg;

/// <summary>
/// Pick-list of all indices; returns the checked positions, which are indexes into the list order,
/// not ids.
/// </summary>
public class SelectIndicesDialog : Form
{
    private const int WM_KEYUP = 0x101;
    public int MarketId;
    private Button btnCancel;
    private Button btnOk;
    private CheckedListBox chklstIndices;
    private FlowLayoutPanel flCommand;
    private TableLayoutPanel tableLayoutPanel1;

    public SelectIndicesDialog(int[] siIndex)
    {
        InitializeComponent();
        SetCaption();
        // LoadList fills chklstIndices, which InitializeComponent creates, so these calls must
        // stay in this order.
        LoadList(siIndex);
    }

    /// <summary>
    /// Escape closes on key-up only; the key-down has already passed through.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m)
    {
        if (m.Msg == WM_KEYUP)
            if (m.WParam.ToInt32() == (int)Keys.Escape)
                Close();

        return base.ProcessKeyPreview(ref m);
    }

    private void SetCaption()
    {
        Text = Strings.Strings.Get("SELECTINDICES");
        Icon = Res.Images.AppIcon;
        btnOk.Text = Strings.Strings.Get("OK");
        btnCancel.Text = Strings.Strings.Get("CANCEL");
    }

    private void LoadList(int[] siIndex)
    {
        chklstIndices.Items.Clear();
        // A null or empty list leaves the box empty and skips preselection, so pressing OK then
        // returns an empty array.
        var s = Symbols.SIMap.Indices();
        if (s == null || s.Length < 1)
            return;

        for (var i = 0; i < s.Length; i++)
            chklstIndices.Items.Add(s[i]);
        // Preselected positions beyond the list length are ignored; negative positions are not
        // filtered.
        for (var i = 0; i < siIndex.Length; i++)
            if (siIndex[i] < chklstIndices.Items.Count)
                chklstIndices.SetItemChecked(siIndex[i], true);
    }

    /// <summary>
    /// Returns null on cancel or Escape, and an empty array when OK is pressed with nothing
    /// checked.
    /// </summary>
    public static int[] Show(int[] selectedItemsIndex)
    {
        var dlg = new SelectIndicesDialog(selectedItemsIndex);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            var ret = new int[dlg.chklstIndices.CheckedIndices.Count];
            // CheckedIndices lists positions in list order, not in the order the user checked
            // them.
            dlg.chklstIndices.CheckedIndices.CopyTo(ret, 0);
            return ret;
        }

        return null;
    }

    /// <summary>
    /// The name of the first index checked; null on cancel or when none is checked.
    /// </summary>
    public static string Show()
    {
        var checkedIndices = Show(new int[0]);
        // Indices() is read again to turn the first checked position back into a name, so it must
        // return the same order as when the list was loaded.
        return checkedIndices == null || checkedIndices.Length == 0 ? null : Symbols.SIMap.Indices()[checkedIndices[0]];
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        tableLayoutPanel1 = new TableLayoutPanel();
        flCommand = new FlowLayoutPanel();
        btnOk     = new Button();
        btnCancel = new Button();
        chklstIndices = new CheckedListBox();
        tableLayoutPanel1.SuspendLayout();
        flCommand.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
        tableLayoutPanel1.Controls.Add(flCommand, 1, 0);
        tableLayoutPanel1.Controls.Add(chklstIndices, 0, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 9F
          , System.Drawing.FontStyle.Regular
          , System.Drawing.GraphicsUnit.Point
          , (byte)0);
        tableLayoutPanel1.Location    = new System.Drawing.Point(3, 3);
        tableLayoutPanel1.Name        = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount    = 1;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanel1.Size        = new System.Drawing.Size(288, 277);
        tableLayoutPanel1.TabIndex    = 1;
        // 
        // flCommand
        // 
        flCommand.Controls.Add(btnOk);
        flCommand.Controls.Add(btnCancel);
        flCommand.FlowDirection = FlowDirection.TopDown;
        flCommand.Location      = new System.Drawing.Point(218, 0);
        flCommand.Margin        = new Padding(0);
        flCommand.Name          = "flCommand";
        flCommand.Size          = new System.Drawing.Size(70, 100);
        flCommand.TabIndex      = 2;
        flCommand.WrapContents  = false;
        // 
        // btnOk
        // 
        btnOk.DialogResult          = DialogResult.OK;
        btnOk.Location              = new System.Drawing.Point(3, 3);
        btnOk.Name                  = "btnOk";
        btnOk.Size                  = new System.Drawing.Size(63, 23);
        btnOk.TabIndex              = 1;
        btnOk.UseVisualStyleBackColor = true;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult          = DialogResult.Cancel;
        btnCancel.Location              = new System.Drawing.Point(3, 32);
        btnCancel.Name                  = "btnCancel";
        btnCancel.Size                  = new System.Drawing.Size(63, 23);
        btnCancel.TabIndex              = 3;
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // chklstIndices
        // 
        chklstIndices.CheckOnClick  = true;
        chklstIndices.Dock          = DockStyle.Fill;
        chklstIndices.FormattingEnabled = true;
        chklstIndices.Location      = new System.Drawing.Point(3, 3);
        chklstIndices.Name          = "chklstIndices";
        chklstIndices.Size          = new System.Drawing.Size(212, 259);
        chklstIndices.TabIndex      = 3;
        // 
        // SelectIndicesDialog
        // 
        AcceptButton        = btnOk;
        CancelButton        = btnCancel;
        ClientSize          = new System.Drawing.Size(294, 283);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle     = FormBorderStyle.FixedSingle;
        MaximizeBox         = false;
        MinimizeBox         = false;
        Name                = "SelectIndicesDialog";
        Padding             = new Padding(3);
        StartPosition       = FormStartPosition.CenterScreen;
        tableLayoutPanel1.ResumeLayout(false);
        flCommand.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
