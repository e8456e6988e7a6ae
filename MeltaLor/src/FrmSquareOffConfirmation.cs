/*
 * Shows a modal confirmation for squaring off positions and fills in an estimated cost breakdown
 * for the order requests it is given. The static Show stores the requests in a shared static list
 * and builds the dialog through ShowMessageDialog. The constructor starts a timer whose first tick
 * sums the charges for each request and writes them into the price labels. Two link labels switch
 * between a collapsed view, a summary view and a full breakdown by changing visibility, form
 * height and button positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core.Res;
using MeltaLor.Models;
using UpstoxClient.Model;

namespace MeltaLor {

    ///<summary>Square off positions confirmation</summary>
    public partial class FrmSquareOffConfirmation : Form {
        /// <summary>
        /// Starts collapsed: the breakdown group is hidden, the form is 170 high and both buttons
        /// sit at 100. The WinForms timer ticks through the message loop, so its first tick arrives
        /// once ShowDialog is running.
        /// </summary>
        public FrmSquareOffConfirmation() {
            InitializeComponent();

            Text = "Square off confirmation";
            Icon = Core.Res.Images.AppIcon;
            groupBox1.Visible = false;
            this.Height = 170;
            btnCancel.Top = 100;
            btnYes.Top = 100;

            timer1.Interval = 400;
            timer1.Tick += timer1_Tick;
            timer1.Start();
        }

        /// <summary>
        /// The requests go into the static list before the dialog is built, because the tick
        /// handler reads that list and not an instance field. Each call replaces the previous list.
        /// </summary>
        public static DialogResult Show(string msg, string textMsg, int ordersCnt, List<PlaceOrderRequest> placeOrderRequests, IWin32Window owner = null) {
            _placeOrderRequests = placeOrderRequests;
            return ShowMessageDialog(msg, textMsg, ordersCnt, owner);
        }

        static List<PlaceOrderRequest> _placeOrderRequests = new List<PlaceOrderRequest>();
        readonly Timer timer1 = new Timer();

        static DialogResult ShowMessageDialog(string msg, string textMsg, int ordersCnt, IWin32Window owner) {
            FrmSquareOffConfirmation msgBox = new FrmSquareOffConfirmation();
            if (owner != null) {
                msgBox.Owner = (Form)owner;
                msgBox.StartPosition = FormStartPosition.CenterParent;
            }
            else
                msgBox.TopMost = true;

            msgBox.AcceptButton = msgBox.btnYes;
            msgBox.lblSqrOff.Text = msg;
            // Singular only for exactly one order: 1 gives "1 Order", 3 gives "3 Orders", 0 gives
            // "0 Order".
            msgBox.lblOrdersCnt.Text = ordersCnt > 1 ? ordersCnt + " Orders" : ordersCnt + " Order";
            // A null or empty textMsg keeps the designer's explanatory text.
            if (!string.IsNullOrEmpty(textMsg))
                msgBox.lblText.Text = textMsg;
            if (ordersCnt > 0)
                msgBox.btnYes.Text = "Confirm";

            // The designer gives the buttons DialogResult values Yes and Cancel, so a click closes
            // the dialog with that result.
            return msgBox.ShowDialog();
        }
        /// <summary>
        /// Stopping after the first call makes the charge lookup run once per dialog.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            ProcessBrokerageValues();
            timer1.Stop();
        }

        private async Task ProcessBrokerageValues() {
            float charges = 0f, brokerage = 0, sttCtt = 0, gst = 0, stampDuty = 0, invester = 0, sebiTurn = 0, clrChrg = 0;

            // A request with price or quantity at or below zero is logged and adds nothing. Each
            // other request makes one GetBrokerageDetails call, and its values are added to the
            // running totals.
            _placeOrderRequests.ForEach(e => {
                if (e.Price.Value <= 0 || e.Quantity.Value <= 0) {
                    AppLogs.Logs.Debug("Brokerage Request: Price/Trg Price and Qty should be > 0");
                    return;
                }
                var product = e.Product;
                var brokerageDetails = BrokerageApiBridge.Instance.GetBrokerageDetails(e.InstrumentToken, e.Quantity, product + "", e.TransactionType + "", e.Price, "");

                charges += (float)brokerageDetails.Data.Charges.Total;
                brokerage += (float)brokerageDetails.Data.Charges.Brokerage;
                sttCtt += (float)brokerageDetails.Data.Charges.Taxes?.Stt;
                gst += (float)brokerageDetails.Data.Charges.Taxes?.Gst;
                stampDuty += (float)brokerageDetails.Data.Charges.Taxes?.StampDuty;
                invester += (float)brokerageDetails.Data.Charges.OtherTaxes?.Transaction;
                sebiTurn += (float)brokerageDetails.Data.Charges.OtherTaxes?.SebiTurnover;
                clrChrg += (float)brokerageDetails.Data.Charges.OtherTaxes?.Clearing;
            });

            // Sum of the six non-brokerage parts, shown beside "Charges & Taxes". For example, STT
            // 10, GST 2, stamp duty 1.5, transaction 3, SEBI 0.1 and clearing 0 give 16.6.
            var apiCharges = sttCtt + gst + stampDuty + invester + sebiTurn + clrChrg;
            // N2 formats with two decimals and the current culture's group separators, so 1234.5
            // becomes "1,234.50" under en-US.
            lblEstimateChargePrice.Text = "₹ " + charges.ToString("N2");
            lblBrokeragePrice.Text = "₹ " + brokerage.ToString("N2");
            lblChargesPrice.Text = "₹ " + apiCharges.ToString("N2");
            // The total summed from OtherTaxes.Transaction fills the transaction-charges row.
            lblTransChargesPrice.Text = "₹ " + invester.ToString("N2");
            lblSebiTurnPrice.Text = "₹ " + sebiTurn.ToString("N2");
            lblClearChargePrice.Text = "₹ " + clrChrg.ToString("N2");
            lblSttCttPrice.Text = "₹ " + sttCtt.ToString("N2");
            lblGstPrice.Text = "₹ " + gst.ToString("N2");
            lblStampDutyPrice.Text = "₹ " + stampDuty.ToString("N2");
        }

        /// <summary>
        /// The arrow in the link text holds the state. Expanding shows only the brokerage and
        /// charges rows in a 50-high group. Collapsing also resets the inner link to ▼, so the next
        /// expand starts at the summary view.
        /// </summary>
        private void lblEstimatedCharges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (lblEstimatedCharges.Text.Contains("▼")) {
                lblEstimatedCharges.Text = "Estimated Charges ▲";
                groupBox1.Visible = true;
                grpCharges.Visible = false;
                grpTaxes.Visible = false;
                groupBox1.Height = 50;
                this.Height = 230;
                btnCancel.Top = 150;
                btnYes.Top = 150;
            }
            else {
                lblEstimatedCharges.Text = "Estimated Charges ▼";
                linklblChrgTaxes.Text = "Charges && Taxes ▼";
                groupBox1.Visible = false;
                this.Height = 170;
                btnCancel.Top = 100;
                btnYes.Top = 100;
            }
        }

        /// <summary>
        /// The full view uses the designer's layout: a 320-high group, a 489-high form and buttons
        /// at 415. Collapsing goes back to the 230-high summary view.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (linklblChrgTaxes.Text.Contains("▼")) {
                linklblChrgTaxes.Text = "Charges && Taxes ▲";
                grpCharges.Visible = true;
                grpTaxes.Visible = true;
                groupBox1.Height = 320;
                this.Height = 489;
                btnCancel.Top = 415;
                btnYes.Top = 415;
            }
            else {
                linklblChrgTaxes.Text = "Charges && Taxes ▼";
                grpCharges.Visible = false;
                grpTaxes.Visible = false;
                groupBox1.Height = 50;
                this.Height = 230;
                btnCancel.Top = 150;
                btnYes.Top = 150;
            }
        }
    }
}
