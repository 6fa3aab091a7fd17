namespace SytaRix
{
    partial class PopupForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lServer = new System.Windows.Forms.Label();
            this.lVillage = new System.Windows.Forms.Label();
            this.lTime = new System.Windows.Forms.Label();
            this.lText = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lTime);
            this.panel1.Controls.Add(this.lText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(258, 48);
            this.panel1.TabIndex = 0;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lServer);
            this.panel2.Controls.Add(this.lVillage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(4, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 14);
            this.panel2.TabIndex = 8;
            // 
            // lServer
            // 
            this.lServer.BackColor = System.Drawing.Color.Transparent;
            this.lServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lServer.Location = new System.Drawing.Point(0, 0);
            this.lServer.Name = "lServer";
            this.lServer.Size = new System.Drawing.Size(213, 14);
            this.lServer.TabIndex = 6;
            this.lServer.Text = "server";
            this.lServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            // 
            // lVillage
            // 
            this.lVillage.AutoSize = true;
            this.lVillage.Dock = System.Windows.Forms.DockStyle.Right;
            this.lVillage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lVillage.Location = new System.Drawing.Point(213, 0);
            this.lVillage.Name = "lVillage";
            this.lVillage.Size = new System.Drawing.Size(37, 13);
            this.lVillage.TabIndex = 8;
            this.lVillage.Text = "          ";
            this.lVillage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            // 
            // lTime
            // 
            this.lTime.BackColor = System.Drawing.Color.Transparent;
            this.lTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.lTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lTime.Location = new System.Drawing.Point(4, 4);
            this.lTime.Name = "lTime";
            this.lTime.Size = new System.Drawing.Size(250, 12);
            this.lTime.TabIndex = 6;
            this.lTime.Text = "server";
            this.lTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            // 
            // lText
            // 
            this.lText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lText.Location = new System.Drawing.Point(4, 4);
            this.lText.Name = "lText";
            this.lText.Padding = new System.Windows.Forms.Padding(4);
            this.lText.Size = new System.Drawing.Size(250, 40);
            this.lText.TabIndex = 0;
            this.lText.Text = "Text Text";
            this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            // 
            // PopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(260, 50);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupForm";
            this.Opacity = 0.75D;
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PopUp";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Popup_MouseClick);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PopupForm_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lText;
        private System.Windows.Forms.Label lTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lVillage;
        private System.Windows.Forms.Label lServer;
    }
}
