using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;

namespace Prog
{
    /// <summary>
    /// A strip of the main window's control panel: for each item its name, last value and change,
    /// in the themes' index panel colours, drawn again on each update of the feed. The start puts
    /// two there: the index futures (View > Index Futures) and the indices (View > Indices Panel).
    /// </summary>
    public class IndexPanel : CPanel
    {
        private readonly Func<IEnumerable<string[]>> _items;

        public IndexPanel(Func<IEnumerable<string[]>> items, string update)
        {
            _items = items;
            Dock = DockStyle.Top;
            Height = 22;
            EventManager.Add(update, obj => { if (IsHandleCreated) BeginInvoke(new MethodInvoker(Invalidate)); });
        }

        /// <summary>
        /// The futures of the indices in the master (SType I), subscribed to the feed.
        /// </summary>
        public static IndexPanel IndexFutures()
        {
            var tokens = (Symbols.Symbols.FutureTokens() ?? new List<int>()).Where(t => Symbols.Symbols.SType(t) == "I").ToList();
            DataParseSnap.BestAddTokens(tokens).ConfigureAwait(false);
            return new IndexPanel(() => tokens.Select(t => new[] { Symbols.Symbols.DisplayName(t), Symbol.Value(t, "SYMBOL_TPRICE"), Symbol.Value(t, "SYMBOL_CHANGE") }), "UpdateSymbol");
        }

        public static IndexPanel Indices()
        {
            return new IndexPanel(() => Enumerable.Range(0, Index.Count()).Select(Index.IndexPosition).Select(p => new[] { Index.Value(p, "INDEX_NAME"), Index.Value(p, "INDEX_CURRENTVALUE"), Index.Value(p, "INDEX_CHANGE") }), "UpdateIndex");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(TableDefaults.IndexPanelColor);
            float x = 4;
            foreach (var item in _items())
            {
                x = Draw(e.Graphics, item[0], TableDefaults.IndexPanelName, x);
                x = Draw(e.Graphics, item[1], TableDefaults.IndexPanelPrice, x);
                x = Draw(e.Graphics, item[2], item[2].StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.IndexPanelChange, x) + 16;
            }
        }

        private float Draw(Graphics g, string text, Color color, float x)
        {
            using (var brush = new SolidBrush(color))
                g.DrawString(text, Font, brush, x, 4);
            return x + g.MeasureString(text, Font).Width + 4;
        }
    }
}
