/*
 * Prices an option from six typed inputs and shows call and put values and Greeks. A contract
 * token held in a field drives a live prefill in OptCalVal, which runs at load and again whenever
 * the "UpdateOpCalSymChg" event delivers a new token to SymbolChanged. The Calculate click
 * validates the text, scales it into shared double fields and then calls BlackSchole or Binomial,
 * which read those fields and write the output boxes. Clear empties the outputs before each run
 * and on any failure, so a failed run never leaves earlier results on screen. OnHandleDestroyed
 * undoes the token registration and the event subscription.
 */
namespace Prog
{
    using System;
    using System.Windows.Forms;
    using AppLogs;
    using ExData;
    using Symbols;
    using Data;
    using System.Drawing;
    using Core;
    using Strings;
    using WL;

    /// <summary>
    /// State passes between methods through the fields below, so BlackSchole and Binomial give
    /// meaningful results only after button1_Click has filled S, X, T, r, v, d, steps and style.
    /// </summary>
    public class OptionsCalculator : UserControl
    {
        /// <summary>
        /// Contract token for the instrument being priced. The parameterless constructor leaves it
        /// at 0, so the prefill in OptCalVal does nothing for such instances.
        /// </summary>
        private int token;
        /// <summary>
        /// Greek results. BlackSchole computes both deltas itself, and Black_Scholes fills the rest
        /// through ref arguments.
        /// </summary>
        private double DeltaCall;
        private double DeltaPut;
        private double Gamma;
        private double Rho;
        private double Rhop;
        /// <summary>
        /// Inputs after scaling: S is the underlying price and X the strike, both as typed. T is
        /// years derived from the days in t, and r, v and d are fractions.
        /// </summary>
        private double S;
        private double T;
        private double Theta;
        private double Thetap;
        private double Vega;
        private double X;
        private double call;
        /// <summary>
        /// A blank dividend box skips the parse, so d keeps whatever value the previous run left in
        /// it, which is 0 on the first run.
        /// </summary>
        private double d;
        private double d1;
        private double d2;
        private double put;
        private double r;
        /// <summary>
        /// steps and style are read only by Binomial.
        /// </summary>
        private int steps;
        private EnumStyle style;
        private double t;
        private double v;

        /// <summary>
        /// Container passed to the layout panels in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Core.CLabel lblstockprice;
        private Core.CLabel lblstrikeprice;
        private Core.CLabel lblTime;
        private Core.CLabel lblInterestrate;
        private Core.CLabel lblVolatility;
        private System.Windows.Forms.TextBox txtSPrice;
        private System.Windows.Forms.TextBox txtXPrice;
        private System.Windows.Forms.TextBox txtETime;
        private System.Windows.Forms.TextBox txtIRate;
        private System.Windows.Forms.TextBox txtVolatility;
        private System.Windows.Forms.Button btnCalculate;
        private Core.CLabel lblcall;
        private Core.CLabel lblDeltacall;
        private Core.CLabel lblGamma;
        private System.Windows.Forms.TextBox txtCall;
        private System.Windows.Forms.TextBox txtPut;
        private System.Windows.Forms.TextBox txtDelta;
        private System.Windows.Forms.TextBox txtGamma;
        private Core.CGroupBox grpBoxInput;
        private Core.CGroupBox grpBoxOutput;
        private Core.CLabel lblRhocall;
        private Core.CLabel lblVega;
        private Core.CLabel lblThetacall;
        private System.Windows.Forms.TextBox txtRho;
        private System.Windows.Forms.TextBox txtVega;
        private System.Windows.Forms.TextBox txtTheta;
        private System.Windows.Forms.TextBox txtDividend;
        private Core.CLabel lblDivrate;
        private System.Windows.Forms.TextBox txtRhoPut;
        private System.Windows.Forms.TextBox txtThetaPut;
        private System.Windows.Forms.TextBox txtDeltaPut;
        private Core.CGroupBox grpBoxOptModel;
        private System.Windows.Forms.ComboBox cboBinomial;
        private Core.CRadioButton rdoBtnBinomial;
        private Core.CRadioButton rdoBtnBlackSchole;
        private Core.CLabel lblsteps;
        private System.Windows.Forms.TextBox txtsteps;
        private Core.CLabel lblRhoput;
        private Core.CLabel lblThetaput;
        private Core.CLabel lblDeltaput;
        private Core.CLabel lblput;
        private System.Windows.Forms.Button btnclear;
        private Core.CLabel lblmsg;
        private Core.CTableLayoutPanel tblLayPnlMain;
        private Core.CTableLayoutPanel tblLayPnlInput;
        private Core.CTableLayoutPanel tblLayPnlOutput;
        private Core.CTableLayoutPanel tblLayPnlBtn;
        private Core.CPanel pnlOptModel;
        private Core.CTableLayoutPanel tblLayPnlOptModel;
        private Core.CFlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// The token stays 0 here, so loading this instance prefills nothing.
        /// </summary>
        public OptionsCalculator()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only this constructor subscribes to symbol changes, so only instances built through it
        /// follow a new contract.
        /// </summary>
        public OptionsCalculator(int i, bool issearch)
        {
            this.InitializeComponent();
            // Init runs after the controls exist, and the token is assigned once the handler is
            // registered.
            this.Init();
            this.token = i;
        }

        private void Init()
        {
            // OnHandleDestroyed removes a handler with this same event name and method.
            Core.EventManager.Add("UpdateOpCalSymChg", new Core.EventManager.CommandEventHandler(this.SymbolChanged));
        }

        private void SymbolChanged(object obj)
        {
            // A null payload leaves the token, inputs, outputs and title untouched.
            if (obj == null)
            {
                return;
            }

            // obj must be a boxed int, or this cast throws.
            this.token = (int)obj;
            // Outputs are cleared before the prefill, so results for the old contract never sit
            // beside inputs for the new one.
            Clear();
            
            if (this.ParentForm != null)
            {
                // This local holds the underlying token. The field still holds the contract token,
                // which is used for the market name.
                int token = Int32.Parse(Symbols.UnderLyingToken(this.token));

                // For example, the title becomes the localized calculator name, then " - ", the
                // market name, ".", and the ticker of the underlying.
                this.ParentForm.Text = Strings.Get("OPTIONSCALC") + " - " + Symbols.MarketName(this.token) + "." + Symbols.Ticker(token);
            }
            // The prefill runs only after the token field holds the new contract.
            OptCalVal();
            WL.TList.AddToken(this.token);
        }

