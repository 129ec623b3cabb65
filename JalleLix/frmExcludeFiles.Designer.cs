namespace JalleLix {
    partial class frmExcludeFiles {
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
            this.components = new System.ComponentModel.Container();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lvTempFiles = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenSource = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowPropertyes = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblItogo = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(734, 456);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 23);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Обновить";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lvTempFiles
            // 
            this.lvTempFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTempFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName});
            this.lvTempFiles.ContextMenuStrip = this.cmsMain;
            this.lvTempFiles.FullRowSelect = true;
            this.lvTempFiles.Location = new System.Drawing.Point(13, 19);
            this.lvTempFiles.Name = "lvTempFiles";
            this.lvTempFiles.Size = new System.Drawing.Size(1090, 421);
            this.lvTempFiles.TabIndex = 2;
            this.lvTempFiles.UseCompatibleStateImageBehavior = false;
            this.lvTempFiles.View = System.Windows.Forms.View.Details;
            this.lvTempFiles.VirtualMode = true;
            this.lvTempFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTempFiles_ColumnClick);
            this.lvTempFiles.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvTempFiles_DrawItem);
            this.lvTempFiles.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lvTempFiles_RetrieveVirtualItem);
            this.lvTempFiles.SelectedIndexChanged += new System.EventHandler(this.lvTempFiles_SelectedIndexChanged);
            this.lvTempFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvTempFiles_MouseClick);
            this.lvTempFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvTempFiles_MouseDoubleClick);
            // 
            // chFileName
            // 
            this.chFileName.Text = "Имя файла";
            this.chFileName.Width = 700;
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.miInvert,
            this.toolStripMenuItem1,
            this.miUpdate,
            this.miOpenSource,
            this.miShowPropertyes});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(245, 120);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.miSelectAll.Size = new System.Drawing.Size(244, 22);
            this.miSelectAll.Text = "Выделить все";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miInvert
            // 
            this.miInvert.Name = "miInvert";
            this.miInvert.Size = new System.Drawing.Size(244, 22);
            this.miInvert.Text = "Инвертировать выделение";
            this.miInvert.Visible = false;
            this.miInvert.Click += new System.EventHandler(this.miInvert_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(241, 6);
            // 
            // miUpdate
            // 
            this.miUpdate.Name = "miUpdate";
            this.miUpdate.Size = new System.Drawing.Size(244, 22);
            this.miUpdate.Text = "Обновить";
            this.miUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // miOpenSource
            // 
            this.miOpenSource.Name = "miOpenSource";
            this.miOpenSource.Size = new System.Drawing.Size(244, 22);
            this.miOpenSource.Text = "Открыть расположение файла";
            this.miOpenSource.Click += new System.EventHandler(this.miOpenSource_Click);
            // 
            // miShowPropertyes
            // 
            this.miShowPropertyes.Name = "miShowPropertyes";
            this.miShowPropertyes.Size = new System.Drawing.Size(244, 22);
            this.miShowPropertyes.Text = "Показать свойства файла";
            this.miShowPropertyes.Click += new System.EventHandler(this.miShowPropertyes_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(840, 456);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(182, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Удалить выбранные файлы";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblItogo
            // 
            this.lblItogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblItogo.AutoSize = true;
            this.lblItogo.Location = new System.Drawing.Point(12, 456);
            this.lblItogo.Name = "lblItogo";
            this.lblItogo.Size = new System.Drawing.Size(314, 13);
            this.lblItogo.TabIndex = 5;
            this.lblItogo.Text = "Всего выбрано файлов: {0}. Размер выбранных файлов: {1}.";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(1028, 456);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmExcludeFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 491);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblItogo);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lvTempFiles);
            this.Controls.Add(this.btnUpdate);
            this.Name = "frmExcludeFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Список исключаемых файлов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExcludeFiles_FormClosing);
            this.Load += new System.EventHandler(this.frmExcludeFiles_Load);
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ListView lvTempFiles;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ColumnHeader chFileName;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ToolStripMenuItem miInvert;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ToolStripMenuItem miUpdate;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ToolStripMenuItem miOpenSource;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.ToolStripMenuItem miShowPropertyes;
        private System.Windows.Forms.Label lblItogo;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnClose;
    }
}
