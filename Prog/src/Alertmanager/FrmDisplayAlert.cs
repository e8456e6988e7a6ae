/*
 * Shows one fired alert in a topmost popup: a symbol name with its market, a description built
 * from the alert type and criterion, the alert and triggered values, and an optional personal
 * note. SetText stores the Alert taken from Args in _alert. OnLoad sets the title and icon, makes
 * the note controls visible and calls DispAlert, which reads _alert, so an Alert must be stored
 * before the form loads. DispAlert fills the labels and then may open a buy or sell ticket through
 * TradeFactory. A null _alert, or any other failure inside DispAlert, is caught and only logged.
 * The Paint handler draws a gradient band and an information icon behind the layout table.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Core;
using Core.Table;
using AppLogs;
using SIMap = Symbols.SIMap;

namespace Prog.Alertmanager
{
    /// <summary>
    /// Popup for one fired alert. The Alert comes in through Args in SetText, and OnLoad then fills
    /// the labels and may open an order ticket.
    /// </summary>
    public class FrmDisplayAlert : WSForm
    {
        /// <summary>
        /// Win32 message id for a key release, matched against Message.Msg so that Escape acts on
        /// release rather than on press.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Holds the alert being shown. Only SetText writes it and only DispAlert reads it. It
        /// stays null until SetText receives a non-null Args.
        /// </summary>
        private Alert _alert;
        private System.ComponentModel.IContainer components = null;
        public CLabel LableSymbolName;
        public CLabel labelAlertValue;
        public CLabel labelTriggeredValue;
        public CLabel labelDesc;
        private CTableLayoutPanel tableLayoutPanel1;
        public CLabel labelPersonalMsg;
        private TextBox txtboxMsg;

        public FrmDisplayAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs for keys sent to child controls too, so Escape closes the window even while
        /// the message box has focus. The form closes on key-up, and the message still goes on to
        /// the base.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For key messages WParam carries the virtual-key code, which equals the Keys enum
                // value for Escape.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// A null Args keeps any earlier alert. Anything that is not an Alert throws on the cast.
        /// </summary>
        protected override void SetText()
        {
            var args = Args;
            if (args != null)
            {
                _alert = (Alert)args;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Strings.Strings.Get("ALERT");
            Icon = Core.Res.Images.AppIcon;
            // Both are shown first so that DispAlert alone decides. It hides them when the note is
            // empty.
            labelPersonalMsg.Visible = true;
            txtboxMsg.Visible = true;
            // Focus starts on the symbol label rather than on the note box.
            ActiveControl = LableSymbolName;
            DispAlert();
        }

        private void DispAlert()
        {
            try
            {
                // A token whose text has more than three characters is read as a symbol, e.g.
                // 26000 gives "market.name". Shorter ones, e.g. 12, are looked up as an index.
                if (_alert.Token.ToString().Length > 3)
                    LableSymbolName.Text = Symbols.Symbols.MarketName(_alert.Token) + "." + Symbols.Symbols.Name(_alert.Token);
                else
                {
                    // The index table row for this token gives the name that both selects the
                    // market prefix and follows it in the label.
                    var indexName = Data.Index.Value(_alert.Token, "INDEX_NAME");
                    var marketid = SIMap.IndexMarketID(indexName);
                    // A market id other than 1, 2 or 3 leaves the designer text "Alert:" in place.
                    if (marketid == 1)
                        LableSymbolName.Text = "NSE." + indexName;

                    if (marketid == 2)
                        LableSymbolName.Text = "BSE." + indexName;

                    if (marketid == 3)
                        LableSymbolName.Text = "MCX." + indexName;
                }
                txtboxMsg.Text = _alert.PersonalizeMsg;
                // A null note also lands here, because a TextBox reads back null as an empty
                // string.
                if (txtboxMsg.Text == "")
                {
                    labelPersonalMsg.Visible = false;
                    txtboxMsg.Visible = false;
                }

                // A type not listed here leaves labelDesc at its designer text "Alert:", and the
                // code below still appends to it.
                switch (_alert.Type)
                {
                    case AlertType.BidPrice:
                        labelDesc.Text = "Best Bid Price";
                        break;
                    case AlertType.AskPrice:
                        labelDesc.Text = "Best Ask Price";
                        break;
                    case AlertType.TargetPrice:
                        labelDesc.Text = Strings.Strings.Get("TARGETPRICE");
                        break;
                    case AlertType.TargetVolumn:
                        labelDesc.Text = Strings.Strings.Get("TARGETVOL");
                        break;
                    case AlertType.PriceGainPc:
                        labelDesc.Text = Strings.Strings.Get("PRICEGAINPERCLASTCLOSE");
                        break;
                    case AlertType.PriceLossPc:
                        labelDesc.Text = Strings.Strings.Get("PRICELOSSPERCLASTCLOSE");
                        break;
                    case AlertType.New52WeekHighLow:
                        labelDesc.Text = Strings.Strings.Get("NEW52WEEKHL");
                        break;
                    case AlertType.TotalValue:
                        labelDesc.Text = Strings.Strings.Get("TARGETAMOUNT");
                        break;
                }
                // Percent, volume and amount alerts append only the value. 52-week alerts append
                // nothing. The rest append the criterion word before the value. Every value uses
                // the symbol's price format.
                if (_alert.Type == AlertType.PriceGainPc || _alert.Type == AlertType.PriceLossPc || _alert.Type == AlertType.TargetVolumn || _alert.Type == AlertType.TotalValue)
                    labelDesc.Text += " " + _alert.Value.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));
                else
                {
                    if (_alert.Type != AlertType.New52WeekHighLow)
                    {
                        string criteria = null;
                        switch (_alert.Criteria)
                        {
                            case AlertCriteria.GreaterThan:
                                criteria = Strings.Strings.Get("GREATERTHAN");
                                break;
                            case AlertCriteria.GreaterThanOrEqual:
                                criteria = Strings.Strings.Get("GREATERTHANEQUAL");
                                break;
                            case AlertCriteria.Equal:
                                criteria = Strings.Strings.Get("EQUALTO");
                                break;
                            case AlertCriteria.LessThanOrEqual:
                                criteria = Strings.Strings.Get("LESSTHANEQUAL");
                                break;
                            case AlertCriteria.LessThan:
                                criteria = Strings.Strings.Get("LESSERTHAN");
                                break;
                            default:
                                // An unlisted criterion shows its enum name.
                                criteria = _alert.Criteria.ToString();
                                break;
                        }
                        // For example, a TargetPrice alert with GreaterThan yields the TARGETPRICE
                        // string, a space, the GREATERTHAN string, a space, then Value in the
                        // token's price format.
                        labelDesc.Text += " " + criteria + " " + _alert.Value.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));
                    }
                }

                // Both value lines use the token's price format whatever the alert type, so volume
                // and amount values are shown with it too.
                labelAlertValue.Text = Strings.Strings.Get("ALERTVAL") + " : " + _alert.Value.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));
                labelTriggeredValue.Text = Strings.Strings.Get("TRIGVAL") + " : " + _alert.LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));

                // No ticket is opened while a "FrmOrder" form is already open in the workspace.
                // BUY is tested before SELL, so a value holding both opens a buy ticket.
                if (WorkSpace.IsWsforms("FrmOrder"))
                    return;

                // IsOMSValid is checked first, so OrderPopUp is read only when it holds. A null
                // OrderPopUp then throws and lands in the catch below. These calls come after
                // every label is set, so a failure here leaves the popup fully filled.
                if (LoginManager.IsOMSValid && _alert.OrderPopUp.Contains("BUY"))
                    TradeFactory.BuyOrder(_alert.Token);
                else if (LoginManager.IsOMSValid && _alert.OrderPopUp.Contains("SELL"))
                    TradeFactory.SellOrder(_alert.Token);
            }
            catch (Exception e)
            {
                // Any failure is only logged. Labels filled before it keep their text.
                Logs.Write(e);
            }
        }

        private void FrmDisplayAlert_Paint(object sender, PaintEventArgs e)
        {
            // The gradient covers the form from the top down to 100 px above its bottom edge, e.g.
            // 70 px for a height of 170. The icon sits in the 60 px left padding.
            Rectangle myRectangle = new Rectangle(0, 0, Width, Height - 100);
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush(myRectangle, Themes.Color2, Color.Transparent, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(linearGradientBrush, myRectangle);
            // Drawn after the fill so that the gradient does not cover the icon.
            e.Graphics.DrawIcon(SystemIcons.Information, 15, 15);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a two-column table docked into the form between its 60 px side paddings. Rows 0
        /// to 3 hold the symbol, description and two value labels, each spanning both columns. Row
        /// 4 pairs the "Message:" label in the 70 px first column with the read-only multiline note
        /// box, which fills the rest. Rows 0 to 3 are fixed at 30, 25, 25 and 25 px, and row 4
        /// takes the remaining height. The form has a fixed size, has no minimize or maximize box,
        /// and stays on top of other windows.
        /// </summary>
        private void InitializeComponent()
        {
            LableSymbolName = new CLabel();
            labelDesc = new CLabel();
            labelAlertValue = new CLabel();
            labelTriggeredValue = new CLabel();
            tableLayoutPanel1 = new CTableLayoutPanel();
            labelPersonalMsg = new CLabel();
            txtboxMsg = new TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // LableSymbolName
            // 
            LableSymbolName.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(LableSymbolName, 2);
            LableSymbolName.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            LableSymbolName.ForeColor = SystemColors.HotTrack;
            LableSymbolName.Location = new Point(3, 0);
            LableSymbolName.Name = "LableSymbolName";
            LableSymbolName.Padding = new Padding(0, 15, 0, 0);
            LableSymbolName.Size = new Size(45, 30);
            LableSymbolName.TabIndex = 0;
            LableSymbolName.Text = "Alert:";
            // 
            // labelDesc
            // 
            labelDesc.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelDesc, 2);
            labelDesc.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelDesc.Location = new Point(3, 30);
            labelDesc.Name = "labelDesc";
            labelDesc.Padding = new Padding(0, 5, 0, 0);
            labelDesc.Size = new Size(45, 23);
            labelDesc.TabIndex = 1;
            labelDesc.Text = "Alert:";
            // 
            // labelAlertValue
            // 
            labelAlertValue.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelAlertValue, 2);
            labelAlertValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelAlertValue.Location = new Point(3, 55);
            labelAlertValue.Name = "labelAlertValue";
            labelAlertValue.Padding = new Padding(0, 5, 0, 0);
            labelAlertValue.Size = new Size(71, 20);
            labelAlertValue.TabIndex = 0;
            labelAlertValue.Text = "Alert Value:";
            // 
            // labelTriggeredValue
            // 
            labelTriggeredValue.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelTriggeredValue, 2);
            labelTriggeredValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelTriggeredValue.Location = new Point(3, 80);
            labelTriggeredValue.Name = "labelTriggeredValue";
            labelTriggeredValue.Padding = new Padding(0, 5, 0, 0);
            labelTriggeredValue.Size = new Size(98, 20);
            labelTriggeredValue.TabIndex = 1;
            labelTriggeredValue.Text = "Triggered Value:";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(labelPersonalMsg, 0, 4);
            tableLayoutPanel1.Controls.Add(labelTriggeredValue, 0, 3);
            tableLayoutPanel1.Controls.Add(labelAlertValue, 0, 2);
            tableLayoutPanel1.Controls.Add(labelDesc, 0, 1);
            tableLayoutPanel1.Controls.Add(LableSymbolName, 0, 0);
            tableLayoutPanel1.Controls.Add(txtboxMsg, 1, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(60, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(351, 143);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // labelPersonalMsg
            // 
            labelPersonalMsg.AutoSize = true;
            labelPersonalMsg.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelPersonalMsg.Location = new Point(3, 105);
            labelPersonalMsg.Name = "labelPersonalMsg";
            labelPersonalMsg.Padding = new Padding(0, 5, 0, 0);
            labelPersonalMsg.Size = new Size(62, 20);
            labelPersonalMsg.TabIndex = 2;
            labelPersonalMsg.Text = "Message:";
            // 
            // txtboxMsg
            // 
            txtboxMsg.BackColor = Color.WhiteSmoke;
            txtboxMsg.BorderStyle = BorderStyle.None;
            txtboxMsg.Dock = DockStyle.Fill;
            txtboxMsg.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            txtboxMsg.Location = new Point(73, 108);
            txtboxMsg.MaxLength = 100;
            txtboxMsg.Multiline = true;
            txtboxMsg.Name = "txtboxMsg";
            txtboxMsg.ReadOnly = true;
            txtboxMsg.Size = new Size(275, 32);
            txtboxMsg.TabIndex = 3;
            // 
            // FrmDisplayAlert
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(471, 143);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDisplayAlert";
            Padding = new Padding(60, 0, 60, 0);
            TopMost = true;
            Paint += FrmDisplayAlert_Paint;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
