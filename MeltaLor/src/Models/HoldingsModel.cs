namespace MeltaLor.Models
{
    /// <summary>
    /// One holding of the broker's holdings reply, as PortfolioApiBridge maps it into the
    /// ViewHolding table; the reply's fields by their JSON names, kept as text.
    /// </summary>
    public class HoldingsModel
    {
        public string exchange { get; set; }
        public string tradingsymbol { get; set; }
        public string company_name { get; set; }
        public string isin { get; set; }
        public string instrument_token { get; set; }
        public string product { get; set; }
        public string quantity { get; set; }
        public string t1_quantity { get; set; }
        public string cnc_used_quantity { get; set; }
        public string collateral_quantity { get; set; }
        public string collateral_update_quantity { get; set; }
        public string haircut { get; set; }
        public string average_price { get; set; }
        public string last_price { get; set; }
        public string close_price { get; set; }
        public string pnl { get; set; }
        public string day_change { get; set; }
        public string day_change_percentage { get; set; }
    }
}
