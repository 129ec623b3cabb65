namespace JalleLix
{
    partial class frmTary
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTary));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmpFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bigFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videoFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.cboLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLocalization = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAvailableLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnavailableLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindNow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsMain;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "notifyIcon";
            this.notifyIcon.Visible = true;
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmpFilesToolStripMenuItem,
            this.bigFilesToolStripMenuItem,
            this.videoFilesToolStripMenuItem,
            this.toolStripMenuItem4,
            this.cboLanguage,
            this.toolStripMenuItem1,
            this.miFindNow,
            this.setupToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(208, 220);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tmpFilesToolStripMenuItem
            // 
            this.tmpFilesToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tmpFilesToolStripMenuItem.Name = "tmpFilesToolStripMenuItem";
            this.tmpFilesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.tmpFilesToolStripMenuItem.Text = "Временные файлы";
            this.tmpFilesToolStripMenuItem.Click += new System.EventHandler(this.tmpFilesToolStripMenuItem_Click);
            // 
            // bigFilesToolStripMenuItem
            // 
            this.bigFilesToolStripMenuItem.Name = "bigFilesToolStripMenuItem";
            this.bigFilesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.bigFilesToolStripMenuItem.Text = "Самые большие файлы";
            this.bigFilesToolStripMenuItem.Click += new System.EventHandler(this.bigFilesToolStripMenuItem_Click);
            // 
            // videoFilesToolStripMenuItem
            // 
            this.videoFilesToolStripMenuItem.Name = "videoFilesToolStripMenuItem";
            this.videoFilesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.videoFilesToolStripMenuItem.Text = "Видео файлы";
            this.videoFilesToolStripMenuItem.Click += new System.EventHandler(this.videoFilesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(204, 6);
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLocalization,
            this.toolStripMenuItem3,
            this.mnuAvailableLanguages,
            this.mnuUnavailableLanguages});
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(207, 22);
            this.cboLanguage.Text = "cboLanguage";
            // 
            // mnuLocalization
            // 
            this.mnuLocalization.Name = "mnuLocalization";
            this.mnuLocalization.Size = new System.Drawing.Size(217, 22);
            this.mnuLocalization.Text = "mnuLocalization";
            this.mnuLocalization.Click += new System.EventHandler(this.mnuLocalization_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(214, 6);
            // 
            // mnuAvailableLanguages
            // 
            this.mnuAvailableLanguages.Name = "mnuAvailableLanguages";
            this.mnuAvailableLanguages.Size = new System.Drawing.Size(217, 22);
            this.mnuAvailableLanguages.Text = "mnuAvailableLanguages";
            // 
            // mnuUnavailableLanguages
            // 
            this.mnuUnavailableLanguages.Name = "mnuUnavailableLanguages";
            this.mnuUnavailableLanguages.Size = new System.Drawing.Size(217, 22);
            this.mnuUnavailableLanguages.Text = "mnuUnavailableLanguages";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.setupToolStripMenuItem.Text = "Настройки";
            this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.helpToolStripMenuItem.Text = "Автозагрузка";
            this.helpToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(204, 6);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.exitToolStripMenuItem.Text = "Закрыть программу";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // miFindNow
            // 
            this.miFindNow.Name = "miFindNow";
            this.miFindNow.Size = new System.Drawing.Size(207, 22);
            this.miFindNow.Text = "Искать сейчас";
            this.miFindNow.Click += new System.EventHandler(this.miFindNow_Click);
            // 
            // frmTary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 503);
            this.Name = "frmTary";
            this.Text = "frmTary";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTary_FormClosing);
            this.Load += new System.EventHandler(this.frmTary_Load);
            this.Shown += new System.EventHandler(this.frmTary_Shown);
            this.Resize += new System.EventHandler(this.frmTary_Resize);
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem tmpFilesToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem bigFilesToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem videoFilesToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem cboLanguage;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem mnuAvailableLanguages;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem mnuUnavailableLanguages;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem mnuLocalization;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        [Genesis.Localization.Mappings.LocalizableClass]
        private System.Windows.Forms.ToolStripMenuItem miFindNow;

    }
}
