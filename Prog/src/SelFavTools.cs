/*
 * Builds a checkable list of the tools whose features are enabled and lets the user pick up to six
 * favourites. On load, each enabled tool's localized display text is mapped to its internal code
 * in _selMenuList, and the text is added to the list. Items whose code is among the saved
 * favourites start checked. Done turns the checked texts back into codes, stores them under
 * FAVTOOLS as one comma-terminated string, raises FavoriteToolsChanged and closes. Cancel and
 * Escape close without saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Prog;
using Strings;
using Core;

namespace Prog
{
    public partial class SelFavTools : Core.WSForm
    {
        /// <summary>
        /// Maps display text, which is what the list box shows and what CheckedItems returns, back
        /// to the tool code that is saved; rebuilt on every load.
        /// </summary>
        readonly Dictionary<string, string> _selMenuList = new Dictionary<string, string>();
        /// <summary>
        /// Favourite tool codes; static, so every instance of the form shares it. It is replaced on
        /// load and refilled on Done before SaveControls reads it.
        /// </summary>
        static List<string> _menuList = new List<string>();

        /// <summary>
        /// Windows message id sent when a key is released.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Closes the form when Escape is released while any child control has focus; the message
        /// still goes on to the base handler afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);

        }

        public SelFavTools()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer's size; the docked table
            // layout stretches to fill the larger window.
            Size = new Size(300, 350);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Called after base.OnLoad, so the flags and favourites read are the ones current when
            // the form loads.
            LoadTotToolsList();
        }

        private void LoadTotToolsList()
        {
            _selMenuList.Clear();


            // Every block here follows one pattern: if the feature is enabled, map its display
            // text to its code unless that text is already a key. The guard keeps Dictionary.Add
            // from throwing when two codes share a display text, and the first one wins. The flag
            // and the code are not always the same string, as with RSSYMCROSS and SCRSLEVELS
            // below.
            if (FeatureMaster.AcceptedSilent("HEATMAP"))
            {
                var wsname = Strings.Strings.Get("HEATMAP");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "HEATMAP");
                }
            }
            if (FeatureMaster.AcceptedSilent("MKTDYNAMICS"))
            {
                var wsname = Strings.Strings.Get("MKTDYNAMICS");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "MKTDYNAMICS");
                }
            }
            if (FeatureMaster.AcceptedSilent("MARKETBREADTH"))
            {
                var wsname = Strings.Strings.Get("MARKETBREADTH");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "MARKETBREADTH");
                }
            }
            if (FeatureMaster.AcceptedSilent("MKTMETER"))
            {
                var wsname = Strings.Strings.Get("MKTMETER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "MKTMETER");
                }
            }

            if (FeatureMaster.AcceptedSilent("SYMBOLMETER"))
            {
                var wsname = Strings.Strings.Get("SYMBOLMETER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "SYMBOLMETER");
                }
            }

            if (FeatureMaster.AcceptedSilent("INDEXMETER"))
            {
                var wsname = Strings.Strings.Get("INDEXMETER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "INDEXMETER");
                }
            }

            // One entry covers three feature flags; it appears if any of them is enabled.
            if (FeatureMaster.AcceptedSilent("LIVESCANNER") || FeatureMaster.AcceptedSilent("LIVESCANNERFO") || FeatureMaster.AcceptedSilent("LIVESCANNERCURFO"))
            {
                var wsname = Strings.Strings.Get("LIVESCANNER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "LIVESCANNER");
                }
            }
            if (FeatureMaster.AcceptedSilent("TRENDSCANNER"))
            {
                var wsname = Strings.Strings.Get("TRENDSCANNER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "TRENDSCANNER");
                }
            }
            if (FeatureMaster.AcceptedSilent("RSSYMCROSS"))
            {
                var wsname = Strings.Strings.Get("SCRSLEVELS");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "SCRSLEVELS");
                }
            }
            if (FeatureMaster.AcceptedSilent("INTRAHL"))
            {
                var wsname = Strings.Strings.Get("INTRAHL");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "INTRAHL");
                }
            }
            if (FeatureMaster.AcceptedSilent("CIRCUITBRKRS"))
            {
                var wsname = Strings.Strings.Get("CIRCUITBREAKER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "CIRCUITBREAKER");
                }
            }
            if (FeatureMaster.AcceptedSilent("ONLYBUYORSELL"))
            {
                var wsname = Strings.Strings.Get("ONLYBUYORSELL");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "ONLYBUYORSELL");
                }
            }
            if (FeatureMaster.AcceptedSilent("OPPORTUNITY"))
            {
                var wsname = Strings.Strings.Get("OPPURTUNITYFINDER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "OPPURTUNITYFINDER");
                }
            }
            if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
            {
                var wsname = Strings.Strings.Get("UNUSUALVOL");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "UNUSUALVOL");
                }
            }
            if (FeatureMaster.AcceptedSilent("OHLWATCH"))
            {
                var wsname = Strings.Strings.Get("OHLWATCH");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "OHLWATCH");
                }
            }

            if (FeatureMaster.AcceptedSilent("TOPSTOCKSHISTORY"))
            {
                var wsname = Strings.Strings.Get("TOPSTOCKSHISTORY");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "TOPSTOCKSHISTORY");
                }
            }

            if (FeatureMaster.AcceptedSilent("PORTFOLIOMANAGER"))
            {
                var wsname = Strings.Strings.Get("PORTFOLIOMANAGER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "PORTFOLIOMANAGER");
                }
            }
            if (FeatureMaster.AcceptedSilent("MKTGALAXY"))
            {
                var wsname = Strings.Strings.Get("MKTGALAXY");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "MKTGALAXY");
                }
            }

            if (FeatureMaster.AcceptedSilent("DMACRSOSSOVER"))
            {
                var wsname = Strings.Strings.Get("DMACRSOSSOVER");
                if (!_selMenuList.ContainsKey(wsname))
                {
                    _selMenuList.Add(wsname, "DMACRSOSSOVER");
                }
            }

            // i tracks the list box index of the item just added; this holds because the list
            // starts empty and is unsorted, so the nth item added lands at index n.
            int i = 0;
            // A null result is treated as no favourites, so the Contains call below never runs on
            // null.
            _menuList = FavouriteList.GetFavToolsList() ?? new List<string>();
            foreach (KeyValuePair<string, string> item in _selMenuList)
            {
                chkedListBoxTools.Items.Add(item.Key);

                // Matching uses the code, not the display text, so a saved favourite is found
                // whatever text its code currently maps to.
                if (_menuList.Contains(item.Value))
                {
                    chkedListBoxTools.SetItemChecked(i, true);
                }
                i++;
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Six is the limit: with 7 boxes checked a message is shown, focus returns to the list
            // and nothing is saved, so the form stays open for changes.
            if (chkedListBoxTools.CheckedItems.Count > 6)
            {
                MessageBox.Show("You have exceeded 6 selections in the Favourites List\nDelete some to add new tools");
                chkedListBoxTools.Focus();
                return;
            }

            var s1 = chkedListBoxTools.CheckedItems.OfType<string>().ToList();

            if (_menuList == null)
            {
                _menuList = new List<string>();
            }
            else
            {
                _menuList.Clear();
            }

            // Texts with no entry in _selMenuList are dropped; each remaining text is translated
            // back to its code, in list box order.
            foreach (var item in s1.Where(s => _selMenuList.ContainsKey(s)))
            {
                _menuList.Add(_selMenuList[item]);
            }
            // Saved before the event fires, so any handler that reads FAVTOOLS sees the new
            // selection.
            SaveControls();
            EventManager.Invoke("FavoriteToolsChanged", null);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; the stored favourites keep their previous value.
            Close();
        }

        private static void SaveControls()
        {
            // Puts a comma after every code, including the last: HEATMAP and MKTMETER give
            // "HEATMAP,MKTMETER,", and an empty list gives an empty string.
            var dictToString = _menuList.Aggregate("", (current, k) => current + k + @",");
            Store.Insert("FAVTOOLS", dictToString);

        }
    }
}
