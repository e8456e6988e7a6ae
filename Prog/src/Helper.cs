/*
 * Static helpers for table cell text and image painting, plus a settable slot holding the current
 * FrmAllMarket instance.
 */
using System;
using Core;
using Core.Table;
using System.Windows.Forms;
using Symbols;
using ExData;
using Controls;
using System.Drawing;
using System.Xml.Serialization;

namespace Prog
{ 
    public class Helper
    {
        /// <summary>
        /// Strips thousands separators, so "1,234.50" becomes "1234.50"; null yields an empty
        /// string.
        /// </summary>
        public static string ReplaceCommas(string origString)
        {
			if (origString == null)
				return "";
            return origString.Replace(",", "");
        }
        public static void CellDrawImage(Graphics g, Rectangle rect, Image img, PaintCellArgs e)
        {
            if (g == null || rect == Rectangle.Empty || img == null)
                return;

            Rectangle pRect = rect;

            // Centres the image without scaling it. A 100x20 cell at (0,0) with a 16x16 image
            // draws at (42,2). An image larger than the cell gets negative offsets and extends
            // past it.
            pRect.X = rect.X + (rect.Width - img.Width) / 2;
            pRect.Y = rect.Y + (rect.Height - img.Height) / 2;
            pRect.Width = img.Width;
            pRect.Height = img.Height;

            g.DrawImageUnscaled(img, pRect);
        }
        public static FrmAllMarket CurrentFrmAllMarketInstance
        {
            get;
            set;
        }
    }
}
