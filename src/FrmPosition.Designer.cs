namespace DxfPosConverter
{
    partial class FrmPosition
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPosition));
            this.flgdPosition = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mnuStripCtrl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.txtOffset1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOffset2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnExchange = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveCsv = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.flgdPosition)).BeginInit();
            this.mnuStripCtrl.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flgdPosition
            // 
            this.flgdPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flgdPosition.AutoClipboard = true;
            this.flgdPosition.ColumnInfo = resources.GetString("flgdPosition.ColumnInfo");
            this.flgdPosition.ContextMenuStrip = this.mnuStripCtrl;
            this.flgdPosition.Location = new System.Drawing.Point(35, 69);
            this.flgdPosition.Name = "flgdPosition";
            this.flgdPosition.Rows.Count = 3001;
            this.flgdPosition.Rows.DefaultSize = 16;
            this.flgdPosition.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flgdPosition.Size = new System.Drawing.Size(215, 339);
            this.flgdPosition.TabIndex = 5;
            this.flgdPosition.SelChange += new System.EventHandler(this.flgdPosition_SelChange);
            this.flgdPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flgdPosition_KeyDown);
            this.flgdPosition.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flgdPosition_MouseClick);
            // 
            // mnuStripCtrl
            // 
            this.mnuStripCtrl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuDelete});
            this.mnuStripCtrl.Name = "mnuStripCopy";
            this.mnuStripCtrl.Size = new System.Drawing.Size(310, 48);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(309, 22);
            this.mnuCopy.Text = "クリップボードへコピー（XAパソコンソフト貼り付け用）";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(309, 22);
            this.mnuDelete.Text = "削除";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(180, 414);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(5, 172);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 48);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "↑";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(5, 226);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(26, 48);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "↓";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // txtOffset1
            // 
            this.txtOffset1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOffset1.Location = new System.Drawing.Point(89, 44);
            this.txtOffset1.Name = "txtOffset1";
            this.txtOffset1.Size = new System.Drawing.Size(80, 19);
            this.txtOffset1.TabIndex = 1;
            this.txtOffset1.Text = "0.0";
            this.txtOffset1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOffset1.TextChanged += new System.EventHandler(this.txtOffset1_TextChanged);
            this.txtOffset1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOffset1_KeyPress);
            this.txtOffset1.Validated += new System.EventHandler(this.txtOffset1_Validated);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "オフセット";
            // 
            // txtOffset2
            // 
            this.txtOffset2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOffset2.Location = new System.Drawing.Point(170, 44);
            this.txtOffset2.Name = "txtOffset2";
            this.txtOffset2.Size = new System.Drawing.Size(80, 19);
            this.txtOffset2.TabIndex = 2;
            this.txtOffset2.Text = "0.0";
            this.txtOffset2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOffset2.TextChanged += new System.EventHandler(this.txtOffset2_TextChanged);
            this.txtOffset2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOffset2_KeyPress);
            this.txtOffset2.Validated += new System.EventHandler(this.txtOffset2_Validated);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(114, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Axis1";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(195, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "Axis2";
            // 
            // btnExchange
            // 
            this.btnExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExchange.Location = new System.Drawing.Point(34, 414);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(95, 23);
            this.btnExchange.TabIndex = 6;
            this.btnExchange.Text = "Axis1⇔Axis2";
            this.btnExchange.UseVisualStyleBackColor = true;
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(259, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveCsv});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(66, 20);
            this.mnuFile.Text = "ファイル(&F)";
            // 
            // mnuSaveCsv
            // 
            this.mnuSaveCsv.Name = "mnuSaveCsv";
            this.mnuSaveCsv.Size = new System.Drawing.Size(161, 22);
            this.mnuSaveCsv.Text = "CSVファイルへ保存";
            this.mnuSaveCsv.Click += new System.EventHandler(this.mnuSaveCsv_Click);
            // 
            // FrmPosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 442);
            this.ControlBox = false;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txtOffset2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.txtOffset1);
            this.Controls.Add(this.flgdPosition);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExchange);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(267, 381);
            this.Name = "FrmPosition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ポジションデータ";
            this.Load += new System.EventHandler(this.FrmPosition_Load);
            ((System.ComponentModel.ISupportInitialize)(this.flgdPosition)).EndInit();
            this.mnuStripCtrl.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid flgdPosition;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.ContextMenuStrip mnuStripCtrl;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.TextBox txtOffset1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOffset2;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnExchange;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveCsv;
    }
}
