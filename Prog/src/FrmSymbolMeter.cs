/*
 * Lets the user pick a market group from a tree, tick its symbols in a checked list, and see the
 * ticked symbols as bars in the symbol meter control; clicking a bar shows that symbol's quote
 * details, which a timer refreshes. The tree handler sets the shared state mid, ind and tokVal,
 * and the check handler reads it to build each SymbolMeterItem. On closing, the bar list is
 * binary-serialized to SymMeter.dat and the window placement is written to settings. On loading,
 * the list is read back through a binder that limits the accepted types, and the checked list is
 * rebuilt from the first saved item's market and group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;
using Symbols;
using Strings;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Data;
using System.Drawing;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// A form used to display the symbol meter.
    /// </summary>
    public partial class FrmSymbolMeter : WSForm
    {
        /// <summary>
        /// Windows key-up message; ProcessKeyPreview compares each previewed message against it to
        /// catch Escape.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        /* Variables */
        private List<int> idxToken;
        /// <summary>
        /// Tokens of the group restored in Form1_Load; each one's position in this array is also
        /// its key in tokVal.
        /// </summary>
        private Int32[] idxTokens;
        /// <summary>
        /// Market id taken from the grandparent of the selected tree leaf; it is stored in every
        /// SymbolMeterItem added afterwards.
        /// </summary>
        private Int32 mid;
        /// <summary>
        /// Maps a position in clbSymbols to a symbol token; clbSymbols_ItemCheck looks tokens up by
        /// e.Index, so the keys must match the list positions.
        /// </summary>
        private readonly Dictionary<Int32, Int32> tokVal = new Dictionary<Int32, Int32>();
        /// <summary>
        /// Text of the selected group leaf; new items record it as their group so that Form1_Load
        /// can rebuild the same list later.
        /// </summary>
        private String ind = "";
        /// <summary>
        /// Token whose details timerUpdate_Tick shows; it stays 0 until a bar is selected.
        /// </summary>
        private Int32 token;

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmSymbolMeter()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // restore symbol meter's size and location
            if (Prog.Properties.Settings.Default.SymbolMeterMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.SymbolMeterWinLocation;
                this.Size = Prog.Properties.Settings.Default.SymbolMeterWinSize;
            }
            else if (Prog.Properties.Settings.Default.SymbolMeterMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.SymbolMeterWinLocation;
                this.Size = Prog.Properties.Settings.Default.SymbolMeterWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.SymbolMeterWinLocation;
                this.Size = Prog.Properties.Settings.Default.SymbolMeterWinSize;
            }

            // Checks whether the saved location lies on any current screen. For example, with two
            // screens and the point on neither, the second pass gives screenIndex 2 == Length, so
            // lastScreen is true and the settings are reset.
            bool lastScreen = false;
            Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            int screenIndex = 0;
            foreach (Screen s in screens)
            {
                lastScreen = ++screenIndex == screens.Length;

                if (s.Bounds.Contains(Prog.Properties.Settings.Default.SymbolMeterWinLocation))
                {
                    break;
                }

                if (lastScreen)
                {
                    // Reset changes only the stored settings; Location and Size have already been
                    // applied above.
                    Prog.Properties.Settings.Default.Reset();
                    break;
                }
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Allows all types of controls to get the keyboard input keys
        /// </summary>
        public override bool Accept(Object args)
        {
            // Returns true for any argument, including null.
            return true;
        }

        //---------------------------------------------------------------------
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes the form on key release; the message still goes on to the base class.
            if (m.Msg == FrmSymbolMeter.WM_KEYUP)
            {
                if ((Keys)m.WParam.ToInt32() == Keys.Escape)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// To fill the Tree view with indices
        /// </summary>
        private void FillIndices()
        {
            // Any exception is logged and ends the fill, which can leave the tree partly built.
            try
            {
                // Each active market becomes a root node whose Tag holds its id;
                // tvIndices_AfterSelect later parses that Tag from a leaf's grandparent.
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    Int32 id = UC.GetAciveMktID(i);
                    TreeNode tn = new TreeNode(UC.GetMarketName(id));
                    tn.Tag = id;
                    this.tvIndices.Nodes.Add(tn);

                    //This is done so that these always come first in the
                    //tree view and hence are easily accessible to the user
                    TreeNode nMain = new TreeNode();
                    nMain.Name = "nMain";
                    nMain.Tag = "M";
                    nMain.Text = "Indices";

                    TreeNode nSectors = new TreeNode();
                    nSectors.Name = "nSectors";
                    nSectors.Tag = "SR";
                    nSectors.Text = "Sectors";

                    TreeNode nOtGrp = new TreeNode();
                    nOtGrp.Name = "nothergroup";
                    nOtGrp.Tag = "OG";
                    nOtGrp.Text = "Other Groups";

                    // Nodes[i] refers to the node just added only if the tree was empty before the
                    // loop, because the root index must equal i.
                    tvIndices.Nodes[i].Nodes.AddRange(new TreeNode[] { nMain, nSectors, nOtGrp });

                    for (int j = 0; j < tvIndices.Nodes[i].Nodes.Count; j++)
                    {
                        bool isFOTokenAvail = false;

                        int count = 0;
                        // Appending "" turns the Tag into a string and makes a null Tag "", which
                        // is skipped.
                        string key = tvIndices.Nodes[i].Nodes[j].Tag + "";
                        if (key == "")
                            continue;

                        if (key == "OG")
                        {
                            List<int> ids = Symbols.Symbols.CashInFO(id);
                            // The four F&O leaves are offered only when CashInFO returns a list no
                            // longer than FeatureMaster.TotalSymbol; count += 4 reserves their
                            // slots in the array.
                            if (ids != null && ids.Count <= FeatureMaster.TotalSymbol)
                            {
                                count += 4;
                                isFOTokenAvail = true;
                            }
                        }

                        var groupArray = SIMap.Indices(id, key);
                        if (groupArray != null)
                        {
                            // Only non-empty names are counted, so the array fits exactly.
                            // Example: OG with F&O available and groupArray {"A","","B"} gives
                            // count 6, with slots 0 to 3 for F&O and 4 and 5 for "A" and "B".
                            Array.ForEach(groupArray, s => { if (s == null || s == "") return; count++; });

                            TreeNode[] subNodesArray = new TreeNode[count];
                            int len = groupArray.Length;
                            int m = 0;

                            int k = 0;
                            // These leaves are added only inside the groupArray != null branch, so
                            // an OG group with no SIMap entries gets none of them.
                            if (key == "OG" && isFOTokenAvail)
                            {
                                subNodesArray[k++] = new TreeNode("Underlying FnO Scrips");
                                subNodesArray[k++] = new TreeNode("Near Futures");
                                subNodesArray[k++] = new TreeNode("Next Futures");
                                subNodesArray[k++] = new TreeNode("Far Futures");
                            }

                            while (m < len)
                            {
                                if (groupArray[m] == null || groupArray[m] == "")
                                {
                                    m++;
                                    continue;
                                }
                                subNodesArray[k++] = new TreeNode(groupArray[m++]);
                            }

                            tvIndices.Nodes[i].Nodes[j].Nodes.AddRange(subNodesArray);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }


        //----------------------------------------------------------------------
        /// <summary>
        /// Adding corresponding symbols to the Symbol list
        /// </summary>
        private void tvIndices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When the INDEXGROUP feature is not accepted, selecting a node does nothing.
            if (!FeatureMaster.Accepted("INDEXGROUP"))
                return;

            try
            {
                // Only third-level leaves continue; selecting a market or group node leaves the
                // lists and bars untouched.
                if (e.Node.Parent == null || e.Node.Parent.Parent == null)
                    return;

                // A new leaf selection drops every current bar as well as the list entries, so
                // only one group is shown at a time.
                this.clbSymbols.Items.Clear();
                this.tokVal.Clear();
                this.symbolMeter.Items.Clear();
                ind = e.Node.Text;
                // TryParse leaves mid at 0 when the Tag is not numeric, and the mid < 1 test below
                // then stops the method.
                Int32.TryParse(e.Node.Parent.Parent.Tag + "", out mid);
                if (mid < 1 || ind == null || ind == "")
                    return;

                // The four fixed leaf texts choose the F&O sources, with 1, 2 and 3 passed as the
                // futures month for near, next and far. Any other text is treated as a group name
                // and looked up in SIMap.
                if (ind == "Underlying FnO Scrips")
                {
                    idxToken = Symbols.Symbols.CashInFO(mid);
                }
                else if (ind == "Near Futures")
                {
                    idxToken = Symbols.Symbols.FutMonthToks(mid, 1);
                }
                else if (ind == "Next Futures")
                {
                    idxToken = Symbols.Symbols.FutMonthToks(mid, 2);
                }
                else if (ind == "Far Futures")
                {
                    idxToken = Symbols.Symbols.FutMonthToks(mid, 3);
                }
                else
                {
                    idxToken = SIMap.MappedTokensList(mid, ind);
                }

                if (idxToken == null)
                    return;

                for (int i = 0; i < idxToken.Count; i++)
                {
                    string tic = Symbols.Symbols.Name(idxToken[i]);
                    if (tic != "")
                    {
                        // The key is the index in clbSymbols. Tokens with an empty name get no
                        // list entry.
                        int j = this.clbSymbols.Items.Add(tic);
                        this.tokVal.Add(j, idxToken[i]);
                        this.clbSymbols.SetItemChecked(j, false);
                    }
                }

                // The handler is subscribed here and again in Form1_Load, so clicking a bar
                // reaches symbolMeter_OnBarSelected.
                symbolMeter.OnBarSelected += new SymbolMeter.SymbolMeter.barSelectedEventHandler(symbolMeter_OnBarSelected);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        protected override void SetText()
        {
            base.SetText();

            this.Text = Strings.Strings.Get("SYMBOLMETER");

            // labelChg is null until InitializeComponent has run; in that case only the form title
            // is set.
            if (labelChg == null)
                return;

            this.labelPrice.Text = Strings.Strings.Get("PRICE");

            this.labelChg.Text = Strings.Strings.Get("CHG");

            this.labelOpen.Text = Strings.Strings.Get("OPEN");

            this.labelClose.Text = Strings.Strings.Get("CLOSE");

            this.labelHigh.Text = Strings.Strings.Get("HIGH");

            this.labelLow.Text = Strings.Strings.Get("LOW");

            this.labelVolume.Text = Strings.Strings.Get("SYMBOL_TOTVOL");

            this.labelLTTime.Text = Strings.Strings.Get("SYM_LTTIME");
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Restores the saved symbols and fills the indices tree
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // OpenOrCreate creates an empty file on first use, and the Length check then skips
            // deserialization.
            FileStream s0 = new FileStream(LoginManager.UserPath + "\\SymMeter.dat", FileMode.OpenOrCreate);
            if (s0.Length != 0)
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder limits which types the file may contain; an unexpected type throws
                // and is logged below, leaving Items unchanged.
                formatter.Binder = new SymbolMeterItemsBinder();
                try
                {
                    this.symbolMeter.Items = (List<SymbolMeterItem>)formatter.Deserialize(s0);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }

            // Turning sorting off keeps list positions in insertion order, so the index j used
            // below matches the tokVal key.
            this.clbSymbols.Sorted = false;
            s0.Close();

            FillIndices();

            // Adding the tokens present in the file to the list of index tokens
            if (symbolMeter.Items.Count > 0)
            {
                // Only the first saved item's market and group are used to rebuild the list; bars
                // from other groups stay in the meter without list entries.
                string s = symbolMeter.Items[0].sid;
                int m = symbolMeter.Items[0].mid;

                if (UC.IsActiveMarket(m) && s != null)
                    idxTokens = SIMap.MappedTokens(m, s);

                // When no tokens map, the method returns here and also skips
                // Logs.WriteFeatureCount.
                if (idxTokens == null || idxTokens.Length < 0)
                    return;

                // Every token gets a key equal to its array index; unlike tvIndices_AfterSelect,
                // this path does not skip tokens with empty names.
                for (int j = 0; j < idxTokens.Length; j++)
                    tokVal.Add(j, idxTokens[j]);

                for (int i = 0; i < idxTokens.Length; i++)
                {
                    string tic = Symbols.Symbols.Ticker(idxTokens[i]);
                    // Each entry is checked exactly when a bar for its token already exists.
                    if (isBarPresent(idxTokens[i]))
                        this.clbSymbols.Items.Add(tic, true);
                    else
                        this.clbSymbols.Items.Add(tic, false);
                }

                symbolMeter.OnBarSelected += new SymbolMeter.SymbolMeter.barSelectedEventHandler(symbolMeter_OnBarSelected);
            }
            Logs.WriteFeatureCount("SYMBOLMETER");
        }

        /// <summary>
        /// Shows the details panel and refreshes it at once instead of waiting up to 2000 ms for
        /// the next timer tick.
        /// </summary>
        private void symbolMeter_OnBarSelected(int tok)
        {
            token = tok;
            this.detailsTableLayoutPanel.Visible = true;
            timerUpdate_Tick(null, null);
        }

        private void cbMarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Linear scan matching tokens; clbSymbols_ItemCheck uses it to avoid adding duplicate
        /// bars.
        /// </summary>
        private bool isBarPresent(int tok)
        {
            foreach (SymbolMeterItem item in symbolMeter.Items)
            {
                if (item.token == tok)
                    return true;
            }
            return false;
        }

        private void clbSymbols_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the state changes; when no item is selected, the change
            // goes through without touching the meter.
            if (clbSymbols.SelectedItem == null)
                return;

            // Setting NewValue to Unchecked cancels the check once the meter holds 80 items.
            if (e.NewValue == CheckState.Checked && symbolMeter.Items.Count >= 80)
            {
                e.NewValue = CheckState.Unchecked;
                ConfirmBox.Show("You have reached 80 Symbols limit");
                return;
            }

            if (e.NewValue == CheckState.Checked)
            {
                int token;
                // TryGetValue leaves token at 0 when the index has no entry in tokVal.
                tokVal.TryGetValue(e.Index, out token);
                if (!isBarPresent(token))
                {
                    // The item records the current group and market, which Form1_Load reads on the
                    // next start.
                    symbolMeter.Items.Add(new SymbolMeterItem(token, ind, mid));
                }
            }
            else
            {
                // Only the first bar with a matching token is removed.
                for (int i = 0; i < this.symbolMeter.Items.Count; i++)
                {
                    int token;
                    tokVal.TryGetValue(e.Index, out token);
                    if (symbolMeter.Items[i].token == token)
                    {
                        symbolMeter.Items.RemoveAt(i);
                        break;
                    }
                }
            }

            this.symbolMeter.Invalidate();
        }

        /// <summary>
        /// Runs every 2000 ms from the timer and directly on each bar selection; it repaints the
        /// meter and refreshes the details for token.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            this.symbolMeter.Invalidate();
            lblSymbolName.Text = Symbols.Symbols.Ticker(token) + " " + Symbol.Value(token, "SYMBOL_CHANGEPC") + "%";

            // The sign of SYMBOL_CHANGE sets the colour: zero or above gives the up colour, and a
            // value such as -1.5 gives the down colour.
            float chgPC = float.Parse(Symbol.Value(token, "SYMBOL_CHANGE"));

            labelPriceValue.Text = Symbol.Value(token, "SYMBOL_TPRICE");
            labelChgPCValue.Text = Symbol.Value(token, "SYMBOL_CHANGE");
            labelOpenValue.Text = Symbol.Value(token, "SYMBOL_OPEN");
            labelCloseValue.Text = Symbol.Value(token, "SYMBOL_CLOSE");
            labelHighValue.Text = Symbol.Value(token, "SYMBOL_HIGH");
            labelLowValue.Text = Symbol.Value(token, "SYMBOL_LOW");
            labelVolumeValue.Text = Symbol.Value(token, "SYMBOL_TOTVOL");
            labelLTTimeValue.Text = Symbol.Value(token, "SYMBOL_TIME");

            if (chgPC >= 0)
                labelChgPCValue.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            else if (chgPC < 0)
                labelChgPCValue.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
        }

        private void FrmSymbolMeter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FileMode.Create truncates the file, so it always holds exactly the current bar list,
            // even when that list is empty.
            FileStream s0 = new FileStream(LoginManager.UserPath + "\\SymMeter.dat", FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(s0, this.symbolMeter.Items);
            s0.Close();

            // save the state of the symbol meter window
            if (this.WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds gives the bounds of the normal window state, so restoring from
                // maximized or minimized brings back the real size.
                Properties.Settings.Default.SymbolMeterWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SymbolMeterWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SymbolMeterMaximised = true;
                Properties.Settings.Default.SymbolMeterMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.SymbolMeterWinLocation = this.Location;
                Properties.Settings.Default.SymbolMeterWinSize = this.Size;
                Properties.Settings.Default.SymbolMeterMaximised = false;
                Properties.Settings.Default.SymbolMeterMinimised = false;
            }
            else
            {
                Properties.Settings.Default.SymbolMeterWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SymbolMeterWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SymbolMeterMaximised = false;
                Properties.Settings.Default.SymbolMeterMinimised = true;
            }

            // Settings persist only through this call; OnLoad reads them on the next open.
            Properties.Settings.Default.Save();
        }

        private void panelSelectSymbols_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The details panel stays hidden until the next bar selection shows it again.
        /// </summary>
        private void clbSymbols_MouseClick(object sender, MouseEventArgs e)
        {
            this.detailsTableLayoutPanel.Visible = false;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Restricts the saved symbol meter file to the expected item types
        /// </summary>
        private sealed class SymbolMeterItemsBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type and, for arrays, checks the element type. It accepts
            /// List&lt;SymbolMeterItem&gt;, types from SymbolMeterItem's assembly, primitives,
            /// enums, string, decimal and DateTime; it throws for anything else, including names it
            /// cannot resolve.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                Type check = (type != null && type.IsArray) ? type.GetElementType() : type;

                if (check != null && (check == typeof(List<SymbolMeterItem>)
                    || check.Assembly == typeof(SymbolMeterItem).Assembly
                    || check.IsPrimitive || check.IsEnum
                    || check == typeof(string) || check == typeof(decimal) || check == typeof(DateTime)))
                {
                    return type;
                }

                throw new SerializationException("Unexpected type in symbol meter file: " + typeName);
            }
        }
    }
}
