using System.Data;

namespace Prog
{
    /// <summary>
    /// The option pay-off window's data set: one table, OptionPayOffDetails, a row for each leg of
    /// the strategy, its columns in the order OptionPayOffCus adds them.
    /// </summary>
    public class OptionStrategyDset : DataSet
    {
        public OptionStrategyDset()
        {
            DataSetName = "OptionStrategyDset";
            var table = Tables.Add("OptionPayOffDetails");
            foreach (var column in new[] { "bstr_Exchange", "bstr_OptName", "bstr_ExpiryDate", "bstr_OptType", "bstr_Strike",
                                           "bstr_Ltp", "bstr_BuySell", "bstr_LotSize", "bstr_LotQty", "dtoken" })
            {
                table.Columns.Add(column, typeof(string));
            }
        }
    }
}
