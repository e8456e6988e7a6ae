/*
 * Hosts reflection-created controls in a workspace form and creates new watchlists. Views.Show
 * builds a control from a type name in this assembly and docks it to fill a new Views form. It
 * then applies the caption and optional bounds, shows the form and only afterwards sets the theme
 * background; failures are logged, not raised. CreateWL checks the watchlist limit, asks for a
 * name, adds the list and announces the change through EventManager.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using AppLogs;
using Core;
using Table = Core.Table;
using WL;
using System.Drawing;

namespace Controls
{
    public class Views : WSForm 
    {
        public static void Show(string type, string caption, Rectangle bounds, object args = null)
        {
            // When WorkSpace.Accepted returns true for "Views" and args, no new window is created.
            if (WorkSpace.Accepted("Views", args)) return;
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                string ns = asm.GetName().Name;
                // The assembly's simple name serves as the namespace prefix, so type "Chart" in an
                // assembly named Controls resolves to "Controls.Chart". An unknown type, or one
                // that is not a Control, yields null and the method returns.
                Control ctl = asm.CreateInstance(ns + "." + type) as Control;
                if (ctl == null) return;
                Views f = new Views();
                ctl.Dock = DockStyle.Fill;
                // Rectangle.Empty keeps the form's default bounds.
                if (bounds != Rectangle.Empty) f.Bounds = bounds;
                f.Controls.Add(ctl);
                f.Text = caption;
                f.Show();
                f.BackColor = Table.Themes.Color1;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void Show(string type, string caption)
        {
            Show(type, caption, Rectangle.Empty, null);
        }

        public static void Show(string type, object[] args, string caption,  Rectangle bounds)
        {
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                string ns = asm.GetName().Name;
                // Works like the first overload but ignores case in the type name, passes args to
                // the constructor and skips the WorkSpace.Accepted check.
                Control ctl = asm.CreateInstance(ns + "." + type, true, BindingFlags.CreateInstance, null, args, null, null) as Control;
                if (ctl == null) return;
                Views f = new Views();
                ctl.Dock = DockStyle.Fill;
                if (bounds != Rectangle.Empty) f.Bounds = bounds;
                f.Controls.Add(ctl);
                f.Text = caption;
                f.Show();
                f.BackColor = Table.Themes.Color1;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        private const Int32 WM_KEYUP = 0x101;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Escape closes the window on key release, and the key still
                // goes to base processing.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // Views
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "Views";

            this.ResumeLayout(false);

        }
    }

    public class CreateWL
    {
        public static string newwlname = "";

        public static void CreateNew()
        {
            // The limit blocks as soon as the count equals it, e.g. five lists with a limit of
            // five.
            if (WList.wlItems.Count >= FeatureMaster.TotalWatchList)
            {
                ConfirmBox.Show("You have exceeded maximum permissible watchlist");
                return;
            }
            string word = InputBox.Show(Strings.Strings.Get("ENTERWLNAME"), Strings.Strings.Get("ENTERNAMEFORWL"), "");
            // Null or empty input stops here; whitespace-only input passes this check and is
            // trimmed to empty before AddWL.
            if (string.IsNullOrEmpty(word)) return;
            word = word.Trim();
            
            if (WList.AddWL(word))
            {
                EventManager.Invoke("CHANGEWL", new string[] { "1",word.ToString(), "W" });
                ConfirmBox.Show(word + " : Watchlist sucessfully created");
                // newwlname is set only after a successful add.
                newwlname = word;
            }
            else
                if(!WList.AddWL(word))
                ConfirmBox.Show("The watchlist name already exist...");
        }
    }
}
