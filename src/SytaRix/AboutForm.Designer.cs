namespace SytaRix
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lName = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.lInfo = new System.Windows.Forms.Label();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lName.Location = new System.Drawing.Point(12, 9);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(72, 20);
            this.lName.TabIndex = 0;
            this.lName.Text = "SytaRix";
            // 
            // lVersion
            // 
            this.lVersion.AutoSize = true;
            this.lVersion.Location = new System.Drawing.Point(13, 36);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(100, 13);
            this.lVersion.TabIndex = 1;
            // 
            // lInfo
            // 
            this.lInfo.Location = new System.Drawing.Point(13, 58);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(300, 30);
            this.lInfo.TabIndex = 2;
            this.lInfo.Text = "Pomocník k hre: mapa, upozornenia na udalosti v dedinách a simulátor boja.";
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bClose.Location = new System.Drawing.Point(238, 96);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 3;
            this.bClose.Text = "Zavrieť";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.bClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(325, 131);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SytaRix - o programe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label lVersion;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.Button bClose;
    }
}
