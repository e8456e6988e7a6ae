/*
 * Turns key presses into opened windows. A static constructor subscribes two handlers to
 * application key events. Each handler drops the event while the workstation is locked, then hands
 * it to a processor. The processor applies a trading gate to bare function keys, matches the
 * modifier state and key against a fixed chain, asks Core.ShortCutKeys.KeyFeature for a window
 * name and passes that name to InvokeWindow. InvokeWindow maps each known name to an optional
 * feature check and an open call, and ignores any other name. LoadKeys separately rebuilds the
 * shared Core.ShortCutKeys.ShortcutkeyDict from a stored comma list, pairing entry positions with
 * window names.
 */
namespace Prog
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// All members are static, so the key map and the handler subscriptions are process-wide rather
    /// than kept per form.
    /// </summary>
    public class ShortCutKeyInvoke
    {
        /// <summary>
        /// Runs once, the first time the type is touched (for example by a call to LoadKeys), so
        /// neither handler is subscribed before then. Both handlers take the event argument as a
        /// plain object and check its type themselves.
        /// </summary>
        static ShortCutKeyInvoke()
        { 
            Core.EventManager.Add("AppKeyPress", form_KeyUp);
            Core.EventManager.Add("PreviewKeyDown", form_KeyPreview);
        }

        /// <summary>
        /// Rebuilds the key-to-window map from the stored setting. Entries are matched by position:
        /// entry i of the comma list is bound to window name i of the array below, so the stored
        /// order must follow that array. Any exception is logged and swallowed. If it happens
        /// before the swap at the end, the previous map stays in place.
        /// </summary>
        public static void LoadKeys()
        {
            try
            {
                var shortcutkeys = Core.Store.Get("ShortcutKey");
                // Splitting keeps empty pieces (StringSplitOptions.None), so an empty setting
                // gives one piece. Its length of 1 fails the count check and brings in the
                // defaults.
                var shortcutvalue = shortcutkeys.Split(new string[] { "," }, StringSplitOptions.None);
                // When the setting is empty or has fewer than the 24 entries that the Short Key
                // Manager saves, it is overwritten with the defaults below and read back.
                if (string.IsNullOrEmpty(shortcutkeys) || shortcutvalue.Length < 24)
                {
                    // The default list has 25 entries, enough to pass the count check on the next
                    // load. The spacing around the commas is uneven, which does no harm because
                    // each piece is trimmed before lookup. Reading the value back makes the parsed
                    // text match what the store now holds.
                    Core.Store.Insert("ShortcutKey", "Ctrl + C, Ctrl + A, Alt + A, Ctrl + T, Shift + T,Alt + I, Ctrl + M, Ctrl + R, Shift + R, Ctrl + H,Shift + E, Shift + I, Ctrl + F, Ctrl + O, Select,Select, Shift + O, Alt + G, Ctrl + I, Shift + H,Ctrl + L, Ctrl + Q, Shift + Q, Ctrl + Alt + V, Shift + F");
                    shortcutkeys = Core.Store.Get("ShortcutKey");
                }
                // A new dictionary is filled instead of the shared one being edited in place, so
                // the shared map changes only after every entry has been parsed.
                var ShortcutkeyDict = new Dictionary<int, string>();
                // Window names indexed by their position in the setting; the //0, //10 and //20
                // markers give the index of the line after each. With the defaults, entry 0 'Ctrl
                // + C' pairs with MainChart and entry 24 'Shift + F' pairs with FrmNewFlash.
                // FrmBulkBlockDeals and FrmAnnouncements, at 25 and 26, get a key only if the
                // setting has that many entries.
                var key = new string[]
                {
                     //0
                    "MainChart",
                    "FrmAlert",
                    "FrmAlertManager",
                    "FrmSymTS",
                    "FrmCTXTSFilter",
                    "FrmCTXTSSummary",
                    "FrmSymlMovement",
                    "FrmLiveScanner",
			        "FrmTrendScan",
			        "FrmHeatMap",

			        //10
			        "FrmEodReports",
			        "FrmSectorMeter",
			        "FrmFuture",
			        "FrmOption",
			        "FOCorner",
			        "FrmArbitrage",
			        "FrmRollOver",
			        "FrmMAContrats",
			        "FrmIntradayHL",
			        "FrmOhlWatch",

			        //20
			        "FrmRSLevels",
			        "FrmMarketMeter",
			        "FrmMarketDynamics",
			        "FrmUnusualVol",
			        "FrmNewFlash",
			        "FrmBulkBlockDeals",
			        "FrmAnnouncements",
                };
                // Split again because shortcutkeys may have just been replaced by the defaults,
                // which would leave the first split out of date.
                shortcutvalue = shortcutkeys.Split(new string[] { "," }, StringSplitOptions.None);
                for (int i = 0; i < shortcutvalue.Length; i++)
                {
                    // Trim strips the space left after each comma, so ' Ctrl + A' is looked up as
                    // 'Ctrl + A'. A result of 0 counts as no key, and that entry is skipped.
                    int keyvalue = Core.ShortCutKeys.GetKeyCode(shortcutvalue[i].Trim());
                    if (keyvalue != 0)
                    {
                        // Indexer assignment rather than Add: if two entries give the same key
                        // code, the later entry wins instead of throwing. Each key therefore maps
                        // to a single window name.
                        ShortcutkeyDict[keyvalue] = key[i].Trim();
                    }
                }
                // Clear empties the old dictionary object before the reference is swapped. Any
                // code still holding that old object sees an empty map rather than stale bindings.
                Core.ShortCutKeys.ShortcutkeyDict.Clear();
                Core.ShortCutKeys.ShortcutkeyDict = ShortcutkeyDict;

            }
            catch (Exception ex)
            {
                // Parse and store errors end here, and the caller gets no signal that the map was
                // not rebuilt.
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Handler for AppKeyPress. Key presses are ignored while the workstation is locked, and an
        /// argument that is not a KeyEventArgs is dropped without error.
        /// </summary>
        private static void form_KeyUp(object obj)
        {
            if (Core.WorkStation.IsWorkstationLocked)
                return;

            if (!(obj is KeyEventArgs))
                return;

            var objKey = (KeyEventArgs)obj;

            ProcessKeyEvent(objKey);
        }

        /// <summary>
        /// Same gating as form_KeyUp, applied to PreviewKeyDown arguments and routed to the preview
        /// processor.
        /// </summary>
        private static void form_KeyPreview(object obj)
        {
            if (Core.WorkStation.IsWorkstationLocked)
                return;

            if (!(obj is PreviewKeyDownEventArgs))
                return;
            var objKey = (PreviewKeyDownEventArgs)obj;
            ProcessPreviewKeyEvent(objKey);

        }

        /// <summary>
        /// Works in two stages. First, a trading gate can stop a bare function key with a notice.
        /// Then a chain of else-if tests picks at most one shortcut, sets invokewindow from
        /// KeyFeature, and InvokeWindow opens the window named. When no branch matches,
        /// invokewindow stays empty and InvokeWindow does nothing.
        /// </summary>
        private static void ProcessKeyEvent(KeyEventArgs e)
        {
            string invokewindow = "";
            // The gate reads the modifiers from the event itself and applies only when no Ctrl,
            // Shift or Alt is held, so Shift + F1 skips it. The notice shows only when the OMS
            // login is not valid and row selection is not allowed. Otherwise the function key
            // falls through to the chain below, where no branch tests a bare function key.
            if (!Core.LoginManager.IsOMSValid && !e.Control && !e.Shift && !e.Alt)
            {
                if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8)
                {
                    if (!Core.LoginManager.AllowRowSelect)
                    {
                        Core.ConfirmBox.Show("Trading not enabled", Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Information);
                        return;
                    }
                }
            }
            // Control + S is Search
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.S)
            {
                // The chained assignment sets the search-panel flag to true and then makes the
                // third control of the control panel visible with that value. The control is made
                // visible before PanelDisplay and SetFocus run, since a WinForms control that is
                // not visible cannot take focus. invokewindow stays empty, so the closing
                // InvokeWindow call does nothing for Ctrl + S.
                Core.AppFrame.ControlPanel.Controls[2].Visible = Core.AppFrame.IsCtrlPnlRRSearchPanel = true;
                Core.AppFrame.PanelDisplay();
                Controls.SearchPanelUC.Instance.SetFocus(true);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.C)
            {
                // Branch tests compare Control.ModifierKeys, the modifier state read at this
                // moment, for equality. Ctrl + C therefore matches only when Ctrl is the only
                // modifier held, and Ctrl + Shift + C matches no branch. The number passed to
                // KeyFeature is fixed per key, and the string it returns is the name InvokeWindow
                // switches on.
                invokewindow = Core.ShortCutKeys.KeyFeature(124);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.M)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(125);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.F)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(126);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.T)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(127);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(110);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.H)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(112);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.A)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(134);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(129);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.I)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(130);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.O)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(111);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.L)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(152);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(105);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(109);
            }
            else if (e.Control && e.Alt && e.KeyCode == Keys.V)
            {
                // Unlike the other branches, this one reads the event's own Control and Alt flags
                // and does not require an exact match. Ctrl + Alt + Shift + V lands here as well.
                invokewindow = Core.ShortCutKeys.KeyFeature(108);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(131);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.Y)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(132);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(133);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(135);

            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.F6)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(136);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.G)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(137);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.S)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(138);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.I)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(139);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.M)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(121);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.N)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(122);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(123);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.A)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(148);
            }
            else if (!Core.LoginManager.IsOMSValid && (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.F6))
            {
                if (!Core.LoginManager.AllowRowSelect)
                {
                    Core.ConfirmBox.Show("Trading not enabled", Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Information);
                }

            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.I)
            {
                // Shift branches follow the same rule as the Ctrl and Alt ones: Shift must be the
                // only modifier held.
                invokewindow = Core.ShortCutKeys.KeyFeature(141);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.O)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(142);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.H)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(143);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(144);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(146);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.S)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(145);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.T)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(140);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(149);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.V)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(151);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(147);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.F)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(154);
            }
            // Reached on every path past the gate, including keys with no match. An empty or
            // unknown name falls to the default case.
            InvokeWindow(invokewindow);
        }

        /// <summary>
        /// Mirrors ProcessKeyEvent for PreviewKeyDownEventArgs with the same key table, except that
        /// it has no plain Alt + F6 shortcut. A change to the key table has to be made in both
        /// methods to keep the two events in step.
        /// </summary>
        private static void ProcessPreviewKeyEvent(PreviewKeyDownEventArgs e)
        {
            string invokewindow = "";
            if (!Core.LoginManager.IsOMSValid && !e.Control && !e.Shift && !e.Alt)
            {
                if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8)
                {
                    if (!Core.LoginManager.AllowRowSelect)
                    {
                        Core.ConfirmBox.Show("Trading not enabled", Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Information);
                        return;
                    }
                }
            }
            // Control + S is Search
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.S)
            {
                Core.AppFrame.ControlPanel.Controls[2].Visible = Core.AppFrame.IsCtrlPnlRRSearchPanel = true;
                Core.AppFrame.PanelDisplay();
                Controls.SearchPanelUC.Instance.SetFocus(true);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.C)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(124);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.M)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(125);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.F)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(126);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.T)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(127);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(110);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.H)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(112);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.A)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(134);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(129);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.I)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(130);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.O)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(111);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.L)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(152);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(105);
            }
            else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(109);
            }
            else if (e.Control && e.Alt && e.KeyCode == Keys.V)
            {
                // As in ProcessKeyEvent, extra modifiers are allowed for Ctrl + Alt + V.
                invokewindow = Core.ShortCutKeys.KeyFeature(108);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(131);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.Y)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(132);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(133);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(135);

            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.G)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(137);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.S)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(138);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.I)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(139);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.M)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(121);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.N)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(122);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(123);
            }
            else if (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.A)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(148);
            }
            else if (!Core.LoginManager.IsOMSValid && (Control.ModifierKeys == Keys.Alt && e.KeyCode == Keys.F6))
            {
                // With no earlier Alt + F6 branch in this method, Alt + F6 reaches this test. It
                // shows the notice when the OMS login is not valid and row selection is not
                // allowed. In every other case it does nothing, because invokewindow stays empty.
                if (!Core.LoginManager.AllowRowSelect)
                {
                    Core.ConfirmBox.Show("Trading not enabled", Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Information);
                }

            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.I)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(141);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.O)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(142);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.H)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(143);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.D)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(144);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.Q)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(146);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.S)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(145);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.T)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(140);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.E)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(149);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.V)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(151);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.R)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(147);
            }
            else if (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.F)
            {
                invokewindow = Core.ShortCutKeys.KeyFeature(154);
            }
            InvokeWindow(invokewindow);
        }

        /// <summary>
        /// Maps a window name to the action that opens it. Most cases first ask Core.FeatureMaster
        /// whether a feature code is enabled and do nothing if it is not; a few open with no check.
        /// Windows tied to a symbol receive Core.LoginManager.LastTokenSelected, and the others
        /// receive null. Saved bounds come from Core.WindowsBound under a name that is usually, but
        /// not always, the form's own. Names with no case, such as FrmBulkBlockDeals,
        /// FrmAnnouncements or an empty string, do nothing.
        /// </summary>
        private static void InvokeWindow(string feature)
        {
            switch (feature)
            {
                // The chart is not created through the workspace manager. Instead a MAINCHART
                // event is raised, carrying a chart selection for the last selected token, and
                // opening the chart is left to whatever handles that event.
                case "MainChart":
                    if (Core.FeatureMaster.AcceptedSilent("MAINCHART"))
                        Core.EventManager.Invoke("MAINCHART", new Controls.ChartSelection(Core.LoginManager.LastTokenSelected));
                    break;
                case "FrmAlert":
                    // The alert window and the alert manager share the ALERTSMANAGER feature
                    // check, but only the alert window is given the selected token.
                    if (Core.FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
                        Core.WorkSpace.Manager.Create("FrmAlert", Core.LoginManager.LastTokenSelected, Core.WindowsBound.Get("FrmAlert"));
                    break;
                case "FrmAlertManager":
                    if (Core.FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
                        Core.WorkSpace.Manager.Create("FrmAlertManager", null, Core.WindowsBound.Get("FrmAlertManager"));
                    break;
                case "FrmSymTS":
                    if (Core.FeatureMaster.AcceptedSilent("TSSYMBOL"))
                        Core.WorkSpace.Manager.Create("FrmSymTS", Core.LoginManager.LastTokenSelected, Core.WindowsBound.Get("FrmSymTS"));
                    break;
                case "FrmCTXTSFilter":
                    if (Core.FeatureMaster.AcceptedSilent("TSFILTER"))
                        Core.WorkSpace.Manager.Create("FrmCTXTSFilter", Core.LoginManager.LastTokenSelected, Core.WindowsBound.Get("FrmCTXTSFilter"));
                    break;
                case "FrmCTXTSSummary":
                    if (Core.FeatureMaster.AcceptedSilent("TSSUMMARY"))
                        Core.WorkSpace.Manager.Create("FrmCTXTSSummary", Core.LoginManager.LastTokenSelected, Core.WindowsBound.Get("FrmCTXTSSummary"));
                    break;
                case "FrmSymlMovement":
                    if (Core.FeatureMaster.AcceptedSilent("SYMBOLMOVEMENT"))
                        Core.WorkSpace.Manager.Create("FrmSymlMovement", Core.LoginManager.LastTokenSelected, Core.WindowsBound.Get("FrmSymlMovement"));
                    break;
                case "FrmLiveScanner":
                    // LiveScanner, TrendScan, HeatMap, FOCorner, Arbitrage, RollOver and NewFlash
                    // open with no feature check.
                    Core.WorkSpace.Manager.Create("FrmLiveScanner", null, Core.WindowsBound.Get("FrmLiveScanner"));
                    break;
                case "FrmTrendScan":
                    Core.WorkSpace.Manager.Create("FrmTrendScan", null, Core.WindowsBound.Get("FrmTrendScan"));
                    break;
                case "FrmHeatMap":
                    // The four-argument Create takes an extra leading argument before the form
                    // name. It is 'Controls' here and for EodReports, OhlWatch and IntradayHL, and
                    // 'Prog' for FOCorner.
                    Core.WorkSpace.Manager.Create("Controls", "FrmHeatMap", null, Core.WindowsBound.Get("FrmHeatMap"));
                    break;
                case "FrmMarketMeter":
                    if (Core.FeatureMaster.AcceptedSilent("MKTMETER"))
                        Core.WorkSpace.Manager.Create("FrmMarketMeter", null, Core.WindowsBound.Get("FrmMarketMeter"));
                    break;
                case "FrmEodReports":
                    if (Core.FeatureMaster.AcceptedSilent("EODREPORT"))
                        Core.WorkSpace.Manager.Create("Controls", "FrmEodReports", null, Core.WindowsBound.Get("FrmEodReports"));
                    break;
                case "FOCorner":
                    // The FOCorner name opens the FrmVolume form with FrmVolume's bounds, so the
                    // name in the key table and the form created differ.
                    Core.WorkSpace.Manager.Create("Prog", "FrmVolume", null, Core.WindowsBound.Get("FrmVolume"));
                    break;
                case "FrmMarketDynamics":
                    if (Core.FeatureMaster.AcceptedSilent("MKTDYNAMICS"))
                        Core.WorkSpace.Manager.Create("FrmMarketDynamics", null, Core.WindowsBound.Get("FrmMarketDynamics"));
                    break;
                case "FrmArbitrage":
                    Core.WorkSpace.Manager.Create("FrmArbitrage", null, Core.WindowsBound.Get("FrmArbitrage"));
                    break;
                case "FrmRollOver":
                    Core.WorkSpace.Manager.Create("FrmRollOver", null, Core.WindowsBound.Get("FrmRollOver"));
                    break;
                case "FrmMAContrats":
                    if (Core.FeatureMaster.AcceptedSilent("ACTIVECONTRACTS"))
                        Core.WorkSpace.Manager.Create("FrmMAContrats", null, Core.WindowsBound.Get("FrmMAContrats"));
                    break;
                case "FrmRSLevels":
                    if (Core.FeatureMaster.AcceptedSilent("RSLEVELS"))
                        Core.WorkSpace.Manager.Create("FrmRSLevels", null, Core.WindowsBound.Get("FrmRSLevels"));
                    break;
                case "FrmSectorMeter":
                    if (Core.FeatureMaster.AcceptedSilent("INDEXMETER"))
                        Core.WorkSpace.Manager.Create("FrmSectorMeter", null, Core.WindowsBound.Get("FrmSectorMeter"));
                    break;
                case "FrmOhlWatch":
                    if (Core.FeatureMaster.AcceptedSilent("OHLWATCH"))
                        Core.WorkSpace.Manager.Create("Controls", "FrmOhlWatch", null, Core.WindowsBound.Get("FrmOhlWatch"));
                    break;
                case "FrmIntradayHL":
                    if (Core.FeatureMaster.AcceptedSilent("INTRAHL"))
                        Core.WorkSpace.Manager.Create("Controls", "FrmIntradayHL", null, Core.WindowsBound.Get("FrmIntradayHL"));
                    break;
                case "FrmFuture":
                    {
                        // FrmFuture uses Accepted rather than AcceptedSilent, and it returns
                        // rather than breaks. With nothing after the switch, both end the method
                        // the same way.
                        if (!Core.FeatureMaster.Accepted("FU"))
                            return;
                        // The arguments are the token as a string, '0', and the token's ticker;
                        // FrmOption below passes '1' in the same slot. Bounds come from
                        // FrmAllMarketFUT, not from the form's own name.
                        Core.WorkSpace.Manager.Create("FrmFuture", new string[] { Core.LoginManager.LastTokenSelected.ToString(), "0", Symbols.Symbols.Ticker(Core.LoginManager.LastTokenSelected) }, Core.WindowsBound.Get("FrmAllMarketFUT"));
                    }
                    break;
                case "FrmOption":
                    // Same argument layout as FrmFuture with '1' in the second slot, and bounds
                    // read under FrmAllMarket.
                    if (Core.FeatureMaster.AcceptedSilent("OP"))
                        Core.WorkSpace.Manager.Create("FrmOption", new string[] { Core.LoginManager.LastTokenSelected.ToString(), "1", Symbols.Symbols.Ticker(Core.LoginManager.LastTokenSelected) }, Core.WindowsBound.Get("FrmAllMarket"));
                    break;
                case "FrmUnusualVol":
                    if (Core.FeatureMaster.AcceptedSilent("UNUSUALVOL"))
                        Core.WorkSpace.Manager.Create("FrmUnusualVol", null, Core.WindowsBound.Get("FrmUnusualVol"));
                    break;
                case "FrmNewFlash":
                    // FrmNewFlash skips the workspace manager, the feature check and saved bounds:
                    // a new instance is constructed and shown each time the key is pressed.
                    var frm = new FrmNewFlash();
                    frm.Show();
                    break;
                // Reached for an empty name, for any name without a case, and for whatever
                // KeyFeature returns for keys this switch does not list.
                default:
                    break;
            }
        }
    }

}
