/*
 * Loads saved preferences into the static LoginManager settings when the user type ID begins with
 * "D". For any other user, or when no preferences come back, it only switches on the order book,
 * trade book and net position refresh flags. The preference list is read by fixed position, so its
 * layout must match what ClassPreference.Getdata returns.
 */
using Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MeltaLor
{
    public class SetPreferenceValue
    {
        public static void SetValue()
        {
            if (LoginManager.UserTypeID.StartsWith("D"))
            {
                List<string> list = ClassPreference.Getdata();
                if (list?.Count > 0)
                {
                    // Indexes 4 to 7 and 18 to 23 are read, so a non-empty list needs at least 24
                    // entries. bool.Parse accepts only "True" or "False" text in any letter case
                    // and throws on anything else.
                    LoginManager.IsOrderbookRefresh = bool.Parse(list[4]);
                    LoginManager.IsTradebookRefresh = bool.Parse(list[5]);
                    LoginManager.IsNetpositionRefresh = bool.Parse(list[6]);
                    LoginManager.DefaultExchange = list[18];
                    LoginManager.DefaultSegment = list[19];
                    LoginManager.DefaultOrderQty = list[20];
                    LoginManager.DefaultFoProduct = list[21];
                    LoginManager.DefaultCmProduct = list[22];
                    LoginManager.DefaultOrderType = list[23];
                    LoginManager.DefaultCursor = list[7];
                }
                else
                {
                    // Only the refresh flags are set here, so the default exchange, segment,
                    // quantity, products, order type and cursor keep whatever values LoginManager
                    // already holds.
                    LoginManager.IsOrderbookRefresh = true;
                    LoginManager.IsTradebookRefresh = true;
                    LoginManager.IsNetpositionRefresh = true;
                }
            }
            else
            {
                LoginManager.IsOrderbookRefresh = true;
                LoginManager.IsTradebookRefresh = true;
                LoginManager.IsNetpositionRefresh = true;
            }
        }
    }
}
