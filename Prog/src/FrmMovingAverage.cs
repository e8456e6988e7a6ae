/*
 * Shows a MovingAverage control filling the whole window for a token list and watch-list name
 * passed in as arguments. SetText reads Args as an object array, taking element 0 as the token
 * list and element 1 as the name. OnLoad builds the control from whatever those fields hold at
 * that point, so with missing or short Args it gets an empty name and a null list. Releasing
 * Escape anywhere in the window closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Core;
using Strings;

namespace Prog
{
    public class FrmMovingAverage : WSForm
    {
        /// <summary>
        /// Win32 key-up message id, compared against Message.Msg in ProcessKeyPreview.
        /// </summary>
        const Int32 WM_KEYUP = 0x0101;
        string _wlName = "";
        private List<Int32> _token;
        IContainer components = null;

        public FrmMovingAverage()
        {
            InitializeComponent();
        }

        public override bool Accept(Object args)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list constructor puts the control in list mode, which hides its watch-list
            // picker. Passing true makes its table stretch the last column.
            MovingAverage ma = new MovingAverage(_token, _wlName, true);
            ma.ToolBarVisible = false;
            ma.Dock = DockStyle.Fill;
            Controls.Add(ma);
        }

        /// <summary>
        /// Key-preview sees keys meant for child controls, so Escape closes the
        /// window even while the grid has focus.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void SetText()
        {
            Object[] args = Args as Object[];
            if (args == null)
                return;

            if (args.Length < 2)
                return;

            _wlName = args[1].ToString();
            // The cast throws if element 0 is not a List<Int32>.
            _token = (List<Int32>)args[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmmovingAverage";
        }

        #endregion
    }
}
