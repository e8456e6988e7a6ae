using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;
using Data;
using Symbols;

namespace Prog
{
    public class FrmCTXDprval : WSForm
    {
        private readonly Dictionary<string, string> exchangeinfo = new Dictionary<string, string>
        {
            { "NSE-E", "nse_cm" }, 
            { "NSE-D", "nse_fo" }, 
            { "NSE-C", "cde_fo" }, 
            { "BSE-E", "bse_cm" },
            { "BSE-D", "bse_fo" },
            {"MCX-M","mcx_fo" }

        };
        public enum SegmentRange
        {
            nse_cm = 1000000,
            nse_fo = 2000000,
            cde_fo = 3000000,
            bse_cm = 4000000, 
            bse_fo = 7000000,
            mcx_fo = 5000000,
        }

        private int _token;
      
       
        private bool _proceed = true;
        private string ticker = "";
        string expdate = "NA";
        private IContainer components;
        private CLabel lbltitile;
        private CLabel lbltickerval;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel lblins;
        private CLabel lblexpdt;
        private CLabel lblltp;
        private CLabel cLabel5;
        private CLabel lblprvcls;
        private CLabel cLabel8;
        private CLabel lbldpr;
        private CTableLayoutPanel cTableLayoutPanel1;
        string Instrument = "";
        string Optiontype = "";
        string Orginaltok = "";
        string Exchange = "";
        public FrmCTXDprval()
        {
           
            InitializeComponent();
            EventManager.Add("DprUpdate", OnDprUpdate);
            
        }

        private void OnDprUpdate(object obj)
        {
            var dpr = obj as string;

            if (dpr == null)
                return;

            Invoke(new MethodInvoker(()
                                         =>
                                         {
                                             lbldpr.Text = dpr;
                                         }));
        }

        #region .Postman
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("DprUpdate", OnDprUpdate);
        }

        private void LoadValues()
        {

            lbltitile.Text = Symbols.Symbols.Name(_token);
            Text = "DPR - "+Symbols.Symbols.Name(_token);
            lbltickerval.Text = ticker;

            string intextype = "";
            if (Optiontype.ToUpper() != "XX" && !string.IsNullOrEmpty(Optiontype))
            {
                intextype = Instrument + " - " + Optiontype;
            }
            else
            {
                intextype = Instrument;
            }

            lblins.Text = intextype;

            string expdatestring = "NA";
            if ( expdate.Length == 8)
            {
                var year = expdate.Substring(0, 4);
                var month = expdate.Substring(4, 2);
                var date = expdate.Substring(6, 2);
                expdatestring = date + "-" + month + "-" + year;
            }

            lblexpdt.Text = expdatestring;

            float value;
            float.TryParse(Symbol.Value(_token, "SYMBOL_TPRICE"), out value);
            lblltp.Text = value.ToString(Symbols.Symbols.PriceFormatString(_token));

            float val;
            float.TryParse(Symbol.Value(_token, "SYMBOL_CLOSE"), out val);
            lblprvcls.Text = val.ToString(Symbols.Symbols.PriceFormatString(_token));

        }

        #endregion
        #region IsUserWindow Members

        public override bool Accept(object args)
        {
           FrmCTXDprval_Load(null,null);
           return true;
        }
        #endregion IsUserWindow Members

        private void FrmCTXDprval_FormClosing(object sender, FormClosingEventArgs e)
        {
            EventManager.Remove("DprUpdate", OnDprUpdate);
        }

        public FrmCTXDprval(int tok)
        {
            InitializeComponent();
        }

        private void FrmCTXDprval_Load(object sender, EventArgs e)
        {
            var args = Args as int[];
            if (args != null)
                _token = args[0];
            GetStaticValues();
            LoadValues();
        }

