namespace SytaRix 
{
	partial class SplashScreenForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
			this.webClient = new System.Net.WebClient();
			this.lServerX = new System.Windows.Forms.Label();
			this.lServer = new System.Windows.Forms.Label();
			this.cbLog = new System.Windows.Forms.ComboBox();
			this.startTimer = new System.Windows.Forms.Timer(this.components);
			this.lVersion = new System.Windows.Forms.Label();
			this.lTitle = new System.Windows.Forms.Label();
			this.pBackground = new System.Windows.Forms.Panel();
			this.pProgressBack = new System.Windows.Forms.Panel();
			this.pProgress = new System.Windows.Forms.Panel();
			this.pBackground.SuspendLayout();
			this.pProgressBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// webClient
			// 
			this.webClient.BaseAddress = "";
			this.webClient.CachePolicy = null;
			this.webClient.Credentials = null;
			this.webClient.Encoding = ((System.Text.Encoding)(resources.GetObject("webClient.Encoding")));
			this.webClient.Headers = ((System.Net.WebHeaderCollection)(resources.GetObject("webClient.Headers")));
			this.webClient.QueryString = ((System.Collections.Specialized.NameValueCollection)(resources.GetObject("webClient.QueryString")));
			this.webClient.UseDefaultCredentials = false;
			this.webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.wc_DownloadFileCompleted);
			this.webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(this.wc_DownloadProgressChanged);
			// 
			// lServerX
			// 
			this.lServerX.AutoSize = true;
			this.lServerX.BackColor = System.Drawing.Color.Transparent;
			this.lServerX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(91)))), ((int)(((byte)(26)))));
			this.lServerX.Location = new System.Drawing.Point(2, 294);
			this.lServerX.Name = "lServerX";
			this.lServerX.Padding = new System.Windows.Forms.Padding(2);
			this.lServerX.Size = new System.Drawing.Size(224, 17);
			this.lServerX.TabIndex = 1;
			this.lServerX.Text = "Sťahovanie mapových podkladov pre server:";
			this.lServerX.Visible = false;
			// 
			// lServer
			// 
			this.lServer.AutoSize = true;
			this.lServer.BackColor = System.Drawing.Color.Transparent;
			this.lServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(91)))), ((int)(((byte)(26)))));
			this.lServer.Location = new System.Drawing.Point(223, 294);
			this.lServer.Name = "lServer";
			this.lServer.Padding = new System.Windows.Forms.Padding(2);
			this.lServer.Size = new System.Drawing.Size(46, 17);
			this.lServer.TabIndex = 5;
			this.lServer.Text = "server";
			this.lServer.Visible = false;
			// 
			// cbLog
			// 
			this.cbLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLog.FormattingEnabled = true;
			this.cbLog.Location = new System.Drawing.Point(6, 149);
			this.cbLog.Name = "cbLog";
			this.cbLog.Size = new System.Drawing.Size(113, 21);
			this.cbLog.TabIndex = 6;
			this.cbLog.Visible = false;
			// 
			// startTimer
			// 
			this.startTimer.Interval = 50;
			this.startTimer.Tick += new System.EventHandler(this.startTimer_Tick);
			// 
			// lVersion
			// 
			this.lVersion.AutoSize = true;
			this.lVersion.BackColor = System.Drawing.Color.Transparent;
			this.lVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lVersion.Location = new System.Drawing.Point(40, 71);
			this.lVersion.Name = "lVersion";
			this.lVersion.Size = new System.Drawing.Size(0, 13);
			this.lVersion.TabIndex = 9;
			// 
			// lTitle
			// 
			this.lTitle.AutoSize = true;
			this.lTitle.BackColor = System.Drawing.Color.Transparent;
			this.lTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lTitle.Location = new System.Drawing.Point(17, 38);
			this.lTitle.Name = "lTitle";
			this.lTitle.Size = new System.Drawing.Size(157, 31);
			this.lTitle.TabIndex = 8;
			this.lTitle.Text = "SytaRix";
			// 
			// pBackground
			// 
			this.pBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pBackground.BackgroundImage")));
			this.pBackground.Controls.Add(this.pProgressBack);
			this.pBackground.Controls.Add(this.cbLog);
			this.pBackground.Controls.Add(this.lVersion);
			this.pBackground.Controls.Add(this.lServer);
			this.pBackground.Controls.Add(this.lTitle);
			this.pBackground.Controls.Add(this.lServerX);
			this.pBackground.Location = new System.Drawing.Point(1, 1);
			this.pBackground.Name = "pBackground";
			this.pBackground.Size = new System.Drawing.Size(410, 328);
			this.pBackground.TabIndex = 10;
			this.pBackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pBackground_MouseClick);
			// 
			// pProgressBack
			// 
			this.pProgressBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(156)))), ((int)(((byte)(47)))));
			this.pProgressBack.Controls.Add(this.pProgress);
			this.pProgressBack.Location = new System.Drawing.Point(5, 313);
			this.pProgressBack.Name = "pProgressBack";
			this.pProgressBack.Padding = new System.Windows.Forms.Padding(1);
			this.pProgressBack.Size = new System.Drawing.Size(400, 8);
			this.pProgressBack.TabIndex = 10;
			this.pProgressBack.Visible = false;
			// 
			// pProgress
			// 
			this.pProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(91)))), ((int)(((byte)(26)))));
			this.pProgress.Dock = System.Windows.Forms.DockStyle.Left;
			this.pProgress.Location = new System.Drawing.Point(1, 1);
			this.pProgress.Name = "pProgress";
			this.pProgress.Size = new System.Drawing.Size(0, 6);
			this.pProgress.TabIndex = 0;
			// 
			// SplashScreenForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(412, 330);
			this.Controls.Add(this.pBackground);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreenForm";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MapSQLForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapSQLForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SplashScreenForm_KeyDown);
			this.pBackground.ResumeLayout(false);
			this.pBackground.PerformLayout();
			this.pProgressBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Label lServerX;
		private System.Net.WebClient webClient;
		private System.Windows.Forms.Label lServer;
		private System.Windows.Forms.ComboBox cbLog;
		private System.Windows.Forms.Timer startTimer;
		private System.Windows.Forms.Label lVersion;
		private System.Windows.Forms.Label lTitle;
		private System.Windows.Forms.Panel pBackground;
		private System.Windows.Forms.Panel pProgressBack;
		private System.Windows.Forms.Panel pProgress;
	}
}
