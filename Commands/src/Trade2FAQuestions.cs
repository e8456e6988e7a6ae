/*
 * Binds the ID "Modify2FAQuestions" to TradeFactory.Modify2FaQuestions, called with no arguments.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    sealed class Trade2FAQuestions : Command
    {
        public override string ID { get { return "Modify2FAQuestions"; } }
        public override void Action(Object obj)
        {
            TradeFactory.Modify2FaQuestions();
        }
    }
}
