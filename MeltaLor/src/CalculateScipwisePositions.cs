using System.Collections.Generic;
using System.Data;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The position of the scrip last selected, from the NetPosition table, as the snap quote's
    /// "ScipwisePositionsUpdate" handler reads it: one row per product of
    /// { buy average, sell average, net quantity, net value, realised, unrealised, product }.
    /// </summary>
    public static class CalculateScipwisePositions
    {
        public static void CalculateScripwisePositions(DataTable netPosition)
        {
            if (netPosition == null) return;
            var values = new List<object[]>();
            foreach (DataRow row in netPosition.Rows)
            {
                if (Helper.GetTokenFromInstruemntToken(row["instrument_token"] + "") != LoginManager.LastTokenSelected)
                    continue;
                values.Add(new object[]
                {
                    Number(row["day_buy_price"]), Number(row["day_sell_price"]), Number(row["quantity"]),
                    Number(row["value"]), Number(row["realised"]), Number(row["unrealised"]), row["product"] + ""
                });
            }
            if (values.Count > 0)
                EventManager.Invoke("ScipwisePositionsUpdate", values);
        }

        private static double Number(object value)
        {
            double number;
            double.TryParse(value + "", out number);
            return number;
        }
    }
}
