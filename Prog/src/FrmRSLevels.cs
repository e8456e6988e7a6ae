/*
 * Hosts a MarketRSLevels control, with its tool bar hidden, filling the window. Releasing Escape
 * closes it, and Accept takes any args.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Strings;
using Core;
using Charting;
using NLog;

namespace Prog
{
    public class FrmRSLevels : WSForm
    {
        private const int WM_KEYUP = 257;
        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (Int32)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var args = this.Args as object[];
            // If Args is not an object[], the default control is built. Otherwise Args needs at
            // least two items: the first must be a List<int> or the cast throws, and the second is
            // a string or becomes null.
            MarketRSLevels mrsl = args == null ? new MarketRSLevels() : new MarketRSLevels((List<int>)args[0], args[1] as string);
            mrsl.ToolBarVisible = false;
            mrsl.Dock = DockStyle.Fill;
            Controls.Add(mrsl);
        }

    }
}
