using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// Saves a picture of a window.
    /// </summary>
    public static class WinImage
    {
        /// <summary>
        /// Draws the control as it stands and saves it where the user chooses, as PNG or JPEG by
        /// the chosen file type; nothing is saved when the user cancels.
        /// </summary>
        public static void Save(Control control)
        {
            if (control == null) return;
            using (var dlg = new SaveFileDialog { AddExtension = true, Filter = "PNG Image (*.png)|*.png|JPEG Image (*.jpg)|*.jpg" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                using (var bmp = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
                    bmp.Save(dlg.FileName, dlg.FilterIndex == 2 ? ImageFormat.Jpeg : ImageFormat.Png);
                }
            }
        }
    }
}
