/*
 * Handles column-sort requests for four tables in the portfolio manager form. Each handler reads
 * the table's chosen column id and sort order and stops early if there is no column or no rows. It
 * then uses the text sort for a fixed set of column ids and the numeric sort for every other id.
 * Finally it redraws the table.
 */
#region -- CONTROLS:v1.0.0 -----------
namespace Controls {
    using System.Windows.Forms;




    using Core.Table;

    using Strings;

    public partial class FrmPortfolioManager : Core.WSForm {
        private void tblConsHoldings_SortColumn() {
            var h = tblConsHoldings.SortColumnId;
            // Returns without sorting or redrawing when no column is chosen or the backing
            // collection is null or empty.
            if(h == null || tCH == null || tCH.Count == 0) return;
            // This value is passed unchanged to whichever sort runs.
            int s = tblConsHoldings.SortOrderColumn;
            if(h == "PORTFOLIO" || h == "SYMBOL_LDESC" || h == "Series" || h == "Exchange")
                rCH.ASort(tCH, h, s);
            else
                rCH.NSort(tCH, h, s);
            // The redraw makes the grid show the new row order.
            tblConsHoldings.InvalidateTable();
        }
        private void tblTrans_SortColumn() {
            var h = tblTrans.SortColumnId;
            if(h == null || tT == null || tT.Count == 0) return;
            int s = tblTrans.SortOrderColumn;
            // Date columns go through the text sort, keyed year first so the order is the
            // calendar order; any column id not listed here, including a renamed one, falls
            // through to the numeric sort.
            if(h == "PORTFOLIO" || h == "TRANSDATE" || h == "SYMBOL_LDESC" || h == "Series" ||
                    h == "Exchange" || h == "TRANSTYPE" || h == "NOTES")
                rtT.ASort(tT, h, s);
            else
                rtT.NSort(tT, h, s);
            tblTrans.InvalidateTable();
        }
        private void tblTransHoldings_SortColumn() {
            var h = tblTransHoldings.SortColumnId;
            if(h == null || tTH == null || tTH.Count == 0) return;
            int s = tblTransHoldings.SortOrderColumn;
            if(h == "PORTFOLIO" || h == "INVDATE" || h == "SYMBOL_LDESC" || h == "Series" || h == "Exchange")
                rTH.ASort(tTH, h, s);
            else
                rTH.NSort(tTH, h, s);
            tblTransHoldings.InvalidateTable();
        }
        private void tblPL_SortColumn() {
            var h = tblPL.SortColumnId;
            if(h == null || tPL == null || tPL.Count == 0) return;
            int s = tblPL.SortOrderColumn;
            // Both date columns use the text sort, like the other listed ids.
            if(h == "PORTFOLIO" || h == "SELLDATE" || h == "SYMBOL_LDESC" || h == "Series" || h == "Exchange" || h == "BUYDATE")
                rPL.ASort(tPL, h, s);
            else
                rPL.NSort(tPL, h, s);
            tblPL.InvalidateTable();
        }
    }
}
#endregion
