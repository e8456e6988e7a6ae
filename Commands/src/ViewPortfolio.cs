/*
 * Opens FrmMyPortfolio with its saved WindowsBound bounds and a null source. No FeatureMaster
 * check gates it, and the argument is ignored.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewPortfolio : Command
    {
        public override void Action(object obj)
        {
                WorkSpace.Manager.Create("FrmMyPortfolio", null, WindowsBound.Get("FrmMyPortfolio"));
        }

        public override string ID
        {
            get { return "MYPORTFOLIO"; }
        }
    }
   
}
