namespace JalleLix {
    partial class frmProgress {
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
            this.pbMain = new System.Windows.Forms.ProgressBar();
            this.lMain = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmMain = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pbMain
            // 
            this.pbMain.Location = new System.Drawing.Point(25, 22);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(491, 25);
            this.pbMain.TabIndex = 0;
            // 
            // lMain
            // 
            this.lMain.AutoSize = true;
            this.lMain.Location = new System.Drawing.Point(28, 65);
            this.lMain.Name = "lMain";
            this.lMain.Size = new System.Drawing.Size(0, 13);
            this.lMain.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(541, 22);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отменить";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmMain
            // 
            this.tmMain.Interval = 333;
            this.tmMain.Tick += new System.EventHandler(this.tmMain_Tick);
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 107);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lMain);
            this.Controls.Add(this.pbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Состояние ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgress_FormClosing);
            this.Load += new System.EventHandler(this.frmProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ProgressBar pbMain;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Label lMain;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tmMain;
    }
}