        private void GetStaticValues()
        {
            if (!(Args is int[]))
                _token = LoginManager.LastTokenSelected;
            ticker = Symbol.Value(_token, "Ticker");
            Exchange = Symbols.Symbols.MarketName(_token);
            var segid = Symbols.Symbols.GetSegmentName(_token);
            var segmentvalue = exchangeinfo[Exchange.ToUpper() + "-" + segid.ToUpper()];
            var tokenvalue = (int)SegmentRange.Parse(typeof(SegmentRange), segmentvalue);
            Orginaltok = ((int)(_token % tokenvalue)).ToString();
            Core.TradeFactory.GetScripInfo(segmentvalue, Orginaltok, _token);
            Logs.Instance.Trace("DPR window api call initiated......");
            expdate = Symbols.Symbols.ExpDate(_token);
             Instrument=Symbols.Symbols.GetInstrumentName(_token);
             Optiontype = Symbols.Symbols.OPType(_token);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            cTableLayoutPanel1 = new global::Core.CTableLayoutPanel(components);
            cLabel8 = new global::Core.CLabel();
            lbldpr = new global::Core.CLabel();
            lbltitile = new global::Core.CLabel();
            lbltickerval = new global::Core.CLabel();
            cLabel1 = new global::Core.CLabel();
            cLabel2 = new global::Core.CLabel();
            cLabel3 = new global::Core.CLabel();
            cLabel4 = new global::Core.CLabel();
            lblins = new global::Core.CLabel();
            lblexpdt = new global::Core.CLabel();
            lblltp = new global::Core.CLabel();
            cLabel5 = new global::Core.CLabel();
            lblprvcls = new global::Core.CLabel();
            cTableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(243, 243, 245);
            cTableLayoutPanel1.ColumnCount = 2;
            cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            cTableLayoutPanel1.Controls.Add(cLabel8, 0, 6);
            cTableLayoutPanel1.Controls.Add(lbldpr, 0, 6);
            cTableLayoutPanel1.Controls.Add(lbltitile, 0, 0);
            cTableLayoutPanel1.Controls.Add(lbltickerval, 1, 1);
            cTableLayoutPanel1.Controls.Add(cLabel1, 0, 1);
            cTableLayoutPanel1.Controls.Add(cLabel2, 0, 2);
            cTableLayoutPanel1.Controls.Add(cLabel3, 0, 3);
            cTableLayoutPanel1.Controls.Add(cLabel4, 0, 4);
            cTableLayoutPanel1.Controls.Add(lblins, 1, 2);
            cTableLayoutPanel1.Controls.Add(lblexpdt, 1, 3);
            cTableLayoutPanel1.Controls.Add(lblltp, 1, 4);
            cTableLayoutPanel1.Controls.Add(cLabel5, 0, 5);
            cTableLayoutPanel1.Controls.Add(lblprvcls, 1, 5);
            cTableLayoutPanel1.Location = new System.Drawing.Point(2, 3);
            cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            cTableLayoutPanel1.RowCount = 7;
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            cTableLayoutPanel1.Size = new System.Drawing.Size(280, 217);
            cTableLayoutPanel1.TabIndex = 0;
            // 
            // cLabel8
            // 
            cLabel8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel8.AutoSize = true;
            cLabel8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel8.ForeColor = System.Drawing.Color.Black;
            cLabel8.Location = new System.Drawing.Point(3, 193);
            cLabel8.Name = "cLabel8";
            cLabel8.Size = new System.Drawing.Size(31, 15);
            cLabel8.TabIndex = 12;
            cLabel8.Text = "DPR";
            cLabel8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbldpr
            // 
            lbldpr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbldpr.AutoSize = true;
            lbldpr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbldpr.ForeColor = System.Drawing.Color.Black;
            lbldpr.Location = new System.Drawing.Point(143, 193);
            lbldpr.Name = "lbldpr";
            lbldpr.Size = new System.Drawing.Size(0, 15);
            lbldpr.TabIndex = 11;
            lbldpr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbltitile
            // 
            lbltitile.Anchor = System.Windows.Forms.AnchorStyles.None;
            lbltitile.AutoSize = true;
            cTableLayoutPanel1.SetColumnSpan(lbltitile, 2);
            lbltitile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbltitile.ForeColor = System.Drawing.Color.Black;
            lbltitile.Location = new System.Drawing.Point(140, 9);
            lbltitile.Name = "lbltitile";
            lbltitile.Size = new System.Drawing.Size(0, 16);
            lbltitile.TabIndex = 0;
            lbltitile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbltickerval
            // 
            lbltickerval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbltickerval.AutoSize = true;
            lbltickerval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbltickerval.ForeColor = System.Drawing.Color.Black;
            lbltickerval.Location = new System.Drawing.Point(143, 42);
            lbltickerval.Name = "lbltickerval";
            lbltickerval.Size = new System.Drawing.Size(0, 15);
            lbltickerval.TabIndex = 2;
            lbltickerval.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cLabel1
            // 
            cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel1.AutoSize = true;
            cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel1.ForeColor = System.Drawing.Color.Black;
            cLabel1.Location = new System.Drawing.Point(3, 42);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new System.Drawing.Size(43, 15);
            cLabel1.TabIndex = 1;
            cLabel1.Text = "Ticker";
            cLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cLabel2
            // 
            cLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel2.AutoSize = true;
            cLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel2.ForeColor = System.Drawing.Color.Black;
            cLabel2.Location = new System.Drawing.Point(3, 72);
            cLabel2.Name = "cLabel2";
            cLabel2.Size = new System.Drawing.Size(69, 15);
            cLabel2.TabIndex = 3;
            cLabel2.Text = "Instrument";
            cLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cLabel3
            // 
            cLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel3.AutoSize = true;
            cLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel3.ForeColor = System.Drawing.Color.Black;
            cLabel3.Location = new System.Drawing.Point(3, 102);
            cLabel3.Name = "cLabel3";
            cLabel3.Size = new System.Drawing.Size(71, 15);
            cLabel3.TabIndex = 4;
            cLabel3.Text = "Expiry Date";
            cLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cLabel4
            // 
            cLabel4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel4.AutoSize = true;
            cLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel4.ForeColor = System.Drawing.Color.Black;
            cLabel4.Location = new System.Drawing.Point(3, 132);
            cLabel4.Name = "cLabel4";
            cLabel4.Size = new System.Drawing.Size(25, 15);
            cLabel4.TabIndex = 5;
            cLabel4.Text = "Ltp";
            cLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblins
            // 
            lblins.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblins.AutoSize = true;
            lblins.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblins.ForeColor = System.Drawing.Color.Black;
            lblins.Location = new System.Drawing.Point(143, 72);
            lblins.Name = "lblins";
            lblins.Size = new System.Drawing.Size(0, 15);
            lblins.TabIndex = 6;
            lblins.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblexpdt
            // 
            lblexpdt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblexpdt.AutoSize = true;
            lblexpdt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblexpdt.ForeColor = System.Drawing.Color.Black;
            lblexpdt.Location = new System.Drawing.Point(143, 102);
            lblexpdt.Name = "lblexpdt";
            lblexpdt.Size = new System.Drawing.Size(0, 15);
            lblexpdt.TabIndex = 7;
            lblexpdt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblltp
            // 
            lblltp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblltp.AutoSize = true;
            lblltp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblltp.ForeColor = System.Drawing.Color.Black;
            lblltp.Location = new System.Drawing.Point(143, 132);
            lblltp.Name = "lblltp";
            lblltp.Size = new System.Drawing.Size(0, 15);
            lblltp.TabIndex = 8;
            lblltp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cLabel5
            // 
            cLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cLabel5.AutoSize = true;
            cLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLabel5.ForeColor = System.Drawing.Color.Black;
            cLabel5.Location = new System.Drawing.Point(3, 162);
            cLabel5.Name = "cLabel5";
            cLabel5.Size = new System.Drawing.Size(70, 15);
            cLabel5.TabIndex = 9;
            cLabel5.Text = "Prev. Close";
            cLabel5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblprvcls
            // 
            lblprvcls.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblprvcls.AutoSize = true;
            lblprvcls.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblprvcls.ForeColor = System.Drawing.Color.Black;
            lblprvcls.Location = new System.Drawing.Point(143, 162);
            lblprvcls.Name = "lblprvcls";
            lblprvcls.Size = new System.Drawing.Size(0, 15);
            lblprvcls.TabIndex = 10;
            lblprvcls.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmCTXDprval
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 221);
            Controls.Add(cTableLayoutPanel1);
            Name = "FrmCTXDprval";
            Text = "DPR";
            FormClosing += FrmCTXDprval_FormClosing;
            Load += FrmCTXDprval_Load;
            cTableLayoutPanel1.ResumeLayout(false);
            cTableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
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

    }
}
