/*
 * Draws a bar chart of Items on a black background, with one 10-pixel column per item starting at
 * x=40 and a zero line at half the height. The vertical scale runs from 10% at the top to -10% at
 * the bottom. Resize keeps the zero line centered. Mouse moves map the pointer's column to an
 * item, show its text at the top and pass its token to the context menu and subscribers, and a
 * double click hands that token to the menu. All drawing happens in OnPaintBackground.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Prog {
    namespace SymbolMeter {
        public class SymbolMeter : UserControl {
            Font rangeFont, symFont;
            Controls.SymCMenu cMenuSym = new Controls.SymCMenu();
            public delegate void barSelectedEventHandler(int tok);
            public event barSelectedEventHandler OnBarSelected;
            public List<SymbolMeterItem> Items = new List<SymbolMeterItem> ();
            string symName = "";
            ToolTip tooltip = new ToolTip ();
            /// <summary>
            /// Loop counters shared by the paint code; j is the pixel offset of the current bar
            /// from x=40.
            /// </summary>
            int i, j;
            /// <summary>
            /// Y coordinate of the zero line, set to half the height only in SymbolMeter_Resize.
            /// </summary>
            float midX;
            int range;
        
            public SymbolMeter () {
                this.InitializeComponent ();
                this.rangeFont = new Font ("Arial", 8);
                this.symFont = new Font ("Arial", 10, FontStyle.Bold);
            }
        
            private void InitializeComponent (){
                this.SuspendLayout ();
                this.BackColor = System.Drawing.Color.Black;
                this.Name = "SymbolMeter";
                this.MouseMove += new System.Windows.Forms.MouseEventHandler (this.SymbolMeter_MouseMove);
                this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler (this.SymbolMeter_MouseDoubleClick);
                this.ContextMenuStrip = cMenuSym.MkMenu(true);
                this.Resize += new System.EventHandler (this.SymbolMeter_Resize);
                this.ResumeLayout (false);
                this.SetStyle (ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaintBackground (PaintEventArgs e) {
                System.Drawing.Graphics g = e.Graphics;
                g.FillRectangle (Brushes.Black, this.ClientRectangle);
                g.DrawString (this.symName, this.symFont, Brushes.White, 60, 20);
                g.DrawLine (Pens.DarkGray, 40, 20, 40, (this.Height - 20));
                g.DrawLine (Pens.Gray, 40, midX, this.Width, midX);
                for (i = 40; i < this.Width; i += 10)
                    g.DrawLine (Pens.Gray, i, (this.midX -2), i, (this.midX + 2));
                // Ticks every tenth of the span between y=20 and Height-20, walking upward from
                // the bottom.
                for (float y = (this.Height -20); y > 20; y -= ((this.Height -40)/10f))
                    g.DrawLine (Pens.DarkGray, 40, y, 42, y);
                // Eleven labels run 10, 8, ... -10 in steps of 2, spaced like the ticks; with
                // Height 240 the step is 20 pixels, so 10% sits at y=20 and -10% at y=220.
                range = 10;
                float left = 20;
                for (i = 0; i < 11; i++) {
                    g.DrawString (range + "%", rangeFont, Brushes.White, 5, (left - 6));
                    left += ((this.Height - 40) / 10f); range -= 2;
                }
                j = 0;
                // Bars scale so a value of 10 reaches y=20: with midX 120, a value of 5 gives a
                // green bar 50 pixels tall from y=70 down to the zero line, -5 gives a red bar 50
                // pixels below it, and zero draws a short yellow line.
                for (i = 0; i < Items.Count; i++) {
                    if (Items[i].value == 0) {
                        g.DrawLine (Pens.Yellow, (40 + j), midX, (49 + j), midX);
                    }
                    else if (Items[i].value >= 0)
                        g.FillRectangle (Brushes.Green, (40 + j), (this.midX - (float)((this.midX-20) * (Items[i].value / 10d))), 8, (this.midX - (this.midX - (float)((this.midX - 20) * (Items[i].value / 10d)))));
                    else
                        g.FillRectangle (Brushes.Red, (40 + j), midX, 9, (0 - (float)((this.midX - 20) * (Items[i].value / 10d))));
                    // Advances to the next 10-pixel column, the same width the mouse handlers
                    // divide by.
                    j += 10;
                }
            }

            void SymbolMeter_MouseDoubleClick (object sender, MouseEventArgs e) {
                if (e.X < 40)
                    return;
                // Integer division picks the column, so e.X 67 gives item 2; points left of the
                // axis or past the last bar are ignored.
                int x = ((e.X -40) / 10);
                if (x >= Items.Count)
                    return;
                int tok = Items[x].token;
                if (tok > 0)
                    cMenuSym.DoubleClickEvent (tok);
            }
        
            void SymbolMeter_Resize (object sender, EventArgs e) {
                // Integer division, so an odd height of 241 gives 120.
                this.midX = (this.Height / 2);
            }
        
            void SymbolMeter_MouseMove (object sender, MouseEventArgs e) {
                if (e.X < 40) {
                    symName = "";
                    return;
                }
                int x = ((e.X - 40) / 10);
                if (x >= Items.Count) {
                    symName = "";
                    return;
                }
                // Shown at the top of the chart on the next repaint; the early returns above clear
                // it when the pointer is off the bars.
                this.symName = Items[x].ToString ();
                // The menu acts on the bar under the pointer; the SymbolChanged broadcast goes
                // out only when something subscribes to OnBarSelected.
                this.cMenuSym.selectedToken = Items[x].token;
                if (this.OnBarSelected != null) {
                    this.OnBarSelected (Items[x].token);
                    Core.EventManager.Invoke("SymbolChanged", Items[x].token);
                }
                // Repaints so the new name appears.
                this.Invalidate ();
            }
        }
    }
}
