using AppLogs;
using Core;
using ExData;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Symbols;
using Data;

namespace MeltaLor
{
    public static class TriggerRangeForCo
    {
        private static Dictionary<int, Tuple<float, float, float>> _coverorder = new Dictionary<int, Tuple<float, float, float>>();
        private static readonly string _rtnFilePath;

        static TriggerRangeForCo ()
        {
            _rtnFilePath = LoginManager.AllUsersPath + @"\Data\";
        }

        /// <summary>
        /// Returns the trigger band (lower, upper) plus Item2 and Item3 of the token's entry in
        /// LoginManager._coverorder. It returns null when the token has no entry.
        /// </summary>
        internal static Tuple<float, float, float, float> GetTriggerPriceRange(int token, bool buy) {
            if (!LoginManager._coverorder.TryGetValue(token, out var coverOrder))
            {
                Logs.Instance.Trace("trigger range:\t" + token + "Value null");
                return null;
            }
            float price = 0f;
            float lowerPrice = 0f;
            float upperPrice = 0f;
            // A buy is measured from the ask and a sell from the bid. float.Parse throws if the
            // quote text is not numeric.
            price = float.Parse(Symbol.Value(token, buy ? "SYMBOL_ASK" : "SYMBOL_BID"));
            Logs.Instance.Trace("trigger range:\t" + coverOrder.Item1 + "," + coverOrder.Item2 + ",Price" + price.ToString());
            // Item1 is a percentage of the quote. For example, 2 at 500 gives a range of 10, so a
            // buy band is 490..500 and a sell band is 500..510.
            float range = coverOrder.Item1 / 100f * price;
            if (buy)
            {
                lowerPrice = price - range;
                upperPrice = price;
            }
            else
            {
                lowerPrice = price;
                upperPrice = price + range;
            }
            float tickSize = (float)Symbols.Symbols.Ticksize(token);
            return new Tuple<float, float, float, float>(RoundToTickSizeUp(lowerPrice, tickSize), RoundToTickSizeDown(upperPrice, tickSize), coverOrder.Item2, coverOrder.Item3);
        }
        private static float RoundToTickSizeUp(float price, float tickSize)
        {
            // Moves up to the tick multiple at or above the price. For example, 490.03 with a tick of 0.05 gives
            // 490.05. A tick such as 0.05 has no exact float, so a price on a multiple can leave a
            // tiny remainder instead of 0; that too counts as on the tick.
            float remainder = price % tickSize;
            return remainder < tickSize / 1000f ? price : price + (tickSize - remainder);
        }
        private static float RoundToTickSizeDown(float price, float tickSize)
        {
            // Drops to the tick multiple below. For example, 510.07 with a tick of 0.05 gives
            // 510.05.
            return price - (price % tickSize);
        }
     }
}
