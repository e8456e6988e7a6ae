/*
 * Lets the user assign a shortcut key from a fixed list to each of 24 feature windows, reloading
 * earlier choices from Core.Store and saving new ones there. Construction fills every combo with
 * the same key labels, selects index 0, then lets Setcombo override those selections from the
 * stored comma-separated string. On save, each selected label becomes a code through
 * Core.ShortCutKeys.GetKeyCode, and the code is paired with the combo's Tag in _keylistdict; the
 * first repeated nonzero code stops the save with a warning. Only when every combo passes is the
 * table published to Core.ShortCutKeys.ShortcutkeyDict, the string stored by SaveItems, and the
 * host form closed.
 */
namespace Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// ShortCutKeyMgr user control.
    /// </summary>
    public partial class ShortCutKeyMgr : UserControl
    {
        /// <summary>
        /// Key labels offered in every combo; typed as object[] so it can be handed straight to
        /// ComboBox.Items.AddRange. Entry 0, "Select", is the default each combo starts on. The
        /// labels contain no commas, which the comma-joined string in SaveItems and Setcombo
        /// depends on.
        /// </summary>
        private readonly object[] _keyslist =
          {
              "Select",
              "Ctrl + D",
              "Ctrl + H",
              "Ctrl + I",
              "Ctrl + O",
              "Ctrl + L",
              "Ctrl + Q",
              "Ctrl + E",
              "Ctrl + Alt + V",
              "Ctrl + C",
              "Ctrl + M",
              "Ctrl + F",
              "Ctrl + T",
              "Ctrl + R",
              "Ctrl + A",
              "Alt + Q",
              "Alt + Y",
              "Alt + E",
              "Alt + D",
              "Alt + M",
              "Alt + N",
              "Alt + R",
              "Alt + S",
              "Alt + I",
              "Alt + G",
              "Alt + A",
              "Shift + T",
              "Shift + H",
              "Shift + I",
              "Shift + O",
              "Shift + D",
              "Shift + Q",
              "Shift + E",
              "Shift + S",
              "Shift + V",
              "Shift + R",
              "Ctrl + Alt + V"
          };

        /// <summary>
        /// Built afresh on each save: maps a key code to the Tag of the combo that claimed it, and
        /// is used to detect two combos asking for the same code.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, string> _keylistdict = new System.Collections.Generic.Dictionary<int, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortCutKeyMgr"/> class.
        /// </summary>
        public ShortCutKeyMgr()
        {
            // The combos are created in InitializeComponent, so it must run before LoadCombo
            // touches their Items.
            InitializeComponent();
            // Fills the combos and then applies any stored selection, so the control opens showing
            // the saved keys.
            LoadCombo();
        }

        /// <summary>
        /// Populates all 24 combos, sets each to index 0 as a default, then calls Setcombo so
        /// stored choices win over that default. Any exception is written to the application log
        /// instead of being raised from the constructor.
        /// </summary>
        private void LoadCombo()
        {
            // A failure here leaves the combos partly filled or without a selection; the
            // constructor still completes.
            try
            {
                // Every combo receives the same label list, so a given index names the same key in
                // every combo.
                this.cboIntraRecFall.Items.AddRange(_keyslist);
                this.cmbChart.Items.AddRange(_keyslist);
                this.cboTrendscanner.Items.AddRange(_keyslist);
                this.cboActiveContracts.Items.AddRange(_keyslist);
                this.cboEodRpt.Items.AddRange(_keyslist);
                this.cboFnOwrksheet.Items.AddRange(_keyslist);
                this.cboFutSpread.Items.AddRange(_keyslist);
                this.cboheatmap.Items.AddRange(_keyslist);
                this.cboIdxMeter.Items.AddRange(_keyslist);
                this.cboMktDynamics.Items.AddRange(_keyslist);
                this.cboMarketMeter.Items.AddRange(_keyslist);
                this.cboOpenHL.Items.AddRange(_keyslist);
                this.cboRollOver.Items.AddRange(_keyslist);
                this.cboAlertsMng.Items.AddRange(_keyslist);
                this.cboTandSfilter.Items.AddRange(_keyslist);
                this.cboTandSsum.Items.AddRange(_keyslist);
                this.cboLiveScanner.Items.AddRange(_keyslist);
                this.cboTandS.Items.AddRange(_keyslist);
                this.cboRSsymWatch.Items.AddRange(_keyslist);
                this.cboSymMove.Items.AddRange(_keyslist);
                this.cboSetAlert.Items.AddRange(_keyslist);
                this.cboFuture.Items.AddRange(_keyslist);
                this.cboOptions.Items.AddRange(_keyslist);
                this.cboUnusualVol.Items.AddRange(_keyslist);

                // Chained assignment: 0 is assigned right to left down the chain, giving every
                // combo the "Select" entry before stored values are applied.
                this.cboOptions.SelectedIndex = this.cboUnusualVol.SelectedIndex =
                    this.cboFuture.SelectedIndex = this.cboSetAlert.SelectedIndex =
                        this.cboSymMove.SelectedIndex = this.cboTandS.SelectedIndex =
                            this.cboMktDynamics.SelectedIndex = this.cboMarketMeter.SelectedIndex =
                                this.cboRSsymWatch.SelectedIndex = this.cboRollOver.SelectedIndex =
                                    this.cboFutSpread.SelectedIndex = this.cboFnOwrksheet.SelectedIndex =
                                        this.cboEodRpt.SelectedIndex = this.cboheatmap.SelectedIndex =
                                            this.cboTrendscanner.SelectedIndex = this.cboLiveScanner.SelectedIndex =
                                                this.cboheatmap.SelectedIndex = this.cboIdxMeter.SelectedIndex =
                                                    this.cboTandSsum.SelectedIndex = this.cboTandSfilter.SelectedIndex =
                                                        this.cboAlertsMng.SelectedIndex = this.cboOpenHL.SelectedIndex =
                                                            this.cboActiveContracts.SelectedIndex = this.cboIntraRecFall.SelectedIndex =
                                                                this.cmbChart.SelectedIndex = this.cboIntraRecFall.SelectedIndex = 0;
                // Must follow the defaults so that, when no valid stored string exists, the combos
                // keep showing index 0.
                Setcombo();
            }
            catch (Exception ex)
            {
                // The exception is only logged; the user sees no message.
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Validates and saves all choices. The dictionary is cleared first so codes from an
        /// earlier, rejected attempt do not count as duplicates. Combos are checked one at a time;
        /// on the first clash the warning is shown and the method returns before anything is
        /// published or stored, leaving the dialog open for correction.
        /// </summary>
        private void btnsubmit_Click(object sender, EventArgs e)
        {
            this._keylistdict.Clear();
            // SelectedItem is read without a null check; LoadCombo gives every combo a selection
            // first.
            var code = Core.ShortCutKeys.GetKeyCode(this.cboAlertsMng.SelectedItem.ToString());
            // The Tag set in the designer, for example "FrmAlertManager", is the value recorded
            // against the key code.
            if (!this.UpdateDictionary(code, this.cboAlertsMng.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboActiveContracts.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboActiveContracts.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cmbChart.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cmbChart.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboIntraRecFall.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboIntraRecFall.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboTrendscanner.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboTrendscanner.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboEodRpt.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboEodRpt.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboFnOwrksheet.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboFnOwrksheet.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboFutSpread.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboFutSpread.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboheatmap.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboheatmap.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboIdxMeter.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboIdxMeter.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboMktDynamics.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboMktDynamics.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboMarketMeter.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboMarketMeter.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboOpenHL.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboOpenHL.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboRollOver.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboRollOver.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboTandSfilter.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboTandSfilter.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboTandSsum.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboTandSsum.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboLiveScanner.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboLiveScanner.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboTandS.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboTandS.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboSymMove.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboSymMove.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboRSsymWatch.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboRSsymWatch.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboSetAlert.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboSetAlert.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboFuture.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboFuture.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboOptions.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboOptions.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            code = Core.ShortCutKeys.GetKeyCode(this.cboUnusualVol.SelectedItem.ToString());
            if (!this.UpdateDictionary(code, this.cboUnusualVol.Tag.ToString()))
            {
                this.ShowWarningMsg();
                return;
            }
            // Runs only after all 24 combos have passed the duplicate check.
            Core.ShortCutKeys.ShortcutkeyDict.Clear();
            // The shared table now holds a copy of this instance's dictionary.
            Core.ShortCutKeys.ShortcutkeyDict = new System.Collections.Generic.Dictionary<int, string>(this._keylistdict);
            // Persists the labels, not the codes, so Setcombo can restore them as combo items next
            // time.
            SaveItems();
            // The control may be hosted without a parent form; closing happens only when one
            // exists.
            if (this.ParentForm != null)
            {
                this.ParentForm.Close();
            }
        }

        /// <summary>
        /// Restores saved selections from Core.Store key "ShortcutKey". An empty or missing value,
        /// or one that splits into fewer than 24 parts, leaves the index-0 defaults untouched.
        /// Parts are matched by position, so the order here must match SaveItems.
        /// </summary>
        private void Setcombo()
        {
            var _shorcutkey = Core.Store.Get("ShortcutKey");
            if (string.IsNullOrEmpty(_shorcutkey)) return;

            // StringSplitOptions.None keeps empty parts, so positions stay aligned even if a
            // stored label is empty.
            var cbodata = _shorcutkey.Split(new[] { ",", }, StringSplitOptions.None);

            // Guards every index up to cbodata[23]; a string with extra parts is accepted and the
            // extras are ignored.
            if (cbodata.Length < 24) return;

            // Trim removes spaces around each part, so "Ctrl + D , Alt + Q" still yields the exact
            // labels "Ctrl + D" and "Alt + Q" to match the combo items.
            this.cmbChart.SelectedItem = cbodata[0].Trim();
            this.cboSetAlert.SelectedItem = cbodata[1].Trim();
            this.cboAlertsMng.SelectedItem = cbodata[2].Trim();
            this.cboTandS.SelectedItem = cbodata[3].Trim();
            this.cboTandSfilter.SelectedItem = cbodata[4].Trim();
            this.cboTandSsum.SelectedItem = cbodata[5].Trim();
            this.cboSymMove.SelectedItem = cbodata[6].Trim();
            this.cboLiveScanner.SelectedItem = cbodata[7].Trim();
            this.cboTrendscanner.SelectedItem = cbodata[8].Trim();
            this.cboheatmap.SelectedItem = cbodata[9].Trim();
            this.cboEodRpt.SelectedItem = cbodata[10].Trim();
            this.cboIdxMeter.SelectedItem = cbodata[11].Trim();
            this.cboFuture.SelectedItem = cbodata[12].Trim();
            this.cboOptions.SelectedItem = cbodata[13].Trim();
            this.cboFnOwrksheet.SelectedItem = cbodata[14].Trim();
            this.cboFutSpread.SelectedItem = cbodata[15].Trim();
            this.cboRollOver.SelectedItem = cbodata[16].Trim();
            this.cboActiveContracts.SelectedItem = cbodata[17].Trim();
            this.cboIntraRecFall.SelectedItem = cbodata[18].Trim();
            this.cboOpenHL.SelectedItem = cbodata[19].Trim();
            this.cboRSsymWatch.SelectedItem = cbodata[20].Trim();
            this.cboMarketMeter.SelectedItem = cbodata[21].Trim();
            this.cboMktDynamics.SelectedItem = cbodata[22].Trim();
            this.cboUnusualVol.SelectedItem = cbodata[23].Trim();
        }

        /// <summary>
        /// Writes the 24 selected labels joined by commas, in the same order Setcombo reads them;
        /// for example, if cmbChart shows "Ctrl + D" and cboSetAlert "Select", the string begins
        /// "Ctrl + D,Select,". Adding or reordering a combo means changing both methods and the
        /// length check in Setcombo.
        /// </summary>
        private void SaveItems()
        {
            Core.Store.Insert("ShortcutKey", this.cmbChart.SelectedItem + "," + this.cboSetAlert.SelectedItem + ","
                 + this.cboAlertsMng.SelectedItem + "," + this.cboTandS.SelectedItem + "," + this.cboTandSfilter.SelectedItem + ","
                 + this.cboTandSsum.SelectedItem + "," + this.cboSymMove.SelectedItem + "," + this.cboLiveScanner.SelectedItem
                 + "," + this.cboTrendscanner.SelectedItem + "," + this.cboheatmap.SelectedItem + "," + this.cboEodRpt.SelectedItem
                 + "," + this.cboIdxMeter.SelectedItem + "," + this.cboFuture.SelectedItem + "," + this.cboOptions.SelectedItem
                 + "," + this.cboFnOwrksheet.SelectedItem + "," + this.cboFutSpread.SelectedItem + "," + this.cboRollOver.SelectedItem
                 + "," + this.cboActiveContracts.SelectedItem + "," + this.cboIntraRecFall.SelectedItem + "," + this.cboOpenHL.SelectedItem
                 + "," + this.cboRSsymWatch.SelectedItem + "," + this.cboMarketMeter.SelectedItem + "," + this.cboMktDynamics.SelectedItem
                 + "," + this.cboUnusualVol.SelectedItem);
        }

        /// <summary>
        /// Shared by every duplicate check in btnsubmit_Click; uses the program's own ConfirmBox
        /// with a single OK button.
        /// </summary>
        private void ShowWarningMsg()
        {
            Core.ConfirmBox.Show("Same key assigned more then one times... Please check",
                Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
        }

        /// <summary>
        /// Returns false only when a nonzero code is already claimed by an earlier combo; otherwise
        /// it records the pair and returns true.
        /// </summary>
        private bool UpdateDictionary(int code, string name)
        {
            // A code of 0 is accepted without being recorded, so any number of combos may share it
            // without a clash.
            if (code == 0) return true;
            // Whichever combo is checked first keeps the code; the later one makes the save fail.
            if (this._keylistdict.ContainsKey(code)) return false;
            this._keylistdict.Add(code, name);
            return true;
        }

        /// <summary>
        /// Closes the host form without saving; the stored string and the shared table stay as they
        /// were.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.Close();
            }
        }
    }
}
