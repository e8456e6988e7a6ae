/*
 * Draws a 52-week range meter for either an index or a symbol. It shows high and low labels, a
 * tape split into ten equal price bands with an arrow in the band holding the last price, and a
 * line giving the distance in percent from the low and from the high. The constructors pick the
 * path by the sector flag, where zero means index. OnLoad reads the 52-week values and subscribes
 * to update events, and each update only invalidates the tape so that its Paint handler recomputes
 * everything. Hovering over the arrow shows a snap-quote panel hosted on the application form,
 * which is disposed when this control's handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExData;
using Data;
using Core;
using Images;
using AppLogs;
using Strings;
using Symbols;

namespace Controls
{
    public class Yrtap : UserControl
    {
        private CToolStrip yrtape;
        /// <summary>
        /// Index position or symbol token. UpdateSTS compares incoming event data against it.
        /// </summary>
        private int token;
        /// <summary>
        /// Day counts from the current date back to the 52-week low and high dates. OnLoad fills
        /// them and lblper shows them.
        /// </summary>
        private int lowday;
        private int highday;
        /// <summary>
        /// Number of bands on the tape and of sub-steps inside the matched band. rectSnap is sized
        /// from it.
        /// </summary>
        private int count = 10;
        private string s = "";
        /// <summary>
        /// Zero selects the index path (Index values, SnapQuoteIDX). Any other value selects the
        /// symbol path.
        /// </summary>
        private int issector;
        /// <summary>
        /// Set as side effects of Getlowper and Gethighretper, not from their return values.
        /// </summary>
        private float yrlow;
        private float yrhigh;
        private float ltp;
        private DateTime dt, dt1, dt2;
        private Panel pnlSnap;
        private CToolStrip tsSnap;
        private ToolStripLabel tslblSnapTitle;
        private SnapQuoteDQ snapQuate;
        private SnapQuoteIDX snapIdx;
        DateTime rs;
        private string idxname = "";

        private CToolStrip tsi;
        /// <summary>
        /// Hover targets for the snap quote. They are recreated on each paint and filled only by
        /// Drawimage, so entries stay empty when no arrow is drawn.
        /// </summary>
        private Rectangle[] rectSnap;
        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblhigh;
        private CPanel pnlyrtap;
        private CLabel lbllow;
        private CLabel lblper;
        private CPanel pnlImage;

        public Yrtap(int tok, int sector)
        {
            token = tok;
            issector = sector;

            InitializeComponent();
            Init();
            InitSnapQuate();
        }

        public Yrtap(int tok, int sector,string idx)
        {
            // tok is ignored here. The token comes from the index name, and idxname is what OnLoad
            // checks before loading anything.
            token = Index.IndexPosition(idx);
            idxname = idx;
            issector = sector;

            InitializeComponent();
            Init();
            InitSnapQuate();
        }

        private void Init()
        {
            Mktap();
            pnlImage.Margin= new Padding(0, 6, 0, 0);
            ToolStripButton copyimg;
            ToolStrip imgt = new ToolStrip();
            copyimg = new ToolStripButton(Images.Images.Get("COPYIMG"));
            copyimg.ToolTipText = Strings.Strings.Get("EXPORTIMG");
            copyimg.Click += OnImageClick;
            imgt.Items.Add(copyimg);
            imgt.BackColor = Color.Transparent;
            imgt.GripStyle = ToolStripGripStyle.Hidden;
            imgt.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(imgt);

            pnlyrtap.Controls.Add(yrtape);
        }



        private void OnImageClick(object sender, EventArgs e)
        {
            // Saves an image of the parent container, not only of this control.
            WinImage.Save(this.Parent);
        }

        private void InitSnapQuate()
        {
            pnlSnap = new Panel();
            pnlSnap.BorderStyle = BorderStyle.FixedSingle;
            // Overwritten below: the width always becomes the snap-quote child's width, and the
            // index path also resets the height to 330.
            pnlSnap.Size = new Size(480, 270);

            tsSnap = new CToolStrip();
            tsSnap.GripStyle = ToolStripGripStyle.Hidden;
            tsSnap.Dock = DockStyle.Top;
            tslblSnapTitle = new ToolStripLabel();
            tsSnap.Items.Add(tslblSnapTitle);

            if (issector == 0)
            {
                pnlSnap.Size = new Size(330, 330);
                snapIdx = new SnapQuoteIDX(token);
                snapIdx.Dock = DockStyle.Fill;
                pnlSnap.Controls.Add(snapIdx);
                pnlSnap.Width = snapIdx.Width;
            }
            else
            {
                snapQuate = new SnapQuoteDQ(token);
                snapQuate.Dock = DockStyle.Fill;
                pnlSnap.Controls.Add(snapQuate);
                pnlSnap.Width = snapQuate.Width;
            }

            pnlSnap.Controls.Add(tsSnap);

            pnlSnap.Visible = false;
            // The panel is parented to the application form, not to this control, so it can be
            // placed anywhere over that form. This is why OnHandleDestroyed disposes it
            // explicitly.
            AppFrame.AppForm.Controls.Add(pnlSnap);
            pnlSnap.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (issector == 0)
            {
                // An index control built without a name, or a symbol control with token zero,
                // stops here. Its labels stay blank and no update events are subscribed.
                if (idxname == "")
                    return;
                // These calls must run before the label text below because they set yrlow and
                // yrhigh as side effects.
                lowday = Getlowper(idxname);
                highday = Gethighretper(idxname);
            }
            else
            {
                if (token == 0)
                    return;
                lowday = Getlowper(token);
                highday = Gethighretper(token);
            }

            lblhigh.Text = "52 WH\r\n" + yrhigh.ToString("F2");
            lbllow.Text = "52 WL\r\n" + yrlow.ToString("F2");
            // UpdateIndex repaints on every index update, while UpdateSTS repaints only when its
            // data matches this token.
            EventManager.Add("UpdateIndex", new EventManager.CommandEventHandler(UpdateIndex));
            EventManager.Add("UpdateSTS", new EventManager.CommandEventHandler(UpdateSTS));
            Logs.WriteFeatureCount("YRMETER");
        }

        private int Getlowper(int sectok)
        {
            dt1 = LoginManager.CurrentDate;
            // TryParse leaves yrlow at zero if the text does not parse. The date string goes
            // through LoginManager.GetTime, unlike on the index path.
            float.TryParse(LiveScannerData.GetW52Low(sectok), out yrlow);
            dt2 = LoginManager.GetTime(LiveScannerData.GetW52LowDate(sectok));
            return dt1.Subtract(dt2).Days;
        }

        private int Gethighretper(int sectok)
        {
            dt1 = LoginManager.CurrentDate;
            float.TryParse(LiveScannerData.GetW52High(sectok), out yrhigh);
            dt = LoginManager.GetTime(LiveScannerData.GetW52HighDate(sectok));
            return dt1.Subtract(dt).Days;
        }

        private int Getlowper(string sectok)
        {
            string w52LowDate = LiveScannerData.GetW52LowDate(sectok);
            dt1 = LoginManager.CurrentDate;
            // float.Parse throws on text that is not a number, unlike the symbol overloads. A date
            // of "0.0" yields zero days without parsing.
            yrlow = float.Parse(LiveScannerData.GetW52Low(sectok));
            if (w52LowDate == "0.0")
                return 0;
            dt2 = getdateformat(w52LowDate);
            return dt1.Subtract(dt2).Days;
        }

        private int Gethighretper(string sectok)
        {
            string w52HighDate = LiveScannerData.GetW52HighDate(sectok);
            dt1 = LoginManager.CurrentDate;
            yrhigh = float.Parse(LiveScannerData.GetW52High(sectok));
            if (w52HighDate == "0.0")
                return 0;
            dt = getdateformat(w52HighDate);

            return dt1.Subtract(dt).Days;
        }

        /// <summary>
        /// Reads the first four characters of ndata as the year, the next two as the month and the
        /// next two as the day; anything after eight characters is ignored. Input shorter than
        /// eight characters returns default(DateTime), so the caller's day count reaches back to
        /// year one. A part that fails to parse stays zero, and new DateTime then throws because
        /// month and day must be at least one.
        /// </summary>
        private DateTime getdateformat(string ndata)
        {
            int nyer;
            int nmonth;
            int nday;
            if (ndata == null || ndata == "" || ndata.Length < 8)
                return default(DateTime);
            int.TryParse(ndata.Substring(0, 4), out nyer);
            int.TryParse(ndata.Substring(4, 2), out nmonth);
            int.TryParse(ndata.Substring(6, 2), out nday);
            rs = new DateTime(nyer, nmonth, nday);
            return rs;
        }

        private void Mktap()
        {
            yrtape = new CToolStrip();
            yrtape.GripStyle = ToolStripGripStyle.Hidden;
            yrtape.Stretch = false;
            yrtape.AutoSize = false;
            yrtape.ImageScalingSize = new Size(24, 24);
            yrtape.Size = new Size(yrtape.Width, 26);
            // All drawing happens in yrtap_Paint. Invalidate calls from the update handlers lead
            // here.
            yrtape.Paint += new PaintEventHandler(yrtap_Paint);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Unsubscribes so the event source stops calling into this control once its handle is
            // gone.
            EventManager.Remove("UpdateSTS", new EventManager.CommandEventHandler(UpdateSTS));
            EventManager.Remove("UpdateIndex", new EventManager.CommandEventHandler(UpdateIndex));
            pnlSnap.Dispose();
        }

        private void UpdateIndex(object obj)
        {
            // Events may arrive on a non-UI thread, so Invoke runs the invalidate on the control's
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    yrtape.Invalidate();
                }));
            }
            else
                yrtape.Invalidate();
        }

        private void UpdateSTS(object obj)
        {
            int tok;
            int.TryParse(obj.ToString(), out tok);

            // Updates for other tokens are ignored. A payload that is not numeric parses as zero.
            if (tok != token)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    yrtape.Invalidate();
                }));
            }
            else
                yrtape.Invalidate();
        }

        /// <summary>
        /// Each paint re-reads the live price and change percent, draws ten bands, and recomputes
        /// lblper and the parent's title. For example, with low 100 and high 200, incr is 10 and
        /// the band bounds are 110, 120 and so on up to 200. A price of 135 then falls in band
        /// index 3, which is above 130 and up to 140.
        /// </summary>
        private void yrtap_Paint(object sender, PaintEventArgs e)
        {
            Image img;
            float perret;
            float per2rise;
            float per2fall;
            if (issector == 0)
            {
                // Only the sign of the change percent is used here, to pick the up or the down
                // arrow image.
                float.TryParse(Index.Value(token, "INDEX_CHANGE_PERCENT"), out per2rise);
                var curval = Index.Value(token, "INDEX_CURRENTVALUE");
                // float.Parse throws if the live value is not numeric.
                ltp = float.Parse(curval);
                s = idxname;
            }
            else
            { 
                ltp = float.Parse(Symbol.Value(token, "SYMBOL_TPRICE"));
                s = Symbols.Symbols.Name(token);
                float.TryParse(Symbol.Value(token, "SYMBOL_CHANGEPC"), out per2rise);
            }

            // Reset on every paint so that hover targets from an earlier price are dropped.
            rectSnap = new Rectangle[count];

            if (per2rise >= 0)
                img = Images.Images.Get("ARROW");
            else
                img = Images.Images.Get("ARROWRED");
           
            float[] Values = new float[20];
            float incr = (yrhigh - yrlow) / 10;
            tsi = sender as CToolStrip;
            // Removing the handler before adding it keeps exactly one MouseMove handler however
            // many times this paint runs.
            tsi.MouseMove -= new MouseEventHandler(tsi_MouseMove);
            tsi.MouseMove += new MouseEventHandler(tsi_MouseMove);

            Rectangle r = tsi.ClientRectangle;

            Graphics g = e.Graphics;
            Font fv = new Font("Arial", 9.25f, FontStyle.Bold);
            Brush tb = new SolidBrush(Color.Black);
            Brush tb1 = new SolidBrush(Color.Black);

            int rt1 = r.Height / 2;

            int startpos = 10;

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            for (int i = 0; i < count; i++)
            {
                Values[i] = yrlow + incr * (i + 1);
                string n = Values[i].ToString("F2");
                string pt = "11";
                // Every band takes the width of the text "11" in the bold font plus one pixel. No
                // number is drawn; the string only sets the width.
                SizeF nt = g.MeasureString(pt, fv);

                Rectangle r1 = new Rectangle(startpos, 6, (int)nt.Width + 1, rt1);
                g.DrawString("", fv, tb, r1, stringFormat);
                // A one-pixel separator sits four pixels right of the band, and the next band
                // starts ten pixels past it. The last band gets no separator.
                Rectangle rt = new Rectangle(r1.Right + 4, (rt1 - (r.Height - 6) / 2), 1, r.Height - 6);

                if (i != count - 1)
                {
                    g.FillRectangle(Brushes.BlueViolet, rt);
                    startpos = rt.Right + 10;
                }

                // The first band is bounded below by yrlow itself. A price at or below yrlow, or
                // above yrhigh, matches no band, so no arrow is drawn.
                if (i == 0 && ltp < float.Parse(n))
                {
                    float val1 = yrlow;
                    float val2 =Values[i];
                    if (ltp > val1 && ltp <= val2)
                    {
                        Drawimage(img, g, fv, rt1, n, pt, ref nt, ref r1, val1, val2);
                    }
                }
                else
                    if (i > 0 && ltp > Values[i - 1] && ltp <= Values[i])
                {
                    float val1 = Values[i - 1];
                    float val2 = Values[i];
                    Drawimage(img, g, fv, rt1, n, pt, ref nt, ref r1, val1, val2);
                }
            }
            tb.Dispose();
            tb1.Dispose();
            stringFormat.Dispose();
            // With low 100, high 200 and price 135, perret is (135-200)/200*100 = -32.50 and
            // per2fall is 35.00. The text then reads "+35.00 % in … days from low and -32.50 % in
            // … days from high".
            perret = (ltp - yrhigh) / yrhigh * 100;
            per2fall = (ltp - yrlow) / yrlow * 100;
            lblper.Text = "+" + per2fall.ToString("F2") + " % in " + lowday + " days from low and " + perret.ToString("F2") + " % in " + highday + " days from high";

            // Writes into the parent's title, so Parent must be set whenever the tape paints.
            this.Parent.Text = Strings.Strings.Get("ONEYRTAP") + "-" + s + ": " + ltp.ToString("F2");
        }


        private void tsi_MouseMove(object sender, MouseEventArgs e)
        {
            // rectSnap is null only before the first paint.
            if (rectSnap == null)
                return;
            Point pt = e.Location;
            int index = -1;
            // When rectangles overlap, the later match wins; Drawimage's one-pixel stepping makes
            // overlap common.
            for (int i = 0; i < 10; i++)
            {
                if (rectSnap[i].Contains(pt))
                    index = i;
            }

            if (index > -1)
            {
                tsi.Cursor = Cursors.Hand;
                if (issector == 0)
                {
                    tslblSnapTitle.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + s;
                }
                else
                {
                    tslblSnapTitle.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + Symbols.Symbols.Name(token);
                }

                Point screenpt = tsi.PointToScreen(pt);
                // Puts the panel 25 pixels below the pointer. If it would come within 22 pixels of
                // the bottom of the primary screen's working area, it goes above the pointer by
                // its own height plus 25.
                if (screenpt.Y + pnlSnap.Height > Screen.PrimaryScreen.WorkingArea.Height - 22)
                {
                    screenpt.Y = (screenpt.Y - (pnlSnap.Height + 25));
                }
                else
                {
                    screenpt.Y += 25;
                }
                // The screen point is converted to the application form's client coordinates
                // because pnlSnap is parented there.
                pnlSnap.Location = AppFrame.AppForm.PointToClient(screenpt);
                pnlSnap.Visible = true;
                pnlSnap.BringToFront();
            }
            else
            {
                tsi.Cursor = Cursors.Default;
                pnlSnap.Visible = false;
            }
        }


        /// <summary>
        /// Splits the matched band val1..val2 into ten sub-steps and draws the arrow at the first
        /// step whose upper bound reaches ltp. Each step's rectangle is a tenth of the band width
        /// and starts one pixel right of the previous one, beginning four pixels into the band, and
        /// each is stored in rectSnap. For a band of 130..140 and a price of 135, the steps end at
        /// 131, 132 and so on, so step 4 matches. Five rectangles are stored and the arrow sits
        /// eight pixels into the band.
        /// </summary>
        private void Drawimage(Image image, Graphics g, Font fv, int h, string n, string pt, ref SizeF nt, ref Rectangle r1, float val1, float val2)
        {
            float incr = (val2 - val1) / 10;
            float[] Values = new float[20];

            int startpos = 0;
            startpos = r1.X + 4;
            for (int i = 0; i < count; i++)
            {
                Values[i] = val1 + incr * (i + 1);
                SizeF nt1 = g.MeasureString(pt, fv);
                Rectangle r11 = new Rectangle(startpos, 0, ((int)nt.Width + 1) / 10, h);
                rectSnap[i] = r11;
                startpos++;

                if (ltp > val1 && ltp <= Values[i])
                {
                    DrawImage(g, r11, image);
                    break;
                }
            }
        }

        private static void DrawImage(Graphics g, Rectangle rect, Image img)
        {
            // Skips drawing when there is no graphics object or image, or when the rectangle is
            // empty.
            if (g == null || rect == Rectangle.Empty || img == null)
                return;

            Rectangle rectImage = rect;
            // Centers the image in rect at its natural size. An image larger than rect spills past
            // it on both sides.
            rectImage.X = rect.X + (rect.Width - img.Width) / 2;
            rectImage.Y = rect.Y + (rect.Height - img.Height) / 2;
            rectImage.Width = img.Width;
            rectImage.Height = img.Height;

            g.DrawImageUnscaled(img, rectImage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout grid: the first row holds the low label, the tape panel, the high label and the
        /// export button panel. The second row holds lblper, spanning the tape and high-label
        /// columns.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new CTableLayoutPanel();
            lblper = new CLabel();
            lblhigh = new CLabel();
            lbllow = new CLabel();
            pnlyrtap = new CPanel();
            pnlImage = new CPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 346F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Controls.Add(lblper, 1, 1);
            tableLayoutPanel1.Controls.Add(lblhigh, 2, 0);
            tableLayoutPanel1.Controls.Add(lbllow, 0, 0);
            tableLayoutPanel1.Controls.Add(pnlyrtap, 1, 0);
            tableLayoutPanel1.Controls.Add(pnlImage, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 69F));
            tableLayoutPanel1.Size = new Size(537, 114);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblper
            // 
            lblper.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(lblper, 2);
            lblper.Dock = DockStyle.Left;
            lblper.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblper.Location = new Point(61, 30);
            lblper.Name = "lblper";
            lblper.Size = new Size(0, 84);
            lblper.TabIndex = 5;
            lblper.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblhigh
            // 
            lblhigh.AutoSize = true;
            lblhigh.Dock = DockStyle.Left;
            lblhigh.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblhigh.Location = new Point(407, 0);
            lblhigh.Name = "lblhigh";
            lblhigh.Size = new Size(0, 30);
            lblhigh.TabIndex = 0;
            lblhigh.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbllow
            // 
            lbllow.AutoSize = true;
            lbllow.Dock = DockStyle.Left;
            lbllow.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbllow.Location = new Point(3, 0);
            lbllow.Name = "lbllow";
            lbllow.Size = new Size(0, 30);
            lbllow.TabIndex = 1;
            lbllow.TextAlign = ContentAlignment.TopCenter;
            // 
            // pnlyrtap
            // 
            pnlyrtap.Dock = DockStyle.Fill;
            pnlyrtap.Location = new Point(61, 3);
            pnlyrtap.Name = "pnlyrtap";
            pnlyrtap.Size = new Size(340, 24);
            pnlyrtap.TabIndex = 4;
            // 
            // pnlImage
            // 
            pnlImage.Dock = DockStyle.Fill;
            pnlImage.Location = new Point(472, 3);
            pnlImage.Name = "pnlImage";
            pnlImage.Size = new Size(62, 24);
            pnlImage.TabIndex = 6;
            // 
            // Yrtap
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "Yrtap";
            Size = new Size(537, 114);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
