using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A workspace window. WorkSpace.Manager opens it with the caller's Args or EventSource, and
    /// before a second one of the same type opens, asks the open ones whether one of them Accepts
    /// the request instead. SetText runs when the window loads, after Args and EventSource are set.
    /// </summary>
    public class WSForm : Form
    {
        public WSForm()
        {
            if (AppFrame.IsMDI) MdiParent = AppFrame.AppForm;
        }

        public object Args { get; set; }

        public IEventSource EventSource { get; set; }

        /// <summary>
        /// True claims a request for this window's type: an open window that shows (or took over)
        /// what args asks for. False lets a new window open.
        /// </summary>
        public virtual bool Accept(object args)
        {
            return false;
        }

        public virtual bool Accept(IEventSource eventSrc)
        {
            return false;
        }

        protected virtual void SetText()
        {
        }

        /// <summary>
        /// A size given for the 6x13 font that the windows are laid out in, grown by this window's
        /// font: a wider font (Mono's 7x14) scales the controls out past it, so the window grows as
        /// they do. At the Windows font it stays as given.
        /// </summary>
        protected Size FontScaled(Size size)
        {
            return Size.Round(new SizeF(size.Width * CurrentAutoScaleDimensions.Width / 6, size.Height * CurrentAutoScaleDimensions.Height / 13));
        }

        protected override void OnLoad(EventArgs e)
        {
            WorkSpace.AddForm(this);
            SetText();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            WorkSpace.RemoveForm(this);
            base.OnFormClosed(e);
        }
    }
}
