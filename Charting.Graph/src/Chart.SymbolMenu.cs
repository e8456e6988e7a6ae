/*
 * Extends the Chart control with one symbol context menu that all charts share, and with a helper
 * whose predicate filters name-to-number pairs by key.
 */
namespace Charting.Graph
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    using AppLogs;
    using ChartData;
    using Core;
    using Newtonsoft.Json;

    public partial class Chart : UserControl
    {
        private static readonly Controls.SymCMenu CMenuSym = new Controls.SymCMenu();

        private sealed class IndNameMatcher
        {
            public string indname;
            public IndNameMatcher() { }

            /// <summary>
            /// This is a case-sensitive substring test, so indname must be set first; a null value
            /// throws.
            /// </summary>
            internal bool Matches(KeyValuePair<string, int> kv)
            {
                return kv.Key.Contains(this.indname);
            }
        }
    }
}
