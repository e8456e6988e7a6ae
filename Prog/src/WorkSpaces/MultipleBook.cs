/*
 * Shows three MBPTimeSales books in nested split containers and keeps their symbols across
 * sessions through Store under the "MultipleBook" key. The constructor builds the designer
 * controls, creates and places the books, then reads the saved "slot,token|" record and calls
 * ChangeSymbol for each slot that holds a positive token. When the handle is destroyed, each
 * book's token is passed to Data.MBP.ReleaseRef and the record is written again. The "Choose
 * Symbols" button opens the shared symbol dialog and gives the chosen tokens to the books in
 * order, though its toolbar starts hidden.
 */
using Core;
using Data;
using Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Three market-depth and time-and-sales books shown side by side. Their symbols are kept under
    /// the "MultipleBook" store key.
    /// </summary>
    public class MultipleBook : UserControl
    {
        #region private

        private IContainer components;
        private Core.CSplitContainer sptMain;
        private Core.CSplitContainer sptByMBPTS;
        private Core.CFlowLayoutPanel flMBPTS;
        private System.Windows.Forms.Button btnChooseSymbolsMBPTS;
        private Core.CPanel panel1;

        /// <summary>
        /// InitControls places the books at indices 0 to 2 by hand, so this count and that layout
        /// must change together.
        /// </summary>
        private int len = 3;
        /// <summary>
        /// One book per slot. The array index is the slot number written into the stored record.
        /// </summary>
        private readonly MBPTimeSales[] mbpts;

        #endregion

        #region constructor

        public MultipleBook()
        {
            // This runs first because InitControls adds the books to sptMain and sptByMBPTS, which
            // only exist once the designer code has run.
            InitializeComponent();

            // The books must exist before InitControls docks and places them.
            this.mbpts = new MBPTimeSales[this.len];
            for (int i = 0; i < this.len; i++)
            {
                this.mbpts[i] = new MBPTimeSales();
            }

            InitControls();

            string tokens = Store.Get("MultipleBook");

            if (tokens != null && tokens != "")
            {
                // The saved form is "slot,token|" per book, e.g. "0,1234|1,0|2,5678|".
                // RemoveEmptyEntries drops the empty piece after the trailing bar, which leaves
                // three entries.
                string[] token = tokens.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                // A record with fewer than three entries is ignored, and every book keeps its
                // default.
                if (token.Length < 3)
                    return;
                for (int i = 0; i < token.Length && i < this.len; i++)
                {
                    // Each entry splits into slot and token, e.g. "2,5678" gives slot 2 and token
                    // 5678. The slot indexes mbpts directly, so it must lie between 0 and len-1.
                    string[] str = token[i].Split(new char[] { ',' });
                    // A token of 0 marks an empty slot and leaves that book untouched.
                    if (int.Parse(str[1]) > 0)
                        this.mbpts[int.Parse(str[0])].ChangeSymbol(int.Parse(str[1]));
                }
            }
        }
        #endregion

        #region event

        protected override void OnHandleDestroyed(EventArgs e)
        {
            string str = "";
            for (int i = 0; i < this.len; i++)
            {
                // Each token is released and then written in the same "slot,token|" form that the
                // constructor reads back.
                Data.MBP.ReleaseRef(mbpts[i].token);
                // With len at 3 the record always holds three entries, so a record saved here
                // passes the constructor's check for at least three.
                str += i + "," + mbpts[i].token + "|";
            }
            Store.Insert("MultipleBook", str);

            base.OnHandleDestroyed(e);
        }

        #endregion

        #region private

        private void InitControls()
        {
            // Fill docking makes each book take its whole pane, so the splitter distances decide
            // the book sizes.
            for (int i = 0; i < this.len; i++)
            {
                this.mbpts[i].Dock = DockStyle.Fill;
            }

            // Slot 0 takes the left pane of sptMain, and slots 1 and 2 share its right pane
            // through sptByMBPTS.
            this.sptMain.Panel1.Controls.Add(this.mbpts[0]);
            this.sptByMBPTS.Panel1.Controls.Add(this.mbpts[1]);
            this.sptByMBPTS.Panel2.Controls.Add(this.mbpts[2]);
        }

        private void btnChooseSymbols_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog sf = SDlg.SymbolsSelectionDialog.Instance();
            // The dialog instance is shared, so assigning here replaces any handler left by an
            // earlier click.
            sf.OnScripSelectionDone = delegate ()
            {
                // The list is read when the dialog reports completion. A null list leaves every
                // book unchanged.
                List<int> tokens = sf.Tokens;
                if (tokens == null) return;

                // Tokens fill the books in order. Extra tokens are dropped, and books past the
                // chosen count keep their symbols.
                for (int i = 0; i < this.len && i < tokens.Count; i++)
                {
                    // With tokens [11, 22], books 0 and 1 change and book 2 keeps its symbol.
                    this.mbpts[i].ChangeSymbol(tokens[i]);
                }
            };

            // The handler is assigned before the dialog opens, so it is in place when the
            // selection finishes.
            sf.ShowDialog();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// components is never assigned in this class, so only base.Dispose runs, and it disposes
        /// the child controls, the books among them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// panel1 fills the control, with the hidden toolbar flMBPTS docked on top and sptMain
        /// below it. The right pane of sptMain holds sptByMBPTS, and the two splitters sit at 208
        /// and 223 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.flMBPTS = new Core.CFlowLayoutPanel();
            this.btnChooseSymbolsMBPTS = new System.Windows.Forms.Button();
            this.panel1 = new Core.CPanel();
            this.sptMain = new Core.CSplitContainer();
            this.sptByMBPTS = new Core.CSplitContainer();
            this.flMBPTS.SuspendLayout();
            this.panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            this.sptByMBPTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // flMBPTS
            // 
            this.flMBPTS.Controls.Add(this.btnChooseSymbolsMBPTS);
            this.flMBPTS.Dock = System.Windows.Forms.DockStyle.Top;
            this.flMBPTS.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flMBPTS.Location = new System.Drawing.Point(0, 0);
            this.flMBPTS.Margin = new System.Windows.Forms.Padding(0);
            this.flMBPTS.Name = "flMBPTS";
            this.flMBPTS.Size = new System.Drawing.Size(659, 25);
            this.flMBPTS.TabIndex = 6;
            this.flMBPTS.Visible = false;
            // 
            // btnChooseSymbolsMBPTS
            // 
            this.btnChooseSymbolsMBPTS.Location = new System.Drawing.Point(558, 0);
            this.btnChooseSymbolsMBPTS.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseSymbolsMBPTS.Name = "btnChooseSymbolsMBPTS";
            this.btnChooseSymbolsMBPTS.Size = new System.Drawing.Size(101, 23);
            this.btnChooseSymbolsMBPTS.TabIndex = 0;
            this.btnChooseSymbolsMBPTS.Tag = "MBP";
            this.btnChooseSymbolsMBPTS.Text = "Choose Symbols";
            this.btnChooseSymbolsMBPTS.UseVisualStyleBackColor = true;
            this.btnChooseSymbolsMBPTS.Click += new System.EventHandler(this.btnChooseSymbols_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.sptMain);
            this.panel1.Controls.Add(this.flMBPTS);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 444);
            this.panel1.TabIndex = 8;
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 25);
            this.sptMain.Name = "sptMain";
            this.sptMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptByMBPTS);
            this.sptMain.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sptMain.Size = new System.Drawing.Size(659, 419);
            this.sptMain.SplitterDistance = 208;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 7;
            // 
            // sptByMBPTS
            // 
            this.sptByMBPTS.AllowDrop = true;
            this.sptByMBPTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptByMBPTS.Location = new System.Drawing.Point(0, 0);
            this.sptByMBPTS.Name = "sptByMBPTS";
            // 
            // sptByMBPTS.Panel1
            // 
            this.sptByMBPTS.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // sptByMBPTS.Panel2
            // 
            this.sptByMBPTS.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sptByMBPTS.Size = new System.Drawing.Size(446, 419);
            this.sptByMBPTS.SplitterDistance = 223;
            this.sptByMBPTS.SplitterWidth = 5;
            this.sptByMBPTS.TabIndex = 0;
            // 
            // MultipleBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultipleBook";
            this.Size = new System.Drawing.Size(659, 444);
            this.Tag = "MULTIPLEBOOKVIEW";
            this.flMBPTS.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            this.sptMain.ResumeLayout(false);
            this.sptByMBPTS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
