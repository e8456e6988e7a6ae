/*
 * Opens a Control in its own window, with the Control chosen by a type name at run time, and
 * declares plain data classes for a subscription call and a volume scanner. Views.Show resolves
 * the name inside the running assembly by reflection, fills a new Views form with the instance,
 * and shows it without blocking. Failures while creating or showing it are logged rather than
 * thrown. While the form has focus, releasing Escape closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AppLogs;
using Core;

using Newtonsoft.Json;

using Newtonsoft.Json.Serialization;

using System.Net.Http;
using Symbols;
namespace Prog
{ 
    public class Views : WSForm
    {
        /// <summary>
        /// The full type name is the assembly name plus the given name: for an assembly named X and
        /// type "Grid" it looks up "X.Grid", which needs a parameterless constructor.
        /// </summary>
        public static void Show(string type, string caption, Rectangle bounds, object args)
        {
            // When WorkSpace.Accepted returns true for "Views" and args, no window is built.
            if (WorkSpace.Accepted("Views", args)) return;

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string name = assembly.GetName().Name;
                Control control = assembly.CreateInstance(name + "." + type) as Control;
                // An unknown name or a type that is not a Control yields null, which ends the call
                // with nothing logged.
                if (control == null) return;
                Views frm = new Views();
                control.Dock = DockStyle.Fill;
                // Rectangle.Empty keeps the form's default position and size.
                if (bounds != Rectangle.Empty)
                    frm.Bounds = bounds;
                frm.Controls.Add(control);
                frm.Text = caption;
                frm.Show();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        private const int WM_KEYUP = 0x101;
        /// <summary>
        /// Returning the base result keeps normal key handling for every message.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-up is handled, so Escape closes the window once per release.
            // Other keys and messages pass through unchanged.
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    this.Close();

            return base.ProcessKeyPreview(ref m);
        }
        public static void Show(string type, string caption)
        {
            Show(type, caption, Rectangle.Empty, null);
        }
        /// <summary>
        /// Unlike the first overload, this skips the WorkSpace check, and it picks the constructor
        /// matching args and matches the type name ignoring case.
        /// </summary>
        public static void Show(string type, object[] args, string caption, Rectangle bounds)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string name = assembly.GetName().Name;
                Control control = assembly.CreateInstance(name + "." + type, true, BindingFlags.CreateInstance, null, args, null, null) as Control;
                if (control == null) return;
                Views frm = new Views();
                control.Dock = DockStyle.Fill;
                if (bounds != Rectangle.Empty)
                    frm.Bounds = bounds;
                frm.Controls.Add(control);
                frm.Text = caption;
                frm.Show();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        public override bool Accept(object args)
        {
            // Returning true for every args value means any request is accepted.
            return true;
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Views
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "Views";
            this.ResumeLayout(false);

        }


    }
    public class SubscriptionApiResponse
    {
        public string SubscriptionId { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Every field is a string, so numeric values such as the candle count travel as text.
    /// </summary>
    public class VolumeScannerRequest
    {
        public string Exchange { get; set; }
        public string Index { get; set; }
        public string Minute { get; set; }
        public string CandleCount { get; set; }
        public string  TimesBigger { get; set; }

        public string LastCount { get; set; }
        public string MaxCount { get; set; }
    }
    /// <summary>
    /// Unlike the request, the numeric values here are typed, so the values received must parse
    /// into them.
    /// </summary>
    public class VolumeScannerResponse
    {
        public string Name { get; set; } 
        public string Ticker { get; set; }
        public string BarSizeInMin { get; set; }
        public string NumberOfBar { get; set; } 
        public decimal TimesBigger { get; set; }
        public int PrevAvgVolume { get; set; } 
        public int CurrentVolume { get; set; }
        public DateTime Time { get; set; }
        public decimal Price { get; set; }

        public decimal ChangePercent { get; set; }
        public decimal AvgPrice { get; set; }
        public int Token { get; set; }
        public string LastCount { get; set; }

        public string ExchangeName { get; set; }
        public decimal Open { get; set; }
        public decimal High { get; set; }
        public decimal Low { get; set; }



    }

}
