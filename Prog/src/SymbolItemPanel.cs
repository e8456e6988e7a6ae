using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Prog
{
    using System.Drawing.Drawing2D;

    using Controls;

    using Core;

    using Strings;

    using Symbols;

    using Data = Data.Symbol;

    /// <summary>
    /// Basic Class representing a Token in favorites. Each Token will have an object of this class to represent Last LTP, Change, %Change
    /// </summary>
    internal sealed class SymbolItemPanel : Panel
    {
        #region FIELDS PRIVATE

        /// <summary>
        /// If TRUE mouse pointer is hover on this item
        /// </summary>
        private bool _mouseIn;

        /// <summary>
        /// Context menu shown when this item is right-clicked.
        /// </summary>
        private readonly ContextMenuStrip _cmStrip;

        /// <summary>
        /// Builds the context menu for this item
        /// </summary>
        private readonly SymCMenu _ctxMenu;

        /// <summary>
        /// Snap Quote panel hosted on the application form
        /// </summary>
        private Panel _pnlSnap;

        #endregion

        #region FIELDS PUBLIC

        /// <summary>
        /// Token keep in Favorites
        /// </summary>
        public int Token { get; set; }

        #endregion

        #region PROPERITES private

        /// <summary>
        /// SymbolList parent control on which this Symbol is Hosted
        /// </summary>
        private readonly SymbolLayoutHost _parentControl;

        /// <summary>
        /// This Item is over a Workspace that was passed by SymbolList
        /// </summary>
        private string WorkspaceName => _parentControl.WorkspaceName;

        /// <summary>
        /// Whether this item is selected. Used for drag/drop
        /// </summary>
        private bool IsSelected { get; set; }

        #endregion

        /// <summary>
        /// Each tile is bound to the host it is created for; selection, workspace name and the
        /// snap-quote setting are all read back from that host.
        /// </summary>
        public SymbolItemPanel(SymbolLayoutHost parent)
        {
            _parentControl = parent;
            // The 165x70 size set here is replaced with 165x52 when the host creates the tile.
            Size = new Size(165, 70);

            // Painting is fully custom and double-buffered so the background, the price flash and
            // the text are drawn in one pass without flicker; ResizeRedraw repaints the tile
            // whenever its size changes.
            SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint,
                true);

            Padding = new Padding(5);

            _ctxMenu = new SymCMenu();
            // The menu strip is built once per tile and reused; the right-click handler copies the
            // current token into the menu builder before showing it.
            _cmStrip = _ctxMenu.MkMenu(true);

            GiveFeedback += SymbolItemPanel_GiveFeedback;
            MouseClick += SymbolItemPanel_MouseClick;
            MouseDoubleClick += SymbolItemPanel_MouseDoubleClick;
            MouseEnter += SymbolItemPanel_MouseEnter;
            MouseLeave += SymbolItemPanel_MouseLeave;
            MouseMove += SymbolItemPanel_MouseMove;
        }

        /// <summary>
        /// Any movement with the left button held starts a drag, and no distance threshold is
        /// applied. DoDragDrop blocks until the drop ends, and the host reads the dragged tile back
        /// out of the data by its type.
        /// </summary>
        private void SymbolItemPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            DoDragDrop(this, DragDropEffects.Move);
        }

        #region METHODS PRIVATE

        /// <summary>
        /// While dragging, the cursor is replaced by a snapshot of the tile. It is rebuilt on every
        /// feedback event, so the snapshot follows the live tile, and the bitmap and cursor objects
        /// are disposed each time.
        /// </summary>
        private void SymbolItemPanel_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            var bmp = new Bitmap(Width, Height);
            DrawToBitmap(bmp, new Rectangle(Point.Empty, Size));
            e.UseDefaultCursors = false;
            var hIcon = bmp.GetHicon();
            var c = new Cursor(hIcon);
            Cursor.Current = c;
            c.Dispose();
            // Only Windows has user32; under Mono elsewhere the handle is no Windows icon.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                DestroyIcon(hIcon);
            bmp.Dispose();
        }

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Double-click opens the detailed view for this token only when that feature is enabled,
        /// using the saved window bounds for that form.
        /// </summary>
        private void SymbolItemPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Detail Quote View
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
            {
                return;
            }

            WorkSpace.Manager.Create("FrmCTXDetailedView", Token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// The selection is moved before the events are raised. The old tile is cleared and
        /// repainted so that only one tile shows the selection border.
        /// </summary>
        private void SymbolItemPanel_MouseClick(object sender, MouseEventArgs e)
        {
            var oldSelect = _parentControl.SelectedItem;
            if (oldSelect != null)
            {
                oldSelect.IsSelected = false;
                oldSelect.Invalidate();
            }

            // Set this as newly selected control. Used for drag drop
            IsSelected = true;
            _parentControl.SelectedItem = this;
            Invalidate();

            // The workspace-named event is raised only when the host has a workspace name. The
            // other three events are always raised, and the chart event carries the token and the
            // workspace name separated by a tab.
            if (!string.IsNullOrEmpty(WorkspaceName))
            {
                EventManager.Invoke(WorkspaceName, Token);
            }

            LoginManager.LastTokenSelected = Token;
            EventManager.Invoke("SymbolChanged", Token);
            EventManager.Invoke("StandardwithFO", Token);
            EventManager.Invoke("ChartSymbolChanged", Token + "\t" + WorkspaceName);

            // The selection and the events above fire for every button; only a right click goes on
            // to the context menu.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (_cmStrip == null)
            {
                return;
            }

            _ctxMenu.selectedToken = Token;
            _cmStrip.Show(this, e.Location);
        }

        /// <summary>
        /// Leaving the tile hides the shared snap panel and repaints without the hover colour.
        /// </summary>
        private void SymbolItemPanel_MouseLeave(object sender, EventArgs e)
        {
            if (_pnlSnap != null)
            {
                _pnlSnap.Visible = false;
            }
            _mouseIn = false;
            Invalidate();
        }

        private void SymbolItemPanel_MouseEnter(object sender, EventArgs e)
        {
            _mouseIn = true;
            Invalidate();
            ShowSnapQuote();
        }

        /// <summary>
        /// Show the Snap Quote panel for this token near the mouse pointer
        /// </summary>
        private void ShowSnapQuote()
        {
            // The snap panel is one shared panel on the main form, found by name and cached on
            // first use. If the panel or its quote control is missing, nothing is shown.
            if (!_parentControl.ShowSnap)
            {
                return;
            }

            if (_pnlSnap == null)
            {
                _pnlSnap = AppFrame.AppForm.Controls["PanelSnapQuote"] as Panel;
            }

            if (_pnlSnap == null)
            {
                return;
            }

            var snapQuote = _pnlSnap.Controls["SnapQuote"] as SnapQuoteDQ;
            var snapToolStrip = _pnlSnap.Controls["SnapToolstrip"] as CToolStrip;
            ToolStripItem titleItem = null;
            if (snapToolStrip != null)
            {
                titleItem = snapToolStrip.Items["toolstripSnapQuoteTitle"];
            }

            if (snapQuote == null)
            {
                return;
            }

            if (titleItem != null)
            {
                titleItem.Text = " " + Strings.Get("SNAPQUOTE") + " - " + Symbols.DisplayName(Token);
            }

            snapQuote.ChangeSymbol(Token);

            // Keep the panel inside the working area
            var location = MousePosition;
            // When the panel would reach within 22 px of the bottom of the primary screen's
            // working area, it is moved above the pointer instead, with 25 px extra clearance. For
            // example, with an 800 px working area, a 300 px panel and the pointer at Y=600, 900 >
            // 778, so the panel is placed at Y=275.
            if (location.Y + _pnlSnap.Height > Screen.PrimaryScreen.WorkingArea.Height - 22)
            {
                location.Y = location.Y - (_pnlSnap.Height + 25);
            }
            _pnlSnap.Location = AppFrame.AppForm.PointToClient(location);
            _pnlSnap.Visible = true;
            _pnlSnap.BringToFront();
        }

        #endregion 

        /// <summary>
        /// Top most function to Paint this custom item - called when we do a this.Invalidate()
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Whats the graphic what we need to work on?
            var gr = e.Graphics;

            // Create a rectangle to represent the whole item area
            var itemRectangle = ClientRectangle;

            // Basic setting
            gr.SmoothingMode = SmoothingMode.HighQuality;
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Brushes based on Theme
            var fontName = Core.Table.TableDefaults.ItemsFont.Name;
            var color1 = Core.Table.Themes.Color1;
            var color2 = Core.Table.Themes.Color2;

            // Symbol Data
            var sName = "";
            var sLastPrice = "";
            var sChange = "";
            var sChangePTS = "";
            var sTotalVol = "";
            var sBidQty = "";
            var sAskQty = "";
            var sTick = "";

            // Get Data To Display
            if (Token > 1000)
            {
                // Symbol Name
                sName = Symbols.DisplayName(Token);

                // Get Ltp
                sLastPrice = Data.Value(Token, "SYMBOL_TPRICE");

                // Get Change 
                sChange = Data.Value(Token, "SYMBOL_CHANGE");

                // Get Change %
                sChangePTS = Data.Value(Token, "SYMBOL_CHANGEPC");

                // Get Volume - Traded Volume
                sTotalVol = Data.Value(Token, "SYMBOL_TOTVOL");

                // Last Bid and Offer
                sBidQty = Data.Value(Token, "SYMBOL_BIDQTY") + "   " + Data.Value(Token, "SYMBOL_BID");
                sAskQty = Data.Value(Token, "SYMBOL_ASK") + "   " + Data.Value(Token, "SYMBOL_ASKQTY");
                sTick = Data.Value(Token, "SYMBOL_TICK");
            }
            
            // Parse Value
            float fLastPrice;
            float.TryParse(sLastPrice, out fLastPrice);
            // The first paint of a token stores its price without flashing; later paints compare
            // against this stored value in Tickcolor.
            if (!_flashDataLtp.ContainsKey(Token))
            {
                _flashDataLtp.Add(Token, fLastPrice);
            }
            float fChange;
            float.TryParse(sChange, out fChange);

            // Make panel backcolor
            var panelColor = color2;
            // The background is tinted with alpha 50: red when the change is below 0, the up
            // colour when above 0, and theme Color2 when it is exactly 0. Hovering overrides the
            // tint with Color1.
            if (fChange < 0)
            {
                panelColor = Color.FromArgb(50, Color.Red);
            }
            else if (fChange > 0)
            {
                panelColor = Color.FromArgb(50, Core.Table.TableDefaults.ChangeUpColor);
            }
            var panelBrush = new SolidBrush(_mouseIn ? color1 : panelColor);

            // Draw Panel Backcolor
            gr.FillRectangle(panelBrush, itemRectangle);

            // 1. Draw Symbol Name
            var lblFontName = new Font(fontName, 8.5f, FontStyle.Regular);
            var lblBrush = new SolidBrush(Core.Table.TableDefaults.ItemsColor);

            // Symbol name at top-left
            gr.DrawString(sName, lblFontName, lblBrush, 3, 3);
            var symNameSize = gr.MeasureString(sName, lblFontName);

            // 2. Draw Symbol Volume
            var volFont = new Font(fontName, 9, FontStyle.Regular);
            long totalVol;
            long.TryParse(sTotalVol, out totalVol);
            // Volume is shown in thousands below 1,000,000 and in millions from there up. For
            // example, 250000 becomes "250.00K" and 2500000 becomes "2.50M"; an unparsable value
            // shows as "0.00K".
            if (totalVol < 1000000)
            {
                sTotalVol = (totalVol / 1000f).ToString("N2") + "K";
            }
            else
            {
                sTotalVol = (totalVol / 1000000f).ToString("N2") + "M";
            }
            var volSize = gr.MeasureString(sTotalVol, volFont);
            sTotalVol = sName == "" ? "" : sTotalVol;
            gr.DrawString(sTotalVol, volFont, lblBrush, itemRectangle.Width - volSize.Width - 1, 3);

            // 3. Draw Symbol LTP
            var ltpFont = new Font(fontName, 12, FontStyle.Bold);
            var ltpSize = gr.MeasureString(sLastPrice, ltpFont);

            var yItemStart = symNameSize.Height + 1;

            // Tickcolor returns White when there is no price movement, so White here means no
            // flash; any other colour draws a filled box behind the price.
            var ltpColor = Tickcolor(fLastPrice);
            if (ltpColor == Color.White)
            {
                gr.DrawString(sLastPrice, ltpFont, lblBrush, 3, yItemStart);
                panelBrush.Dispose();
            }
            else
            {
                var flashBrush = new SolidBrush(ltpColor);
                gr.FillRectangle(flashBrush, 3, yItemStart, ltpSize.Width, ltpSize.Height);
                gr.DrawString(sLastPrice, ltpFont, Brushes.White, 3, yItemStart);
            }

            // 3. Draw Change Indicator
            var chgFont = new Font(fontName, 9, FontStyle.Regular);
            // Draw LTP Buy/Sell Arrow Indicator
            if (sTick == "+")
            {
                gr.DrawString("▲", chgFont, Brushes.Green, ltpSize.Width, yItemStart + 2);
            }
            if (sTick == "-")
            {
                gr.DrawString("▼", chgFont, Brushes.Red, ltpSize.Width, yItemStart + 2);
            }

            // 4. Draw Change and Change PTS Value
            var chgBrush = new SolidBrush(Core.Table.TableDefaults.ItemsColor);
            if (fChange < 0)
            {
                chgBrush = new SolidBrush(Color.Red);
            }
            else if (fChange > 0)
            {
                chgBrush = new SolidBrush(Core.Table.TableDefaults.ChangeUpColor);
            }
            // The change is shown as "change(percent%)" and right-aligned. It is left blank when
            // there is no symbol name.
            var sChgText = sName == "" ? "" : sChange + "(" + sChangePTS + "%)";
            var chgSize = gr.MeasureString(sChgText, chgFont);
            gr.DrawString(sChgText, chgFont, chgBrush, itemRectangle.Width - chgSize.Width, yItemStart + 3);

            // 5. Final Stage 
            yItemStart += ltpSize.Height;

            // Draw Bid/Ask
            var bAQtySize = gr.MeasureString(sAskQty, lblFontName);
            gr.DrawString(sBidQty, lblFontName, lblBrush, 3, yItemStart);
            gr.DrawString(sAskQty, lblFontName, lblBrush, itemRectangle.Width - bAQtySize.Width, yItemStart);

            // If selected panel has a border
            if (IsSelected)
            {
                // Border around Panel
                using (var borderPen = new Pen(Brushes.Blue, 2.5f))
                {
                    gr.DrawLine(borderPen, 0, 0, itemRectangle.Right, itemRectangle.Top);
                }
            }

            // Clean and Release memory
            chgFont.Dispose();
            ltpFont.Dispose();
            volFont.Dispose();
            lblFontName.Dispose();
            lblBrush.Dispose();
            chgBrush.Dispose();
        }

        /// <summary>
        /// This compares the price with the last painted price for this token and stores the new
        /// price. Up or down is reported only when the previous price was positive, so the first
        /// tick after a zero price never flashes. Because every repaint updates the stored value, a
        /// hover repaint with an unchanged price clears the flash.
        /// </summary>
        private Color Tickcolor(float ltp)
        {
            var old = 0.0f;
            if (_flashDataLtp.ContainsKey(Token))
            {
                old = _flashDataLtp[Token];
                _flashDataLtp[Token] = ltp;
            }
            return ltp > old && old > 0 ? Core.Table.TableDefaults.TickUp : ltp < old && old > 0 ? Core.Table.TableDefaults.TickDown : Color.White;
        }
        /// <summary>
        /// This holds the last painted price per token. Entries are never removed, so tokens the
        /// tile has shown before keep their last price.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
    }
}
