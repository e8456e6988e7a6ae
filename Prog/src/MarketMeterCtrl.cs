/*
 * Displays named values as a grid of flat buttons, tinted red for negatives and green for
 * positives, with strength by rank. Callers add elements with AddElement or AddElementToken, then
 * call ReDraw to sort them and create one button per element. UpdateElement later changes one
 * value and rewrites the existing buttons' text and color in place, and Clear empties everything.
 * Running counts of positive and negative values follow every add and update and drive the
 * coloring. Hovering a button raises "SymbolChanged" for its token, and clicking opens a detailed
 * view.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Core;
using AppLogs;
using Controls;
using Symbols;
using static Core.WorkSpace;
using Table = Core.Table;

namespace Prog
{
    public class MarketMeterCtrl : UserControl
    {
        private readonly Size _elementSize;
        /// <summary>
        /// Fixed capacity of 1000; only the first _totalElements slots are in use, and adding past
        /// the capacity throws IndexOutOfRangeException.
        /// </summary>
        private readonly MmElement[] _elements = new MmElement[1000];
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly ToolTip _tp = new ToolTip();

        private IContainer components;
        /// <summary>
        /// True puts the smallest value first, false the largest first.
        /// </summary>
        public bool IsSortAscending;
        /// <summary>
        /// Read only by CreatElement to pick whole-number text; UpdateElement uses its own
        /// noDecimal argument instead.
        /// </summary>
        public bool FlagDecimal;
        /// <summary>
        /// Counts of elements below and above zero; elements at zero are in neither.
        /// ApplyElementsColor relies on these matching the sorted array.
        /// </summary>
        private int _negatives;
        private bool _nodecimal;
        private int _positives;
        /// <summary>
        /// When non-empty, values are always shown with two decimals followed by this text.
        /// </summary>
        public string Suffix = "";
        private int _totalElements;
        public readonly CFlowLayoutPanel MainPanel = new CFlowLayoutPanel();

        public MarketMeterCtrl()
        {
            InitializeComponent();
            MainPanel.Dock = DockStyle.Fill;
            MainPanel.FlowDirection = FlowDirection.LeftToRight;
            MainPanel.AutoScroll = true;
            Controls.Add(MainPanel);
            _elementSize = new Size(150, 38);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Gives the hosting control the current theme color; the subscription made in the
        /// constructor is removed in OnHandleDestroyed.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            if (Parent == null) return;
            Parent.BackColor = Table.Themes.Color1;
        }

        /// <summary>
        /// Only stores the element and counts its sign; nothing is shown until ReDraw.
        /// </summary>
        public void AddElement(string name, float value)
        {
            var element = new MmElement(name, value, Color.White);
            _elements[_totalElements++] = element;
            if (value > 0)
            {
                _positives++;
            }
            if (value < 0)
            {
                _negatives++;
            }
        }

        /// <summary>
        /// Same as AddElement but keeps the token used for tooltips, hover and click.
        /// </summary>
        public void AddElementToken(string name, float value, int tk)
        {
            var element = new MmElement(name, value, tk, Color.White);
            _elements[_totalElements++] = element;
            if (value > 0)
            {
                _positives++;
            }
            if (value < 0)
            {
                _negatives++;
            }
        }


        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Finds the first element whose caption equals sname and returns if none matches or its
        /// value is unchanged. The sign counters move by old and new sign: 3 to -2 decrements
        /// _positives and increments _negatives, 0 to 5 only increments _positives. After
        /// re-sorting, the existing buttons get the new order's text, tooltips and colors. No
        /// buttons are added, so ReDraw must have created them first. Exceptions are logged.
        /// </summary>
        public void UpdateElement(string sname, float newVal, bool noDecimal)
        {
            try
            {
                _nodecimal = noDecimal;
                int i;
                for (i = 0; _elements[i] != null && _elements[i].Caption != sname && i < _totalElements; i++) ;
                if (i == _totalElements) return;
                if (_elements[i].key == newVal) return;
                if (_elements[i].key == 0)
                {
                    if (newVal > 0)
                    {
                        _positives++;
                    }
                    if (newVal < 0)
                    {
                        _negatives++;
                    }
                }
                if (_elements[i].key > 0)
                {
                    if (newVal < 0)
                    {
                        _negatives++;
                        _positives--;
                    }
                    if (newVal == 0)
                    {
                        _positives--;
                    }
                }
                if (_elements[i].key < 0)
                {
                    if (newVal > 0)
                    {
                        _negatives--;
                        _positives++;
                    }
                    if (newVal == 0)
                    {
                        _negatives--;
                    }
                }
                _elements[i].key = newVal;
                SortElements();
                // Descending display writes the ascending array back to front, so element j goes
                // to button _totalElements - j - 1, matching the order ReDraw creates buttons in.
                if (!IsSortAscending)
                {
                    for (int j = 0; j < _totalElements; j++)
                    {
                        if (Suffix.Length == 0)
                        {
                            if (noDecimal)
                            {
                                MainPanel.Controls[_totalElements - j - 1].Text = _elements[j].Caption + "\r\n" +
                                                                                          _elements[j].key.ToString("N0");
                            }
                            else
                            {
                                MainPanel.Controls[_totalElements - j - 1].Text = _elements[j].Caption + "\r\n" +
                                                                                          _elements[j].key.ToString("N2");
                            }
                        }
                        else
                        {
                            MainPanel.Controls[_totalElements - j - 1].Text = _elements[j].Caption + "\r\n" +
                                                                                      _elements[j].key.ToString("N2") +
                                                                                      Suffix;
                        }
                        _tp.SetToolTip(MainPanel.Controls[_totalElements - j - 1],
                                       Symbols.Symbols.MarketName(_elements[j].token) + "." +
                                       MainPanel.Controls[_totalElements - j - 1].Text);
                    }
                }
                else
                {
                    for (int j = 0; j < _totalElements; j++)
                    {
                        if (Suffix.Length == 0)
                        {
                            if (noDecimal)
                            {
                                MainPanel.Controls[j].Text = _elements[j].Caption + "\r\n" +
                                                                     _elements[j].key.ToString("N0");
                            }
                            else
                            {
                                MainPanel.Controls[j].Text = _elements[j].Caption + "\r\n" +
                                                                     _elements[j].key.ToString("N2");
                            }
                        }
                        else
                        {
                            MainPanel.Controls[j].Text = _elements[j].Caption + "\r\n" +
                                                                 _elements[j].key.ToString("N2") + Suffix;
                        }
                        _tp.SetToolTip(MainPanel.Controls[j],
                                       Symbols.Symbols.MarketName(_elements[j].token) + "." +
                                       MainPanel.Controls[j].Text);
                    }
                }
                ApplyElementsColor();
                if (IsSortAscending)
                {
                    for (int j = 0; j < _totalElements; j++)
                    {
                        MainPanel.Controls[j].BackColor = _elements[j].color;
                    }
                }
                else
                {
                    for (int j = 0; j < _totalElements; j++)
                    {
                        MainPanel.Controls[_totalElements - j - 1].BackColor = _elements[j].color;
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Instance.Trace("Eception in market meter update element\t" + e);
            }
        }
        /// <summary>
        /// Disposes the old buttons, sorts and colors the elements, then creates one button per
        /// element, smallest first when ascending and largest first otherwise.
        /// </summary>
        public void ReDraw()
        {
            ReleaseButtons();
            MainPanel.Controls.Clear();
            SortElements();
            ApplyElementsColor();
            if (IsSortAscending)
            {
                for (var i = 0; i < _totalElements; i++)
                {
                    CreatElement(_elements[i].Caption, _elements[i].key, _elements[i].color, _elements[i].token);
                }
            }
            else
            {
                for (int i = _totalElements - 1; i >= 0; i--)
                {
                    CreatElement(_elements[i].Caption, _elements[i].key, _elements[i].color, _elements[i].token);
                }
            }
        }

        /// <summary>
        /// The value is rounded to two places before formatting. The text is the name, a line
        /// break, then the value, and the tooltip prefixes the token's market name. Each button
        /// gets its own font and context menu, which ReleaseButtons disposes.
        /// </summary>
        private void CreatElement(string name, double value, Color bgColor, int tk)
        {
            var ctl = new Button { FlatStyle = FlatStyle.Flat, Size = _elementSize, BackColor = bgColor };
            ctl.Font = new Font("Arial", 8, FontStyle.Bold);
            ctl.Click += btn_Click;
            ctl.MouseEnter += btn_MouseEnter;
            ctl.ContextMenuStrip = _cMenuSym.MkMenu(true);
            value = Math.Round(value, 2);
            if (Suffix.Length == 0)
            {
                if (FlagDecimal)
                {
                    ctl.Text = name + "\r\n" + value.ToString("N0");
                }
                else
                {
                    ctl.Text = name + "\r\n" + value.ToString("N2");
                }
            }
            else
            {
                ctl.Text = name + "\r\n" + value.ToString("N2") + Suffix;
            }
            _tp.SetToolTip(ctl, Symbols.Symbols.MarketName(tk) + "." + ctl.Text);
            try
            {
                MainPanel.Controls.Add(ctl);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Recovers the caption from the button text up to the first line break and takes the first
        /// element with that caption. A positive token becomes the context menu's selected symbol
        /// and raises "SymbolChanged"; tokens of zero or less are ignored.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            var tempButton = sender as Button;
            if (tempButton == null) return;
            object tkn = new object();
            string str = tempButton.Text.Substring(0, tempButton.Text.IndexOf("\r\n"));
            for (var i = 0; i < _elements.Length; i++)
            {
                if (_elements[i].Caption != str) continue;
                tkn = _elements[i].token;
                break;
            }
            int token;
            int.TryParse(tkn.ToString(), out token);
            if (token <= 0) return;
            _cMenuSym.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            var tempButton = sender as Button;
            if (tempButton == null) return;
            object tkn = new object();
            string str = tempButton.Text.Substring(0, tempButton.Text.IndexOf("\r\n"));
            for (var i = 0; i < _elements.Length; i++)
            {
                if (_elements[i].Caption != str) continue;
                tkn = _elements[i].token;
                break;
            }
            // Opens the symbol's detailed view (FrmCTXDetailedView) with the matching element's
            // token. If nothing matched, a plain object is passed instead.
            Manager.Create("FrmCTXDetailedView", tkn, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Nulls the used slots from the top down, disposes the buttons and resets the suffix and
        /// sign counts; IsSortAscending and FlagDecimal keep their values.
        /// </summary>
        public void Clear()
        {
            while (_totalElements>0)
            {
                _elements[--_totalElements] = null;
            }
            ReleaseButtons();
            MainPanel.Controls.Clear();
            Suffix = "";
            _negatives = _positives = 0;
        }

        /// <summary>
        /// Walks backwards because disposing a control removes it from MainPanel.Controls. The menu
        /// and font are read before disposal and disposed afterwards, and the tooltip is detached
        /// first.
        /// </summary>
        private void ReleaseButtons()
        {
            for (int i = MainPanel.Controls.Count - 1; i >= 0; i--)
            {
                Control ctl = MainPanel.Controls[i];
                ContextMenuStrip menu = ctl.ContextMenuStrip;
                Font font = ctl.Font;
                _tp.SetToolTip(ctl, null);
                ctl.ContextMenuStrip = null;
                ctl.Dispose();
                if (menu != null) menu.Dispose();
                if (font != null) font.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MarketMeterCtrl
            // 
            this.Name = "MarketMeterCtrl";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Insertion sort by value, ascending; the strict comparison keeps elements with equal
        /// values in their current order.
        /// </summary>
        private void SortElements()
        {
            for (int i = 1; i < _totalElements; i++)
            {
                MmElement temp = _elements[i];
                int j;
                for (j = i; j > 0 && _elements[j - 1].key > temp.key; j--)
                {
                    _elements[j] = _elements[j - 1];
                }
                _elements[j] = temp;
            }
        }

        /// <summary>
        /// With the array sorted, the first _negatives elements are negative, the last _positives
        /// positive, and those between zero. Negatives get LightCoral with alpha falling away from
        /// the most negative; for 4 negatives the shift drops by 60 each step, giving alphas 185,
        /// 125, 65 and 5. Zeros get fully transparent white. Positives get SeaGreen with alpha
        /// rising toward the largest; for 3 positives the step is 85, giving 85, 170 and 255. From
        /// 255 positives on, alpha rises by one per element and stops at 249.
        /// </summary>
        private void ApplyElementsColor()
        {
            try
            {
                int colorShift = 240;
                if (_negatives < 0 || _positives < 0)
                {
                    return;
                }
                for (int i = 0; i < _negatives; i++)
                {
                    colorShift -= 240 / _negatives;
                    _elements[i].color = Color.FromArgb(colorShift + 5, Color.LightCoral);
                }
                colorShift = 0;
                for (int i = _negatives; i < (_totalElements - _positives); i++)
                {
                    _elements[i].color = Color.FromArgb(colorShift, Color.White);
                }
                if (_positives < 255)
                    for (int i = _totalElements - _positives; i < _totalElements; i++)
                    {
                        colorShift += 255 / _positives;
                        _elements[i].color = Color.FromArgb(colorShift, Color.SeaGreen);
                    }
                else
                {
                    int countOfLoops = 0;
                    for (int i = _totalElements - _positives; i < _totalElements; i++)
                    {
                        countOfLoops++;
                        if (countOfLoops < 250)
                            colorShift++;
                        _elements[i].color = Color.FromArgb(colorShift, Color.SeaGreen);
                    }

                }
            }
            catch (Exception exception)
            {
                Logs.Write(exception);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
