using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    /// <summary>
    /// Small tool window beside the chart: the bar under the mouse (date, open, high, low, close,
    /// volume) and the values of the indicators at that bar, as ChartCtrl hands them on.
    /// </summary>
    public class InfoPanel : Form
    {
        private readonly CLabel _lblInfo;
        private readonly CLabel _lblOtherInfo;

        public InfoPanel(string name)
        {
            Text = name;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Cursor.Position.X, Cursor.Position.Y);
            Size = new Size(200, 260);
            BackColor = Core.Table.Themes.Color1;
            ForeColor = Core.Table.TableDefaults.ForeColor;

            _lblInfo = new CLabel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            _lblOtherInfo = new CLabel { Dock = DockStyle.Fill, Padding = new Padding(4) };
            Controls.Add(_lblOtherInfo);
            Controls.Add(_lblInfo);
        }

        public void SetInfoText(bool isHistory, string date, double open, double high, double low, double close, double vol, string sym)
        {
            // History bars are whole days, so the time part of the bar's date is left out.
            if (isHistory && date.IndexOf(' ') > 0)
                date = date.Substring(0, date.IndexOf(' '));
            _lblInfo.Text = sym + "\r\n" + date +
                            "\r\nOpen: " + open.ToString("N2") +
                            "\r\nHigh: " + high.ToString("N2") +
                            "\r\nLow: " + low.ToString("N2") +
                            "\r\nClose: " + close.ToString("N2") +
                            "\r\nVolume: " + vol.ToString("N0");
        }

        public void SetOtherInfo(string info)
        {
            _lblOtherInfo.Text = info;
        }
    }
}
