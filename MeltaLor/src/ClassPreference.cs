/*
 * Keeps an in-memory list of order-preference strings, loaded once from Core.Store under "Order
 * Preference" as comma-separated text, and writes the list back in the same form. A list counts as
 * valid only when it has at least 25 entries. Shorter stored values are ignored at load, Getdata
 * returns null for them, and Writedata stores nothing.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class ClassPreference
    {
        
        /// <summary>
        /// Filled by the static constructor before any member runs. Setdata replaces its contents,
        /// and Getdata hands out this same instance rather than a copy.
        /// </summary>
        static readonly List<string> OrderPreferDic;

        static ClassPreference()
        {
            OrderPreferDic = new List<string>();
            SetStoredData();
        }

        static void SetStoredData()
        {
            string getvalue =  Core.Store.Get("Order Preference");

            if (string.IsNullOrEmpty(getvalue)) return;
            
            // StringSplitOptions.None keeps empty entries, so "a,,b" yields three items and blank
            // entries count toward the 25.
            string[] getlist = getvalue.Split(new[] { "," }, System.StringSplitOptions.None);
            if (getlist.Length < 25) return;
            OrderPreferDic.AddRange(getlist);
        }


        public static void Setdata(List<string> listvalue)
        {
            OrderPreferDic.Clear();
            OrderPreferDic.AddRange(listvalue.ToArray());
        }

        public static void Writedata()
        {
            if (OrderPreferDic == null || OrderPreferDic.Count < 25) return;
           
            // Only the first 25 entries are joined, so anything after index 24 is left out of the
            // stored text.
            Core.Store.Insert("Order Preference",
              OrderPreferDic[0] + "," + OrderPreferDic[1] + "," +
              OrderPreferDic[2] + "," + OrderPreferDic[3] + "," + OrderPreferDic[4] + "," +
              OrderPreferDic[5] + "," + OrderPreferDic[6] + "," +
                OrderPreferDic[7] + "," + OrderPreferDic[8] + "," + OrderPreferDic[9] + "," + OrderPreferDic[10] + "," +
                OrderPreferDic[11] + "," + OrderPreferDic[12] + "," + OrderPreferDic[13] + "," + OrderPreferDic[14] + "," +
                OrderPreferDic[15] + "," + OrderPreferDic[16] + "," + OrderPreferDic[17] + "," + OrderPreferDic[18] + "," +
                OrderPreferDic[19] + "," + OrderPreferDic[20] + "," + OrderPreferDic[21] + "," +
                OrderPreferDic[22] + "," + OrderPreferDic[23] + "," + OrderPreferDic[24]);
        }
         

        public static List<string> Getdata()
        {
            if (OrderPreferDic == null || OrderPreferDic.Count < 25) return null;
            return OrderPreferDic;
        }

    }
}
