using System;
using Core;
using System.Windows.Forms;

namespace Prog {
    public class FrmIndexTimeSales : WSForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private IndexTimeSalesUC _indexTs;
        private string _indexName;
        private int _idxToken;

        public FrmIndexTimeSales() {
            this.InitializeComponent();
        }

       

        private void SetCaption() {
            String caption = Strings.Strings.Get("TIMESALESINDEX") + " " +_indexName;
            this.Text = caption;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(Prog.Properties.Settings.Default.SymTSMaximised) {
                WindowState = FormWindowState.Maximized;
                Location = Prog.Properties.Settings.Default.SymTSWinLocation;
                Size = Prog.Properties.Settings.Default.SymTSWinSize;
            } else if(Prog.Properties.Settings.Default.SymTSMinimised) {
                WindowState = FormWindowState.Minimized;
                Location = Prog.Properties.Settings.Default.SymTSWinLocation;
                Size = Prog.Properties.Settings.Default.SymTSWinSize;
            } else {
                Location = Prog.Properties.Settings.Default.SymTSWinLocation;
                Size = Prog.Properties.Settings.Default.SymTSWinSize;
            }

            Screen[] scnArr = Screen.AllScreens;
            for(int indx = 0; indx < scnArr.Length; indx++) {
                if(scnArr[indx].Bounds.Contains(Prog.Properties.Settings.Default.SymTSWinLocation))
                    break;
                else {
                    if(indx == scnArr.Length - 1) {
                        Prog.Properties.Settings.Default.Reset();
                        break;
                    }
                }
            }

           
            _idxToken = ExData.IndexTokenList.GetIdxToken(_indexName);
            if(FeatureMaster.TsScripsData == null)
                return;
                
            if(FeatureMaster.TsScripsData.ContainsKey(_idxToken)) {
                FeatureMaster.TsScripsData[_idxToken].count++;
                FeatureMaster.TsScripsData[_idxToken].tsales = true;
            } else if(FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades) {
                TBStruct tbStruct = new TBStruct { tsales = true, count = 1 };
                FeatureMaster.TsScripsData.Add(_idxToken, tbStruct);
            } else {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return;
            }

            MaximizeBox = false;

            this.Size = new System.Drawing.Size(315, 355);
            
            _indexTs = new IndexTimeSalesUC(_indexName);
            _indexTs.ToolBarVisible = false;
            _indexTs.Dock = DockStyle.Fill;
            this.Controls.Add(_indexTs);
            FeatureMaster.TSales++;
            SetCaption();
        }

        protected override void SetText() {
            if(base.Args == null)
                return;
            _indexName = (string)base.Args;
        }

        public override bool Accept(object args) {
            if(args == null)
                return false;
            string symbol = (string)(args);
            if(FeatureMaster.TsScripsData == null || string.IsNullOrEmpty(symbol))
                return true;

            int token = ExData.IndexTokenList.GetIdxToken(symbol);
            if(FeatureMaster.TsScripsData.ContainsKey(token)) {
                if(_indexName == symbol)
                    return true;
                else if(FeatureMaster.TsScripsData[token].count > 4) {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                } else
                    return FeatureMaster.TsScripsData[token].tsales;
            } else {
                if(FeatureMaster.TSales >= FeatureMaster.TotalBackLogTrades) {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                } else if(FeatureMaster.TsScripsData.Count >= FeatureMaster.TotalBackLogTrades) {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                } else
                    return false;
            }
        }
        
        #region overridemethods

        const int WM_KEYUP = 0x0101;
        protected override bool ProcessKeyPreview(ref Message m) {
            if(m.Msg == WM_KEYUP) {
                if(m.WParam.ToInt32() == (int)Keys.Escape) {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            if(WindowState == FormWindowState.Maximized) {
                Prog.Properties.Settings.Default.SymTSWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.SymTSWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.SymTSMaximised = true;
                Prog.Properties.Settings.Default.SymTSMinimised = false;
            } else if(WindowState == FormWindowState.Normal) {
                Prog.Properties.Settings.Default.SymTSWinLocation = Location;
                Prog.Properties.Settings.Default.SymTSWinSize = Size;
                Prog.Properties.Settings.Default.SymTSMaximised = false;
                Prog.Properties.Settings.Default.SymTSMinimised = false;
            } else {
                Prog.Properties.Settings.Default.SymTSWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.SymTSWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.SymTSMaximised = false;
                Prog.Properties.Settings.Default.SymTSMinimised = true;
            }
            Prog.Properties.Settings.Default.Save();

            if(FeatureMaster.TsScripsData != null && FeatureMaster.TsScripsData.ContainsKey(_idxToken)) {
                FeatureMaster.TsScripsData[_idxToken].count--;
                FeatureMaster.TsScripsData[_idxToken].tsales = false;
                if(FeatureMaster.TsScripsData[_idxToken].count <= 0)
                    FeatureMaster.TsScripsData.Remove(_idxToken);
                FeatureMaster.TSales--;
            }
            base.OnClosing(e);
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // FrmIndexTimeSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 450);
            this.Name = "FrmIndexTimeSales";
            this.Text = "FrmIndexTimeSales";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
