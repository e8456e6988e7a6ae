/*
 * Keeps a shared log of order and exchange messages and shows one category at a time in a
 * read-only rich text box chosen by the tabs, where index 0 is Order, 1 is Admin and 2 is
 * Exchange. Order lines arrive from the login bridge's OnNewMessage event and exchange lines from
 * the "ExchangeMessages" event or an initial load, and each is stored in SysMsgs before it is
 * drawn, if its tab is showing. Tab switches, theme changes and clearing the search all rebuild
 * the box from SysMsgs, and the search box filters the stored lines of the current tab. The
 * constructor subscribes to the events and OnHandleDestroyed unsubscribes, so the two lists must
 * be kept in step.
 */
using Core;
using Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Table = Core.Table;

namespace MeltaLor
{
    public partial class UCSystemMessages : UserControl
    {
        #region var
        /// <summary>
        /// Static, so every instance of the control reads and appends to the same log; the keys in
        /// use are "Order" and "ExchangeMsg", and each value holds one message per line because
        /// entries are added with AppendLine.
        /// </summary>
        public static Dictionary<string, StringBuilder> SysMsgs = new Dictionary<string, StringBuilder>();

        #endregion

        bool _isMsgFirst; // initial message first time
        bool _isAlign;


        /// <summary>
        /// The order matters: InitializeComponent must run before anything touches txtMsg, and
        /// ShowMessages runs while tab 0 is selected, so the initial exchange messages only go into
        /// SysMsgs. The final tab handler call then draws whatever tab is current.
        /// </summary>
        public UCSystemMessages()
        {
            InitializeComponent();
            txtMsg.Clear();
            _isMsgFirst = true;
            _isAlign = true;
            this.ShowMessages();
            var MinFontToolTip = new ToolTip();
            MinFontToolTip.SetToolTip(lblZoomOut, "Increase font");
            var MaxFontToolTip = new ToolTip();
            MaxFontToolTip.SetToolTip(lblZoomIn, "Decrease font");
            // Called once with null to apply the current colours and font before any event fires;
            // ThemeChanged also clears and redraws the current tab.
            ThemeChanged(null);
            CustFontChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            EventManager.Add("ExchangeMessages", ExchangeMessages);
            tabMsgType_SelectedIndexChanged(null,null);
        }

        string[] _addSymbol;
        public void ShowMessages()
        {

            // Loads the stored exchange messages through AppendExchangeMessages, so they land in
            // SysMsgs["ExchangeMsg"] and are drawn only if the Exchange tab is open.
            Data.ExchangeMessages.GetMessages(0).ForEach(m => AppendExchangeMessages(m));
            LoginAPiBridge.Instance.OnNewMessage += OnNewMessageUpdate;
        }

