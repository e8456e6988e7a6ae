/*
 * Binds the ID "FUNDTRANS" to a direct call to TradeFactory.FundTransfer.
 */
using Core;


namespace Commands.Menus
{
    sealed class LimitFundTransfer: Command
    {
        public override string ID { get { return "FUNDTRANS"; } }
        public override void Action(object obj)
        {
            TradeFactory.FundTransfer();
        }
    }
}