        public OptionsCalculator(int i)
        {
            // This constructor neither subscribes nor registers a token. The dynamic-rate prefill
            // overwrites the default "10.0" set in InitializeComponent.
            this.InitializeComponent();
            // This constructor prefills the rate from element 1 of the dynamic rates when they are
            // present.
            if (WL.WList.dyninterestrate != null)
            {
                this.txtIRate.Text = WL.WList.dyninterestrate[1];
            }

            this.token = i;
        }

        /// <summary>
        /// Handles the Calculate button. It checks the required boxes, parses and scales each
        /// input, checks signs, reads the steps and style, checks the dividend range, and then runs
        /// the selected model.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Outputs are cleared first so no stale results remain when validation returns
                // early.
                this.Clear();
                this.lblmsg.Visible = false;
                // The text is set now but stays hidden until a validation failure or exception
                // shows it.
                this.lblmsg.Text = "An input was not in the correct format.";

                // The dividend and steps boxes are not required here. Whitespace-only text passes
                // this check, then fails in Parse and reaches the catch.
                if (this.txtSPrice.Text == "" || this.txtXPrice.Text == "" || this.txtIRate.Text == "" || this.txtETime.Text == "" || this.txtVolatility.Text == "")
                {
                    this.lblmsg.Visible = true;
                    return;
                }
                else
                {
                    if (this.txtDividend.Text == "")
                    {
                        if (this.rdoBtnBlackSchole.Checked)
                        {
                            this.lblmsg.Visible = true;
                            return;
                        }
                    }
                    else
                    {
                        // If parsing fails, TryParse sets d to 0, so text such as "abc" prices
                        // with no dividend instead of being rejected.
                        double.TryParse(this.txtDividend.Text.Trim(), out this.d);
                    }

                    // A value that fails to parse throws, and the outer catch clears the outputs
                    // and shows the message.
                    this.S = double.Parse(this.txtSPrice.Text.Trim());
                    this.X = double.Parse(this.txtXPrice.Text.Trim());
                    this.t = double.Parse(this.txtETime.Text.Trim());
                    // Black-Scholes works in years, so days are divided by 365: 30 days gives T =
                    // 30 / 365 ≈ 0.0822.
                    this.T = t / 365;
                    this.r = double.Parse(this.txtIRate.Text.Trim());
                    // The rate is typed as a percentage: 10.0 becomes 0.10.
                    this.r = this.r / 100;

                    this.v = double.Parse(this.txtVolatility.Text.Trim());
                    // Volatility is typed as a percentage: 25 becomes 0.25.
                    this.v = this.v / 100;

                    // The raw days and rate are read again for the sign check below. Dividing by
                    // 365 or 100 does not change the sign.
                    double a;
                    double b;
                    // Parse has already succeeded on the same trimmed text, so neither TryParse
                    // fails here.
                    double.TryParse(this.txtETime.Text.Trim(), out b);
                    double.TryParse(this.txtIRate.Text.Trim(), out a);


                    // Negative inputs are rejected only under Black-Scholes. The binomial path
                    // continues with them.
                    if (S < 0 || X < 0 || b < 0 || v < 0 || a < 0 || this.d < 0)
                    {
                        if (this.rdoBtnBlackSchole.Checked)
                        {
                            this.lblmsg.Visible = true;
                            return;
                        }
                    }

                    // A blank steps box means 100 steps. Non-integer text throws, and the outer
                    // catch clears the outputs and shows the message.
                    this.steps = this.txtsteps.Text.Trim() != "" ? int.Parse(this.txtsteps.Text) : 100;
                    // Index 0 ("American") selects American. Any other index, including -1 when
                    // the list is empty, selects European.
                    this.style = this.cboBinomial.SelectedIndex == 0 ? EnumStyle.American : EnumStyle.European;
                    // A dividend above 100 is rejected. Above 1 it is read as a percentage and
                    // reparsed as 2 → 0.02. At 1 or below it is taken as already a fraction, so
                    // 0.5 means 50%.
                    if (this.d > 100)
                    {
                        this.Clear();
                        this.lblmsg.Visible = true;
                        return;
                    }

                    if (this.d > 1)
                    {
                        // At exactly 100 this gives d = 1.0.
                        this.d = double.Parse(this.txtDividend.Text.Trim()) / 100;
                    }

                    // If neither radio button is checked, nothing is computed and the outputs stay
                    // empty from the earlier Clear.
                    if (this.rdoBtnBlackSchole.Checked)
                    {
                        this.BlackSchole();
                    }
                    else if (this.rdoBtnBinomial.Checked)
                    {
                        this.Binomial();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message shown here is the format text set before validation began.
                this.Clear();
                this.lblmsg.Visible = true;
                Logs.Write(ex, "Options Calculator");
            }
        }

        /// <summary>
        /// The base call raises Load first, and the prefill then runs once for this instance.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.OptCalVal();
        }

