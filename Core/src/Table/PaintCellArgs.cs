using System;
using System.Drawing;

namespace Core.Table
{
    /// <summary>
    /// What Table.PaintCell hands its subscribers for one body cell: the column ID and row to fill
    /// in, and the value, colours, font flags and icons they set for Table to draw. Handled tells
    /// Table that the subscriber drew the cell itself.
    /// </summary>
    public class PaintCellArgs : EventArgs
    {
        public PaintCellArgs(string id, int row, Color fillColor, Color textColor)
        {
            ID = id;
            Row = row;
            FillColor = fillColor;
            TextColor = textColor;
            CellValue = "";
        }

        public string ID { get; private set; }
        public int Row { get; private set; }
        public Graphics Graphics { get; set; }
        public Rectangle Rect { get; set; }
        public bool Handled { get; set; }

        public string CellValue { get; set; }
        public Color TextColor { get; set; }
        public Color FillColor { get; set; }
        public Color SelectionColor { get; set; }
        public bool Selected { get; set; }

        public bool TextBold { get; set; }
        public bool TextUnderline { get; set; }
        public bool TextRegular { get; set; }

        public bool IsImageColumn { get; set; }
        public Image ImageColumnImage { get; set; }

        // Icons of the FLAG column; DrawMenuImage is the image key drawn with DrawFavoriteImage.
        public bool DrawAnnNewsImage { get; set; }
        public bool DrawAnnImage { get; set; }
        public bool DrawNewsImage { get; set; }
        public bool DrawFavoriteImage { get; set; }
        public string DrawMenuImage { get; set; }
        public bool DrawHoldingdata { get; set; }
    }
}