        /// <summary>
        /// The event may be raised off the UI thread, so the call is re-posted with Invoke, which
        /// blocks the caller until AppendOrderMessage has run on the UI thread.
        /// </summary>
        private void OnNewMessageUpdate(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(OnNewMessageUpdate), msg);
                return;
            }
            AppendOrderMessage(msg);

        }

        /// <summary>
        /// Handler for the "ExchangeMessages" event; a null payload is ignored, anything else is
        /// stored and shown via its ToString text.
        /// </summary>
        private void ExchangeMessages(object objmessage)
        {
            if (objmessage==null) { return; }
            AppendExchangeMessages(objmessage.ToString());
        }
        private void TradeMessage(object objmessage)
        {
            if (objmessage == null) { return; }
            var message = objmessage.ToString();
            if (InvokeRequired) { Invoke(new MethodInvoker(() => SetMessage(message)));return; }
            SetMessage(message);
        }
        /// <summary>
        /// After recolouring, the box is cleared and the current tab redrawn so existing text picks
        /// up the new ForeColor.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            txtMsg.BackColor = Table.Themes.Color1;
            txtMsg.ForeColor = Table.TableDefaults.ItemsColor;

              cLabel1.BackColor = Table.Themes.Color1;
              cLabel1.ForeColor = Table.TableDefaults.ItemsColor;


            List<string> strings = new List<string>();
            txtMsg.Clear();          
            this.tabMsgType_SelectedIndexChanged(null, null);
        }

        private void CustFontChanged(object obj)
        {
            // Uses only the family of the global items font at a fixed 9 points, so any zoom set
            // with the A+ and A- labels is reset.
            txtMsg.Font = new Font(Table.TableDefaults.ItemsFont.Name, 9, FontStyle.Regular);
        }

        

        /// <summary>
        /// Removes every subscription added in the constructor and ShowMessages, so the shared
        /// event sources stop calling into a control whose handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("ExchangeMessages", ExchangeMessages);
            LoginAPiBridge.Instance.OnNewMessage -= OnNewMessageUpdate;
            base.OnHandleDestroyed(e);
        }

        public void SetMessage(string sysMsg)
        {
            _isAlign = false;
            LoadSystemMsg(sysMsg);
        }

        /// <summary>
        /// Rebuilds the box from SysMsgs with per-line colours, but only for entries whose key
        /// equals "order" ignoring case; empty lines are dropped by RemoveEmptyEntries and the
        /// sysMsg argument itself is not used.
        /// </summary>
        private void LoadSystemMsg(string sysMsg)
        {
            txtMsg.Clear();
            foreach (var entry in SysMsgs)
            {
                foreach (var m in entry.Value.ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (entry.Key.ToLower() == "order")
                    {
                        BuySellTextcolor(m);
                    }
                }
            }
        }

        private string SplitMessage(string[] addSymbol)
        {
            return "";
        }

        /// <summary>
        /// Order messages are always stored, but drawn only while tab 0 is visible, appended at the
        /// bottom with BUY/SELL colouring.
        /// </summary>
        public void AppendOrderMessage(string rSmsg)
        {
            if (!SysMsgs.ContainsKey("Order")) { SysMsgs.Add("Order", new StringBuilder()); }
            SysMsgs["Order"].AppendLine(rSmsg);
            if (tabMsgType.SelectedIndex == 0) { BuySellTextcolor(rSmsg); }
        }
        /// <summary>
        /// SelectionColor is set before AppendText so only the appended text takes that colour; a
        /// line containing both words is green because BUY is tested first, and the match is
        /// case-sensitive, so "buy" gets the default colour.
        /// </summary>
        private void BuySellTextcolor(string msg)
        {

            if (string.IsNullOrEmpty(msg)) { return; }

            if (msg.Contains("BUY"))
            {
                this.txtMsg.SelectionColor = Color.Green; 
                txtMsg.AppendText(msg + Environment.NewLine);
            }
            else if (msg.Contains("SELL"))
            {
                this.txtMsg.SelectionColor = Color.Red;
                this.txtMsg.AppendText(msg + Environment.NewLine);
            }
            else
            {
                this.txtMsg.SelectionColor = Table.TableDefaults.ItemsColor;
                this.txtMsg.AppendText(msg + Environment.NewLine);
            }

        }
        /// <summary>
        /// Splits msgval on spaces into a case-insensitive alternation, so "abc def" becomes the
        /// pattern "abc|def", and each match in searchstring is replaced by its own text through
        /// ReplaceKeyWords.
        /// </summary>
        public string HighlightText(string msgval, string searchstring)
        {
            Regex r = new Regex(msgval.ToString().Replace(" ", "|").Trim(), RegexOptions.IgnoreCase);

            return r.Replace(searchstring, ReplaceKeyWords);

        }
        public string ReplaceKeyWords(Match m)
        {
            string s = m.Value;
            return s??"";
        }
        /// <summary>
        /// Draws filtered lines with a yellow selection background, so every appended line is
        /// highlighted; BUY lines get green text, SELL lines red, and other lines keep the previous
        /// SelectionColor. StringSplitOptions.None keeps empty pieces, so the trailing newline left
        /// by AppendLine yields one extra highlighted blank line.
        /// </summary>
        private void SearchTextcolor(StringBuilder msgval,string searchstring)
        {
            
                foreach (var message in msgval.ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {
                    if (message.Contains("BUY"))
                    {
                        this.txtMsg.SelectionColor = Color.Green;
                        txtMsg.ForeColor = Color.Black;
                        txtMsg.SelectionBackColor = Color.Yellow;
                        this.txtMsg.AppendText(message + "\r" + Environment.NewLine);
                    }

                    else if (message.Contains("SELL"))
                    {
                        this.txtMsg.SelectionColor = Color.Red;
                        txtMsg.ForeColor = Color.Black;
                        txtMsg.SelectionBackColor = Color.Yellow;
                        this.txtMsg.AppendText(message + "\r" + Environment.NewLine);
                    }

                    else
                    {

                        txtMsg.ForeColor = Color.Black;
                        txtMsg.SelectionBackColor = Color.Yellow;
                        this.txtMsg.AppendText(message + "\r" + Environment.NewLine);
                    }
                }

        }
        
        /// <summary>
        /// Unlike order messages, exchange messages are inserted at the top of the box, newest
        /// first, by placing an empty selection at position 0 and replacing it; the stored log
        /// still appends them at the end.
        /// </summary>
        internal void AppendExchangeMessages(string msg)
        {
            if (tabMsgType.SelectedIndex == 2)
            {
                txtMsg.SelectionLength = 0;
                txtMsg.SelectionStart = 0;
                txtMsg.SelectedText = msg + Environment.NewLine;
            }
            if (!SysMsgs.ContainsKey("ExchangeMsg")) { SysMsgs.Add("ExchangeMsg", new StringBuilder()); }
            SysMsgs["ExchangeMsg"].AppendLine(msg);
        }

        /// <summary>
        /// Inserts at the top like AppendExchangeMessages, with BUY in blue and SELL in red; other
        /// lines are inserted at whatever the current selection is.
        /// </summary>
        private void UpdateMessage(string msg)
        {
            if (msg.Contains("BUY"))
            {
                txtMsg.SelectionLength = 0;
                txtMsg.SelectionStart = 0;
                this.txtMsg.SelectionColor = Color.Blue;
                txtMsg.SelectedText = msg + Environment.NewLine;
            }
            else if (msg.Contains("SELL"))
            {
                txtMsg.SelectionLength = 0;
                txtMsg.SelectionStart = 0;
                this.txtMsg.SelectionColor = Color.Red;
                txtMsg.SelectedText = msg + Environment.NewLine;
            }
            else
            {
                txtMsg.SelectedText = msg + Environment.NewLine;
            }

        }

        #region Events
       

        /// <summary>
        /// Raises the font by one point, for example 9 to 10, and does nothing while the box is
        /// empty; ScrollToCaret keeps the current caret line in view after the reflow.
        /// </summary>
        private void lblZoomOut_Click(object sender, EventArgs e)
        {
            if (txtMsg.TextLength == 0)
            {
                return;
            }
            var height = txtMsg.Height;
            var width = txtMsg.Width;
            txtMsg.SuspendLayout();
            var prevFont = this.txtMsg.Font;
            var size = TextRenderer.MeasureText(txtMsg.Text, txtMsg.Font);
            prevFont = new Font(prevFont.FontFamily, prevFont.Size + 1, prevFont.Style);
            size = TextRenderer.MeasureText(txtMsg.Text, prevFont);
            txtMsg.Font = prevFont;
            txtMsg.ResumeLayout();
            txtMsg.ScrollToCaret();

        }

      private void lblZoomIn_Click(object sender, EventArgs e)
        {
            if (txtMsg.TextLength == 0)
            {
                return;
            }
            var height = txtMsg.Height;
            var width = txtMsg.Width;
            txtMsg.SuspendLayout();
            var prevFont = this.txtMsg.Font;
            
            var size = TextRenderer.MeasureText(txtMsg.Text, txtMsg.Font);
            // Lowers the size by one point only while it is above 7, so 9 goes to 8 and then 7,
            // and 7 stays 7.
            prevFont = new Font(prevFont.FontFamily, prevFont.Size > 7 ? prevFont.Size - 1 : prevFont.Size, prevFont.Style);
            size = TextRenderer.MeasureText(txtMsg.Text, prevFont);
            txtMsg.Font = prevFont;
            txtMsg.ResumeLayout();
            txtMsg.ScrollToCaret();
        }

        #endregion
        /// <summary>
        /// Moves the call onto the UI thread when needed; once there it does nothing further with
        /// msg.
        /// </summary>
        public void AdminMsgCallback(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(AdminMsgCallback), msg);
                return;
            }
        }
        /// <summary>
        /// Each case clears the box and the search text before redrawing. Order text is set in one
        /// block, so lines lose the BUY/SELL colours they had when appended live, and the Admin tab
        /// always shows an empty box.
        /// </summary>
        private void tabMsgType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabMsgType.SelectedIndex)
            {
                case 0:
                    txtMsg.Clear();
                    txtMsg.Text = SysMsgs.ContainsKey("Order") ? SysMsgs["Order"].ToString() : "";
                    Searchbox.Text = "";
                    break;
                case 1:
                    txtMsg.Clear();
                    Searchbox.Text = "";
                    break;
                case 2:
                    txtMsg.Clear();
                    Searchbox.Text = "";
                    if (SysMsgs.ContainsKey("ExchangeMsg"))
                    {
                        txtMsg.ForeColor = Table.TableDefaults.ItemsColor;
                        txtMsg.Text = SysMsgs["ExchangeMsg"].ToString();
                    }
                    break;
                default:
                    break;

            }
        }

        private void UCSystemMessages_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every keystroke rebuilds the view: a non-empty word is escaped with Regex.Escape so
        /// characters like "." or "(" match literally, and lines are kept if they contain it in any
        /// case, so "buy" keeps a line with "BUY 10". An empty word restores the full unfiltered
        /// text of the tab.
        /// </summary>
        private void Searchbox_TextChanged(object sender, EventArgs e)
        {
            string searchword = Searchbox.Text;
            StringBuilder Message_Search = new StringBuilder();
            string originalstringbuilder;
            
            if (searchword != "")
            {
                string pattern = Regex.Escape(searchword);

                switch (tabMsgType.SelectedIndex)
                {
                    case 0:
                         originalstringbuilder = SysMsgs.ContainsKey("Order") ? SysMsgs["Order"].ToString() : "";
                        txtMsg.Clear();
                        // Splitting on '\n' alone leaves the '\r' from AppendLine at the end of
                        // each line; the match is unaffected.
                        foreach (string line in originalstringbuilder.Split('\n'))
                        {
                            if (Regex.IsMatch(line, pattern, RegexOptions.IgnoreCase))
                            {
                                Message_Search.AppendLine(line);
                            }
                          }
                        SearchTextcolor(Message_Search, searchword);
                        break;
                    // The Admin tab has no stored log, so the empty builder only draws a single
                    // highlighted blank line.
                    case 1:
                        txtMsg.Clear();
                        SearchTextcolor(Message_Search, searchword);
                        break;
                    case 2:
                        originalstringbuilder = SysMsgs.ContainsKey("ExchangeMsg") ? SysMsgs["ExchangeMsg"].ToString() : "";
                        txtMsg.Clear();
                        if (SysMsgs.ContainsKey("ExchangeMsg"))
                        {
                            foreach (string line in originalstringbuilder.Split('\n'))
                            {
                                if (Regex.IsMatch(line, pattern, RegexOptions.IgnoreCase))
                                {
                                    Message_Search.AppendLine(line);
                                }
                            }
                        }
                        SearchTextcolor(Message_Search, searchword);
                        break;
                }
            }
            else
            {
                switch (tabMsgType.SelectedIndex)
                {
                    case 0:
                        txtMsg.Clear();
                        txtMsg.Text = SysMsgs.ContainsKey("Order") ? SysMsgs["Order"].ToString() : "";
                        break;
                    case 1:
                        txtMsg.Clear();
                        break;
                    case 2:
                        txtMsg.Clear();
                        if (SysMsgs.ContainsKey("ExchangeMsg"))
                        {
                            txtMsg.ForeColor = Table.TableDefaults.ItemsColor;
                            txtMsg.Text = SysMsgs["ExchangeMsg"].ToString();
                        }
                        
                        break;
                }
            }
        }

        /// <summary>
        /// Any text change moves the caret to the end and scrolls there, so the view follows the
        /// newest appended line and the caret position set by top insertions does not persist.
        /// </summary>
        private void txtMsg_TextChanged(object sender, EventArgs e)
        {
            txtMsg.SelectionStart = txtMsg.Text.Length;
            txtMsg.ScrollToCaret();
        }
    }
}
