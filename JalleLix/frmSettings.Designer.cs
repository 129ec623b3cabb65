namespace JalleLix {
    partial class frmSettings {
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
            this.lblTime = new System.Windows.Forms.Label();
            this.nudHour = new System.Windows.Forms.NumericUpDown();
            this.nudMinute = new System.Windows.Forms.NumericUpDown();
            this.lblDisks = new System.Windows.Forms.Label();
            this.clbDisks = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(12, 14);
            this.lblTime.Name = "lblTime";
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "Время поиска (час, минута):";
            // 
            // nudHour
            // 
            this.nudHour.Location = new System.Drawing.Point(200, 12);
            this.nudHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.nudHour.Name = "nudHour";
            this.nudHour.Size = new System.Drawing.Size(50, 20);
            this.nudHour.TabIndex = 1;
            // 
            // nudMinute
            // 
            this.nudMinute.Location = new System.Drawing.Point(260, 12);
            this.nudMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.nudMinute.Name = "nudMinute";
            this.nudMinute.Size = new System.Drawing.Size(50, 20);
            this.nudMinute.TabIndex = 2;
            // 
            // lblDisks
            // 
            this.lblDisks.AutoSize = true;
            this.lblDisks.Location = new System.Drawing.Point(12, 44);
            this.lblDisks.Name = "lblDisks";
            this.lblDisks.TabIndex = 3;
            this.lblDisks.Text = "Диски для поиска:";
            // 
            // clbDisks
            // 
            this.clbDisks.CheckOnClick = true;
            this.clbDisks.Location = new System.Drawing.Point(15, 64);
            this.clbDisks.Name = "clbDisks";
            this.clbDisks.Size = new System.Drawing.Size(295, 124);
            this.clbDisks.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отменить";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 235);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.nudHour);
            this.Controls.Add(this.nudMinute);
            this.Controls.Add(this.lblDisks);
            this.Controls.Add(this.clbDisks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.NumericUpDown nudHour;
        private System.Windows.Forms.NumericUpDown nudMinute;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Label lblDisks;
        private System.Windows.Forms.CheckedListBox clbDisks;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnOK;
        [Genesis.Localization.Mappings.LocalizableClass()]
        private System.Windows.Forms.Button btnCancel;
    }
}
