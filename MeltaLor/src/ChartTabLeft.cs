/*
 * Provides a pair of string lists, a modal message dialog that mirrors the standard message box,
 * and static helpers that map instrument tokens and order fields to Upstox client values. Each
 * static Show overload goes through ShowMessageDialog, which builds a fresh dialog, stores the
 * chosen icon in the shared static sicon, and hands off to ShowMessage. ShowMessage wraps long
 * one-line text, positions the label, reveals only the requested buttons and blocks in ShowDialog.
 * panel_Paint reads sicon on every repaint, so the icon must be set before the dialog is shown.
 * Helper turns a numeric token into a "SEGMENT|id" key through Symbols lookups and parses such
 * keys back into tokens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// Both lists are created in the constructor, so they start empty rather than null unless a
    /// caller replaces them through the setters.
    /// </summary>
    internal class SymListExpiry
    {
        internal SymListExpiry()
        {
            SymNameList = new List<string>();
            ExpDate = new List<string>();
        }

        internal List<string> SymNameList { get; set; }

        internal List<string> ExpDate { get; set; }
    }

    /// <summary>
    /// Message label sits in an upper panel; the buttons sit in a strip docked to the bottom that
    /// flows right to left.
    /// </summary>
    public class OmsConfirmBox:Form{
        #region ForExtenalUse

        /// <summary>
        /// Selects which buttons ShowMessage makes visible; a value outside these four falls to the
        /// default branch and shows OK alone.
        /// </summary>
        public enum Buttons
        {
             YesNo,
             YesNoCancel,
             OK,
             OKCancel
         }

        /// <summary>
        /// Several names share one value, such as Error, Hand and Stop at 16, so panel_Paint's
        /// Error case also draws for Hand and Stop, and Asterisk draws as Information.
        /// </summary>
        public enum Icons
        {
             None,
             Error=16,
             Hand=16,
             Stop=16,
             Question=32,
             Exclamation=48,
             Warning=48,
             Information=64,
             Asterisk=64,
         }

        /// <summary>
        /// Static, so one value serves every instance: whichever call last set it decides the icon
        /// drawn by any open box that repaints.
        /// </summary>
        private static Icons sicon;
        private Button btnCancel;
        private Button btnNo;
        private Button btnOK;
        private Button btnYes;
        private CFlowLayoutPanel flButtons;
        private CLabel lblMsg;
        private System.ComponentModel.IContainer components;
        private CPanel panel;

        /// <summary>
        /// The Paint handler can only be attached after InitializeComponent has created the panel;
        /// InitText then replaces the designer's fixed captions with looked-up strings.
        /// </summary>
        public OmsConfirmBox()
        {
            InitializeComponent();

            panel.Paint+=panel_Paint;

            InitText();
        }

        /// <summary>
        /// Centers the dialog on the given owner instead of the designer's CenterScreen position.
        /// </summary>
        public OmsConfirmBox(Form owner)
            : this()
        {
            Owner = owner;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void InitText()
        {
            Text= Core.Res.Strings.Get("APPTITLE");
            Icon = Core.Res.Images.AppIcon;

            btnYes.Text = Strings.Strings.Get("YES");
            btnNo.Text = Strings.Strings.Get("NO");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
            btnOK.Text = Strings.Strings.Get("OK");
        }

        /// <summary>
        /// Draws the icon at x 26, centered vertically; with the panel at 82 high and a 32-pixel
        /// icon, y is 41 - 16 = 25. None returns without drawing. SetLabelPosition keeps the text
        /// at x 80 or more, clear of the icon.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            System.Drawing.Icon icon ;
            switch(sicon){
                case Icons.None: return ;
                case Icons.Exclamation: icon= SystemIcons.Exclamation;break;
                case Icons.Information: icon = SystemIcons.Information; break;
                case Icons.Error: icon = SystemIcons.Error; break;
                case Icons.Question: icon = SystemIcons.Question; break;
                default: icon = SystemIcons.Information; break;
            }
            g.DrawIcon(icon, 26, panel.Height / 2 - icon.Height / 2);
        }

        #region ExternalFromLikeMessageBox

        /// <summary>
        /// Shows an OK button with the Information icon.
        /// </summary>
        public static DialogResult Show(string msg, System.Windows.Forms.IWin32Window owner=null)
        {
            return ShowMessageDialog(msg, Buttons.OK, Icons.Information, owner);
        }

        public static DialogResult Show(string msg, Buttons btn,System.Windows.Forms.IWin32Window owner=null)
        {
            return ShowMessageDialog(msg, btn, Icons.Information, owner);
        }

        public static DialogResult Show(string msg, Buttons btn, Icons icon, System.Windows.Forms.IWin32Window owner=null)
        {
            return ShowMessageDialog(msg, btn, icon, owner);
        }

        /// <summary>
        /// Reuses this form, so an owner set through the constructor keeps its centering. The
        /// shared icon is set first so the first paint already sees it.
        /// </summary>
        public DialogResult ShowInstance(string msg, Buttons btn,  Icons icon)
        {
            sicon = icon;
            return ShowMessage(this, msg, btn);
        }

        #endregion

        /// <summary>
        /// A non-null owner is cast to Form, so it must be a Form. With no owner the dialog is made
        /// topmost. If Invoke is needed, the result is taken from inside the delegate; it stays
        /// None when the form is already disposed.
        /// </summary>
        private static DialogResult ShowMessageDialog(string msg,Buttons btn, Icons icon, System.Windows.Forms.IWin32Window owner)
        {
            OmsConfirmBox mb = new OmsConfirmBox();
            if (owner!=null)
            {
                mb.Owner = (Form)owner;
                mb.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                mb.TopMost = true;
            }

            sicon = icon;

            DialogResult dr=DialogResult.None;
            if (!mb.InvokeRequired)
            {
                return ShowMessage(mb, msg, btn);
            }
            if (!mb.IsDisposed)
            {
                mb.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        dr = ShowMessage(mb, msg, btn);
                    }));
            }
            return dr;
        }

        private static DialogResult ShowMessage(OmsConfirmBox mb, string msg, Buttons btn)
        {
            // Wrapping applies only to one-line text. When the text has more than 20 spaces and
            // commas, a line break goes just before the separator numbered half that count. With
            // 25 separators, length becomes 12 and the 12th separator starts the second line.
            if (!msg.Contains("\r\n") && !msg.Contains("\n"))
            {
                int length=msg.Cast<char>().Where(c => c == ' ' || c == ',').Count();
                if (length > 20)
                {
                    StringBuilder sb=new StringBuilder();
                    int count = 0;
                    length /= 2;
                    foreach (char ch in msg)
                    {
                        if (ch == ' ' || ch == ',')
                        {
                            count++;
                            if (count == length)
                            {
                                sb.Append(Environment.NewLine);
                            }
                        }
                        sb.Append(ch);
                    }
                    msg = sb.ToString();
                }

            }
            // SetLabelPosition has to run after the text is set, because the auto-sized label only
            // takes its new width and height then.
            mb.lblMsg.Text = msg + "\r\n";
            mb.SetLabelPosition();
            // Hiding every button first makes the switch below the only place that decides what is
            // visible. AcceptButton makes Enter choose OK or Yes.
            mb.HideButtons();

            switch (btn)
            {
                case Buttons.OK:
                    mb.btnOK.Visible = true;
                    mb.AcceptButton = mb.btnOK;
                    break;
                case Buttons.OKCancel:
                    mb.btnOK.Visible = true;
                    mb.btnCancel.Visible = true;
                    mb.AcceptButton= mb.btnOK;
                    break;
                case Buttons.YesNo:
                    mb.btnYes.Visible = true;
                    mb.btnNo.Visible = true;
                    mb.AcceptButton = mb.btnYes;
                    break;
                case Buttons.YesNoCancel:
                    mb.btnYes.Visible = true;
                    mb.btnNo.Visible = true;
                    mb.btnCancel.Visible = true;
                    mb.AcceptButton = mb.btnYes;
                    break;
                default:
                    mb.btnOK.Visible = true;
                    break;
            }

            // Blocks until a button closes the form; each button's DialogResult, set in
            // InitializeComponent, becomes the return value.
            return mb.ShowDialog();

        }

        private void HideButtons()
        {
            btnYes.Visible =false;
            btnNo.Visible=false;
            btnCancel.Visible=false;
            btnOK.Visible=false;
        }

        /// <summary>
        /// Centers the label in the panel, but never lets x fall below 80. A 200-wide label in the
        /// 487-wide panel lands at 143; a 400-wide label would land at 43, so it is moved to 80.
        /// </summary>
        private void SetLabelPosition()
        {
            int msgW = lblMsg.Width;
            int msgH = lblMsg.Height;
            int pW = panel.Width;
            int pH = panel.Height;

            int xLoc = (pW - msgW) / 2;
            int yLoc = (pH - msgH) / 2;

            if (xLoc < 80)
            {
                xLoc = 80;
            }

            lblMsg.Location=new Point(xLoc,yLoc);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMsg = new Core.CLabel();
            this.flButtons = new Core.CFlowLayoutPanel(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.panel = new CPanel(this.components);
            this.flButtons.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(101, 14);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 15);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsg.UseMnemonic = false;
            // 
            // flButtons
            // 
            this.flButtons.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.flButtons.Controls.Add(this.btnCancel);
            this.flButtons.Controls.Add(this.btnOK);
            this.flButtons.Controls.Add(this.btnNo);
            this.flButtons.Controls.Add(this.btnYes);
            this.flButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flButtons.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flButtons.Location = new System.Drawing.Point(0, 82);
            this.flButtons.Name = "flButtons";
            this.flButtons.Size = new System.Drawing.Size(487, 28);
            this.flButtons.TabIndex = 2;
            this.flButtons.WrapContents = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(409, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(328, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(247, 3);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(166, 3);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 3;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.Controls.Add(this.lblMsg);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(487, 82);
            this.panel.TabIndex = 3;
            // 
            // OmsConfirmBox
            // 
            this.AcceptButton = this.btnYes;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(487, 110);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.flButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OmsConfirmBox";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.flButtons.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// Static lookups and enum mappings for segment codes, instrument keys and order fields.
    /// </summary>
    public class Helper
    {
        public static int TradeToken { get; set; }
        /// <summary>
        /// Base offsets for segments; GetTokenFromInstruemntToken builds a derivative token by
        /// adding such a base, taken from SegmentRange, to the exchange id.
        /// </summary>
        public enum Segment
        {
            NSEEquity = 1000000,
            NSEDerivative = 2000000,
            NSECurrency = 3000000,
            BSEEquity = 4000000,
            MCXCommodity = 5000000,
            BSEDerivative = 7000000
        }

        public enum ExchangeId
        {
            nse_eq = 1,
            nse_fo = 1,
            ncd_fo = 1,
            bse_fo = 2,
            mcx_fo = 3,
            bse_eq = 2
        }

        public enum Precision
        {
            nse_cm = 2,
            nse_fo = 2,
            ncd_fo = 4,
            bse_fo = 2,
            mcx_fo = 2,
            bse_eq = 2
        }

        public enum Exchange
        {
            NSE = 1,
            BSE = 4,
            MCX = 5
        }

        /// <summary>
        /// GetTokenFromInstruemntToken looks these names up with Enum.Parse, so each name must
        /// equal a lowercased key prefix. bcd_fo and bse_eq share 4000000.
        /// </summary>
        public enum SegmentRange
        {
            nse_eq = 1000000,
            nse_fo = 2000000,
            ncd_fo = 3000000,
            bse_eq = 4000000,
            bse_fo = 7000000,
            bcd_fo = 4000000,
            mcx_fo = 5000000
        }


        /// <summary>
        /// StringEnumConverter writes this enum to JSON by member name, not by number.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StatusEnum
        {
            Success = 1,
            Error = 2
        }

        public static bool IsMultipleSquareoff = false;
        public static bool IsHoldingMultipleSquareoff = false;
        public static bool IsOrderBookWindowOpen = false;
        public static bool IsHoldingWindowOpen = false;
        public static bool IsManualActivity = false;

        public static string JsonConvertion(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Segment code "E" gives market, the first two letters of the instrument name, and the
        /// ISIN, as "NSE_EQ|ISIN". "D" and "M" give market plus "_FO" and TokenOriginal's number.
        /// "C" gives NCD_FO only for NSE. Any other case returns an empty string, and so does any
        /// exception, which is logged.
        /// </summary>
        public static string GetInstruemntToken(int token)
        {
            string instrumentToken = "";
            try 
            {
                string mktSegment = Symbols.Symbols.MarketName(token); // NSE/BSE
                string instrumentName = Symbols.Symbols.GetInstrumentName(token);
                string segment = Symbols.Symbols.GetSegmentName(token);
                string isin = Symbols.Symbols.GetISINByToken(token);

                // Substring throws when the instrument name has fewer than two characters; the
                // catch below turns that into an empty result.
                string segmentSuffix = instrumentName.Substring(0, 2);

                int utoken = Symbols.Symbols.TokenOriginal(token);

                switch (segment)
                {
                    case "E":
                        //NSE_EQ|INE062A01020
                        instrumentToken = string.Format("{0}_{1}|{2}", mktSegment, segmentSuffix, isin);
                        break;
                    case "D":
                        //NSE_FO|35001
                        instrumentToken = string.Format("{0}_FO|{1}", mktSegment, utoken);
                        break;
                    case "C":
                        if (mktSegment == "NSE")
                        {
                            //NCD_FO|408065
                            instrumentToken = string.Format("NCD_FO|{0}", utoken);
                            break;
                        }

                        break;
                    case "M":
                        //MCX_FO|193247
                        instrumentToken = string.Format("{0}_FO|{1}", mktSegment, utoken);
                        break;
                    default:
                        instrumentToken = "";
                        break;
                }
            }
            catch (Exception exc) 
            {
                Logs.Trace("Get Instrument token:" + exc.ToString());
            }
            return instrumentToken;
        }

        /// <summary>
        /// Splits on "|" and returns 0 for fewer than two parts or an unknown prefix. A null
        /// argument throws, since there is no catch. Prefixes are lowercased, so "NSE_FO" and
        /// "nse_fo" match alike.
        /// </summary>
        public static int GetTokenFromInstruemntToken(string instrumentToken)
        {
            string[] arr = instrumentToken.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 2) { return 0; }

            string seg = arr[0].ToLower(); //NSE_CM etc. 
            string utoken = arr[1].Trim(); //token or isinNumber

            int x;
            // If the id does not parse, x stays 0, so a derivative key gives the bare segment
            // base.
            int.TryParse(utoken, out x);

            int token = 0;
            switch (seg)
            {
                case "nse_eq":
                    // Equity keys carry an ISIN, not a number, so the token comes from an ISIN
                    // lookup with the exchange name added.
                    token = Symbols.Symbols.TokenISIN(utoken + "NSE");

                    break;

                case "nse_fo":
                case "ncd_fo":
                case "mcx_fo":
                case "bse_fo":
                    // The prefix is already lowercase, so this case-sensitive parse finds its
                    // SegmentRange member. An id above 1000000 loses that amount first:
                    // "NSE_FO|1035001" gives 35001, then 2000000 + 35001 = 2035001.
                    int eSeg = (int)Enum.Parse(typeof(Helper.SegmentRange), seg);
                    if (x > 1000000)
                        x = x - 1000000;
                    token = eSeg + x;
                    break;

                case "bse_eq":
                    token = Symbols.Symbols.TokenISIN(utoken + "BSE");
                    break;
                default:
                    break;
            }
            return token;
        }
      
        /// <summary>
        /// Only exact uppercase "DAY" and "IOC" are recognized; anything else, null included, gives
        /// DAY.
        /// </summary>
        public static UpstoxClient.Model.PlaceOrderRequest.ValidityEnum GetValidity(string validity)
        {
            switch (validity)
            {
                case "DAY":
                    return UpstoxClient.Model.PlaceOrderRequest.ValidityEnum.DAY;

                case "IOC":
                    return UpstoxClient.Model.PlaceOrderRequest.ValidityEnum.IOC;

                default:
                    return UpstoxClient.Model.PlaceOrderRequest.ValidityEnum.DAY;

            }
        }

        /// <summary>
        /// Unrecognized codes, and null, fall back to D.
        /// </summary>
        public static UpstoxClient.Model.PlaceOrderRequest.ProductEnum GetProductType(string prodType )
        {
            switch (prodType)
            {
                case "I":
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.I;

                case "D":
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.D;

                case "CO":
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.CO;

                case "OCO":
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.OCO;

                case "MTF":
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.MTF;

                default:
                    return UpstoxClient.Model.PlaceOrderRequest.ProductEnum.D;

            }
        }

        /// <summary>
        /// "SL-M" maps to SLM. Unknown strings fall back to LIMIT, not MARKET.
        /// </summary>
        public static UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum GetOrderTypeEnum(string orderType)
        { 
            switch(orderType)
            {
                case "MARKET":
                    return UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.MARKET;

                case "LIMIT":
                    return UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.LIMIT;

                case "SL-M":
                    return UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.SLM;

                case "SL":
                    return UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.SL;

                default:
                    return UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.LIMIT;
            }
        }

        /// <summary>
        /// Matching ignores case through ToLower, so null throws. "all" and unknown names both
        /// return 0; nse, bse and mcx give 1, 2 and 3, the same values as ExchangeId.
        /// </summary>
        public static int GetExchangeId(string xcgName)
        {
            string xcg = xcgName.ToLower();
            switch (xcg)
            {
                case "all":
                    return 0;

                case "nse":
                    return 1;

                case "bse":
                    return 2;

                case "mcx":
                    return 3;

                default:
                    return 0;
            }
        }

       
    }

}
