/*
 * Fills the Line Studies menu with one item per study type. Each item stores the study's number in
 * its Tag, and a single click handler reads the Tag back to start drawing. The trend line takes a
 * separate drawing call.
 */
using System;
using System.Windows.Forms;
using Charting.Images;
using Core;
using STOCKCHARTXLib;

namespace Charting.Graph
{
    /// <summary>
    /// Builds the chart's Line Studies menu: each item starts drawing one study with the mouse.
    /// </summary>
    public class LineStudies
    {
        private CMenu _menu;
        private Chart _chart;

        public CMenu MakeMenu(string menuname, Chart chart)
        {
            _chart = chart;
            _menu = new CMenu(menuname);
            // The trend line is drawn as the user's trend line; the others as the study of that
            // type, the item's Tag.
            Add(StudyType.lsTrendLine, "er_trendline", "TREND");
            Add(StudyType.lsEllipse, "er_ellipse", "ELLIPSE");
            Add(StudyType.lsRectangle, "er_rectangle", "RECTANGLE");
            Add(StudyType.lsSpeedLines, "er_speedlines", "SPEEDLINE");
            Add(StudyType.lsGannFan, "er_gannfan", "GANNFAN");
            Add(StudyType.lsFibonacciArcs, "er_fibarcs", "FIBARC");
            Add(StudyType.lsFibonacciRetracements, "er_fibretr", "FIBRETRACEMENT");
            Add(StudyType.lsFibonacciTimeZones, "er_fibtimezones", "FIBTIMEZONE");
            Add(StudyType.lsTironeLevels, "er_tironelevels", "TIRONELEVELS");
            Add(StudyType.lsRaffRegression, "er_raffregr", "RAFFREGRESSION");
            Add(StudyType.lsQuadrantLines, "er_quadlines", "QUADRANTLINES");
            Add(StudyType.lsErrorChannel, "er_errorchanel", "ERRORCHANNEL");
            return _menu;
        }

        private void Add(StudyType type, string key, string img)
        {
            // The enum is stored as its int so that Studiesmi can compare the Tag against a plain
            // number.
            var mit = new ToolStripMenuItem(Strings.Strings.Get(key)) { Tag = (int)type, Image = ChartImages.Get(img) };
            mit.Click += Studiesmi;
            _menu.DropDownItems.Add(mit);
        }

        private void Studiesmi(object src, EventArgs e)
        {
            var mit = src as ToolStripMenuItem;
            if (mit == null)
            {
                return;
            }
            // The Tag always holds the int that Add stored, so this cast holds for every item in
            // the menu.
            var type = (int)mit.Tag;
            if (type == (int)StudyType.lsTrendLine)
                _chart.DrawTrendLine();
            else
                _chart.StudiesDraw(type);
        }
    }
}
