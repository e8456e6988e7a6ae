/*
 * Provides a TextBox that, as the user types, shows a borderless, topmost pop-up form holding a
 * two-column ListView of matching symbols just under the box. Load fills SymbolList from
 * Symbols.AllScripsMasterTokenList, and until it runs there is nothing to match. Each key release
 * other than Up or Down runs ShowAutoComplete, which has BeforeDisplayingAutoComplete filter
 * SymbolList on the upper-cased text and then shows or hides the pop-up. On KeyDown, SelectItem
 * handles the selection keys enabled in mySelectionMethods and copies a row into the text;
 * otherwise Up or Down moves focus into the list. Clicking a row, or pressing Enter inside the
 * list, also writes its text and hides the pop-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Symbols;

namespace Controls
{
    public class CustomAutoCompleteTextbox : TextBox
    {
        public int Tabs;
        /// <summary>
        /// Top-level form found by walking the Parent chain; it is refreshed on ParentChanged and
        /// before each show, and HasLostFocus checks its ActiveControl.
        /// </summary>
        private Form myParentForm;
        public enum DisplayPosition
        {
            Bottom,
            Top
        }
        /// <summary>
        /// Bit flags tested with &amp; in SelectItem; for example the default OnEnterDoubleClick is
        /// 1|4 = 5, so Enter selects (5 &amp; 1 = 1) but Tab does not (5 &amp; 8 = 0).
        /// </summary>
        public enum SelectOptions
        {
            None = 0,
            OnEnterPress = 1,
            OnSingleClick = 2,
            OnDoubleClick = 4,
            OnTabPress = 8,
            OnRightArrow = 16,
            OnEnterSingleClick = OnEnterPress | OnSingleClick,
            OnEnterSingleDoubleClicks = OnEnterPress | OnSingleClick | OnDoubleClick,
            OnEnterDoubleClick = OnEnterPress | OnDoubleClick,
            OnEnterTab = OnEnterPress | OnTabPress
        }
        /// <summary>
        /// Load fills this with symbol names, but the filtering reads SymbolList instead.
        /// </summary>
        public List<string> AutoCompleteList { get; set; }

        /// <summary>
        /// Holds the arguments built by the most recent ShowAutoComplete.
        /// </summary>
        AutoCompleteEventArgs Args;
        public override string SelectedText
        {
            get
            {
                return base.SelectedText;
            }

            set
            {
                base.SelectedText = value;
            }
        }

        public override int SelectionLength
        {
            get
            {
                return base.SelectionLength;
            }

            set
            {
                base.SelectionLength = value;
            }
        }
        private ListView Lbox
        {
            get
            {
                return myLbox;
            }
        }

      private  bool First = true;

        public List<string> test = new List<string>();
        /// <summary>
        /// Full result of the last filtering; DoShowAuto puts at most its first 50 rows into the
        /// list.
        /// </summary>
        private ListViewItem[] myAutoCompleteList = new ListViewItem[0];
        private ListView myLbox = new ListView();
        private Form myForm = new Form();

        /// <summary>
        /// Enabled only once the pop-up is shown, at a 10 ms interval; each tick runs HideAuto, and
        /// DoHideAuto disables it again.
        /// </summary>
        private Timer HideTimer = new Timer();

        /// <summary>
        /// Started by DFocus and stopped by DoHideAuto.
        /// </summary>
        private Timer FocusTimer = new Timer();
        private SelectOptions mySelectionMethods = SelectOptions.OnEnterDoubleClick;
        /// <summary>
        /// When true, DoSelectItem highlights the part of the chosen row that extends past what was
        /// typed.
        /// </summary>
        private  bool mySelectTextAfterItemSelect = true;
        private FormBorderStyle myAutoCompleteFormBorder = FormBorderStyle.None;
        int LastItem;
        /// <summary>
        /// Row taken by key selection; nothing in this class assigns it, so it stays at the int
        /// default 0 and Enter takes the first row.
        /// </summary>
        int CustomSelectedIndex;
        /// <summary>
        /// A first word from this list limits matches to that exchange.
        /// </summary>
        List<string> exchangeList = new List<string> { "NSE", "BSE", "MCX" };
        /// <summary>
        /// A first word from this list limits matches to a group of InstType codes.
        /// </summary>
        List<string> otherOptionsList = new List<string> { "FUT", "OPT","CUR","EQT" };
        List<MasterSymbol> SymbolList = new List<MasterSymbol>();
        List<string> MasterList = new List<string>();
        //constructors
        public CustomAutoCompleteTextbox()
            : base()
        {
            // Click and KeyUp on the list write the chosen row back; the hide timer only starts
            // ticking once DoShowAuto enables it.
            myLbox.Click += new EventHandler(myLbox_Click);
            this.KeyDown += CustomAutoCompleteTextbox_KeyDown;
            this.ParentChanged += new EventHandler(CustomAutoCompleteTextbox_ParentChanged);
            this.LostFocus += CustomAutoCompleteTextbox_LostFocus;
            myLbox.KeyUp += myLbox_KeyUp;
            HideTimer.Tick += new EventHandler(DoHide);
        }

        private void CustomAutoCompleteTextbox_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SymbolList keeps the master list object itself, while MasterList and AutoCompleteList
        /// get new lists of names. On an exception the message is logged and null is returned, and
        /// fields assigned before the failure keep their new values.
        /// </summary>
        public List<MasterSymbol> Load()
        {
            try
            {
				  var symbols = Symbols.Symbols.AllScripsMasterTokenList;
                MasterList = symbols.Select(item => item.Name).ToList();
                AutoCompleteList= symbols.Select(item => item.Name).ToList();
				SymbolList = symbols;
                return SymbolList;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Instance.Trace("AllScriptoken list error" + "\r\n" + ex.Message.ToString());
                return null;
            }
        }
        //Event Handlers
        private void BeforeDisplayingAutoComplete(object sender, AutoCompleteEventArgs e)
        {
            // Matching below uses == and string.Contains, which are case-sensitive, so only the
            // upper-cased text is compared. On empty text e keeps the list ShowAutoComplete put in
            // it, which is the previous result.
            string Name = this.Text.ToUpper();
            if (Name == "")
            {
                return;
            }
            ListViewItem[] newLi = new ListViewItem[0];
            // The first space-separated word picks the mode; "NSE REL" gives "NSE", while "NSE"
            // alone also needs Length > 3 and so falls to the general search below.
            var exchange = Name.Split(' ')[0];
            

            if (exchangeList.Contains(exchange) && Name.Length>3)
            {
                // A length of 4 means exactly the prefix and a space, such as "NSE ", so every
                // symbol of that exchange is listed, sorted by name.
                if (Name.Length <= 4)
                {
                    newLi = SymbolList.Where(s => s.Exchange == exchange)
                            .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                            .ToArray();
                    newLi = (from ListViewItem k in newLi orderby k.Text select k).ToArray();

                }
                else
                {
                    var symbolName = Name;
                    // "NSE REL" becomes "REL". Rows are ordered by where "REL" occurs in the name,
                    // so names starting with it come first, and the stable sort keeps SymbolList
                    // order on ties.
                    symbolName = symbolName.Replace(exchange + " ", "");
                    newLi = SymbolList.Where(s => s.Exchange == exchange && s.Name.Contains(symbolName))
                         .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                         .ToArray();
                    newLi = (from ListViewItem k in newLi orderby k.Text.IndexOf(symbolName) select k).ToArray(); 
                }
            }
            else if (otherOptionsList.Contains(exchange) && Name.Length > 3)
            {
                if (Name.Length <= 4)
                {
                    // With only the prefix typed, such as "FUT ", every symbol whose InstType is
                    // in that prefix's group is listed. EQT shows Ticker instead of Name in the
                    // first column.
                    switch (exchange)
                    {
                        case "FUT":
                            newLi = SymbolList.Where(s => (s.InstType=="2" || s.InstType =="4" || s.InstType == "8") )
                                .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                .ToArray();
                            break;
                        case "OPT":
                            newLi = SymbolList.Where(s => (s.InstType == "3" || s.InstType == "5" || s.InstType == "9") )
                                .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                .ToArray();
                            break;
                        case "CUR":
                            newLi = SymbolList.Where(s => (s.InstType == "6" || s.InstType == "7"))
                                .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                .ToArray();
                            break;
                        case "EQT":
                            newLi = SymbolList.Where(s => (s.InstType == "1" ))
                                .Select(i => new ListViewItem(new string[] { i.Ticker, i.Exchange }))
                                .ToArray();
                            break;

                    }
                    newLi = (from ListViewItem k in newLi orderby k.Text select k).ToArray();

                }
                else
                {
                    var searchName = Name;
                    // "OPT ABC" leaves "ABC", which must occur inside the name, or inside the
                    // ticker for EQT, of a symbol in the prefix's InstType group.
                    searchName = searchName.Replace(exchange + " ", "");
                    switch (exchange)
                    {
                        case "FUT":
                            newLi = SymbolList.Where(s => (s.InstType == "2" || s.InstType == "4" || s.InstType == "8"))
                                 .Where(i => i.Name.Contains(searchName))
                                 .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                 .ToArray();
                            break;
                        case "OPT":
                            newLi = SymbolList.Where(s => (s.InstType == "3" || s.InstType == "5" || s.InstType == "9"))
                                 .Where(i => i.Name.Contains(searchName))
                                 .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                 .ToArray();
                            break;
                        case "CUR":
                            newLi = SymbolList.Where(s => (s.InstType == "6" || s.InstType == "7"))
                                 .Where(i => i.Name.Contains(searchName))
                                 .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                                 .ToArray();
                            break;
                        case "EQT":
                            newLi = SymbolList.Where(s => (s.InstType =="1"))
                                 .Where(i => i.Ticker.Contains(searchName))
                                 .Select(i => new ListViewItem(new string[] { i.Ticker, i.Exchange }))
                                 .ToArray();
                            break;

                    }
                    // Earlier match positions sort first, so prefix matches lead.
                    newLi = (from ListViewItem k in newLi orderby k.Text.IndexOf(searchName) select k).ToArray();
                }
            }
            else
            {
                // With two or more words, the first two must both occur in the name, and later
                // words are ignored. "ABC " splits into "ABC" and an empty string that every name
                // contains, so it matches like "ABC" alone.
                var names = Name.Split(' ');
                if (names.Length > 1)
                {
                    newLi = SymbolList.Where(s => s.Name.Contains(names[0]) && s.Name.Contains(names[1]))
                   .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                   .ToArray(); 
                    newLi = (from ListViewItem k in newLi orderby k.Text.IndexOf(names[0]) select k).ToArray();
                }
                else
            {
                    
                // A single word is matched against Name for non-equity rows and against Ticker for
                // InstType "1" rows. Both sets are joined and sorted by match position, and the
                // stable sort keeps non-equity rows first on ties.
                var newLi1 = SymbolList.Where(s => s.Name.Contains(Name) && s.InstType!="1" )
                    .Select(i => new ListViewItem(new string[] { i.Name, i.Exchange }))
                    .ToArray();
                var newLi2 = SymbolList.Where(s => s.Ticker.Contains(Name) && s.InstType =="1")
                    .Select(i => new ListViewItem(new string[] { i.Ticker, i.Exchange }))
                    .ToArray();
                newLi = new ListViewItem[newLi1.Length + newLi2.Length];
                newLi1.CopyTo(newLi, 0);
                newLi2.CopyTo(newLi, newLi1.Length);
                        newLi = (from ListViewItem k in newLi orderby k.Text.IndexOf(Name) select k).ToArray();

                 }
            }

            // ShowAutoComplete reads back only AutoCompleteList and Cancel from e, not
            // SelectedIndex.
            e.AutoCompleteList = newLi;
            e.SelectedIndex = 0;

        }

        /// <summary>
        /// Up and Down are skipped, so arrow navigation neither rebuilds the list nor reaches the
        /// base handler. KeyValue is cast to a char, so Enter (13) becomes '\r' and Tab (9) becomes
        /// '\t'; both fail IsPrintChar and leave the list alone, while Right (39) passes and
        /// rebuilds it.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyData != Keys.Down && e.KeyData != Keys.Up)
            {
                base.OnKeyUp(e);
                ShowOnChar(new string((char)e.KeyValue, 1));
            }


           
        }


        private void ShowOnChar(string C)
        {
            if (IsPrintChar(C))
            {
                ShowAutoComplete();
            }
        }
        /// <summary>
        /// Every overload converts to a one-character string and defers to the regex test.
        /// </summary>
        private bool IsPrintChar(int C)
        {
            return IsPrintChar((char)C);
        }
        private bool IsPrintChar(byte C)
        {
            return IsPrintChar((char)C);
        }

        private bool IsPrintChar(char C)
        {
            return IsPrintChar(C.ToString());
        }
        private bool IsPrintChar(string C)
        {

            // The pattern matches any character other than tab, newline, carriage return, form
            // feed or vertical tab. For a one-character string that means every other key,
            // including Backspace (8), triggers a refresh.
            if (Regex.IsMatch(C, @"[^\t\n\r\f\v]"))
            {
                return true;
            }

            return false;
        }

        //Dynamic Event Handlers
        void CustomAutoCompleteTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Selection keys are handled first. Otherwise Up or Down moves focus into the list and
            // marks the CustomSelectedIndex row, so the ListView's own arrow handling continues
            // from that row. An index outside the rows, for example with an empty list, does
            // nothing.
            if (SelectItem(e.KeyCode) == false)
            {
                if (CustomSelectedIndex < 0 || CustomSelectedIndex >= myLbox.Items.Count)
                {
                    return;
                }
                if (e.KeyCode == Keys.Up)
                {
                    myLbox.Focus();
                    myLbox.Items[CustomSelectedIndex].Selected = true;
                    myLbox.Items[CustomSelectedIndex].Focused = true;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    myLbox.Focus();
                    myLbox.Items[CustomSelectedIndex].Selected = true;
                    myLbox.Items[CustomSelectedIndex].Focused = true;
                }
            }
        }

        void CustomAutoCompleteTextbox_ParentChanged(object sender, EventArgs e)
        {
            myParentForm = GetParentForm(this);
        }

        private void myLbox_Click(object sender, EventArgs e)
        {
            this.Text = (sender as ListView).FocusedItem.Text;
            DoHideAuto();
        }


        private bool SelectItem(Keys Key, bool SingleClick)
        {
            return SelectItem(Key, SingleClick, false);
        }

        private bool SelectItem(Keys Key)
        {
            return SelectItem(Key, false, false);
        }
        /// <summary>
        /// Enabled options are tested in a fixed order: Enter, Right, Tab, single click, double
        /// click. Both click cases pass OnEnterPress on as the method. With the default flags a Tab
        /// press returns false, so KeyDown goes on to the arrow handling. A true result means
        /// DoSelectItem ran, even if it wrote nothing.
        /// </summary>
        private bool SelectItem(Keys Key, bool SingleClick, bool DoubleClick)
        {
            bool valueToReturn = true;
            SelectOptions mySelectOption = SelectOptions.None;
            LastItem = -1;



            if ((Convert.ToInt32(mySelectionMethods) & Convert.ToInt32(SelectOptions.OnEnterPress)) > 0 && Key == Keys.Return)
            {
                mySelectOption = SelectOptions.OnEnterPress;
            }
            else if ((Convert.ToInt32(mySelectionMethods) & Convert.ToInt32(SelectOptions.OnRightArrow)) > 0 && Key == Keys.Right)
            {
                mySelectOption = SelectOptions.OnRightArrow;
            }
            else if ((Convert.ToInt32(mySelectionMethods) & Convert.ToInt32(SelectOptions.OnTabPress)) > 0 && Key == Keys.Tab)
            {
                mySelectOption = SelectOptions.OnTabPress;
            }
            else if ((Convert.ToInt32(mySelectionMethods) & Convert.ToInt32(SelectOptions.OnSingleClick)) > 0 & SingleClick == true)
            {
                mySelectOption = SelectOptions.OnEnterPress;
            }
            else if ((Convert.ToInt32(mySelectionMethods) & Convert.ToInt32(SelectOptions.OnDoubleClick)) > 0 & DoubleClick == true)
            {
                mySelectOption = SelectOptions.OnEnterPress;
            }
            else
            {
                valueToReturn = false;
            }
            // LastItem is set to -1 on entry and then always ends equal to CustomSelectedIndex.
            LastItem = CustomSelectedIndex;
            if (valueToReturn == true)
            {
                DoSelectItem(mySelectOption);
            }
            
            return valueToReturn;
        }
        /// <summary>
        /// The previous list and index go into the args, and the filter replaces the list. The
        /// result is stored even when the pop-up hides. For example, text with no match yields an
        /// empty array and calls DoHideAuto.
        /// </summary>
        private void ShowAutoComplete()
        {
            Args = new AutoCompleteEventArgs();
            Args.Cancel = false;
            Args.AutoCompleteList = myAutoCompleteList;
            Args.SelectedIndex = CustomSelectedIndex;
            BeforeDisplayingAutoComplete(this, Args);
            myAutoCompleteList = Args.AutoCompleteList;



            if (Args.Cancel == true || Args.AutoCompleteList == null || Args.AutoCompleteList.Length == 0)
            {
                DoHideAuto();
            }
            else
            {
                DoShowAuto();
            }
        }

        //Processing
        private void DoShowAuto()
        {
            // BeginUpdate and EndUpdate suppress repainting while the rows are swapped. An
            // exception from AddRange is swallowed, so EndUpdate still runs.
            myLbox.BeginUpdate();
            try
            {
                myLbox.Items.Clear();

                myLbox.Items.AddRange(myAutoCompleteList.Take(50).ToArray());
            }
            catch 
            {

               
            }



            myLbox.EndUpdate();

            // Without a Form at the top of the parent chain, the rows are refreshed but nothing is
            // shown.
            myParentForm = GetParentForm(this);

            if (myParentForm != null)
            {
                myLbox.Name = "mmmlbox" + DateTime.Now.Millisecond;
                // Setup and positioning only happen when the pop-up is hidden; while it is
                // visible, only its rows change.
                if (!(myForm.Visible))
                {
                    myForm.Font = this.Font;
                    myLbox.Font = this.Font;
                    myLbox.Visible = true;
                    myLbox.View = View.Details;
                    myLbox.FullRowSelect = true;
                    myLbox.GridLines = false;
                    myLbox.Sorting = SortOrder.None;
                    myLbox.HeaderStyle = ColumnHeaderStyle.None;
                    if (myLbox.Columns.Count == 0)
                    {
                        // The two columns hold the name or ticker (235 px) and the exchange (40
                        // px), matching the two strings of each ListViewItem.
                        myLbox.Columns.Add("", 235, HorizontalAlignment.Left);
                        myLbox.Columns.Add("", 40, HorizontalAlignment.Right);
                    }
                    myLbox.MultiSelect = false;
                    myForm.Visible = false;
                    myForm.ControlBox = false;
                    myForm.Text = "";

                    First = false;
                    if (!myForm.Controls.Contains(myLbox))
                    {
                        myForm.Controls.Add(myLbox);
                    }


                    myForm.FormBorderStyle = FormBorderStyle.None;

                    myForm.ShowInTaskbar = false;
                    myLbox.Dock = System.Windows.Forms.DockStyle.Fill;
                    myForm.TopMost = true;
                    // This overrides the None set above with myAutoCompleteFormBorder, which is
                    // also None by default.
                    myForm.FormBorderStyle = myAutoCompleteFormBorder;
                    myForm.BringToFront();
                    // The position is applied both before and after Show, so it is set again once
                    // the form is on screen.
                    MoveDrop();
                    myForm.Visible = true;
                    myForm.Show();
                    MoveDrop();

                    HideTimer.Interval = 10;


                    // Focus returns to the text box so typing goes on, and only then does the 10
                    // ms hide check start.
                    this.Focus();
                    HideTimer.Enabled = true;
                }
            }
        }
        void MoveDrop()
        {
            // The pop-up is a separate top-level form, so its location is computed in screen
            // coordinates: 2 px left of the box and level with its bottom edge.
            Point ScreenPoint = this.PointToScreen(new Point(-2, this.Height));

            if (myForm != null)
            {
                myForm.Location = ScreenPoint;
            }
        }
        private void DoHide(object sender, EventArgs e)
        {
            HideAuto();
        }
        private void DFocus(int Delay)
        {
            FocusTimer.Interval = Delay;
            FocusTimer.Start();
        }

        private void DFocus()
        {
            DFocus(10);
        }
        private void DoHideAuto()
        {
            // Stopping both timers ends the periodic focus check until the next show.
            myForm.Hide();
            HideTimer.Enabled = false;
            FocusTimer.Enabled = false;
        }
        private void HideAuto()
        {
            // The pop-up is hidden only while it is visible and focus has left.
            if ((myForm.Visible == true && HasLostFocus()))
            {
                DoHideAuto();
            }
        }

        /// <summary>
        /// Returns false only when the list is the pop-up's active control and this box is the
        /// parent form's active control. If either fails, or a form is null, it returns true.
        /// </summary>
        private bool HasLostFocus()
        {
            bool valueToReturn = false;

            if ((myForm == null || myForm.ActiveControl != myLbox))
            {
                valueToReturn = true;
            }
            if ((myParentForm == null || myParentForm.ActiveControl != this))
            {
                valueToReturn = true;
            }
            return valueToReturn;
        }

        private Form GetParentForm(Control InCon)
        {
            // Returns null when the top of the chain is not a Form, for example before the control
            // is placed on one.
            Control Con = FindTopParent(InCon);
            Form loc_form = null;

            if (Con is Form)
            {
                loc_form = (Form)Con;
            }
            return loc_form;
        }
        private Control FindTopParent(Control InCon)
        {
            Control valueToReturn;

            // Recurses once per ancestor until a control with no parent is reached.
            if ((InCon.Parent == null))
            {
                valueToReturn = InCon;
            }
            else
            {
                valueToReturn = FindTopParent(InCon.Parent);
            }


            return valueToReturn;
        }
        private void DoSelectItem(SelectOptions Method)
        {

            // The drop-down must be visible and the index inside the current rows. Otherwise
            // nothing is written and the drop-down stays as it is.
            if ((myForm.Visible && myLbox.Items.Count > CustomSelectedIndex && CustomSelectedIndex > -1))
            {
                // With "REL" typed and the row "RELIANCE", SelectionStart becomes 3 and the length
                // 5, so "IANCE" is highlighted. If the row is shorter than the typed text, the
                // negative length throws and is caught, and the text stays replaced with no
                // selection.
                string T = myLbox.Items[CustomSelectedIndex].Text;
                string S = this.Text;
                this.Text = T;

                if (mySelectTextAfterItemSelect == true)
                {
                    try
                    {
                        this.SelectionStart = S.Length;
                        base.SelectionLength = (T.Length - S.Length);
                    }
                    catch
                    {
                    }
                }

                DoHideAuto();

            }
        }

        /// <summary>
        /// Carries the candidate rows between ShowAutoComplete and the filter. Setting Cancel, or
        /// leaving the list null or empty, makes ShowAutoComplete hide the pop-up.
        /// </summary>
        public class AutoCompleteEventArgs : EventArgs
        {
            private bool myCancel;
            private int mySelectedIndex;
            public int SelectedIndex
            {
                get
                {
                    return mySelectedIndex;
                }
                set
                {
                    mySelectedIndex = value;
                }
            }
            public bool Cancel
            {
                get
                {
                    return myCancel;
                }
                set
                {
                    myCancel = value;
                }
            }

            public ListViewItem[] AutoCompleteList { get; set; }

            // Constructors
            public AutoCompleteEventArgs()
                : base()
            {

            }
        }

        /// <summary>
        /// Enter pressed inside the list writes the focused row into the text box and hides the
        /// pop-up, just as a click does.
        /// </summary>
        private void myLbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                this.Text = (sender as ListView).FocusedItem.Text;
                DoHideAuto();
            }
        }
    }


}
