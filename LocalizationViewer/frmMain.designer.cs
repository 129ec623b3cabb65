namespace LocalizationViewer
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.cmdExit = new System.Windows.Forms.ToolStripButton();
            this.cboLanguage = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuAvailableLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnavailableLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.statBar = new System.Windows.Forms.StatusStrip();
            this.toolBarSecond = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.tlpSep1_0 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.cmdSearch = new System.Windows.Forms.ToolStripButton();
            this.tlpSep1_1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblNumber = new System.Windows.Forms.ToolStripLabel();
            this.txtNumber = new System.Windows.Forms.ToolStripTextBox();
            this.lblResult = new System.Windows.Forms.ToolStripLabel();
            this.lblValue = new System.Windows.Forms.ToolStripLabel();
            this.datGrid = new System.Windows.Forms.DataGridView();
            this.clmKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolBar.SuspendLayout();
            this.toolBarSecond.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdExit,
            this.cboLanguage});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(784, 25);
            this.toolBar.TabIndex = 0;
            // 
            // cmdExit
            // 
            this.cmdExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdExit.Image = global::LocalizationViewer.Properties.Resources.error;
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(61, 22);
            this.cmdExit.Text = "Выход";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAvailableLanguages,
            this.mnuUnavailableLanguages});
            this.cboLanguage.Image = global::LocalizationViewer.Properties.Resources.selection;
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(108, 22);
            this.cboLanguage.Text = "Выбор языка";
            // 
            // mnuAvailableLanguages
            // 
            this.mnuAvailableLanguages.Image = global::LocalizationViewer.Properties.Resources.check;
            this.mnuAvailableLanguages.Name = "mnuAvailableLanguages";
            this.mnuAvailableLanguages.Size = new System.Drawing.Size(148, 22);
            this.mnuAvailableLanguages.Text = "Доступные";
            // 
            // mnuUnavailableLanguages
            // 
            this.mnuUnavailableLanguages.Image = global::LocalizationViewer.Properties.Resources.forbidden;
            this.mnuUnavailableLanguages.Name = "mnuUnavailableLanguages";
            this.mnuUnavailableLanguages.Size = new System.Drawing.Size(148, 22);
            this.mnuUnavailableLanguages.Text = "Недоступные";
            // 
            // statBar
            // 
            this.statBar.Location = new System.Drawing.Point(0, 540);
            this.statBar.Name = "statBar";
            this.statBar.Size = new System.Drawing.Size(784, 22);
            this.statBar.TabIndex = 1;
            // 
            // toolBarSecond
            // 
            this.toolBarSecond.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.tlpSep1_0,
            this.lblSearch,
            this.txtSearch,
            this.cmdSearch,
            this.tlpSep1_1,
            this.lblNumber,
            this.txtNumber,
            this.lblResult,
            this.lblValue});
            this.toolBarSecond.Location = new System.Drawing.Point(0, 25);
            this.toolBarSecond.Name = "toolBarSecond";
            this.toolBarSecond.Size = new System.Drawing.Size(784, 25);
            this.toolBarSecond.TabIndex = 2;
            this.toolBarSecond.Text = "toolStrip1";
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::LocalizationViewer.Properties.Resources.save;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(85, 22);
            this.cmdSave.Text = "Сохранить";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tlpSep1_0
            // 
            this.tlpSep1_0.Name = "tlpSep1_0";
            this.tlpSep1_0.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(45, 22);
            this.lblSearch.Text = "Поиск:";
            // 
            // txtSearch
            // 
            this.txtSearch.MaxLength = 255;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(100, 25);
            // Mono sizes a hosted TextBox by its text (0 when empty); the minimum keeps the designed width
            this.txtSearch.TextBox.MinimumSize = this.txtSearch.Size;
            // 
            // cmdSearch
            // 
            this.cmdSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSearch.Image = global::LocalizationViewer.Properties.Resources.view;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(23, 22);
            this.cmdSearch.Text = "Найти";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // tlpSep1_1
            // 
            this.tlpSep1_1.Name = "tlpSep1_1";
            this.tlpSep1_1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblNumber
            // 
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(45, 22);
            this.lblNumber.Text = "Число:";
            // 
            // txtNumber
            // 
            this.txtNumber.MaxLength = 8;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(50, 25);
            this.txtNumber.TextBox.MinimumSize = this.txtNumber.Size; // Mono: see txtSearch
            this.txtNumber.TextChanged += new System.EventHandler(this.txtNumber_TextChanged);
            // 
            // lblResult
            // 
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(63, 22);
            this.lblResult.Text = "Результат:";
            // 
            // lblValue
            // 
            this.lblValue.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(38, 22);
            this.lblValue.Text = "Value";
            // 
            // datGrid
            // 
            this.datGrid.AllowUserToAddRows = false;
            this.datGrid.AllowUserToDeleteRows = false;
            this.datGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmKey,
            this.clmValue});
            this.datGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrid.Location = new System.Drawing.Point(0, 50);
            this.datGrid.Name = "datGrid";
            this.datGrid.Size = new System.Drawing.Size(784, 490);
            this.datGrid.TabIndex = 3;
            this.datGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrid_CellValueChanged);
            // 
            // clmKey
            // 
            this.clmKey.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmKey.HeaderText = "Ключ";
            this.clmKey.Name = "clmKey";
            this.clmKey.ReadOnly = true;
            this.clmKey.Width = 58;
            // 
            // clmValue
            // 
            this.clmValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmValue.HeaderText = "Значение";
            this.clmValue.Name = "clmValue";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.datGrid);
            this.Controls.Add(this.toolBarSecond);
            this.Controls.Add(this.statBar);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Просмотрщик локализаций";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.toolBarSecond.ResumeLayout(false);
            this.toolBarSecond.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.StatusStrip statBar;
        private System.Windows.Forms.ToolStrip toolBarSecond;
        private System.Windows.Forms.DataGridView datGrid;
        private System.Windows.Forms.ToolStripSeparator tlpSep1_0;
        private System.Windows.Forms.ToolStripTextBox txtSearch;
        private System.Windows.Forms.ToolStripSeparator tlpSep1_1;
        private System.Windows.Forms.ToolStripTextBox txtNumber;
        private System.Windows.Forms.ToolStripLabel lblValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripButton cmdExit;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripLabel lblSearch;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripButton cmdSearch;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripLabel lblNumber;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripLabel lblResult;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripDropDownButton cboLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuAvailableLanguages;
        private System.Windows.Forms.ToolStripMenuItem mnuUnavailableLanguages;
    }
}
