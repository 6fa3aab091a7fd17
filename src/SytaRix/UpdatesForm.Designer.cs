namespace SytaRix
{
    partial class UpdatesForm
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
            this.bClose = new System.Windows.Forms.Button();
            this.lInfo = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.llUrl = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(266, 92);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 0;
            this.bClose.Text = "Zavrieť";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = true;
            this.lInfo.Location = new System.Drawing.Point(12, 9);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(177, 13);
            this.lInfo.TabIndex = 1;
            this.lInfo.Text = "Nebola nájdená žiadna nová verzia.";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(15, 72);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(326, 14);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = 50;
            this.progressBar.Visible = false;
            // 
            // llUrl
            // 
            this.llUrl.ActiveLinkColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.llUrl.AutoSize = true;
            this.llUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llUrl.LinkColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.llUrl.Location = new System.Drawing.Point(15, 31);
            this.llUrl.Name = "llUrl";
            this.llUrl.Size = new System.Drawing.Size(204, 17);
            this.llUrl.TabIndex = 4;
            this.llUrl.TabStop = true;
            this.llUrl.Text = "http://updates.example/projekty/sytarix";
            this.llUrl.UseCompatibleTextRendering = true;
            this.llUrl.Visible = false;
            this.llUrl.VisitedLinkColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.llUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llUrl_LinkClicked);
            // 
            // UpdatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 124);
            this.Controls.Add(this.llUrl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SytaRix - aktualizácia";
            this.Load += new System.EventHandler(this.UpdatesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.LinkLabel llUrl;
    }
}
