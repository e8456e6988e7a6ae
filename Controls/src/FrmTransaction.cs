/*
 * A modal WinForms dialog that gathers one buy or sell entry (portfolio, date, type, symbol,
 * price, quantity, commission and note) and exposes the built Transaction through NewTransaction
 * once the user confirms. Each constructor runs InitializeComponent and then Init, which loads the
 * symbol-to-token map into the symbol box's autocomplete. On Load, setText fills the labels and
 * combos. For edit or preset-type use it also selects the given type and symbol. Changes of type,
 * portfolio or symbol go through txtsymbol_Leave, which refreshes the price, the held quantity for
 * sales, and the commission. Held quantity is summed from PortfolioManagement.Transactions for the
 * portfolio at the combo's index, and buttonOk_Click validates everything again before setting
 * DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Data;
using SDlg;
using Strings;
using Symbols;

namespace Controls
{
    public class FrmTransaction :Core.WSForm
    {
        /// <summary>
        /// In edit mode this is the transaction whose portfolio, type and symbol setText loads.
        /// Otherwise it is the fresh Transaction made by Init.
        /// </summary>
        Transaction Trans;
        /// <summary>
        /// Type given by the caller. setText uses it only when IsEdit or isDefault is set.
        /// </summary>
        TransactionType TransType;
        /// <summary>
        /// Maps symbol text, as offered in the autocomplete list, to its token. AutoFillSymbols
        /// fills it, and AllSymList and btnsymbol_Click read it.
        /// </summary>
        Dictionary<string, int> _allsymlist;
        Core.Sorter st;
        /// <summary>
        /// True only from the constructor that takes an existing transaction. It makes setText
        /// preload that transaction's fields.
        /// </summary>
        bool IsEdit;
        /// <summary>
        /// Set by the type-only constructor, so that setText forces the type combo to the given
        /// type.
        /// </summary>
        private bool isDefault;
        /// <summary>
        /// Windows message id for a key release, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 257;
        /// <summary>
        /// Backing field for NewTransaction. Inside buttonOk_Click a local named t hides it, so the
        /// result reaches it only through the property setter.
        /// </summary>
        private Transaction t;
        readonly Dictionary<string, int> chSymbols = new Dictionary<string, int>();

        /// <summary>
        /// Neither IsEdit nor isDefault is set, so setText leaves the type at Buy and the symbol
        /// box empty.
        /// </summary>
        public FrmTransaction()
        {
            InitializeComponent();
            Init();
            IsEdit = false;
        }

        /// <summary>
        /// A key-up of Escape closes the form. The message is still passed to the base handler
        /// afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For key messages, WParam carries the virtual key code, which matches the Keys
                // enum values.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Preselects Buy or Sell, but leaves the portfolio and symbol for the user to choose.
        /// </summary>
        public FrmTransaction(TransactionType type)
        {
            InitializeComponent();            
            Init();
            isDefault = true;
            TransType = type;
        }

        public FrmTransaction(Transaction t,TransactionType type)
        {            
            // Init replaces Trans with a new Transaction, so the passed-in one must be assigned
            // after it.
            InitializeComponent();            
            Init();
            IsEdit = true;
            Trans = t;            
            TransType = type;
        }        
        
        /// <summary>
        /// Must run after InitializeComponent, because AutoFillSymbols writes to txtsymbol.
        /// </summary>
        private void Init()
        {
            _allsymlist = new Dictionary<string, int>();
            Trans = new Transaction();
            st = new Core.Sorter();
            // AutoFillSymbols replaces the map created above. It falls back to an empty map when
            // the symbol list is null, so lookups never meet a null map.
            AutoFillSymbols();
        }
        
        /// <summary>
        /// Filling the controls at Load, not in a constructor, lets IsEdit, isDefault, Trans and
        /// TransType take effect, because the constructors set them after Init.
        /// </summary>
        private void FrmTransaction_Load(object sender, EventArgs e)
        {
            setText();
        }

        /// <summary>
        /// The portfolios must be filled before the type combo is set. Each type change runs
        /// txtsymbol_Leave, which reads the portfolio through getAvailbleQty and
        /// CalculateCommission.
        /// </summary>
        private void setText()
        {
            labelPortfolio.Text = Strings.Strings.Get("PORTFOLIO");
            labelTransDate.Text = Strings.Strings.Get("TRANSACTIONDATE");
            labelTransType.Text = Strings.Strings.Get("TRANSACTIONTYPE");
            labelSymbol.Text = Strings.Strings.Get("SYMBOL");
            labelPrice.Text = Strings.Strings.Get("PRICE");
            labelQty.Text = Strings.Strings.Get("SYM_QTY");
            labelCommPaid.Text = Strings.Strings.Get("COMMISSION");
            labelNote.Text = Strings.Strings.Get("NOTESMAX");
            // Starting value only. CalculateCommission overwrites it once a portfolio name matches
            // the combo text.
            tbCommPaid.Text = "0.00";
            Text = Strings.Strings.Get("ADDTRANSACTION");
            dateTimeTrans.Value = DateTime.Now;
            
            cbPortfolio.Items.Clear();
            foreach (var prtfl in PortfolioManagement.portfolios)
            {
                cbPortfolio.Items.Add(prtfl.Name);
            }
            // Throws if there are no portfolios. Setting it here fires
            // cbPortfolio_SelectedIndexChanged, which returns at once because no transaction type
            // is selected yet.
            cbPortfolio.SelectedIndex = 0;

            // A default portfolio, if there is one, replaces the first-item selection.
            foreach (var prtfl in PortfolioManagement.portfolios)
            {
                if (prtfl.IsDefault)
                {
                    if (cbPortfolio.Items.Contains(prtfl.Name))
                    {
                        cbPortfolio.SelectedItem = prtfl.Name;
                        break;
                    }
                }
            }
            cbTransType.Items.Clear();
            cbTransType.Items.Add(Strings.Strings.Get("BUY"));
            cbTransType.Items.Add(Strings.Strings.Get("SELL"));
            // This fires cbTransType_SelectedIndexChanged, which runs txtsymbol_Leave and
            // recalculates the price and commission.
            cbTransType.SelectedIndex = 0;
            buttonOk.Text = Strings.Strings.Get("SAVE");
            buttonCancel.Text = Strings.Strings.Get("CANCEL");

            tbPrice.Text = Data.Symbol.Value(Trans.Token, "SYMBOL_TPRICE");
            if (IsEdit)
            {
                // Selecting the stored portfolio by name fires cbPortfolio_SelectedIndexChanged.
                // Buy is still selected at this point, so that handler returns at once.
                cbPortfolio.SelectedItem = Trans.Portfolio.Name;
                if (TransType == TransactionType.BUY)
                {
                    cbTransType.SelectedIndex = 0;
                }
                else
                {
                    // Changing to index 1 fires the type handler before the symbol box is filled.
                    // The explicit txtsymbol_Leave below then refills quantity for the real
                    // symbol.
                    cbTransType.SelectedIndex = 1;
                    // Uses the edited transaction's token directly, because the symbol box does
                    // not hold its text yet.
                    tbQty.Text = getAvailbleQty(Trans.Token).ToString();
                }

                // FrameScripToken turns the token into display text, and txtsymbol_Leave maps that
                // text back through _allsymlist. The two must agree, or the price and quantity
                // look up token 0.
                txtsymbol.Text = PortfolioManagement.FrameScripToken(Trans.Token);
                txtsymbol_Leave(null, null);
            }

            // In edit mode isDefault stays false, so this block applies only to the type-only
            // constructor. Changing the index here runs txtsymbol_Leave with the symbol box still
            // empty, so it only refreshes the price and commission.
            if (isDefault)
            {
                if (TransType == TransactionType.BUY)
                {
                    cbTransType.SelectedIndex = 0;
                }
                else
                {
                    cbTransType.SelectedIndex = 1;
                }
            }
            // Final recalculation after every path above. On a new form the price and quantity may
            // both parse as 0, which gives 0.00 when a portfolio matches.
            CalculateCommission();
        }

        /// <summary>
        /// On a sale, switching portfolio recounts how much of the typed symbol the new portfolio
        /// holds. An unknown symbol maps to token 0.
        /// </summary>
        private void cbPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTransType.SelectedIndex != 1) return;
            if (txtsymbol.Text.Trim() == "") return;
            tbQty.Text = (getAvailbleQty(AllSymList(txtsymbol.Text.Trim())).ToString());
        }

        /// <summary>
        /// Retitles the form and reruns the symbol logic. A switch to Sell fills the quantity with
        /// the holding, while a switch to Buy leaves the quantity box as it is and only refreshes
        /// the price.
        /// </summary>
        private void cbTransType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTransType.SelectedIndex == 0)
            {
                Text = Strings.Strings.Get("BUYTRANS");
            }
            else if (cbTransType.SelectedIndex == 1)
            {
                Text = Strings.Strings.Get("SELLTRANS");
            }            
            txtsymbol_Leave(null,null);

        }
        
        /// <summary>
        /// Suggest mode with a custom source offers only keys of _allsymlist. The box still accepts
        /// any text, and AllSymList maps unknown text to 0.
        /// </summary>
        private void AutoFillSymbols()
        {
            _allsymlist = Symbols.Symbols.ScripTokenList ?? new Dictionary<string, int>();
            txtsymbol.AutoCompleteCustomSource.Clear();
            
            foreach (string sym in _allsymlist.Keys)
            {
                txtsymbol.AutoCompleteCustomSource.Add(sym);
            }

            txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Returns 0 for an unknown symbol. Callers treat 0 or less as "not found".
        /// </summary>
        private int AllSymList(string symbol)
        {
            if (_allsymlist.ContainsKey(symbol))
            {
                return _allsymlist[symbol];
            }
            return 0;
        }

        /// <summary>
        /// Last token resolved from the symbol box or the picker dialog. txtsymbol_Leave reads it
        /// for the price even when the box is empty, and then it still holds the previous symbol's
        /// token.
        /// </summary>
        private int symtoken;
        /// <summary>
        /// A picked token is written back as display text and then resolved again through
        /// txtsymbol_Leave, the same way as a typed symbol.
        /// </summary>
        private void btnsymbol_Click(object sender, EventArgs e)
        {
            var symbols = SymbolsSelectionDialog.Instance(true);

            if (symbols.ShowDialog() != DialogResult.OK) return;
            symtoken = symbols.Token;

            if (symtoken <= 0) return;
            // Only tokens in the autocomplete symbol list are accepted.
            if (!_allsymlist.ContainsValue(symtoken))
            {
                Core.ConfirmBox.Show("Can buy or sell only cash symbols, FO is restricted");
                return;
            }
            txtsymbol.Text = PortfolioManagement.FrameScripToken(symtoken);
            txtsymbol_Leave(null,null);
        }
    
        /// <summary>
        /// Checks run in this order: empty fields, portfolio by name, price above 0, quantity,
        /// symbol token, then for sales the holdings and available quantity. The first failure
        /// shows its message and keeps the form open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            double commpaid;
            // A parse failure leaves 0. That passes the commpaid < 0 test, so only a blank box is
            // rejected.
            double.TryParse(tbCommPaid.Text, out commpaid);

            if (cbPortfolio == null || cbTransType == null
                || cbPortfolio.SelectedIndex < 0 || cbTransType.SelectedIndex < 0
                || txtsymbol.Text.Trim() == "" || tbPrice.Text.Trim() == ""
                || tbCommPaid.Text.Trim() == "" || tbQty.Text.Trim() == "" || commpaid < 0)
            {
                showMessage("MSG_ENTERVALUE"); return;
            }

            // The portfolio is matched by name against the combo text, whereas getAvailbleQty
            // picks it by index.
            Transaction t = new Transaction();
            foreach (var portfolio in PortfolioManagement.portfolios)
            {
                if (portfolio.Name.Equals(cbPortfolio.Text.Trim()))
                {
                    t.Portfolio = portfolio;
                    break;
                }
            }
            if (t.Portfolio == null) { showMessage("MSGSELECTPORTFOLIO"); return; }
            
            double price; double.TryParse(tbPrice.Text, out price);
            if (price <= 0) { showMessage("MSG_NOTVALIDPRICE"); return; }
            
            // Negative, non-numeric or too-large input fails to parse as uint and gives 0, which
            // is rejected next.
            uint qty; uint.TryParse(tbQty.Text.Trim(), out qty);
            if (qty <= 0) { showMessage("MSG_QTYNOTVALID"); return; }

            // The token is resolved again from the box text, not taken from symtoken, so the saved
            // symbol is the one the box shows.
            var tok = AllSymList(txtsymbol.Text.Trim());

            if (tok <= 0) return;
            var ticker = Symbols.Symbols.Ticker(tok);
            // The ISIN is looked up from the token's market id and ticker, and it is stored on the
            // transaction.
            var isin = Symbols.Groups.GetIsinNumber(Symbols.Symbols.MarketID(tok), ticker);

		    string msg="";		
			
		    // A sale needs the symbol in this portfolio's consolidated holdings, and enough open
		    // quantity across its transactions.
		    if(cbTransType.SelectedIndex==1) 
            {
			    bool hasSymbol = false; 
			    msg = "sold";
			    foreach(ConsolidatedHoldings vv in PortfolioManagement.ConsHoldings)
			    {
				    if(vv.Portfolio.Name == t.Portfolio.Name && vv.Token == tok)
				    {
					    hasSymbol = true;
				    }
			    }
			    
			    if(!hasSymbol) 
			    {

				    showMessage("NOSCRIP");return;
			    }
			    
			    uint availbleQty = getAvailbleQty(tok);
			    // Example: with open lots of 100 and 50, a sale of 200 is rejected here and a sale
			    // of 150 passes.
			    if(availbleQty < qty) 
			    {		
				    showMessage("MSG_QTYNOTVALID");return;
			    }
            }
            else
            {
			    msg = "bought";
            }					

		    // Only Cancel keeps the form open. Any other result goes on to build the transaction.
		    if(Core.ConfirmBox.Show("You have "+msg+" "+qty+" shares of "+Symbols.Symbols.Name(tok)+" @ "+price+
			    "\r\non "+ dateTimeTrans.Value.ToString("dd MMM yyyy") +
			    " under "+t.Portfolio.Name,
			    Core.ConfirmBox.Buttons.OkCancel, 
			    Core.ConfirmBox.Icons.Question) == DialogResult.Cancel) return;

		    t.Token = tok;
		    t.IsinNumber = isin;

            if (cbTransType.SelectedIndex == 0)
            {
			    t.TransType = TransactionType.BUY;
            }
            else
            {
			    t.TransType = TransactionType.SELL;
            }

            // Value keeps the time of day as well as the date. setText sets it from DateTime.Now,
            // even though the picker shows only the date.
            t.TransDate = dateTimeTrans.Value;
            t.Price = price;
            t.Quantity = qty;
            
            // Only buys carry HoldingQty. getAvailbleQty sums that field, so a sale adds nothing
            // to the available quantity.
            if (t.TransType == TransactionType.BUY) t.HoldingQty = qty;
            
            t.CommPaid = commpaid;
            t.Note = tbNote.Text;
            NewTransaction = t;
            
            // Closes the modal dialog. The caller reads NewTransaction only after OK, and it stays
            // null on every other path.
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// The public setter lets a caller preset the value. buttonOk_Click overwrites it only on
        /// success.
        /// </summary>
        public Transaction NewTransaction
        {
            get
            {
                return t;
            }
            set
            {
                t = value;
            }
        }
       
        /// <summary>
        /// The argument is a key into Strings, not display text.
        /// </summary>
        private void showMessage(string msg)
        {
            Core.ConfirmBox.Show(Strings.Strings.Get(msg), Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Warning);
        }
        
        /// <summary>
        /// Adds up HoldingQty over this portfolio's transactions for the token, for example open
        /// lots of 100 and 50 give 150. It indexes the portfolios list with the combo's
        /// SelectedIndex, so the combo must be filled in the same order as that list, as setText
        /// does.
        /// </summary>
        private uint getAvailbleQty(int tok)
        {
            uint tqty = 0;

            foreach (Transaction tt in PortfolioManagement.Transactions)
            {
                // A SelectedIndex of -1 makes the indexer throw. When the call comes from
                // txtsymbol_Leave, that exception lands in its catch block.
                if (tt.Portfolio != null && tt.Portfolio.Name == PortfolioManagement.portfolios[cbPortfolio.SelectedIndex].Name
                    && tt.Token == tok && tt.HoldingQty > 0)
                {
                    tqty += tt.HoldingQty;
                }
            }
            return tqty;
        }
        
        /// <summary>
        /// Setting DialogResult closes the modal form. The button's own DialogResult and the form's
        /// CancelButton give the same result.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
                
        /// <summary>
        /// For a sale, fills quantity with everything held. If nothing is held, it clears price and
        /// quantity, shows the error and returns before the price lookup, so the error mark stays.
        /// Any exception clears the symbol, price and quantity boxes.
        /// </summary>
        private void txtsymbol_Leave(object sender, EventArgs e)
        {
            if (txtsymbol.Text.Trim() != "")
            {
                // An unmatched symbol gives token 0. On a sale that finds no holdings, and on a
                // buy it is still used for the price lookup.
                symtoken = AllSymList(txtsymbol.Text.Trim());

                if (cbTransType.SelectedIndex == 1)
                {
                    try
                    {
                        if (getAvailbleQty(symtoken) > 0)
                        {
                            tbQty.Text = getAvailbleQty(symtoken).ToString();
                        }
                        else
                        {
                            tbPrice.Text = "";
                            tbQty.Text = "";
                            showMessage("NOSCRIP");
                            epSymbols.SetError(txtsymbol, Strings.Strings.Get("NOSCRIP"));
                            return;
                        }
                    }
                    catch
                    {
                        txtsymbol.Text = ""; tbPrice.Text = ""; tbQty.Text = ""; epSymbols.Clear();
                        showMessage("MSG_ENTERVALUE");
                    }
                }
            }
            // Reached for buys, for sales with holdings, and after the catch block, which falls
            // through here instead of returning.
            epSymbols.Clear();
            // When the box is empty, symtoken still holds the last looked-up token, so that
            // symbol's price is shown again.
            tbPrice.Text = Data.Symbol.Value(symtoken, "SYMBOL_TPRICE");
            CalculateCommission();
        }

        /// <summary>
        /// Leaving the price box recomputes the commission from the new price.
        /// </summary>
        private void tbPrice_Leave(object sender, EventArgs e)
        {
            CalculateCommission();
        }

        /// <summary>
        /// Leaving the quantity box recomputes the commission from the new quantity.
        /// </summary>
        private void tbQty_Leave(object sender, EventArgs e)
        {
            CalculateCommission();
        }

        /// <summary>
        /// Commission is the portfolio's rate taken as a percentage of price times quantity: 250 ×
        /// 40 × 0.5 / 100 = 50.00. Text that fails to parse counts as 0. If no portfolio name
        /// matches the combo text, the box keeps its old value. This runs when the symbol, price or
        /// quantity box is left, so it overwrites any commission typed by hand.
        /// </summary>
        private void CalculateCommission()
        {
            double price, quantity;
            double.TryParse(tbPrice.Text.Trim(), out price);
            double.TryParse(tbQty.Text.Trim(), out quantity);
            foreach (Portfolio value in PortfolioManagement.portfolios)
            {
                if (value.Name == cbPortfolio.Text.Trim())
                {
                    // Runs for every name match, so if two portfolios share a name, the last one's
                    // rate wins.
                    tbCommPaid.Text=((price*quantity*value.CommissionRate)/100).ToString("F2");
                }
            }
        }
        
        /// <summary>
        /// Flag shared between the KeyDown and KeyPress handlers of the price, quantity and
        /// commission boxes.
        /// </summary>
        bool nonNumberEntered = false;
        
        private void textBoxOpeningBalance_KeyDown(object sender, KeyEventArgs e)
        {
            // Reset on each key-down, so the block applies only to the current keystroke. Digits,
            // number-pad digits, Backspace and key values 190 and 110 pass.
            nonNumberEntered = false;

            // Delete and the arrow keys also set the flag, but they raise no KeyPress event, so
            // editing with them still works.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    if (e.KeyCode != Keys.Back && e.KeyValue != (int)Keys.OemPeriod && e.KeyValue != (int)Keys.Decimal)
                        nonNumberEntered = true;
        }

        private void textBoxOpeningBalance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The KeyDown handler sets this flag for the same key. Handling it here stops the
            // character from reaching the box.
            if (nonNumberEntered == true)
            {
                e.Handled = true;
            }
        }

        private void tbPrice_TextChanged(object sender, EventArgs e)
        {
            double price, quantity;
            double.TryParse(tbPrice.Text, out price);
            double.TryParse(tbQty.Text, out quantity);
        }

        /// <summary>
        /// Container that owns the ErrorProvider. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel labelPortfolio;
        private Core.CLabel labelTransDate;
        private Core.CLabel labelTransType;
        private Core.CLabel labelPrice;
        private Core.CLabel labelQty;
        private Core.CLabel labelCommPaid;
        private Core.CLabel labelNote;
        private Button buttonOk;
        private ComboBox cbPortfolio;
        private ComboBox cbTransType;
        private DateTimePicker dateTimeTrans;
        private TextBox tbPrice;
        private TextBox tbCommPaid;
        private TextBox tbNote;
        private Button buttonCancel;
        private TextBox tbQty;
        private TextBox txtsymbol;
        private Core.CLabel labelSymbol;
        private Button btnsymbol;
        private ErrorProvider epSymbols;

        /// <summary>
        /// Disposes the container, and with it epSymbols, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 9-row table: labels in column 0, inputs in column 1, the symbol
        /// picker button in column 2, and Save and Cancel on the last row. Price, quantity and
        /// commission get the digit key filter. Only the symbol, price and quantity boxes recompute
        /// when left. AcceptButton makes Enter click Save, and the note box is limited to 50
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.labelPortfolio = new Core.CLabel();
            this.labelTransDate = new Core.CLabel();
            this.labelTransType = new Core.CLabel();
            this.cbPortfolio = new ComboBox();
            this.cbTransType = new ComboBox();
            this.dateTimeTrans = new DateTimePicker();
            this.tbPrice = new TextBox();
            this.tbQty = new TextBox();
            this.tbCommPaid = new TextBox();
            this.labelSymbol = new Core.CLabel();
            this.labelPrice = new Core.CLabel();
            this.labelQty = new Core.CLabel();
            this.labelNote = new Core.CLabel();
            this.labelCommPaid = new Core.CLabel();
            this.tbNote = new TextBox();
            this.txtsymbol = new TextBox();
            this.btnsymbol = new Button();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.epSymbols = new ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epSymbols)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 98F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 168F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 43F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Controls.Add(this.labelPortfolio, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTransDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelTransType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbPortfolio, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbTransType, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dateTimeTrans, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbPrice, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbQty, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbCommPaid, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelSymbol, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelPrice, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelQty, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelNote, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelCommPaid, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbNote, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtsymbol, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnsymbol, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 8);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(345, 279);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.Anchor = AnchorStyles.Left;
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(0, 8);
            this.labelPortfolio.Margin = new Padding(0);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(46, 14);
            this.labelPortfolio.TabIndex = 0;
            this.labelPortfolio.Text = "Portfolio";
            // 
            // labelTransDate
            // 
            this.labelTransDate.Anchor = AnchorStyles.Left;
            this.labelTransDate.AutoSize = true;
            this.labelTransDate.Location = new System.Drawing.Point(0, 38);
            this.labelTransDate.Margin = new Padding(0);
            this.labelTransDate.Name = "labelTransDate";
            this.labelTransDate.Size = new System.Drawing.Size(89, 14);
            this.labelTransDate.TabIndex = 1;
            this.labelTransDate.Text = "Transaction Date";
            // 
            // labelTransType
            // 
            this.labelTransType.Anchor = AnchorStyles.Left;
            this.labelTransType.AutoSize = true;
            this.labelTransType.Location = new System.Drawing.Point(0, 68);
            this.labelTransType.Margin = new Padding(0);
            this.labelTransType.Name = "labelTransType";
            this.labelTransType.Size = new System.Drawing.Size(91, 14);
            this.labelTransType.TabIndex = 2;
            this.labelTransType.Text = "Transaction Type";
            // 
            // cbPortfolio
            // 
            this.cbPortfolio.Anchor = AnchorStyles.Left;
            this.cbPortfolio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPortfolio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPortfolio.FormattingEnabled = true;
            this.cbPortfolio.Location = new System.Drawing.Point(98, 4);
            this.cbPortfolio.Margin = new Padding(0);
            this.cbPortfolio.Name = "cbPortfolio";
            this.cbPortfolio.Size = new System.Drawing.Size(161, 22);
            this.cbPortfolio.TabIndex = 0;
            this.cbPortfolio.SelectedIndexChanged += new EventHandler(this.cbPortfolio_SelectedIndexChanged);
            // 
            // cbTransType
            // 
            this.cbTransType.Anchor = AnchorStyles.Left;
            this.cbTransType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTransType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTransType.FormattingEnabled = true;
            this.cbTransType.Location = new System.Drawing.Point(98, 64);
            this.cbTransType.Margin = new Padding(0);
            this.cbTransType.Name = "cbTransType";
            this.cbTransType.Size = new System.Drawing.Size(161, 22);
            this.cbTransType.TabIndex = 2;
            this.cbTransType.SelectedIndexChanged += new EventHandler(this.cbTransType_SelectedIndexChanged);
            // 
            // dateTimeTrans
            // 
            this.dateTimeTrans.Anchor = AnchorStyles.Left;
            this.dateTimeTrans.CustomFormat = "dd MMM yyyy";
            this.dateTimeTrans.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimeTrans.Format = DateTimePickerFormat.Custom;
            this.dateTimeTrans.Location = new System.Drawing.Point(98, 35);
            this.dateTimeTrans.Margin = new Padding(0);
            this.dateTimeTrans.Name = "dateTimeTrans";
            this.dateTimeTrans.Size = new System.Drawing.Size(161, 20);
            this.dateTimeTrans.TabIndex = 1;
            // 
            // tbPrice
            // 
            this.tbPrice.Anchor = AnchorStyles.Left;
            this.tbPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPrice.Location = new System.Drawing.Point(98, 125);
            this.tbPrice.Margin = new Padding(0);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(161, 20);
            this.tbPrice.TabIndex = 5;
            this.tbPrice.TextAlign = HorizontalAlignment.Right;
            this.tbPrice.TextChanged += new EventHandler(this.tbPrice_TextChanged);
            this.tbPrice.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbPrice.Leave += new EventHandler(this.tbPrice_Leave);
            this.tbPrice.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            // 
            // tbQty
            // 
            this.tbQty.Anchor = AnchorStyles.Left;
            this.tbQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbQty.Location = new System.Drawing.Point(98, 155);
            this.tbQty.Margin = new Padding(0);
            this.tbQty.Name = "tbQty";
            this.tbQty.Size = new System.Drawing.Size(161, 20);
            this.tbQty.TabIndex = 6;
            this.tbQty.TextAlign = HorizontalAlignment.Right;
            this.tbQty.TextChanged += new EventHandler(this.tbPrice_TextChanged);
            this.tbQty.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbQty.Leave += new EventHandler(this.tbQty_Leave);
            this.tbQty.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            // 
            // tbCommPaid
            // 
            this.tbCommPaid.Anchor = AnchorStyles.Left;
            this.tbCommPaid.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCommPaid.Location = new System.Drawing.Point(98, 185);
            this.tbCommPaid.Margin = new Padding(0);
            this.tbCommPaid.Name = "tbCommPaid";
            this.tbCommPaid.Size = new System.Drawing.Size(161, 20);
            this.tbCommPaid.TabIndex = 7;
            this.tbCommPaid.TextAlign = HorizontalAlignment.Right;
            this.tbCommPaid.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbCommPaid.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            // 
            // labelSymbol
            // 
            this.labelSymbol.Anchor = AnchorStyles.Left;
            this.labelSymbol.AutoSize = true;
            this.labelSymbol.Location = new System.Drawing.Point(0, 98);
            this.labelSymbol.Margin = new Padding(0);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(42, 14);
            this.labelSymbol.TabIndex = 7;
            this.labelSymbol.Text = "Symbol";
            // 
            // labelPrice
            // 
            this.labelPrice.Anchor = AnchorStyles.Left;
            this.labelPrice.AutoSize = true;
            this.labelPrice.Location = new System.Drawing.Point(0, 128);
            this.labelPrice.Margin = new Padding(0);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(31, 14);
            this.labelPrice.TabIndex = 8;
            this.labelPrice.Text = "Price";
            // 
            // labelQty
            // 
            this.labelQty.Anchor = AnchorStyles.Left;
            this.labelQty.AutoSize = true;
            this.labelQty.Location = new System.Drawing.Point(0, 158);
            this.labelQty.Margin = new Padding(0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(75, 14);
            this.labelQty.TabIndex = 9;
            this.labelQty.Text = "Quantity (Qty)";
            // 
            // labelNote
            // 
            this.labelNote.Anchor = AnchorStyles.Left;
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(0, 224);
            this.labelNote.Margin = new Padding(0);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(77, 14);
            this.labelNote.TabIndex = 10;
            this.labelNote.Text = "Note (50 char)";
            // 
            // labelCommPaid
            // 
            this.labelCommPaid.Anchor = AnchorStyles.Left;
            this.labelCommPaid.AutoSize = true;
            this.labelCommPaid.Location = new System.Drawing.Point(0, 188);
            this.labelCommPaid.Margin = new Padding(0);
            this.labelCommPaid.Name = "labelCommPaid";
            this.labelCommPaid.Size = new System.Drawing.Size(64, 14);
            this.labelCommPaid.TabIndex = 11;
            this.labelCommPaid.Text = "Commission";
            // 
            // tbNote
            // 
            this.tbNote.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.tbNote, 2);
            this.tbNote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNote.Location = new System.Drawing.Point(98, 213);
            this.tbNote.Margin = new Padding(0);
            this.tbNote.MaxLength = 50;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ScrollBars = ScrollBars.Vertical;
            this.tbNote.Size = new System.Drawing.Size(204, 36);
            this.tbNote.TabIndex = 8;
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtsymbol, 2);
            this.txtsymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsymbol.Location = new System.Drawing.Point(98, 95);
            this.txtsymbol.Margin = new Padding(0);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(204, 20);
            this.txtsymbol.TabIndex = 3;
            this.txtsymbol.Leave += new EventHandler(this.txtsymbol_Leave);
            // 
            // btnsymbol
            // 
            this.btnsymbol.Anchor = AnchorStyles.Left;
            this.btnsymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsymbol.Location = new System.Drawing.Point(309, 94);
            this.btnsymbol.Margin = new Padding(0);
            this.btnsymbol.Name = "btnsymbol";
            this.btnsymbol.Size = new System.Drawing.Size(24, 22);
            this.btnsymbol.TabIndex = 4;
            this.btnsymbol.Text = "...";
            this.btnsymbol.UseVisualStyleBackColor = true;
            this.btnsymbol.Click += new EventHandler(this.btnsymbol_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new System.Drawing.Point(191, 256);
            this.buttonOk.Margin = new Padding(0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "Save";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(270, 256);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // epSymbols
            // 
            this.epSymbols.ContainerControl = this;
            // 
            // FrmTransaction
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(345, 279);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmTransaction";
            this.Load += new EventHandler(this.FrmTransaction_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epSymbols)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
