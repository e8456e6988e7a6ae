/*
 * Shows the Dukbox entry through Show2 only when Dukbox.isnewday and WorkSpace.isdidukn both
 * return true. Exceptions are logged.
 */
using Core;


namespace Commands.Menus
{
    public class Helpdiduknow : Command
    {
        public override string ID
        {
            get { return "DIDYOUKNOW"; }
        }

        public override void Action(object obj)
        {
            try
            {
                int dukno = -1;
                // Through the short-circuiting &&, isnewday always runs first and may set dukno by
                // ref from its starting -1, even when isdidukn is false.
                if (Dukbox.isnewday(ref dukno , true) && WorkSpace.isdidukn)
                {
                    Dukbox.Show2(dukno, true);
                }
            }
            catch (System.Exception ex){AppLogs.Logs.Write(ex, "did u know");}
        }

    }
}
