using System;

namespace SytaRix
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripStatusLabel GraphicPackDetect;
		private System.Windows.Forms.StatusStrip StatusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslStatusText;
		private System.Windows.Forms.ToolStripMenuItem tsmiExit;
		private System.Windows.Forms.ToolStripProgressBar tsProgress;
		private System.Windows.Forms.Timer DelayTimer;
		private System.Windows.Forms.Timer TrayTimer;
		private System.Windows.Forms.TabControl tcServers;
		private System.Windows.Forms.ImageList ilEvents;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ImageList ilTrayIcons;
		public System.Windows.Forms.ToolStripMenuItem tsmiSillentMode;
		private System.Windows.Forms.ContextMenuStrip cmsTray;
		public System.Windows.Forms.NotifyIcon niTray;

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiSillentMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsslStatusText = new System.Windows.Forms.ToolStripStatusLabel();
			this.GraphicPackDetect = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
			this.DelayTimer = new System.Windows.Forms.Timer(this.components);
			this.TrayTimer = new System.Windows.Forms.Timer(this.components);
			this.tcServers = new System.Windows.Forms.TabControl();
			this.ilEvents = new System.Windows.Forms.ImageList(this.components);
			this.ilTrayIcons = new System.Windows.Forms.ImageList(this.components);
			this.cmsTray.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmsTray
			// 
			this.cmsTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiSillentMode,
			this.toolStripSeparator1,
			this.tsmiExit});
			this.cmsTray.Name = "ContextMenuStrip1";
			this.cmsTray.ShowCheckMargin = true;
			this.cmsTray.ShowImageMargin = false;
			this.cmsTray.Size = new System.Drawing.Size(147, 54);
			this.cmsTray.Text = "WinLorberix";
			// 
			// tsmiSillentMode
			// 
			this.tsmiSillentMode.Name = "tsmiSillentMode";
			this.tsmiSillentMode.Size = new System.Drawing.Size(146, 22);
			this.tsmiSillentMode.Text = "\"Tichý\" režim";
			this.tsmiSillentMode.Click += new System.EventHandler(this.tsmiSillentMode_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
			// 
			// tsmiExit
			// 
			this.tsmiExit.Name = "tsmiExit";
			this.tsmiExit.Size = new System.Drawing.Size(146, 22);
			this.tsmiExit.Text = "Koniec";
			this.tsmiExit.Click += new System.EventHandler(this.ApplicationExit);
			// 
			// StatusStrip1
			// 
			this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsslStatusText,
			this.GraphicPackDetect,
			this.tsProgress});
			this.StatusStrip1.Location = new System.Drawing.Point(2, 645);
			this.StatusStrip1.Name = "StatusStrip1";
			this.StatusStrip1.Size = new System.Drawing.Size(928, 22);
			this.StatusStrip1.TabIndex = 1;
			this.StatusStrip1.Text = "StatusStrip1";
			// 
			// tsslStatusText
			// 
			this.tsslStatusText.Name = "tsslStatusText";
			this.tsslStatusText.Size = new System.Drawing.Size(913, 17);
			this.tsslStatusText.Spring = true;
			this.tsslStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GraphicPackDetect
			// 
			this.GraphicPackDetect.BackColor = System.Drawing.Color.Yellow;
			this.GraphicPackDetect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.GraphicPackDetect.IsLink = true;
			this.GraphicPackDetect.Name = "GraphicPackDetect";
			this.GraphicPackDetect.Size = new System.Drawing.Size(217, 17);
			this.GraphicPackDetect.Text = "WARNING: No GraphicPack detected!!!";
			this.GraphicPackDetect.Visible = false;
			this.GraphicPackDetect.Click += new System.EventHandler(this.GraphicPackDetect_Click);
			// 
			// tsProgress
			// 
			this.tsProgress.Name = "tsProgress";
			this.tsProgress.Size = new System.Drawing.Size(300, 16);
			this.tsProgress.Step = 1;
			this.tsProgress.Visible = false;
			// 
			// niTray
			// 
			this.niTray.ContextMenuStrip = this.cmsTray;
			this.niTray.Text = "SytaRix";
			this.niTray.Visible = true;
			this.niTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niTrayIcon_MouseDoubleClick);
			// 
			// DelayTimer
			// 
			this.DelayTimer.Interval = 250;
			this.DelayTimer.Tick += new System.EventHandler(this.DelayTimer_Tick);
			// 
			// TrayTimer
			// 
			this.TrayTimer.Interval = 700;
			this.TrayTimer.Tick += new System.EventHandler(this.TrayTimer_Tick);
			// 
			// tcServers
			// 
			this.tcServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcServers.Location = new System.Drawing.Point(2, 3);
			this.tcServers.Name = "tcServers";
			this.tcServers.SelectedIndex = 0;
			this.tcServers.Size = new System.Drawing.Size(928, 642);
			this.tcServers.TabIndex = 30;
			this.tcServers.SelectedIndexChanged += new System.EventHandler(this.tcServers_SelectedIndexChanged);
			// 
			// ilEvents
			// 
			this.ilEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilEvents.ImageStream")));
			this.ilEvents.TransparentColor = System.Drawing.Color.Transparent;
			this.ilEvents.Images.SetKeyName(0, "att1.gif");
			this.ilEvents.Images.SetKeyName(1, "att2.gif");
			this.ilEvents.Images.SetKeyName(2, "att3.gif");
			this.ilEvents.Images.SetKeyName(3, "bau.gif");
			this.ilEvents.Images.SetKeyName(4, "def1.gif");
			this.ilEvents.Images.SetKeyName(5, "def2.gif");
			this.ilEvents.Images.SetKeyName(6, "def3.gif");
			this.ilEvents.Images.SetKeyName(7, "def_c.gif");
			this.ilEvents.Images.SetKeyName(8, "def_i.gif");
			// 
			// ilTrayIcons
			// 
			this.ilTrayIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTrayIcons.ImageStream")));
			this.ilTrayIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilTrayIcons.Images.SetKeyName(0, "MainIcon1");
			this.ilTrayIcons.Images.SetKeyName(1, "MainIcon2");
			this.ilTrayIcons.Images.SetKeyName(2, "MainIcon3");
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(932, 667);
			this.Controls.Add(this.tcServers);
			this.Controls.Add(this.StatusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(911, 698);
			this.Name = "MainForm";
			this.Padding = new System.Windows.Forms.Padding(2, 3, 2, 0);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SytaRix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.cmsTray.ResumeLayout(false);
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
