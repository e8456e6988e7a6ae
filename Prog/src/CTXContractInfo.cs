/*
 * Shows the details of one instrument, picked by an integer token, as a two-column grid of label
 * and value rows inside a user control. Construction runs InitializeComponent first. With a host
 * form, it then loads the contract record and sets that form's size and title, and only then
 * builds the table. The grid pulls every cell through tbl_PaintCell, which reads live quote fields
 * and the contract record on each paint. An "UpdateSym" event subscription forces repaints until
 * the control's handle is destroyed.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    public class CTXContractInfo : UserControl
    {
        /// <summary>
        /// Only the two-argument constructor assigns this. While it is null, tbl_PaintCell returns
        /// before setting any cell, so the grid shows neither labels nor values.
        /// </summary>
        readonly Symbols.Contractinfo _contractInformation;
        /// <summary>
        /// Holds one row per entry, in display order. RowCount is set to this array's length, and
        /// each trimmed label must equal a case label in tbl_PaintCell to get a value. "Remarks"
        /// has no case, so its value stays empty.
        /// </summary>
        readonly string[] _colInfo =
        {
            "Name", "U/L Asset", "Time", "LTP @ Qty", "Market Lot", "Price Tick / Price Quotation", "Range", "Life Time Range", "Series Type", "Qty.Freeze", "Quantity / Delivery Unit",

            "Remarks", 
            
            "Near / Far Month Identifier", 

            "Maturity", "IP Date", "Ex Date",
            "Max Order Value", "Corp.Adj.", "Exp. Multiplier", "Max Order Size",
            "Contract Start / End Date", "Tender Start / End Date", "Del Start / End Date"
        };
        /// <summary>
        /// Column "0" holds the row label and column "1" the value; tbl_PaintCell tells them apart
        /// by these IDs.
        /// </summary>
        readonly TableColumn[] _col1 =
        {
            new TableColumn("0", 185, 0, true),
            new TableColumn("1", 150, 1, true, true)
        };
        Core.Table.Table _tbl;
        TableManager _tm;
        private System.ComponentModel.IContainer components;
        private Core.CPanel panel1;

        public CTXContractInfo()
        {
            InitMethod();
        }
        readonly int _token;
        public CTXContractInfo(int tok)
        {
            _token = tok;
            InitMethod();
        }

        public CTXContractInfo(int tok, Control form)
        {
            _token = tok;
            Init();
            // Loaded before TableCreation so the record is already present when the first paint
            // asks for values.
            _contractInformation = Symbols.Symbols.CommodityInfo(_token);
            SeparateforDq(form);
            TableCreation();
        }

        private void InitMethod()
        {
            Init();
            TableCreation();
        }

        /// <summary>
        /// Sizes the host form to 380 by 500 and titles it with the market name, a dot and the
        /// instrument name.
        /// </summary>
        private void SeparateforDq(Control form)
        {
            form.Height = 500;
            form.Width = 380;
            string title = "Contract Information - ";
            title = title + Symbols.Symbols.MarketName(_token) + ".";
            title += Symbols.Symbols.Name(_token);
            form.Text = title;
        }

        private void Init()
        {
            InitializeComponent();
        }

        private void TableCreation()
        {
            _tm = TableManagers.Get();
            _tbl = new Core.Table.Table(_tm, _col1)
            {
                ShowGrid = false,
                HeaderVisible = false,
                ItemsFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold)
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.selectedToken = _token;
            // Columns must be in place before RowCount is set on the next line.
            OtherMar(false);
            _tbl.RowCount = _colInfo.Length;
            panel1.Controls.Add(_tbl.Grid);
            // OnHandleDestroyed removes this subscription; until then each "UpdateSym" event
            // repaints this table.
            EventManager.Add("UpdateSym", UpdateSym);
        }

        /// <summary>
        /// With isdis false the first branch always runs, and both the manager and the table get
        /// the two columns of _col1. With isdis true and a broker market count other than 1,
        /// colCount stays 0, and both get an empty column list.
        /// </summary>
        private void OtherMar(bool isdis)
        {
            int colCount = 0;
            if (!isdis || UC.GetBrokerMktCount() == 1)
            {
                colCount = _col1.Length;
                _tm.ColumnsList = _col1;
                _tbl.ColumnCount = colCount;
            }
            // Copies the first colCount columns from the manager's list, so the manager and the
            // table end up with the same set.
            var cols = new TableColumn[colCount];
            for (int i = 0; i < colCount; i++)
                cols[i] = _tm.ColumnsList[i];
            _tm.ColumnsList = cols;
            _tbl.ColumnsList = cols;
        }

        void UpdateSym(object obj)
        {
            // Null payloads are ignored. Any other payload must be a boxed int or the cast throws,
            // and its value is discarded, so every update repaints the whole table.
            if (obj == null) return;
            _ = (int)obj;
            RefreshTable();
        }

        void UpdateMbp(object obj)
        {
            RefreshTable();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AppLogs.Logs.WriteFeatureCount("DETAILEDQUOTE");
        }
        void RefreshTable()
        {
            // Events can arrive before TableCreation assigns the table, hence the null check.
            if (_tbl != null) _tbl.InvalidateTable();
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            e.Selected = false;
            int row = e.Row;
            // Row stays below _colInfo.Length because RowCount was set to that length.
            string rowString = _colInfo[row].Trim();
            int token = _token;

            if (_contractInformation == null) return;

            string value = "";
            if (token < 1) return;
            if (e.ID == "0")
            {
                e.CellValue = rowString;
                return;
            }

            // A failed parse leaves f at 0, so the LTP row then shows a zero price.
            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out var f);


            switch (rowString)
            {
                case "Name": value = Symbols.Symbols.Name(token); break;
                case "U/L Asset": value = Symbols.Symbols.Ticker(token); break;
                case "Time": value = Data.Symbol.Value(token, "SYMBOL_TIME"); break;
                case "LTP @ Qty":
                    // Tick "+" prefixes an up arrow in green, "-" a down arrow in red, and
                    // anything else shows plain black text. For example, tick "+" with volume 20
                    // gives "▲ <price> @ 20", with the price shaped by the token's format string.
                    switch (Data.Symbol.Value(token, "SYMBOL_TICK"))
                    {
                        case "+":
                            value = "▲ " + f.ToString(Symbols.Symbols.PriceFormatString(token)) + " @ "
                                    + Data.Symbol.Value(token, "SYMBOL_VOLUME");
                            e.TextColor = System.Drawing.Color.Green;
                            break;
                        case "-":
                            value = "▼ " + f.ToString(Symbols.Symbols.PriceFormatString(token)) + " @ "
                                    + Data.Symbol.Value(token, "SYMBOL_VOLUME");
                            e.TextColor = System.Drawing.Color.Red;
                            break;
                        default:
                            value = f.ToString(Symbols.Symbols.PriceFormatString(token)) + " @ "
                                    + Data.Symbol.Value(token, "SYMBOL_VOLUME");
                            e.TextColor = System.Drawing.Color.Black;
                            break;
                    }
                    break;
                case "Market Lot":
                    value = _contractInformation.MarketLot;
                    break;
                case "Price Tick / Price Quotation":
                    // Invariant culture keeps the decimal separator a dot whatever the user's
                    // locale.
                    value = _contractInformation.PriceTick.ToString(CultureInfo.InvariantCulture) + @" / " + _contractInformation.PriceQuatation;
                    break;
                case "Range":
                    value = Symbols.Symbols.GetDpr(token);
                    break;
                case "Life Time Range":
                    value = "";
                    break;
                case "Series Type":
                    value = Symbols.Symbols.Series(token);
                    break;
                case "Qty.Freeze":
                    value = _contractInformation.QtyFreeze;
                    break;
                case "Quantity / Delivery Unit":
                    value = _contractInformation.QtyUnit + @" / " + _contractInformation.DeliverUnit;
                    break;
                case "Near / Far Month Identifier": value = ""; break;
                case "Maturity": value = _contractInformation.Maturity; break;
                // The rows from here through "Max Order Size" show fixed text, not data.
                case "IP Date": value = "--"; break;
                case "Ex Date": value = "--"; break;
                case "Max Order Value": value = "Unlimited"; break;
                case "Corp.Adj.": value = "NO"; break;
                case "Exp. Multiplier": value = "1"; break;
                case "Max Order Size": value = "10"; break;
                case "Contract Start / End Date": value = _contractInformation.ContStartDate + " / " + _contractInformation.ContEndDate; break;
                case "Tender Start / End Date": value = _contractInformation.TenderStartDate + " / " + _contractInformation.TenderEndDate; break;
                case "Del Start / End Date": value = _contractInformation.DelStartDate + " / " + _contractInformation.DelEndDate; break;
            }
            // Rows with no matching case keep the empty string set before the switch.
            e.CellValue = value;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Undoes the subscription made in TableCreation.
            EventManager.Remove("UpdateSym", UpdateSym);
            base.OnHandleDestroyed(e);
        }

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
            panel1 = new Core.CPanel();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(150, 150);
            panel1.TabIndex = 0;
            // 
            // CTXContractInfo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "CTXContractInfo";
            ResumeLayout(false);
        }
    }

}
