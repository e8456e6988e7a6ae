// Stand-in for the news vendor's plug-in (DJNews.dll), none of the 25 parts: the windows that
// View > News (DJNews.FrmNews) and the symbol menu's News (DJNews.FrmSymNews) open through
// WorkSpace.Manager from the program's folder. The vendor's news service is not had here, so
// this plain stand-in lists no news: each window shows its empty headline list, the symbol's
// window named after the symbol it is asked for.
using System.Windows.Forms;
using Core;

namespace DJNews
{
    /// <summary>The headlines of the whole market; one window serves every request.</summary>
    public class FrmNews : WSForm
    {
        protected readonly ListView List = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public FrmNews()
        {
            List.Columns.Add("Time", 120);
            List.Columns.Add("Headline", 560);
            Controls.Add(List);
            Text = Strings.Strings.Get("NEWS");
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }

    /// <summary>
    /// The headlines of one symbol, its token in Args; the open window takes over a request for
    /// another symbol, which the symbol menu then names through "UpdateDJSymNews".
    /// </summary>
    public class FrmSymNews : FrmNews
    {
        public FrmSymNews()
        {
            EventManager.Add("UpdateDJSymNews", SymbolChanged);
        }

        protected override void SetText()
        {
            SymbolChanged(Args);
        }

        void SymbolChanged(object token)
        {
            if (token is int)
                Text = Strings.Strings.Get("NEWS") + " - " + Symbols.Symbols.Ticker((int)token);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("UpdateDJSymNews", SymbolChanged);
            base.OnFormClosed(e);
        }
    }
}
