/*
 * Pops a small top-most notification in the lower-right corner of the screen's working area and
 * closes it ten seconds after it loads. Callers use the static Show, which builds a new form,
 * places it, sets an owner or TopMost, and stores the icon in a static field shared by every
 * instance. It then sets the label text and shows the form on the form's own thread.
 */
using Core;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MeltaLor
{
    public class OmsNotifyBox : Form
    {
        private CLabel lblmsg;

        /// <summary>
        /// Because this field is static, every open instance's paint handler sees the icon from the
        /// most recent ShowMessageDialog call.
        /// </summary>
        static Icons sicon;

        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        public enum Buttons
        {
            YesNo,
            YesNoCancel,
            OK,
            OKCancel,
        }

        /// <summary>
        /// Several names share one value (Stop, Error and Hand are all 0x10). A switch over this
        /// enum can therefore hold only one case label for each value.
        /// </summary>
        public enum Icons
        {
            None = 0x00,
            Stop = 0x10,
            Error = 0x10,
            Hand = 0x10,
            Question = 0x20,
            Exclamation = 0x30,
            Warning = 0x30,
            Information = 0x40,
            Asterisk = 0x40
        }
        public OmsNotifyBox()
        {
            InitializeComponent();
            InitText();
            Load += NotificationWindow_Load;
        }
        private void NotificationWindow_Load(object sender, EventArgs e)
        {
            // 10000 ms, so each notification closes itself ten seconds after its Load event.
            timer.Interval = 10000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }
        void timer_Tick(object sender, EventArgs e)
        {
            Close();
        }
        public OmsNotifyBox(Form owner)
            : this()
        {
            Owner = owner;
            StartPosition = FormStartPosition.CenterParent;
        }

        void InitText()
        {
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            switch (sicon)
            {
                case Icons.Information:
                    break;
                case Icons.Exclamation:
                    break;
                case Icons.Question:
                    break;

                case Icons.Error:
                    break;

                case Icons.None:
                    break;
                default:
                    break;
            }
        }

        public static void Show(string msg, IWin32Window owner = null)
        {
            ShowMessageDialog(msg, Buttons.OK, Icons.Information, owner);
        }

        static void ShowMessageDialog(string msg, Buttons btn, Icons icon, IWin32Window owner)
        {
            OmsNotifyBox mb = new OmsNotifyBox();
            Rectangle r = Screen.GetWorkingArea(mb);
            mb.StartPosition = FormStartPosition.Manual;
            // Subtracting the form's size from the working area's right and bottom edges puts the
            // form flush in the corner above the taskbar. For example, a 1920x1040 area and a
            // 400x120 form give location (1520, 920).
            mb.Location = new Point(r.Right - mb.Size.Width, r.Bottom - mb.Size.Height);
            
            // An owner keeps the popup above that form; with no owner it is made TopMost instead.
            // The cast requires the owner to be a Form.
            if (owner != null)
                mb.Owner = (Form)owner;
            else
                mb.TopMost = true;
            sicon = icon;
            if (mb.InvokeRequired)
                ShowMessage(mb, msg, btn);
            // Invoke needs a created handle: reading Handle creates it, then Invoke runs
            // ShowMessage on the form's thread.
            if (!mb.IsDisposed && mb.Handle != IntPtr.Zero)
                mb.Invoke((MethodInvoker)(() => ShowMessage(mb, msg, btn)));
        }

        private static void ShowMessage(OmsNotifyBox mb, string msg, Buttons btn)
        {
            mb.lblmsg.Text = msg;
            mb.lblmsg.ForeColor = Color.Black;
            mb.Show();
        }

        void InitializeComponent()
        {
            this.lblmsg = new Core.CLabel();
            this.SuspendLayout();
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblmsg.Location = new System.Drawing.Point(67, 23);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(0, 14);
            this.lblmsg.TabIndex = 0;
            // 
            // OmsNotifyBox
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(416, 87);
            this.Controls.Add(this.lblmsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OmsNotifyBox";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
