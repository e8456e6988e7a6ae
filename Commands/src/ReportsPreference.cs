/*
 * Binds the ID "PREFERENCE" to a no-argument call to TradeFactory.Preference.
 */
using System;

using Core;


namespace Commands.Menus
{
    sealed class ReportsPreference: Command
    {
        public override string ID { get { return "PREFERENCE"; } }
        public override void Action(Object obj)
        {
            TradeFactory.Preference();
        }
    }
}
