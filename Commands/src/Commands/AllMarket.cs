/*
 * Defines a Command subclass with the fixed ID ALLMARKET and an action that has no effect.
 */
using System;
using System.Windows.Forms;
using Core;
using AppLogs;


namespace Commands
{
    public class AllMarket : Command
    {

#region Базовый класс

        public AllMarket() : base()
        { }
        public override string ID { get { return "ALLMARKET"; } }
        /// <summary>
        /// Any argument, including null, is ignored and the method returns at once.
        /// </summary>
        public override void Action(object obj)
        { }
#endregion
    }
}
