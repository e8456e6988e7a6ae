/*
 * Drives the net-worth grid of the portfolio manager form and the create, edit and delete actions
 * for portfolios. The grid's rows follow the order of PortfolioManagement.portfolios, and the grid
 * adds two extra rows after them: a blank spacer and a grand-total row. RowCount is therefore kept
 * at portfolios.Count + 2, or 0 when there are no portfolios. The paint handler computes every
 * cell on demand from the shared PortfolioManagement collections. The create, edit and delete
 * handlers change those collections and then reset RowCount or invalidate the grid so that the
 * next paint shows the change. Deletion has to finish every lookup through the selected row before
 * the portfolio itself is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using SDlg;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        /// <summary>
        /// Fills one cell per call. With 3 portfolios, RowCount is 5: rows 0 to 2 show portfolios,
        /// row 3 is the spacer and row 4 holds the totals.
        /// </summary>
        private void tblNetWorth_PaintCell(PaintCellArgs e)
        {

            // The spacer row gets no value and no fill color.
            if (e.Row == (tblNetWorth.RowCount - 2)) return;

            string name;

            if (e.Row < (tblNetWorth.RowCount - 2))
            {
                // Leaves the cell unpainted if RowCount has run ahead of the portfolio list, so
                // the indexing below never goes out of range.
                if (PortfolioManagement.portfolios == null || PortfolioManagement.portfolios.Count <= 0 || e.Row >= PortfolioManagement.portfolios.Count) return;
                name = PortfolioManagement.portfolios[e.Row].Name;

                switch (e.ID)
                {
                    case "PORTFOLIO":
                        if (PortfolioManagement.portfolios[e.Row].IsDefault)
                        {
                            e.FillColor = Color.Yellow;
                        }
                        e.CellValue = name;
                        break;
                    case "NETWORTH":
                        // Net worth is cash plus current holding value: NetAmount + holding value
                        // + sells - buys - commission. For example, 1000 + 500 + 200 - 600 - 10
                        // gives 1090.
                        double networth = (PortfolioManagement.portfolios[e.Row].NetAmount +
                                            PortfolioManagement.getTotalCHV[name] +
                                            PortfolioManagement.getTotalSellValue(name) -
                                            PortfolioManagement.getTotalBuyValue(name) -
                                            PortfolioManagement.getTotalCommPaid(name));
                        e.CellValue = networth.ToString("N2");
                        break;
                    case "NETWORTHPER":
                        // Rebuilds the total over all portfolios each time this cell is painted,
                        // using the same net-worth formula as above.
                        double totNetwrth = 0.0;

                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totNetwrth += portfolio.NetAmount + PortfolioManagement.getTotalCHV[portfolio.Name] +
                                         PortfolioManagement.getTotalSellValue(portfolio.Name) -
                                         PortfolioManagement.getTotalBuyValue(portfolio.Name) -
                                         PortfolioManagement.getTotalCommPaid(portfolio.Name);
                        }

                        // Gives this portfolio's share of the total. For example, 1090 of a total
                        // of 2180 gives 50.00%. If the total is zero, the double division gives a
                        // non-finite value rather than throwing.
                        var netwrth = (PortfolioManagement.portfolios[e.Row].NetAmount +
                                       PortfolioManagement.getTotalCHV[name] +
                                       PortfolioManagement.getTotalSellValue(name) -
                                       PortfolioManagement.getTotalBuyValue(name) -
                                       PortfolioManagement.getTotalCommPaid(name)) / totNetwrth * 100;

                        e.CellValue = string.Format("{0:N2}%", (netwrth));
                        break;
                    case "CASHBALANCE":
                        // Cash balance is the net-worth formula without the holding value. With
                        // the figures above, 1000 + 200 - 600 - 10 gives 590.
                        double cashbal = (PortfolioManagement.portfolios[e.Row].NetAmount +
                                          PortfolioManagement.getTotalSellValue(name) -
                                          PortfolioManagement.getTotalBuyValue(name) -
                                          PortfolioManagement.getTotalCommPaid(name));
                        e.CellValue = cashbal.ToString("N2");
                        break;
                    case "CURRENTHOLDVALUE":
                        // Looks up getTotalCHV by portfolio name, so every painted portfolio needs
                        // an entry under its name.
                        e.CellValue = PortfolioManagement.getTotalCHV[name].ToString("N2");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Only the last row reaches this branch, because the spacer row has already
                // returned. This branch sums the per-row formulas over all portfolios.
                e.FillColor = Color.LightGray;
                switch (e.ID)
                {
                    case "PORTFOLIO":
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "NETWORTH": double totNetwrth = 0.0;
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totNetwrth += portfolio.NetAmount + PortfolioManagement.getTotalCHV[portfolio.Name] +
                                         PortfolioManagement.getTotalSellValue(portfolio.Name) -
                                         PortfolioManagement.getTotalBuyValue(portfolio.Name) -
                                         PortfolioManagement.getTotalCommPaid(portfolio.Name);
                        }

                        e.CellValue = totNetwrth.ToString("N2");
                        break;
                    case "NETWORTHPER":
                        // The share column of the total row is always shown as 100%. It is not a
                        // sum of the row shares.
                        e.CellValue = string.Format("{0:N2}%", (100));
                        break;
                    case "CASHBALANCE":
                        double totCashBalace = 0.0;
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totCashBalace += portfolio.NetAmount + PortfolioManagement.getTotalSellValue(portfolio.Name) -
                                             PortfolioManagement.getTotalBuyValue(portfolio.Name) -
                                             PortfolioManagement.getTotalCommPaid(portfolio.Name);
                        }
                        e.CellValue = totCashBalace.ToString("N2");
                        break;
                    case "CURRENTHOLDVALUE":
                        double totChv = 0.0;
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totChv += PortfolioManagement.getTotalCHV[portfolio.Name];
                        }
                        e.CellValue = totChv.ToString("N2");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Edit, delete and deposit/withdraw apply only to portfolio rows. Selecting the spacer or
        /// the total row disables them.
        /// </summary>
        private void tblNetWorth_RowSelectionChanged(int rowIndex)
        {
            this.editPortfolioToolStripButton.Enabled = rowIndex < (tblNetWorth.RowCount - 2);
            this.deletePortfolioToolStripButton.Enabled = rowIndex < (tblNetWorth.RowCount - 2);
            this.depositWithdrawCashToolStripButton.Enabled = rowIndex < (tblNetWorth.RowCount - 2);
        }

        private void createPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Allows at most three portfolios. The dialog is not opened once that limit is
            // reached.
            if (PortfolioManagement.portfolios.Count >= 3)
            {
                ConfirmBox.Show("You have exceeded maximum permissible portfolio(s)");
                return;
            }

            FrmPortfolio frmPortfolio = new FrmPortfolio();

            if (frmPortfolio.ShowDialog() == DialogResult.OK)
            {
                // A new portfolio is registered in three places: the portfolio list, the tport
                // name list, and totCHV with a starting holding value of 0. This lets paint look
                // it up by name right away.
                PortfolioManagement.portfolios.Add(frmPortfolio.portfolio);
                PortfolioManagement.tport.Add(frmPortfolio.portfolio.Name);
                PortfolioManagement.totCHV.Add(frmPortfolio.portfolio.Name, 0.0);

                if (PortfolioManagement.portfolios.Count >= 1)
                {
                    // Adds the spacer and total rows after the portfolio rows.
                    tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
                }
                else tblNetWorth.RowCount = 0;
            }
            // Runs even when the dialog was cancelled. It shows the icons whenever any portfolio
            // exists.
            if (PortfolioManagement.portfolios.Count > 0)
            {
                ShowHideIcon(true);
            }

        }

        private void editPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ignores the click when no row is selected or when the spacer or total row is
            // selected.
            if (tblNetWorth.SelectedRowIndex < 0 || tblNetWorth.SelectedRowIndex >= (tblNetWorth.RowCount - 2))
                return;
            // Keeps the old name so its tport entry can still be found after the rename.
            string storedPortfolio = PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name;
            // The dialog is given the existing portfolio. The edited values are read back from
            // frmPortfolio.portfolio.
            FrmPortfolio frmPortfolio = new FrmPortfolio(PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex]);

            if (frmPortfolio.ShowDialog() == DialogResult.OK)
            {
                // Only one portfolio is the default: every flag is cleared first, then the
                // selected portfolio's flag is set.
                if (frmPortfolio.portfolio.IsDefault)
                {
                    foreach (Portfolio port in PortfolioManagement.portfolios)
                    {
                        port.IsDefault = false;
                    }
                    PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].IsDefault = true;
                }
                else
                {
                    PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].IsDefault = false;
                }

                PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name = frmPortfolio.portfolio.Name;

                // Replaces the old name in tport at the same position, so the order of the list is
                // kept. The loop stops at the first match.
                for (int i = 0; i < PortfolioManagement.tport.Count; i++)
                {
                    if (PortfolioManagement.tport[i] == storedPortfolio)
                    {
                        PortfolioManagement.tport.Remove(storedPortfolio);
                        PortfolioManagement.tport.Insert(i, frmPortfolio.portfolio.Name);
                        break;
                    }
                }
                PortfolioManagement.SavePortfolios();
            }

            // Repaints the name column, which also carries the yellow default highlight. This runs
            // even if the edit was cancelled.
            tblNetWorth.InvalidateColumn(0);
        }

        private void deletePortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same guard as edit, so only a portfolio row can be deleted.
            if (tblNetWorth.SelectedRowIndex < 0 || tblNetWorth.SelectedRowIndex >= (tblNetWorth.RowCount - 2))
                return;

            if (ConfirmBox.Show(Strings.Strings.Get("MSG_CONFIRMDELPORTFOLIO") + " \"" + PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name + "\"", ConfirmBox.Buttons.YesNo,
                                          ConfirmBox.Icons.Question) == DialogResult.Yes)
            {
                // Matches transactions by portfolio reference. Stepping i back after RemoveAt
                // re-checks the item that moved into slot i.
                for (int i = 0; i < PortfolioManagement.Transactions.Count; i++)
                {
                    if (PortfolioManagement.Transactions[i].Portfolio == PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex])
                    {
                        PortfolioManagement.Transactions.RemoveAt(i);
                        i--;
                    }
                }
                tblTrans.RowCount = PortfolioManagement.Transactions.Count;

                // Consolidated holdings are not adjusted piece by piece: they are cleared and
                // rebuilt from the transactions that remain. When none remain, the related tables
                // are also cleared and the holdings grid is resized.
                PortfolioManagement.ConsHoldings.Clear();
                if (PortfolioManagement.Transactions.Count == 0)
                {
                    tCH.Clear();
                    rCH.ClearIndex();
                    tblConsHoldings.RowCount = (tCH.Count == 0) ? 0 : tCH.Count + 2;
                }


                // Replays the remaining transactions in order to rebuild the consolidated
                // holdings.
                for (int i = 0; i < PortfolioManagement.Transactions.Count; i++)
                {
                    PortfolioManagement.updateConsHoldings(PortfolioManagement.Transactions[i]);
                }

                UpdateConsolidateHolding();
                updateTblTransHoldingsRows();


                // Drops profit-and-loss entries whose buy transaction belongs to the deleted
                // portfolio, using the same step-back removal as above.
                for (int i = 0; i < PortfolioManagement.PandLs.Count; i++)
                {
                    if (PortfolioManagement.PandLs[i].BuyTrans.Portfolio == PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex])
                    {
                        PortfolioManagement.PandLs.RemoveAt(i);
                        i--;
                    }
                }

                UpdateProfitAndLoss();


                // Reads the name while SelectedRowIndex still points at the portfolio being
                // deleted.
                var deletePort = PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name;

                if (PortfolioManagement.tport.Contains(deletePort))
                {
                    PortfolioManagement.tport.Remove(deletePort);
                }

                if (PortfolioManagement.totCHV.ContainsKey(deletePort))
                {
                    PortfolioManagement.totCHV.Remove(deletePort);
                }

                // The portfolio is removed last, because every step above finds it through
                // SelectedRowIndex.
                PortfolioManagement.portfolios.RemoveAt(tblNetWorth.SelectedRowIndex);

                // With no portfolios left, the grid has no rows at all, not even the spacer and
                // total rows, and the icons are hidden.
                if (PortfolioManagement.portfolios.Count == 0)
                {
                    ShowHideIcon(false);
                    tblNetWorth.RowCount = 0;
                }
                else
                {
                    tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
                }


                UpdateTotal();
                PortfolioManagement.SavePortfolios();
            }

        }

        private void contextMenuStripPortfolio_Opening(object sender, CancelEventArgs e)
        {
            // Uses the same row rule as the toolbar buttons. Only rows above the spacer enable the
            // portfolio actions.
            if (tblNetWorth.SelectedRowIndex < (tblNetWorth.RowCount - 2))
            {
                editPortfolioToolStripMenuItem.Enabled = true;
                deletePortfolioToolStripMenuItem.Enabled = true;
                depositWithdrawCashToolStripMenuItem.Enabled = true;
            }
            else
            {
                editPortfolioToolStripMenuItem.Enabled = false;
                deletePortfolioToolStripMenuItem.Enabled = false;
                depositWithdrawCashToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not when the finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
