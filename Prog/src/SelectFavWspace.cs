/*
 * Builds a checkable list of the workspaces the user may open and lets the user pick up to five
 * favourites. The list holds built-in workspaces whose feature is enabled plus custom ones. The
 * constructor fills the static SelList, mapping display text to a value, adds each text as an item
 * and pre-checks items whose saved form appears in the favourites. The saved form of a built-in
 * workspace is its fixed code; a custom workspace is saved by its own name. Done converts the
 * checked texts to these forms, stores them under FAVWS as one comma-terminated string, raises
 * FavoriteWsChanged and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;
using Strings;

using System.Resources;

namespace Prog
{
    public partial class SelectFavWspace : Core.WSForm
    {
        /// <summary>
        /// Favourite workspace entries; static, so all instances share it. It is replaced on load
        /// and refilled on Done before SaveControls reads it.
        /// </summary>
        static List<string> _selWsList = new List<string>();
        /// <summary>
        /// Display text mapped to a workspace code, or to a numbered CUSTOMWORKSPACE value for
        /// custom entries; static and shared by every instance, and cleared at the start of each
        /// LoadWsList.
        /// </summary>
        static readonly Dictionary<string, string> SelList = new Dictionary<string, string>();

        public SelectFavWspace()
        {
            InitializeComponent();
            // Runs in the constructor, so the list reflects the feature flags and favourites at
            // the moment the form is created rather than when it is shown.
            LoadWsList();
        }

        private void LoadWsList()
        {
            SelList.Clear();
            // Each block maps display text to a code when its feature is enabled. The ContainsKey
            // guard keeps Dictionary.Add from throwing if two codes share a display text, and the
            // first one is kept. Flag names differ from the codes, as with Smart and SMART or
            // LinkedChart and STANDARDWITHCHARTS.
            if (FeatureMaster.AcceptedSilent("Smart"))
            {
                var wsname = Strings.Strings.Get("SMART");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "SMART");
                }
            }
            if (FeatureMaster.AcceptedSilent("Standard"))
            {
                var wsname = Strings.Strings.Get("STANDARD");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARD");
                }
            }
            if (FeatureMaster.AcceptedSilent("StandardAndTrades"))
            {
                var wsname = Strings.Strings.Get("STANDARDANDTRADES");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARDANDTRADES");
                }
            }
            if (FeatureMaster.AcceptedSilent("LinkedChart"))
            {
                var wsname = Strings.Strings.Get("STANDARDWITHCHARTS");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARDWITHCHARTS");
                }
            }
            if (FeatureMaster.AcceptedSilent("StandardAndFO"))
            {
                var wsname = Strings.Strings.Get("STANDARDWITHFO");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARDWITHFO");
                }
            }
            // This entry also requires LoginManager.IsSafeMode to be false.
            if (FeatureMaster.AcceptedSilent("StandardAndNews") && !LoginManager.IsSafeMode)
            {
                var wsname = Strings.Strings.Get("STANDARDWITHNEWS");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARDWITHNEWS");
                }
            }
            if (FeatureMaster.AcceptedSilent("StandardAndScanner"))
            {
                var wsname = Strings.Strings.Get("STANDARDWITHSCAN");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "STANDARDWITHSCAN");
                }
            }
            if (FeatureMaster.AcceptedSilent("ScanAndChart"))
            {
                var wsname = Strings.Strings.Get("SCANANDCHART");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "SCANANDCHART");
                }
            }
            if (FeatureMaster.AcceptedSilent("MarketOverview"))
            {
                var wsname = Strings.Strings.Get("MARKETOVERVIEW");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MARKETOVERVIEW");
                }
            }
            if (FeatureMaster.AcceptedSilent("Trader"))
            {
                var wsname = Strings.Strings.Get("TRADER");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "TRADER");
                }
            }
            if (FeatureMaster.AcceptedSilent("MultiWatch2"))
            {
                var wsname = Strings.Strings.Get("MULTIWATCH2");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MULTIWATCH2");
                }
            }
            if (FeatureMaster.AcceptedSilent("MultiWatch4"))
            {
                var wsname = Strings.Strings.Get("MULTIWATCH4");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MULTIWATCH4");
                }
            }
            if (FeatureMaster.AcceptedSilent("AdvChartWorkspace"))
            {
                var wsname = Strings.Strings.Get("ADVCHARTWORKSPACE");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "ADVCHARTWORKSPACE");
                }
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts2"))
            {
                var wsname = Strings.Strings.Get("MULTICHARTS2");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MULTICHARTS2");
                }
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts4"))
            {
                var wsname = Strings.Strings.Get("MULTICHARTS4");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MULTICHARTS4");
                }
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts"))
            {
                var wsname = Strings.Strings.Get("MULTICHARTS");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "MULTICHARTS");
                }
            }
            if (FeatureMaster.AcceptedSilent("Charting"))
            {
                var wsname = Strings.Strings.Get("CHARTING");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "CHARTING");
                }
            }
            if (FeatureMaster.AcceptedSilent("Opportunitywks"))
            {
                var wsname = Strings.Strings.Get("OPPFINWKS");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "OPPFINWKS");
                }
            }
            if (FeatureMaster.AcceptedSilent("FOCorner"))
            {
                var wsname = Strings.Strings.Get("FOCORNER");
                if (!SelList.ContainsKey(wsname))
                {
                    SelList.Add(wsname, "FOCORNER");
                }
            }

            if (FeatureMaster.AcceptedSilent("CUSTOMWORKSPACE"))            //condition to check if customworkspace feature is enabled
            {
                string[] customList = WorkSpaceManager.GetCustomWorkSpaceList();
                if (customList.Length != 0)                     //if files exist then get the user added workspace
                {
                    int i = 1;
                    // Where is evaluated lazily, so each ContainsKey test sees entries added
                    // earlier in this loop. A name that repeats in customList, or that equals a
                    // built-in display text, is skipped and uses up no number. Example: names A,
                    // B, C with B already a key give A as CUSTOMWORKSPACE1 and C as
                    // CUSTOMWORKSPACE2.
                    foreach (var ws in customList.Where(ws => !SelList.ContainsKey(ws)))                                                     //parses every workspace sent in list
                    {
                        // The number depends on the name's position among the names kept, so it is
                        // not a stable identifier; custom favourites are therefore saved and
                        // matched by name.
                        SelList.Add(ws, "CUSTOMWORKSPACE" + i);                                   //adds the items in dictionary with customworkspace<no.> as the value, starting number 1..
                        i++;                                                                            //increments the id by one for the next workspace id..
                    }
                }
            }

            // j tracks the list box index of the item just added; this holds because the list
            // starts empty and is unsorted.
            int j = 0;
            _selWsList = FavouriteList.GetFavWsList() ?? new List<string>();
            foreach (KeyValuePair<string, string> item in SelList)
            {
                chkedListBoxWs.Items.Add(item.Key);

                string value = item.Value;
                // Custom entries are compared by name, since that is what btnOk_Click saves for
                // them.
                if (value.StartsWith("CUSTOMWORKSPACE"))
                {
                    value = item.Key;
                }
                if (_selWsList != null && _selWsList.Contains(value))
                {
                    chkedListBoxWs.SetItemChecked(j, true);
                }
                j++;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Five is the limit: 6 checked items show a message, return focus to the list and
            // leave the form open without saving.
            if (chkedListBoxWs.CheckedItems.Count > 5)
            {
                MessageBox.Show("You have exceeded 5 workspaces in the Favourites List\nDelete some to add new workspace");
                chkedListBoxWs.Focus();
                return;
            }
            if (_selWsList == null)
            {
                _selWsList = new List<string>();
            }
            else
            {
                _selWsList.Clear();
            }
            // Only checked texts that still have an entry in SelList are kept, in list box order.
            foreach (var name in chkedListBoxWs.CheckedItems.OfType<string>().ToList().Where(s => SelList.ContainsKey(s)))
            {
                // Custom workspaces store their name and built-in ones their code, mirroring the
                // comparison made when loading.
                _selWsList.Add(SelList[name].StartsWith("CUSTOMWORKSPACE") ? name : SelList[name]);
            }
            // Saved before FavoriteWsChanged fires, so any handler that reads FAVWS sees the new
            // list.
            SaveControls();
            EventManager.Invoke("FavoriteWsChanged", null);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; the stored favourites keep their previous value.
            Close();
        }

        private static void SaveControls()
        {
            // Puts a comma after every entry, including the last: STANDARD and TRADER give
            // "STANDARD,TRADER,", and an empty selection gives an empty string.
            var dictToString = _selWsList.Aggregate("", (current, k) => current + k + @",");

            Store.Insert("FAVWS", dictToString);
        }
    }
}
