/*
 * Keeps every portfolio, transaction and derived table in static lists shared across the program,
 * stored under a Portfolio folder next to the user path. LoadPortfolios reads the transactions
 * from Portfolio.dat, records their portfolio names in tport and calls RebuildTables.
 * RebuildTables clears the derived lists and replays each transaction in list order. A buy resets
 * its held quantity, a sale consumes earlier lots through updatePandLs, and both then update
 * ConsHoldings. Portfolios without transactions come from a second file and are added only after
 * that rebuild. SavePortfolios writes both binary files plus tab-separated text copies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Controls
{
    public class PortfolioManagement
    {
        /// <summary>
        /// Starts as the login user path; the static constructor replaces the part after its last
        /// backslash with "Portfolio".
        /// </summary>
        static string path = Core.LoginManager.UserPath;
        public static List<Portfolio> portfolios = new List<Portfolio>();
        public static List<Transaction> Transactions = new List<Transaction>();
        public static List<Transaction> TransHoldings = new List<Transaction>();
        public static List<ConsolidatedHoldings> ConsHoldings = new List<ConsolidatedHoldings>();
        public static List<ProfitAndLoss> PandLs = new List<ProfitAndLoss>();
        /// <summary>
        /// Names of loaded portfolios, taken from the transactions and from the no-transaction
        /// file. Contains checks keep each name once. selectPFPCHolding uses this list as its
        /// filter.
        /// </summary>
        public static List<string> tport = new List<string>();

        static string _filelocation = "";
        public static string _portnam = "";
        public static Boolean _portclr = false;
        
        private static double selectPFbuyval = 0;         // this is to handle the BuyValue of PortFolio on selected folio in PF Combo box
        private static double selectPFmarval = 0;         // this is to handle the MarketVlaue of PortFolio on selected folio in PF Combo box
        private static double selectPFgl = 0;               // this is to handle the GainLoss of PortFolio on selected folio in PF Combo box
        private static double selectPFglper = 0;
        private static double selectPFtodayg = 0;         // this is to handle the TodaysGain of PortFolio on selected folio in PF Combo box

        /// <summary>
        /// Totals grouped by the suffixes CH, HT and PL. Nothing in this class computes them; they
        /// are only read and written through the properties below.
        /// </summary>
        private static double totbuyvalofCH = 0;
        private static double totmarvalofCH = 0;
        private static double totglofCH = 0;
        private static double totglperofCH = 0;
        private static double tottodaygofCH = 0;

        private static double totbuyvalofHT = 0;
        private static double totmatvalofHT = 0;
        private static double totglofHT = 0;
        private static double totglperofHT = 0;

        private static double totbuyvalofPL = 0;
        private static double totsellvalofPL = 0;
        private static double totplofPL = 0;
        private static double totplperofPL = 0;

        private static DateTime _fromdate;
        public static Dictionary<string, double> totCHV = new Dictionary<string, double>();

        public static double selectPFBuyValue {get {return selectPFbuyval;} set{selectPFbuyval = value;}}
        public static double selectPFMarketValue { get { return selectPFmarval; } set { selectPFmarval = value; } }
        public static double selectPFGainLoss { get { return selectPFgl; } set { selectPFgl = value; } }
        public static double selectPFGainLossPC { get { return selectPFglper; } set { selectPFglper = value; } }
        public static double selectPFTodayGain { get { return selectPFtodayg; } set { selectPFtodayg = value; } }

        /// <SUMMARY> 
        /// Purpose: Indicates % Holding in the Portfolio 
        /// </SUMMARY>
        public static double selectPFPCHolding
        {
            get
            {
                // Each matching row's share is its MarketValue divided by selectPFMarketValue, in
                // percent. Example: rows worth 300 and 200 against a selected total of 1000 give
                // 30 + 20 = 50. A selected total of 0 makes the result non-finite.
                double totMarval = selectPFMarketValue; 
                double retHolding = 0;
                for (int i = 0; i < ConsHoldings.Count; i++)
                {
                    for (int j = 0; j < tport.Count; j++)
                    {
                        if (tport[j] == ConsHoldings[i].Portfolio.Name)
                        {
                            retHolding = retHolding + (ConsHoldings[i].MarketValue/totMarval) * 100;
                            break;
                        }
                    }
                    
                }
                return retHolding;
            }
        }

        public static double totalBuyValueofCH { get { return totbuyvalofCH; } set { totbuyvalofCH = value; } }
        public static double totalMarketValueofCH { get { return totmarvalofCH; } set { totmarvalofCH = value; } }
        public static double totalGainLossofCH { get { return totglofCH; } set { totglofCH = value; } }
        public static double totalGainLossPCofCH { get { return totglperofCH; } set { totglperofCH = value; } }
        public static double totalTodaysGainofCH { get { return tottodaygofCH; } set { tottodaygofCH = value; } }
        public static double totalPCHoldingofCH
        {
            get
            {
                // Divides each row by the stored total rather than by the sum of the rows. The
                // result is 100 only when totalMarketValueofCH equals the rows' summed
                // MarketValue, e.g. rows of 600 and 400 against a stored 1000.
                double totMarVal = totalMarketValueofCH; 
                double pcHolding = 0; 
                foreach(ConsolidatedHoldings ch in ConsHoldings)
                    pcHolding += (ch.MarketValue / totMarVal) * 100;
                return pcHolding;
            }
        }
        public static double totalBuyValueofHT { get { return totbuyvalofHT; } set { totbuyvalofHT = value; } }
        public static double totalMarketValueofHT { get { return totmatvalofHT; } set { totmatvalofHT = value; } }
        public static double totalGainLossofHT { get { return totglofHT; } set { totglofHT = value; } }
        public static double totalGainLossPCofHT { get { return totglperofHT; } set { totglperofHT = value; } }

        public static double totalBuyValueofPL { get { return totbuyvalofPL; } set { totbuyvalofPL = value; } }
        public static double totalSellValueofPL { get { return totsellvalofPL; } set { totsellvalofPL = value; } }
        public static double totalProfitLossofPL { get { return totplofPL; } set { totplofPL = value; } }
        public static double totalProfitLossPCofPL { get { return totplperofPL; } set { totplperofPL = value; } }

        static PortfolioManagement()
        {
            // Example: a user path "a\b\c" becomes "a\b\Portfolio". The path must contain a
            // backslash; otherwise Substring(0, -1) throws and the type initializer fails.
            path = path.Substring(0, path.LastIndexOf("\\"));
            path += "\\Portfolio";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Limits BinaryFormatter to the listed types when reading the portfolio files. Any other
        /// or unresolvable type throws SerializationException, which LoadPortfolios catches and
        /// logs.
        /// </summary>
        private sealed class PortfolioBinder : SerializationBinder
        {
            private static readonly Type[] allowed =
            {
                typeof(List<Transaction>), typeof(List<Portfolio>), typeof(Transaction), typeof(Transaction[]),
                typeof(Portfolio), typeof(Portfolio[]), typeof(TransactionType)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes a missing type return null instead of throwing, so the check
                // below covers both unknown and unlisted types.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null || Array.IndexOf(allowed, t) < 0)
                    throw new SerializationException("Unexpected type in portfolio file: " + typeName);
                return t;
            }
        }

        public static void LoadPortfolios()
        {
            try
            {
                // OpenOrCreate turns a missing file into an empty one. A first run therefore takes
                // the early return and loads nothing, not even the no-transaction portfolios.
                FileStream F_Portfolios = new FileStream(path + "\\Portfolio.dat", FileMode.OpenOrCreate);
                if (F_Portfolios.Length == 0)
                {
                    F_Portfolios.Close();
                    return;
                }
                else
                {
                    BinaryFormatter BF = new BinaryFormatter();
                    BF.Binder = new PortfolioBinder();
                    // HoldingQty and IsVisible are not serialized, so they come back zeroed;
                    // RebuildTables restores them.
                    Transactions = (List<Transaction>)BF.Deserialize(F_Portfolios);
                    F_Portfolios.Close();
                    if (Transactions != null)
                        foreach (Transaction t in Transactions)
                            if (t.Portfolio != null && !tport.Contains(t.Portfolio.Name))
                                tport.Add(t.Portfolio.Name);
                    // Must run before the no-transaction portfolios are added, because it clears
                    // portfolios and refills it from the transactions only.
                    RebuildTables();

                    List<Portfolio> tempp = new List<Portfolio>();
                    F_Portfolios = new FileStream(path + "\\NoTransP.dat", FileMode.OpenOrCreate);
                    // Reuses the same formatter and binder. An empty NoTransP.dat makes
                    // Deserialize throw, which lands in the catch below.
                    tempp = (List<Portfolio>)BF.Deserialize(F_Portfolios);
                    portfolios.AddRange(tempp);
                    F_Portfolios.Close();
                    if (portfolios != null)
                        foreach (Portfolio t in portfolios)
                            if (t!=null && !tport.Contains(t.Name))
                                tport.Add(t.Name);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        public static void SavePortfolios()
        {
            try
            {
                // FileMode.Create truncates, so each save replaces the whole file.
                FileStream F_Portfolios = new FileStream(path + "\\Portfolio.dat", FileMode.Create);
                BinaryFormatter BF = new BinaryFormatter();
                // Serializes every transaction, including ones without a portfolio, although the
                // text copy below skips those.
                BF.Serialize(F_Portfolios, Transactions);
                F_Portfolios.Close();

                StringBuilder sb = new StringBuilder();
                // Header of the tab-separated text copy; each following row writes the same fields
                // in the same order.
                sb.Append("<Portfolio> <Symbol> <TransDate> <TransType> <Price> <Qty> <HoldingQty> <GainLoss> <GainLoss%> <GainLossHoldings> <CommAdjPrice> <CommPrice>\r\n");
                foreach (Transaction t in Transactions)
                {
                    if (t.Portfolio != null)
                    {
                        sb.Append(t.Portfolio.Name + "\t");
                        sb.Append(Symbols.Symbols.Name(t.Token) + "\t");
                        sb.Append(t.TransDate.ToString("d MMM yy") + "\t");
                        sb.Append(t.TransType + "\t");
                        sb.Append(t.Price + "\t");
                        sb.Append(t.Quantity + "\t");
                        sb.Append(t.HoldingQty + "\t");
                        sb.Append(t.GainLoss + "\t");
                        sb.Append(t.GainLossPC + "\t");
                        sb.Append(t.GainLossofHoldings + "\t");
                        sb.Append(t.CommAdjPrice + "\t");
                        sb.Append(t.CommPaid + "\r\n");
                    }
                }
                using (StreamWriter sw = new StreamWriter(path + "\\Portfolio_Dtl.dat", false)) // overwrite
                {
                    sw.WriteLine(sb.ToString());
                }

                F_Portfolios = new FileStream(path + "\\NoTransP.dat", FileMode.Create);
                List<Portfolio> tempp = new List<Portfolio>();
                // Empties the builder so it can hold the second text copy.
                sb.Remove(0, sb.Length);
                sb.Append("<Name> <TotalDeposit> <TotalWithdraw> <NetAmount> <IsDefault> <IsVisible>\r\n");
                foreach (Portfolio t in portfolios)
                {
                    // found stays true only when no transaction references this portfolio by name.
                    // Only such portfolios go to NoTransP.dat, since the others are recovered from
                    // the transactions on load.
                    bool found = true;
                    foreach (Transaction tr in Transactions)
                        if (tr.Portfolio != null && tr.Portfolio.Name == t.Name)
                        {
                            found = false;
                            break;
                        }
                    if (found)
                    {
                        tempp.Add(t);
                        sb.Append(t.Name + "\t");
                        sb.Append(t.TotalDeposit + "\t");
                        sb.Append(t.TotalWithdraw + "\t");
                        sb.Append(t.NetAmount + "\t");
                        sb.Append(t.IsDefault.ToString() + "\t");
                        sb.Append(t.IsVisible.ToString() + "\r\n");
                    }
                }
                BF.Serialize(F_Portfolios, tempp);
                F_Portfolios.Close();
                using (StreamWriter sw = new StreamWriter(path + "\\NoTransP_dtl.dat", false)) // overwrite
                {
                    sw.WriteLine(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        public static void RebuildTables()
        {
            // The earliest date starts from the first transaction even if it has no portfolio. It
            // then drops to the earliest date among transactions that have one.
            DateTime firsttdate = new DateTime();

            if (Transactions.Count > 0)
                firsttdate = Transactions[0].TransDate;

            // The derived lists are rebuilt from scratch, so a row not backed by a transaction
            // does not survive this call.
            portfolios.Clear();
            PandLs.Clear();
            ConsHoldings.Clear();

            foreach (Transaction t in Transactions)
            {
                if (t.Portfolio != null)
                {
                    // Contains compares references, because Portfolio does not override Equals.
                    // Transactions that point to the same Portfolio object add it only once.
                    if (!portfolios.Contains(t.Portfolio))
                        portfolios.Add(t.Portfolio);
                    // Order matters here. updatePandLs lowers the held quantities of earlier lots
                    // before updateConsHoldings reads them to reprice what remains. A buy's held
                    // quantity is reset to its full quantity when the loop reaches it.
                    if (t.TransType == TransactionType.SELL)
                        updatePandLs(t);
                    else
                        t.HoldingQty = t.Quantity;
                    updateConsHoldings(t);
                    if (firsttdate > t.TransDate)
                        firsttdate = t.TransDate;
                    t.IsVisible = true;
                }
            }
            // PeriodFromDate keeps its old value when there are no transactions.
            if (Transactions.Count > 0)
                PeriodFromDate = firsttdate;
        }

        /// <SUMMARY>
        /// Purpose : Holds the value for the beginning period to Include and Display Transactions
        /// in Transaction page
        /// </SUMMARY>
        public static DateTime PeriodFromDate
        {
            get { return _fromdate; }
            set { _fromdate = value; }
        }

        /// <SUMMARY>
        /// Purpose  : Holds the location of the portfolio holding file
        /// </SUMMARY>
        public static string filelocation { get { return _filelocation; } set { _filelocation = value; } }
        /// <SUMMARY>
        /// Purpose  : Holds the portfolio name
        /// </SUMMARY>
        public static string portnam { get { return _portnam; } set { _portnam = value; } }

        /// <SUMMARY>
        /// Purpose  : Handle the Atomation activation for portfolio holding
        /// </SUMMARY>
        public static Boolean portclr { get { return _portclr; } set { _portclr = value; } }
        
        /// <summary>
        /// Matches a sale against lots of the same portfolio and token in list order, first lot
        /// first. It records one ProfitAndLoss per lot used and lowers that lot's HoldingQty.
        /// Example: lots of 10 and 5 and a sale of 12 give entries for 10 and 2, leaving 0 and 3
        /// held. If the held quantity runs out, the unmatched rest is not recorded.
        /// sellTrans.Portfolio must not be null.
        /// </summary>
        public static void updatePandLs(Transaction sellTrans)
        {
            uint sellQty = sellTrans.Quantity;
            int i = 0;
            while (sellQty > 0)
            {
                // i is not reset between passes, so the scan resumes at the last lot used; a lot
                // is only passed over once its HoldingQty reaches 0.
                for (; i < Transactions.Count && !(Transactions[i].Portfolio != null && Transactions[i].Portfolio.Name == sellTrans.Portfolio.Name && Transactions[i].Token == sellTrans.Token && Transactions[i].HoldingQty > 0); i++) ;
                if (i >= Transactions.Count)
                    break;
                if (Transactions[i].HoldingQty >= sellQty)
                {
                    PandLs.Add(new ProfitAndLoss(Transactions[i], sellTrans, sellQty));
                    Transactions[i].HoldingQty -= sellQty;
                    sellQty = 0;
                }
                else
                {
                    PandLs.Add(new ProfitAndLoss(Transactions[i], sellTrans, Transactions[i].HoldingQty));
                    sellQty -= Transactions[i].HoldingQty;
                    Transactions[i].HoldingQty = 0;
                }
            }
        }

        /// <summary>
        /// Keeps one row per portfolio and token. A buy re-weights the average price; a sale
        /// recomputes the price from the lots still held. A sale with no existing row adds no
        /// row.
        /// </summary>
        public static void updateConsHoldings(Transaction newT)
        {
            for (int i = 0; i < ConsHoldings.Count; i++)
            {
                if (ConsHoldings[i].Portfolio.Name == newT.Portfolio.Name && ConsHoldings[i].Token == newT.Token)
                {
                    if (newT.TransType == TransactionType.BUY)
                    {
                        // ConsolidatedHoldings is a struct, so the row is copied and changed. The
                        // write-back into ConsHoldings[i] is what stores the change.
                        ConsolidatedHoldings ch = ConsHoldings[i];
                        // Example: 10 held at 100 plus a buy of 5 at 130 gives (1000 + 650) / 15 =
                        // 110.
                        ch.Price = ((ConsHoldings[i].Price * ConsHoldings[i].Qty) + (newT.Price * newT.Quantity)) / (newT.Quantity + ConsHoldings[i].Qty);
                        ch.Qty += newT.Quantity;
                        ConsHoldings[i] = ch;
                        return;
                    }
                    else
                    {
                        ConsolidatedHoldings ch = ConsHoldings[i];
                        // remQty is the quantity left after the sale. Selling more than is held
                        // leaves it at zero.
                        uint remQty = ch.Qty > newT.Quantity ? ch.Qty - newT.Quantity : 0;
                        double tmpSell = 0;
                        int j = 0;
                        // Walks the lots from the start of Transactions, taking remQty units from
                        // those still held. updatePandLs has already consumed the sold units first
                        // lot first, so these are the lots that remain. Example: lots of 10 at 100
                        // and 5 at 130, then a sale of 12. remQty is 3, taken from the second lot,
                        // so tmpSell is 390 and the new price is 130.
                        while (remQty > 0)
                        {
                            if (Transactions[j].Portfolio != null && ch.Portfolio.Name == Transactions[j].Portfolio.Name && Transactions[j].Token == newT.Token
                                && (Transactions[j].HoldingQty) != 0)
                            {
                                if (remQty >= (Transactions[j].HoldingQty))
                                {
                                    remQty -= (Transactions[j].HoldingQty);
                                    tmpSell += (Transactions[j].HoldingQty * Transactions[j].Price);
                                }
                                else
                                {
                                    tmpSell += (remQty * Transactions[j].Price);
                                    remQty = 0;
                                }
                            }
                            // Stops at the last transaction even if remQty is not yet covered.
                            if (j >= Transactions.Count - 1)
                                break;
                            j++;
                        }
                        ch.Qty = ch.Qty > newT.Quantity ? ch.Qty - newT.Quantity : 0;
                        // When Qty is 0 this division is not finite, but the row is then removed
                        // rather than stored.
                        ch.Price = tmpSell / ch.Qty;
                        if (ch.Qty != 0)
                        {
                            ConsHoldings[i] = ch;
                        }
                        else
                        {
                            ConsHoldings.RemoveAt(i);
                        }
                    }
                    return;
                }
            }
            if (newT.TransType == TransactionType.SELL)
                return;
            // The first buy for a portfolio and token starts a row at its own price and quantity.
            // BuyValue, MarketValue and the gains stay 0 here.
            ConsolidatedHoldings nch = new ConsolidatedHoldings();
            nch.Token = newT.Token;
            nch.Qty = newT.Quantity;
            nch.Price = newT.Price;
            nch.Portfolio = newT.Portfolio;
            ConsHoldings.Add(nch);
        }

        /// <summary>
        /// Sums commission over both buys and sales of the named portfolio; names must match
        /// exactly.
        /// </summary>
        public static double getTotalCommPaid(string pName)
        {
            double tot = 0;
            foreach (Transaction t in Transactions)
                if (t.Portfolio != null && t.Portfolio.Name == pName)
                    tot += t.CommPaid;
            return tot;
        }
        /// <summary>
        /// Gets and replaces the same dictionary as totCHV; nothing in this class fills it.
        /// </summary>
        public static Dictionary<string, double> getTotalCHV { get { return totCHV; } set { totCHV = value; } }
        /// <summary>
        /// Buy cost without commission: lots of 10 at 100 and 5 at 130 give 1650.
        /// </summary>
        public static double getTotalBuyValue(string pName)
        {
            double tot = 0;
            foreach (Transaction t in Transactions)
                if (t.Portfolio != null && t.Portfolio.Name == pName && t.TransType == TransactionType.BUY)
                    tot += (t.Price * t.Quantity);
            return tot;
        }

        /// <summary>
        /// Sale proceeds without commission, summed as price times quantity.
        /// </summary>
        public static double getTotalSellValue(string pName)
        {
            double tot = 0;
            foreach (Transaction t in Transactions)
                if (t.Portfolio != null && t.Portfolio.Name == pName && t.TransType == TransactionType.SELL)
                    tot += (t.Price * t.Quantity);
            return tot;
        }

        /// <SUMMARY> 
        /// Purpose: Frame the scrip code according to following format
        /// SYMBOLNAME.SERIES-MKT
        /// </SUMMARY>
        public static string FrameScripToken(Int32 tok)
        {
            // Non-positive tokens give an empty string. Each missing part becomes empty. Name
            // "ABC", series "EQ" and market "MKT" give "ABC.EQ-MKT"; with no series the result is
            // "ABC.-MKT".
            if (tok <= 0)
                return "";
            string tokmar = Symbols.Symbols.MarketName(tok) ?? "";
            string tokname = Symbols.Symbols.Name(tok) ?? "";
            string tokser = Symbols.Symbols.Series(tok) ?? "";
            string tokScrip = tokname + "." + tokser + "-" + tokmar;
            return tokScrip;           
        }
    }
}