        /// <summary>
        /// Fills the inputs for the current token from live data. Index underlyings take their
        /// price and volatility from the index tables, and other underlyings take them from the
        /// symbol or currency data. The strike and days come from the contract in both cases.
        /// </summary>
        private void OptCalVal()
        {
            // The feature count is written on every call, including calls from SymbolChanged.
            Logs.WriteFeatureCount("OPTIONSCALC");
            // A token of 0 or less skips the live prefill and leaves the boxes as typed.
            if (this.token > 0)
            {
                int uId;
                try
                {
                    // A non-numeric underlying token throws here. The catch only logs, so the
                    // boxes keep their earlier text.
                    uId = Int32.Parse(Symbols.UnderLyingToken(this.token));
                    if (ExData.IndexTokenList.IsIndexAvailable(uId))
                    {
                        int indexPos = IndexTokenList.GetIndexPosition(uId);
                        string indexName = Index.Value(indexPos, "INDEX_NAME");
                        this.txtSPrice.Text = Index.Value(indexPos, "INDEX_CURRENTVALUE");
                        // The index path looks up volatility by the upper-cased index name and has
                        // no "-" fallback for an empty result.
                        this.txtVolatility.Text = ExData.LiveScannerData.GetVolatility(indexName.ToUpper());
                    }
                    else
                    {
                        if (Symbols.AssetClass(uId) == "CUR")
                        {
                            // For currency underlyings the spot-rate map takes precedence over the
                            // symbol's traded price.
                            this.txtSPrice.Text = global::Controls.RBIRate.CurSpotPrice.ContainsKey(uId) ? global::Controls.RBIRate.CurSpotPrice[uId] : Symbol.Value(uId, "SYMBOL_TPRICE");
                        }
                        else
                        {
                            this.txtSPrice.Text = Symbol.Value(uId, "SYMBOL_TPRICE");
                        }
                        this.txtVolatility.Text = ExData.LiveScannerData.GetVolatility(uId);
                        // An empty volatility shows as "-". That text later fails to parse and shows the format message.
                        if (this.txtVolatility.Text == "")
                        {
                            this.txtVolatility.Text = "-";
                        }
                    }
                    // If an earlier step throws, these two lines are skipped, so the strike and
                    // days can belong to an older token.
                    this.txtXPrice.Text = Symbols.StrikePrice(this.token);
                    this.txtETime.Text = ImpliedVolatilityCalc.TimetoMatured(this.token);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Both removals run before the base handler, whichever constructor built the instance.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // This undoes the token registration and the subscription made for this control.
            WL.TList.RemoveToken(this.token);
            Core.EventManager.Remove("UpdateOpCalSymChg", new Core.EventManager.CommandEventHandler(this.SymbolChanged));
            base.OnHandleDestroyed(e);
        }


        /// <summary>
        /// Prices with the tree model and fills only the call and put boxes.
        /// </summary>
        private void Binomial()
        {
            double callvalue = 0;
            double putvalue = 0;
            // The tree works in years and fractions, as Black-Scholes does.
            BinomialTree.BinomialModel(this.S, this.X, this.T, this.v, this.r, this.d, this.style, this.steps);
            // BinomialModel is called first, and then each leg is asked for by name with the same
            // setup.
            callvalue = BinomialTree.ComputeOptionValues("Call");
            putvalue = BinomialTree.ComputeOptionValues("Put");

            // The binomial path fills only the two prices, so the Greek boxes stay empty after
            // Clear.
            this.txtCall.Text = callvalue.ToString("F2");
            this.txtPut.Text = putvalue.ToString("F2");
        }

        /// <summary>
        /// Fills all ten output boxes from Black_Scholes and the deltas computed below. Any
        /// exception clears them and shows the message, and unlike the click handler this catch
        /// does not log.
        /// </summary>
        private void BlackSchole()
        {
            try
            {
                // The ref arguments write straight into the fields, so a throw partway through can
                // leave some fields changed.
                BlackScholes.Black_Scholes(this.S, this.X, this.T, this.r, this.v, this.d, ref this.d1, ref this.d2, ref this.call, ref this.put, ref this.Gamma, ref this.Theta, ref this.Thetap, ref this.Vega, ref this.Rho, ref this.Rhop);
                // b = r - d, so Exp((b - r) * T) = Exp(-d * T). With d = 0.02 and T = 0.0822, the
                // factor is about 0.9984.
                double b = this.r - this.d;
                this.DeltaCall = Math.Exp((b - this.r) * this.T) * this.d1;
                // The d1 returned above is used directly as the call delta factor, and 1 - d1 as
                // the put's. With d1 = 0.6 and the factor above, call delta ≈ 0.599 and put delta
                // ≈ -0.399.
                double N_d1_negative = 1 - this.d1;
                this.DeltaPut = -(Math.Exp((b - this.r) * this.T) * N_d1_negative);

                this.txtCall.Text = this.call.ToString("F2");
                this.txtPut.Text = this.put.ToString("F2");
                // Greeks use F4, so 0.59912 shows as "0.5991".
                this.txtDelta.Text = this.DeltaCall.ToString("F4");

                this.txtDeltaPut.Text = this.DeltaPut.ToString("F4");
                this.txtGamma.Text = this.Gamma.ToString("F4");
                this.txtTheta.Text = this.Theta.ToString("F4");
                this.txtThetaPut.Text = this.Thetap.ToString("F4");
                this.txtVega.Text = this.Vega.ToString("F4");
                this.txtRho.Text = this.Rho.ToString("F4");
                this.txtRhoPut.Text = this.Rhop.ToString("F4");
            }
            catch
            {
                this.Clear();
                this.lblmsg.Visible = true;
            }
        }

        /// <summary>
        /// Empties only the ten output boxes. Inputs and the message label are left as they are.
        /// </summary>
        private void Clear()
        {
            this.txtCall.Text = "";
            this.txtPut.Text = "";
            this.txtDelta.Text = "";
            this.txtDeltaPut.Text = "";
            this.txtGamma.Text = "";
            this.txtTheta.Text = "";
            this.txtThetaPut.Text = "";
            this.txtVega.Text = "";
            this.txtRho.Text = "";
            this.txtRhoPut.Text = "";
        }

        /// <summary>
        /// Handles the Clear button. It empties price, strike and days but keeps rate, volatility,
        /// dividend and steps, and resets the title through Parent rather than ParentForm.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.txtSPrice.Text = "";
            this.txtXPrice.Text = "";
            this.txtETime.Text = "";
            this.Parent.Text = Strings.Get("OPTIONSCALC");
            this.Clear();
            this.lblmsg.Visible = false;
        }

        /// <summary>
        /// Turns the binomial inputs on or off with the radio button and fills the style list.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoBtnBinomial.Checked)
            {
                this.cboBinomial.Enabled = true;
                this.txtsteps.Enabled = true;
                // Both items are added on every check and removed on uncheck, so the list holds
                // them once. Index 0 is American, matching the mapping used in the calculation.
                this.cboBinomial.Items.Add("American");
                this.cboBinomial.Items.Add("European");
                // The default selection is American, index 0.
                this.cboBinomial.SelectedIndex = 0;
            }
            else
            {
                this.cboBinomial.Enabled = false;
                this.txtsteps.Enabled = false;
                // Items are removed by value, so only these two strings are taken out.
                this.cboBinomial.Items.Remove("American");
                this.cboBinomial.Items.Remove("European");
            }
        }

        /// <summary>
        /// Disposes the components container, which holds the layout panels created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-by-two grid: inputs at top left, outputs at top right, model choice at
        /// bottom left, buttons and message at bottom right. Defaults are rate 10.0, volatility 25
        /// and dividend 0.0, with Black-Scholes checked. The binomial radio, steps and style
        /// controls start hidden and disabled, and the output boxes are disabled. Calculate calls
        /// button1_Click, Clear calls button2_Click, and the binomial radio calls
        /// radioButton2_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblLayPnlMain = new Core.CTableLayoutPanel(this.components);
            this.grpBoxInput = new Core.CGroupBox();
            this.tblLayPnlInput = new Core.CTableLayoutPanel(this.components);
            this.lblstockprice = new Core.CLabel();
            this.txtDividend = new System.Windows.Forms.TextBox();
            this.lblstrikeprice = new Core.CLabel();
            this.txtVolatility = new System.Windows.Forms.TextBox();
            this.txtETime = new System.Windows.Forms.TextBox();
            this.txtXPrice = new System.Windows.Forms.TextBox();
            this.txtIRate = new System.Windows.Forms.TextBox();
            this.txtSPrice = new System.Windows.Forms.TextBox();
            this.lblDivrate = new Core.CLabel();
            this.lblInterestrate = new Core.CLabel();
            this.lblVolatility = new Core.CLabel();
            this.lblTime = new Core.CLabel();
            this.grpBoxOutput = new Core.CGroupBox();
            this.tblLayPnlOutput = new Core.CTableLayoutPanel(this.components);
            this.lblcall = new Core.CLabel();
            this.txtVega = new System.Windows.Forms.TextBox();
            this.txtRhoPut = new System.Windows.Forms.TextBox();
            this.lblRhoput = new Core.CLabel();
            this.txtThetaPut = new System.Windows.Forms.TextBox();
            this.txtCall = new System.Windows.Forms.TextBox();
            this.lblThetaput = new Core.CLabel();
            this.lblVega = new Core.CLabel();
            this.lblput = new Core.CLabel();
            this.lblDeltaput = new Core.CLabel();
            this.txtPut = new System.Windows.Forms.TextBox();
            this.txtRho = new System.Windows.Forms.TextBox();
            this.txtDeltaPut = new System.Windows.Forms.TextBox();
            this.txtGamma = new System.Windows.Forms.TextBox();
            this.lblDeltacall = new Core.CLabel();
            this.lblRhocall = new Core.CLabel();
            this.txtTheta = new System.Windows.Forms.TextBox();
            this.lblGamma = new Core.CLabel();
            this.txtDelta = new System.Windows.Forms.TextBox();
            this.lblThetacall = new Core.CLabel();
            this.tblLayPnlBtn = new Core.CTableLayoutPanel(this.components);
            this.btnclear = new System.Windows.Forms.Button();
            this.lblmsg = new Core.CLabel();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.tblLayPnlOptModel = new Core.CTableLayoutPanel(this.components);
            this.grpBoxOptModel = new Core.CGroupBox();
            this.pnlOptModel = new Core.CPanel();
            this.rdoBtnBlackSchole = new Core.CRadioButton();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.lblsteps = new Core.CLabel();
            this.txtsteps = new System.Windows.Forms.TextBox();
            this.cboBinomial = new System.Windows.Forms.ComboBox();
            this.rdoBtnBinomial = new Core.CRadioButton();
            this.tblLayPnlMain.SuspendLayout();
            this.grpBoxInput.SuspendLayout();
            this.tblLayPnlInput.SuspendLayout();
            this.grpBoxOutput.SuspendLayout();
            this.tblLayPnlOutput.SuspendLayout();
            this.tblLayPnlBtn.SuspendLayout();
            this.tblLayPnlOptModel.SuspendLayout();
            this.grpBoxOptModel.SuspendLayout();
            this.pnlOptModel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayPnlMain
            // 
            this.tblLayPnlMain.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlMain.ColumnCount = 2;
            this.tblLayPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 271F));
            this.tblLayPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlMain.Controls.Add(this.grpBoxInput, 0, 0);
            this.tblLayPnlMain.Controls.Add(this.grpBoxOutput, 1, 0);
            this.tblLayPnlMain.Controls.Add(this.tblLayPnlBtn, 1, 1);
            this.tblLayPnlMain.Controls.Add(this.tblLayPnlOptModel, 0, 1);
            this.tblLayPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlMain.Name = "tblLayPnlMain";
            this.tblLayPnlMain.RowCount = 2;
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(538, 269);
            this.tblLayPnlMain.TabIndex = 23;
            // 
            // grpBoxInput
            // 
            this.grpBoxInput.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.grpBoxInput.Controls.Add(this.tblLayPnlInput);
            this.grpBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxInput.ForeColor = System.Drawing.Color.Black;
            this.grpBoxInput.Location = new System.Drawing.Point(0, 0);
            this.grpBoxInput.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxInput.Name = "grpBoxInput";
            this.grpBoxInput.Padding = new System.Windows.Forms.Padding(0);
            this.grpBoxInput.Size = new System.Drawing.Size(271, 168);
            this.grpBoxInput.TabIndex = 19;
            this.grpBoxInput.TabStop = false;
            // 
            // tblLayPnlInput
            // 
            this.tblLayPnlInput.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlInput.ColumnCount = 2;
            this.tblLayPnlInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.tblLayPnlInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 181F));
            this.tblLayPnlInput.Controls.Add(this.lblstockprice, 0, 0);
            this.tblLayPnlInput.Controls.Add(this.txtDividend, 1, 5);
            this.tblLayPnlInput.Controls.Add(this.lblstrikeprice, 0, 1);
            this.tblLayPnlInput.Controls.Add(this.txtVolatility, 1, 4);
            this.tblLayPnlInput.Controls.Add(this.txtETime, 1, 3);
            this.tblLayPnlInput.Controls.Add(this.txtXPrice, 1, 1);
            this.tblLayPnlInput.Controls.Add(this.txtIRate, 1, 2);
            this.tblLayPnlInput.Controls.Add(this.txtSPrice, 1, 0);
            this.tblLayPnlInput.Controls.Add(this.lblDivrate, 0, 5);
            this.tblLayPnlInput.Controls.Add(this.lblInterestrate, 0, 2);
            this.tblLayPnlInput.Controls.Add(this.lblVolatility, 0, 4);
            this.tblLayPnlInput.Controls.Add(this.lblTime, 0, 3);
            this.tblLayPnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlInput.Location = new System.Drawing.Point(0, 13);
            this.tblLayPnlInput.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlInput.Name = "tblLayPnlInput";
            this.tblLayPnlInput.RowCount = 6;
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlInput.Size = new System.Drawing.Size(271, 155);
            this.tblLayPnlInput.TabIndex = 12;
            // 
            // lblstockprice
            // 
            this.lblstockprice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblstockprice.AutoSize = true;
            this.lblstockprice.ForeColor = System.Drawing.Color.Black;
            this.lblstockprice.Location = new System.Drawing.Point(31, 5);
            this.lblstockprice.Margin = new System.Windows.Forms.Padding(0);
            this.lblstockprice.Name = "lblstockprice";
            this.lblstockprice.Size = new System.Drawing.Size(88, 14);
            this.lblstockprice.TabIndex = 0;
            this.lblstockprice.Text = "Underlying Price ";
            this.lblstockprice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDividend
            // 
            this.txtDividend.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDividend.Location = new System.Drawing.Point(119, 130);
            this.txtDividend.Margin = new System.Windows.Forms.Padding(0);
            this.txtDividend.Name = "txtDividend";
            this.txtDividend.Size = new System.Drawing.Size(78, 20);
            this.txtDividend.TabIndex = 6;
            this.txtDividend.Text = "0.0";
            this.txtDividend.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblstrikeprice
            // 
            this.lblstrikeprice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblstrikeprice.AutoSize = true;
            this.lblstrikeprice.ForeColor = System.Drawing.Color.Black;
            this.lblstrikeprice.Location = new System.Drawing.Point(55, 30);
            this.lblstrikeprice.Margin = new System.Windows.Forms.Padding(0);
            this.lblstrikeprice.Name = "lblstrikeprice";
            this.lblstrikeprice.Size = new System.Drawing.Size(64, 14);
            this.lblstrikeprice.TabIndex = 1;
            this.lblstrikeprice.Text = "Strike Price ";
            this.lblstrikeprice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVolatility
            // 
            this.txtVolatility.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVolatility.Location = new System.Drawing.Point(119, 102);
            this.txtVolatility.Margin = new System.Windows.Forms.Padding(0);
            this.txtVolatility.Name = "txtVolatility";
            this.txtVolatility.Size = new System.Drawing.Size(78, 20);
            this.txtVolatility.TabIndex = 4;
            this.txtVolatility.Text = "25";
            this.txtVolatility.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtETime
            // 
            this.txtETime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtETime.Location = new System.Drawing.Point(119, 77);
            this.txtETime.Margin = new System.Windows.Forms.Padding(0);
            this.txtETime.Name = "txtETime";
            this.txtETime.Size = new System.Drawing.Size(78, 20);
            this.txtETime.TabIndex = 3;
            this.txtETime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtXPrice
            // 
            this.txtXPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtXPrice.Location = new System.Drawing.Point(119, 27);
            this.txtXPrice.Margin = new System.Windows.Forms.Padding(0);
            this.txtXPrice.Name = "txtXPrice";
            this.txtXPrice.Size = new System.Drawing.Size(78, 20);
            this.txtXPrice.TabIndex = 1;
            this.txtXPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIRate
            // 
            this.txtIRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtIRate.Location = new System.Drawing.Point(119, 52);
            this.txtIRate.Margin = new System.Windows.Forms.Padding(0);
            this.txtIRate.Name = "txtIRate";
            this.txtIRate.Size = new System.Drawing.Size(78, 20);
            this.txtIRate.TabIndex = 2;
            this.txtIRate.Text = "10.0";
            this.txtIRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSPrice
            // 
            this.txtSPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSPrice.Location = new System.Drawing.Point(119, 2);
            this.txtSPrice.Margin = new System.Windows.Forms.Padding(0);
            this.txtSPrice.Name = "txtSPrice";
            this.txtSPrice.Size = new System.Drawing.Size(78, 20);
            this.txtSPrice.TabIndex = 0;
            this.txtSPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDivrate
            // 
            this.lblDivrate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDivrate.AutoSize = true;
            this.lblDivrate.ForeColor = System.Drawing.Color.Black;
            this.lblDivrate.Location = new System.Drawing.Point(43, 133);
            this.lblDivrate.Margin = new System.Windows.Forms.Padding(0);
            this.lblDivrate.Name = "lblDivrate";
            this.lblDivrate.Size = new System.Drawing.Size(76, 14);
            this.lblDivrate.TabIndex = 11;
            this.lblDivrate.Text = "Dividend Rate ";
            this.lblDivrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInterestrate
            // 
            this.lblInterestrate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblInterestrate.AutoSize = true;
            this.lblInterestrate.ForeColor = System.Drawing.Color.Black;
            this.lblInterestrate.Location = new System.Drawing.Point(38, 55);
            this.lblInterestrate.Margin = new System.Windows.Forms.Padding(0);
            this.lblInterestrate.Name = "lblInterestrate";
            this.lblInterestrate.Size = new System.Drawing.Size(81, 14);
            this.lblInterestrate.TabIndex = 3;
            this.lblInterestrate.Text = "Interest Rate% ";
            this.lblInterestrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolatility
            // 
            this.lblVolatility.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVolatility.AutoSize = true;
            this.lblVolatility.ForeColor = System.Drawing.Color.Black;
            this.lblVolatility.Location = new System.Drawing.Point(70, 105);
            this.lblVolatility.Margin = new System.Windows.Forms.Padding(0);
            this.lblVolatility.Name = "lblVolatility";
            this.lblVolatility.Size = new System.Drawing.Size(49, 14);
            this.lblVolatility.TabIndex = 4;
            this.lblVolatility.Text = "Volatility ";
            this.lblVolatility.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Location = new System.Drawing.Point(1, 80);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(118, 14);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = "Time to Maturity(Days) ";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxOutput
            // 
            this.grpBoxOutput.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.grpBoxOutput.Controls.Add(this.tblLayPnlOutput);
            this.grpBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxOutput.ForeColor = System.Drawing.Color.Black;
            this.grpBoxOutput.Location = new System.Drawing.Point(271, 0);
            this.grpBoxOutput.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxOutput.Name = "grpBoxOutput";
            this.grpBoxOutput.Padding = new System.Windows.Forms.Padding(0);
            this.grpBoxOutput.Size = new System.Drawing.Size(267, 168);
            this.grpBoxOutput.TabIndex = 20;
            this.grpBoxOutput.TabStop = false;
            this.grpBoxOutput.Text = "Prices and Greeks";
            // 
            // tblLayPnlOutput
            // 
            this.tblLayPnlOutput.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlOutput.ColumnCount = 4;
            this.tblLayPnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tblLayPnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayPnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblLayPnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayPnlOutput.Controls.Add(this.lblcall, 0, 0);
            this.tblLayPnlOutput.Controls.Add(this.txtVega, 3, 4);
            this.tblLayPnlOutput.Controls.Add(this.txtRhoPut, 3, 3);
            this.tblLayPnlOutput.Controls.Add(this.lblRhoput, 2, 3);
            this.tblLayPnlOutput.Controls.Add(this.txtThetaPut, 3, 2);
            this.tblLayPnlOutput.Controls.Add(this.txtCall, 1, 0);
            this.tblLayPnlOutput.Controls.Add(this.lblThetaput, 2, 2);
            this.tblLayPnlOutput.Controls.Add(this.lblVega, 2, 4);
            this.tblLayPnlOutput.Controls.Add(this.lblput, 2, 0);
            this.tblLayPnlOutput.Controls.Add(this.lblDeltaput, 2, 1);
            this.tblLayPnlOutput.Controls.Add(this.txtPut, 3, 0);
            this.tblLayPnlOutput.Controls.Add(this.txtRho, 1, 3);
            this.tblLayPnlOutput.Controls.Add(this.txtDeltaPut, 3, 1);
            this.tblLayPnlOutput.Controls.Add(this.txtGamma, 1, 4);
            this.tblLayPnlOutput.Controls.Add(this.lblDeltacall, 0, 1);
            this.tblLayPnlOutput.Controls.Add(this.lblRhocall, 0, 3);
            this.tblLayPnlOutput.Controls.Add(this.txtTheta, 1, 2);
            this.tblLayPnlOutput.Controls.Add(this.lblGamma, 0, 4);
            this.tblLayPnlOutput.Controls.Add(this.txtDelta, 1, 1);
            this.tblLayPnlOutput.Controls.Add(this.lblThetacall, 0, 2);
            this.tblLayPnlOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlOutput.Location = new System.Drawing.Point(0, 13);
            this.tblLayPnlOutput.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlOutput.Name = "tblLayPnlOutput";
            this.tblLayPnlOutput.RowCount = 6;
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblLayPnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlOutput.Size = new System.Drawing.Size(267, 155);
            this.tblLayPnlOutput.TabIndex = 34;
            // 
            // lblcall
            // 
            this.lblcall.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblcall.AutoSize = true;
            this.lblcall.ForeColor = System.Drawing.Color.Black;
            this.lblcall.Location = new System.Drawing.Point(7, 7);
            this.lblcall.Margin = new System.Windows.Forms.Padding(0);
            this.lblcall.Name = "lblcall";
            this.lblcall.Size = new System.Drawing.Size(51, 14);
            this.lblcall.TabIndex = 11;
            this.lblcall.Text = "Call Price";
            this.lblcall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVega
            // 
            this.txtVega.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtVega.BackColor = System.Drawing.Color.AliceBlue;
            this.txtVega.Enabled = false;
            this.txtVega.Location = new System.Drawing.Point(191, 116);
            this.txtVega.Margin = new System.Windows.Forms.Padding(0);
            this.txtVega.Name = "txtVega";
            this.txtVega.Size = new System.Drawing.Size(51, 20);
            this.txtVega.TabIndex = 0;
            this.txtVega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRhoPut
            // 
            this.txtRhoPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRhoPut.BackColor = System.Drawing.Color.AliceBlue;
            this.txtRhoPut.Enabled = false;
            this.txtRhoPut.Location = new System.Drawing.Point(191, 88);
            this.txtRhoPut.Margin = new System.Windows.Forms.Padding(0);
            this.txtRhoPut.Name = "txtRhoPut";
            this.txtRhoPut.Size = new System.Drawing.Size(51, 20);
            this.txtRhoPut.TabIndex = 0;
            this.txtRhoPut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRhoput
            // 
            this.lblRhoput.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRhoput.AutoSize = true;
            this.lblRhoput.ForeColor = System.Drawing.Color.Black;
            this.lblRhoput.Location = new System.Drawing.Point(147, 91);
            this.lblRhoput.Margin = new System.Windows.Forms.Padding(0);
            this.lblRhoput.Name = "lblRhoput";
            this.lblRhoput.Size = new System.Drawing.Size(44, 14);
            this.lblRhoput.TabIndex = 33;
            this.lblRhoput.Text = "Rho Put";
            this.lblRhoput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtThetaPut
            // 
            this.txtThetaPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtThetaPut.BackColor = System.Drawing.Color.AliceBlue;
            this.txtThetaPut.Enabled = false;
            this.txtThetaPut.Location = new System.Drawing.Point(191, 60);
            this.txtThetaPut.Margin = new System.Windows.Forms.Padding(0);
            this.txtThetaPut.Name = "txtThetaPut";
            this.txtThetaPut.Size = new System.Drawing.Size(51, 20);
            this.txtThetaPut.TabIndex = 0;
            this.txtThetaPut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCall
            // 
            this.txtCall.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCall.BackColor = System.Drawing.Color.SeaShell;
            this.txtCall.Enabled = false;
            this.txtCall.Location = new System.Drawing.Point(58, 4);
            this.txtCall.Margin = new System.Windows.Forms.Padding(0);
            this.txtCall.Name = "txtCall";
            this.txtCall.Size = new System.Drawing.Size(76, 20);
            this.txtCall.TabIndex = 0;
            this.txtCall.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblThetaput
            // 
            this.lblThetaput.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblThetaput.AutoSize = true;
            this.lblThetaput.ForeColor = System.Drawing.Color.Black;
            this.lblThetaput.Location = new System.Drawing.Point(139, 63);
            this.lblThetaput.Margin = new System.Windows.Forms.Padding(0);
            this.lblThetaput.Name = "lblThetaput";
            this.lblThetaput.Size = new System.Drawing.Size(52, 14);
            this.lblThetaput.TabIndex = 32;
            this.lblThetaput.Text = "Theta Put";
            this.lblThetaput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVega
            // 
            this.lblVega.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVega.AutoSize = true;
            this.lblVega.ForeColor = System.Drawing.Color.Black;
            this.lblVega.Location = new System.Drawing.Point(159, 119);
            this.lblVega.Margin = new System.Windows.Forms.Padding(0);
            this.lblVega.Name = "lblVega";
            this.lblVega.Size = new System.Drawing.Size(32, 14);
            this.lblVega.TabIndex = 20;
            this.lblVega.Text = "Vega";
            this.lblVega.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblput
            // 
            this.lblput.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblput.AutoSize = true;
            this.lblput.ForeColor = System.Drawing.Color.Black;
            this.lblput.Location = new System.Drawing.Point(142, 7);
            this.lblput.Margin = new System.Windows.Forms.Padding(0);
            this.lblput.Name = "lblput";
            this.lblput.Size = new System.Drawing.Size(49, 14);
            this.lblput.TabIndex = 30;
            this.lblput.Text = "Put Price";
            this.lblput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeltaput
            // 
            this.lblDeltaput.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDeltaput.AutoSize = true;
            this.lblDeltaput.ForeColor = System.Drawing.Color.Black;
            this.lblDeltaput.Location = new System.Drawing.Point(142, 35);
            this.lblDeltaput.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeltaput.Name = "lblDeltaput";
            this.lblDeltaput.Size = new System.Drawing.Size(49, 14);
            this.lblDeltaput.TabIndex = 31;
            this.lblDeltaput.Text = "Delta Put";
            this.lblDeltaput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPut
            // 
            this.txtPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPut.BackColor = System.Drawing.Color.AliceBlue;
            this.txtPut.Enabled = false;
            this.txtPut.Location = new System.Drawing.Point(191, 4);
            this.txtPut.Margin = new System.Windows.Forms.Padding(0);
            this.txtPut.Name = "txtPut";
            this.txtPut.Size = new System.Drawing.Size(51, 20);
            this.txtPut.TabIndex = 0;
            this.txtPut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRho
            // 
            this.txtRho.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRho.BackColor = System.Drawing.Color.SeaShell;
            this.txtRho.Enabled = false;
            this.txtRho.Location = new System.Drawing.Point(58, 88);
            this.txtRho.Margin = new System.Windows.Forms.Padding(0);
            this.txtRho.Name = "txtRho";
            this.txtRho.Size = new System.Drawing.Size(76, 20);
            this.txtRho.TabIndex = 0;
            this.txtRho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDeltaPut
            // 
            this.txtDeltaPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDeltaPut.BackColor = System.Drawing.Color.AliceBlue;
            this.txtDeltaPut.Enabled = false;
            this.txtDeltaPut.Location = new System.Drawing.Point(191, 32);
            this.txtDeltaPut.Margin = new System.Windows.Forms.Padding(0);
            this.txtDeltaPut.Name = "txtDeltaPut";
            this.txtDeltaPut.Size = new System.Drawing.Size(51, 20);
            this.txtDeltaPut.TabIndex = 0;
            this.txtDeltaPut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGamma
            // 
            this.txtGamma.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtGamma.BackColor = System.Drawing.Color.SeaShell;
            this.txtGamma.Enabled = false;
            this.txtGamma.Location = new System.Drawing.Point(58, 116);
            this.txtGamma.Margin = new System.Windows.Forms.Padding(0);
            this.txtGamma.Name = "txtGamma";
            this.txtGamma.Size = new System.Drawing.Size(76, 20);
            this.txtGamma.TabIndex = 0;
            this.txtGamma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDeltacall
            // 
            this.lblDeltacall.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDeltacall.AutoSize = true;
            this.lblDeltacall.ForeColor = System.Drawing.Color.Black;
            this.lblDeltacall.Location = new System.Drawing.Point(7, 35);
            this.lblDeltacall.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeltacall.Name = "lblDeltacall";
            this.lblDeltacall.Size = new System.Drawing.Size(51, 14);
            this.lblDeltacall.TabIndex = 13;
            this.lblDeltacall.Text = "Delta Call";
            this.lblDeltacall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRhocall
            // 
            this.lblRhocall.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRhocall.AutoSize = true;
            this.lblRhocall.ForeColor = System.Drawing.Color.Black;
            this.lblRhocall.Location = new System.Drawing.Point(12, 91);
            this.lblRhocall.Margin = new System.Windows.Forms.Padding(0);
            this.lblRhocall.Name = "lblRhocall";
            this.lblRhocall.Size = new System.Drawing.Size(46, 14);
            this.lblRhocall.TabIndex = 21;
            this.lblRhocall.Text = "Rho Call";
            this.lblRhocall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTheta
            // 
            this.txtTheta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTheta.BackColor = System.Drawing.Color.SeaShell;
            this.txtTheta.Enabled = false;
            this.txtTheta.Location = new System.Drawing.Point(58, 60);
            this.txtTheta.Margin = new System.Windows.Forms.Padding(0);
            this.txtTheta.Name = "txtTheta";
            this.txtTheta.Size = new System.Drawing.Size(76, 20);
            this.txtTheta.TabIndex = 0;
            this.txtTheta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblGamma
            // 
            this.lblGamma.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblGamma.AutoSize = true;
            this.lblGamma.ForeColor = System.Drawing.Color.Black;
            this.lblGamma.Location = new System.Drawing.Point(15, 119);
            this.lblGamma.Margin = new System.Windows.Forms.Padding(0);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(43, 14);
            this.lblGamma.TabIndex = 14;
            this.lblGamma.Text = "Gamma";
            this.lblGamma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDelta
            // 
            this.txtDelta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDelta.BackColor = System.Drawing.Color.SeaShell;
            this.txtDelta.Enabled = false;
            this.txtDelta.Location = new System.Drawing.Point(58, 32);
            this.txtDelta.Margin = new System.Windows.Forms.Padding(0);
            this.txtDelta.Name = "txtDelta";
            this.txtDelta.Size = new System.Drawing.Size(76, 20);
            this.txtDelta.TabIndex = 0;
            this.txtDelta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblThetacall
            // 
            this.lblThetacall.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblThetacall.AutoSize = true;
            this.lblThetacall.ForeColor = System.Drawing.Color.Black;
            this.lblThetacall.Location = new System.Drawing.Point(4, 63);
            this.lblThetacall.Margin = new System.Windows.Forms.Padding(0);
            this.lblThetacall.Name = "lblThetacall";
            this.lblThetacall.Size = new System.Drawing.Size(54, 14);
            this.lblThetacall.TabIndex = 19;
            this.lblThetacall.Text = "Theta Call";
            this.lblThetacall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblLayPnlBtn
            // 
            this.tblLayPnlBtn.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlBtn.ColumnCount = 3;
            this.tblLayPnlBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tblLayPnlBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tblLayPnlBtn.Controls.Add(this.btnclear, 2, 0);
            this.tblLayPnlBtn.Controls.Add(this.lblmsg, 0, 1);
            this.tblLayPnlBtn.Controls.Add(this.btnCalculate, 1, 0);
            this.tblLayPnlBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlBtn.Location = new System.Drawing.Point(271, 168);
            this.tblLayPnlBtn.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlBtn.Name = "tblLayPnlBtn";
            this.tblLayPnlBtn.RowCount = 2;
            this.tblLayPnlBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayPnlBtn.Size = new System.Drawing.Size(267, 101);
            this.tblLayPnlBtn.TabIndex = 8;
            // 
            // btnclear
            // 
            this.btnclear.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnclear.Location = new System.Drawing.Point(188, 26);
            this.btnclear.Margin = new System.Windows.Forms.Padding(0);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(70, 23);
            this.btnclear.TabIndex = 7;
            this.btnclear.Text = "Clear";
            this.btnclear.UseVisualStyleBackColor = true;
            this.btnclear.Click += new System.EventHandler(this.button2_Click);
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.tblLayPnlBtn.SetColumnSpan(this.lblmsg, 2);
            this.lblmsg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmsg.ForeColor = System.Drawing.Color.Blue;
            this.lblmsg.Location = new System.Drawing.Point(0, 76);
            this.lblmsg.Margin = new System.Windows.Forms.Padding(0);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(0, 14);
            this.lblmsg.TabIndex = 22;
            this.lblmsg.Visible = false;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCalculate.Location = new System.Drawing.Point(113, 26);
            this.btnCalculate.Margin = new System.Windows.Forms.Padding(0);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 7;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.button1_Click);
            // 
            // tblLayPnlOptModel
            // 
            this.tblLayPnlOptModel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlOptModel.ColumnCount = 1;
            this.tblLayPnlOptModel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlOptModel.Controls.Add(this.grpBoxOptModel, 0, 0);
            this.tblLayPnlOptModel.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tblLayPnlOptModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlOptModel.Location = new System.Drawing.Point(0, 168);
            this.tblLayPnlOptModel.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlOptModel.Name = "tblLayPnlOptModel";
            this.tblLayPnlOptModel.RowCount = 2;
            this.tblLayPnlOptModel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayPnlOptModel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlOptModel.Size = new System.Drawing.Size(271, 101);
            this.tblLayPnlOptModel.TabIndex = 5;
            // 
            // grpBoxOptModel
            // 
            this.grpBoxOptModel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.grpBoxOptModel.Controls.Add(this.pnlOptModel);
            this.grpBoxOptModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxOptModel.ForeColor = System.Drawing.Color.Black;
            this.grpBoxOptModel.Location = new System.Drawing.Point(0, 0);
            this.grpBoxOptModel.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxOptModel.Name = "grpBoxOptModel";
            this.grpBoxOptModel.Padding = new System.Windows.Forms.Padding(0);
            this.grpBoxOptModel.Size = new System.Drawing.Size(271, 46);
            this.grpBoxOptModel.TabIndex = 21;
            this.grpBoxOptModel.TabStop = false;
            this.grpBoxOptModel.Text = "Option Pricing Model";
            // 
            // pnlOptModel
            // 
            this.pnlOptModel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlOptModel.Controls.Add(this.rdoBtnBlackSchole);
            this.pnlOptModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptModel.Location = new System.Drawing.Point(0, 13);
            this.pnlOptModel.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOptModel.Name = "pnlOptModel";
            this.pnlOptModel.Size = new System.Drawing.Size(271, 33);
            this.pnlOptModel.TabIndex = 1;
            // 
            // rdoBtnBlackSchole
            // 
            this.rdoBtnBlackSchole.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoBtnBlackSchole.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rdoBtnBlackSchole.Checked = true;
            this.rdoBtnBlackSchole.ForeColor = System.Drawing.Color.Black;
            this.rdoBtnBlackSchole.Location = new System.Drawing.Point(3, 3);
            this.rdoBtnBlackSchole.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdoBtnBlackSchole.Name = "rdoBtnBlackSchole";
            this.rdoBtnBlackSchole.Size = new System.Drawing.Size(94, 18);
            this.rdoBtnBlackSchole.TabIndex = 0;
            this.rdoBtnBlackSchole.TabStop = true;
            this.rdoBtnBlackSchole.Text = "Black-Scholes";
            this.rdoBtnBlackSchole.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.flowLayoutPanel1.Controls.Add(this.lblsteps);
            this.flowLayoutPanel1.Controls.Add(this.txtsteps);
            this.flowLayoutPanel1.Controls.Add(this.cboBinomial);
            this.flowLayoutPanel1.Controls.Add(this.rdoBtnBinomial);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 46);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(271, 55);
            this.flowLayoutPanel1.TabIndex = 22;
            // 
            // lblsteps
            // 
            this.lblsteps.AutoSize = true;
            this.lblsteps.Enabled = false;
            this.lblsteps.ForeColor = System.Drawing.Color.Black;
            this.lblsteps.Location = new System.Drawing.Point(233, 5);
            this.lblsteps.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblsteps.Name = "lblsteps";
            this.lblsteps.Size = new System.Drawing.Size(35, 14);
            this.lblsteps.TabIndex = 4;
            this.lblsteps.Text = "Steps";
            this.lblsteps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblsteps.Visible = false;
            // 
            // txtsteps
            // 
            this.txtsteps.Enabled = false;
            this.txtsteps.Location = new System.Drawing.Point(185, 3);
            this.txtsteps.Name = "txtsteps";
            this.txtsteps.Size = new System.Drawing.Size(42, 20);
            this.txtsteps.TabIndex = 3;
            this.txtsteps.Visible = false;
            // 
            // cboBinomial
            // 
            this.cboBinomial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBinomial.Enabled = false;
            this.cboBinomial.FormattingEnabled = true;
            this.cboBinomial.Location = new System.Drawing.Point(70, 3);
            this.cboBinomial.Name = "cboBinomial";
            this.cboBinomial.Size = new System.Drawing.Size(109, 22);
            this.cboBinomial.TabIndex = 2;
            this.cboBinomial.Visible = false;
            // 
            // rdoBtnBinomial
            // 
            this.rdoBtnBinomial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoBtnBinomial.AutoSize = true;
            this.rdoBtnBinomial.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rdoBtnBinomial.Enabled = false;
            this.rdoBtnBinomial.ForeColor = System.Drawing.Color.Black;
            this.rdoBtnBinomial.Location = new System.Drawing.Point(204, 31);
            this.rdoBtnBinomial.Name = "rdoBtnBinomial";
            this.rdoBtnBinomial.Size = new System.Drawing.Size(64, 18);
            this.rdoBtnBinomial.TabIndex = 1;
            this.rdoBtnBinomial.TabStop = true;
            this.rdoBtnBinomial.Text = "Binomial";
            this.rdoBtnBinomial.UseVisualStyleBackColor = true;
            this.rdoBtnBinomial.Visible = false;
            this.rdoBtnBinomial.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // OptionsCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayPnlMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionsCalculator";
            this.Size = new System.Drawing.Size(538, 269);
            this.tblLayPnlMain.ResumeLayout(false);
            this.grpBoxInput.ResumeLayout(false);
            this.tblLayPnlInput.ResumeLayout(false);
            this.tblLayPnlInput.PerformLayout();
            this.grpBoxOutput.ResumeLayout(false);
            this.tblLayPnlOutput.ResumeLayout(false);
            this.tblLayPnlOutput.PerformLayout();
            this.tblLayPnlBtn.ResumeLayout(false);
            this.tblLayPnlBtn.PerformLayout();
            this.tblLayPnlOptModel.ResumeLayout(false);
            this.grpBoxOptModel.ResumeLayout(false);
            this.pnlOptModel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
