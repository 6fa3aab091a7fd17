namespace SytaRix {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class Map {
        
        private System.Windows.Forms.Panel pXAxis;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        
        private System.Windows.Forms.PictureBox pbMap;
        
        private System.Windows.Forms.Timer TimerPopup;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiClearCache;
        
        private System.Windows.Forms.Timer TimerResize;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiNoHightlight;
        
        private System.Windows.Forms.Panel panel2;
        
        private System.Windows.Forms.Panel pYAxis;
        
        private System.Windows.Forms.ContextMenuStrip cmsMap;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiDetails;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiCenterMap;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiSendTroops;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiSendTraders;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiFlagsEx;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        private System.Windows.Forms.ToolStripMenuItem tsmiFlag;

        private System.Windows.Forms.ToolStripMenuItem tsmiFlagNone;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        
        public System.Windows.Forms.ToolStripMenuItem tsmiFlagsShow;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        
        private System.Windows.Forms.ToolStripMenuItem zvýrazneniaToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiHighlightAlliance;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiHightligtRace;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation100;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation200;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation300;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation400;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation500;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation600;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation700;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation800;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation900;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation1000;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLPopulation1100;

        private System.Windows.Forms.ToolStripMenuItem tsmiCancelHighlight;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        
        private System.Windows.Forms.Panel pNavigate;
        
        private System.Windows.Forms.PictureBox pictureBox8;
        
        private System.Windows.Forms.PictureBox pictureBox7;
        
        private System.Windows.Forms.PictureBox pictureBox4;
        
        private System.Windows.Forms.PictureBox pictureBox5;
        
        private System.Windows.Forms.PictureBox pictureBox6;
        
        private System.Windows.Forms.PictureBox pictureBox3;
        
        private System.Windows.Forms.PictureBox pictureBox2;
        
        private System.Windows.Forms.PictureBox pictureBox1;
        
        private System.Windows.Forms.ToolStrip tsBookmarks;

        private System.Windows.Forms.Panel pMap;

        private System.Windows.Forms.NumericUpDown nudYPos;

        private System.Windows.Forms.NumericUpDown nudXPos;

        private System.Windows.Forms.Panel pMapQuadrants;
        
        private System.Windows.Forms.Button bCenterMap;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiHighlightPlayer;
        
        private System.Windows.Forms.ToolStripMenuItem tsmiHLFreeOase;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields1;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields2;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields3;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields4;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields5;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields6;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields7;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields8;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields9;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields10;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields11;

        private System.Windows.Forms.ToolStripMenuItem tsmiHLFields12;

        private System.ComponentModel.IContainer components;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Map));
            this.pXAxis = new System.Windows.Forms.Panel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pbMap = new System.Windows.Forms.PictureBox();
            this.cmsMap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCenterMap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendTroops = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendTraders = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlagsEx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlagNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFlagsShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.zvýrazneniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHighlightAlliance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHighlightPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHightligtRace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation200 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation300 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation400 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation500 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation600 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation700 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation800 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation900 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation1000 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLPopulation1100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFreeOase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields9 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields11 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLFields12 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCancelHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerPopup = new System.Windows.Forms.Timer(this.components);
            this.tsmiClearCache = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerResize = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiNoHightlight = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pNavigate = new System.Windows.Forms.Panel();
            this.bCenterMap = new System.Windows.Forms.Button();
            this.pMapQuadrants = new System.Windows.Forms.Panel();
            this.nudYPos = new System.Windows.Forms.NumericUpDown();
            this.nudXPos = new System.Windows.Forms.NumericUpDown();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pMap = new System.Windows.Forms.Panel();
            this.pYAxis = new System.Windows.Forms.Panel();
            this.tsBookmarks = new System.Windows.Forms.ToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
            this.cmsMap.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pNavigate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // pXAxis
            // 
            this.pXAxis.BackColor = System.Drawing.Color.White;
            this.pXAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.pXAxis.Location = new System.Drawing.Point(13, 1);
            this.pXAxis.Name = "pXAxis";
            this.pXAxis.Size = new System.Drawing.Size(662, 12);
            this.pXAxis.TabIndex = 14;
            this.pXAxis.Paint += new System.Windows.Forms.PaintEventHandler(this.pXAxis_Paint);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
            // 
            // pbMap
            // 
            this.pbMap.BackColor = System.Drawing.Color.FromArgb(232, 255, 217);
            this.pbMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbMap.BackgroundImage")));
            this.pbMap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbMap.ContextMenuStrip = this.cmsMap;
            this.pbMap.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMap.Location = new System.Drawing.Point(13, 13);
            this.pbMap.Name = "pbMap";
            this.pbMap.Size = new System.Drawing.Size(662, 480);
            this.pbMap.TabIndex = 0;
            this.pbMap.TabStop = false;
            this.pbMap.MouseLeave += new System.EventHandler(this.pbMap_MouseLeave);
            this.pbMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseMove);
            this.pbMap.Resize += new System.EventHandler(this.pbMap_Resize);
            this.pbMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseUp);
            // 
            // cmsMap
            // 
            this.cmsMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDetails,
            this.toolStripSeparator6,
            this.tsmiCenterMap,
            this.tsmiSendTroops,
            this.tsmiSendTraders,
            this.tsmiFlagsEx,
            this.toolStripSeparator1,
            this.tsmiFlag,
            this.tsmiFlagsShow,
            this.toolStripSeparator8,
            this.zvýrazneniaToolStripMenuItem,
            this.tsmiCancelHighlight,
            this.toolStripSeparator4,
            this.toolStripMenuItem7});
            this.cmsMap.Name = "cmsMap";
            this.cmsMap.Size = new System.Drawing.Size(188, 270);
            this.cmsMap.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMap_Opening);
            // 
            // tsmiDetails
            // 
            this.tsmiDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsmiDetails.Name = "tsmiDetails";
            this.tsmiDetails.Size = new System.Drawing.Size(187, 22);
            this.tsmiDetails.Text = "Detaily";
            this.tsmiDetails.Click += new System.EventHandler(this.tsmiDetails_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiCenterMap
            // 
            this.tsmiCenterMap.Name = "tsmiCenterMap";
            this.tsmiCenterMap.Size = new System.Drawing.Size(187, 22);
            this.tsmiCenterMap.Text = "Vycentrovať mapu";
            this.tsmiCenterMap.Click += new System.EventHandler(this.tsmiCenterMap_Click);
            // 
            // tsmiSendTroops
            // 
            this.tsmiSendTroops.Name = "tsmiSendTroops";
            this.tsmiSendTroops.Size = new System.Drawing.Size(187, 22);
            this.tsmiSendTroops.Text = "Poslať jednotky";
            this.tsmiSendTroops.Click += new System.EventHandler(this.tsmiSendTroops_Click);
            // 
            // tsmiSendTraders
            // 
            this.tsmiSendTraders.Name = "tsmiSendTraders";
            this.tsmiSendTraders.Size = new System.Drawing.Size(187, 22);
            this.tsmiSendTraders.Text = "Poslať obchodníkov";
            this.tsmiSendTraders.Click += new System.EventHandler(this.tsmiSendTraders_Click);
            // 
            // tsmiFlagsEx
            // 
            this.tsmiFlagsEx.Name = "tsmiFlagsEx";
            this.tsmiFlagsEx.Size = new System.Drawing.Size(187, 22);
            this.tsmiFlagsEx.Text = "Poznámka a úkryt";
            this.tsmiFlagsEx.Click += new System.EventHandler(this.tsmiFlagsEx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiFlag
            // 
            this.tsmiFlag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsmiFlag.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFlagNone,
            this.toolStripSeparator2});
            this.tsmiFlag.Name = "tsmiFlag";
            this.tsmiFlag.Size = new System.Drawing.Size(187, 22);
            this.tsmiFlag.Text = "Značka";
            // 
            // tsmiFlagNone
            // 
            this.tsmiFlagNone.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tsmiFlagNone.Name = "tsmiFlagNone";
            this.tsmiFlagNone.Size = new System.Drawing.Size(106, 22);
            this.tsmiFlagNone.Tag = 0;
            this.tsmiFlagNone.Text = "Žiadna";
            this.tsmiFlagNone.Click += new System.EventHandler(this.tsmiFlag_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(103, 6);
            // 
            // tsmiFlagsShow
            // 
            this.tsmiFlagsShow.Checked = true;
            this.tsmiFlagsShow.CheckOnClick = true;
            this.tsmiFlagsShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFlagsShow.Name = "tsmiFlagsShow";
            this.tsmiFlagsShow.Size = new System.Drawing.Size(187, 22);
            this.tsmiFlagsShow.Text = "Zobraziť značky";
            this.tsmiFlagsShow.Click += new System.EventHandler(this.tsmiFlagsShow_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(184, 6);
            // 
            // zvýrazneniaToolStripMenuItem
            // 
            this.zvýrazneniaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHighlightAlliance,
            this.tsmiHighlightPlayer,
            this.tsmiHightligtRace,
            this.tsmiHLPopulation,
            this.tsmiHLFreeOase,
            this.tsmiHLFields});
            this.zvýrazneniaToolStripMenuItem.Name = "zvýrazneniaToolStripMenuItem";
            this.zvýrazneniaToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.zvýrazneniaToolStripMenuItem.Text = "Zvýraznenie";
            // 
            // tsmiHighlightAlliance
            // 
            this.tsmiHighlightAlliance.Enabled = false;
            this.tsmiHighlightAlliance.Name = "tsmiHighlightAlliance";
            this.tsmiHighlightAlliance.Size = new System.Drawing.Size(217, 22);
            this.tsmiHighlightAlliance.Text = "Zvýrazniť túto alianciu";
            this.tsmiHighlightAlliance.Click += new System.EventHandler(this.tsmiHighlight_Click);
            // 
            // tsmiHighlightPlayer
            // 
            this.tsmiHighlightPlayer.Enabled = false;
            this.tsmiHighlightPlayer.Name = "tsmiHighlightPlayer";
            this.tsmiHighlightPlayer.Size = new System.Drawing.Size(217, 22);
            this.tsmiHighlightPlayer.Text = "Zvýrazniť tohto hráča";
            this.tsmiHighlightPlayer.Click += new System.EventHandler(this.tsmiHighlightPlayer_Click);
            // 
            // tsmiHightligtRace
            // 
            this.tsmiHightligtRace.Name = "tsmiHightligtRace";
            this.tsmiHightligtRace.Size = new System.Drawing.Size(217, 22);
            this.tsmiHightligtRace.Text = "Zvýraniť podľa národnosti";
            this.tsmiHightligtRace.Click += new System.EventHandler(this.tsmiHightligtRace_Click);
            // 
            // tsmiHLPopulation
            // 
            this.tsmiHLPopulation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHLPopulation100,
            this.tsmiHLPopulation200,
            this.tsmiHLPopulation300,
            this.tsmiHLPopulation400,
            this.tsmiHLPopulation500,
            this.tsmiHLPopulation600,
            this.tsmiHLPopulation700,
            this.tsmiHLPopulation800,
            this.tsmiHLPopulation900,
            this.tsmiHLPopulation1000,
            this.tsmiHLPopulation1100});
            this.tsmiHLPopulation.Name = "tsmiHLPopulation";
            this.tsmiHLPopulation.Size = new System.Drawing.Size(217, 22);
            this.tsmiHLPopulation.Text = "Zvýrazniť podľa populácie";
            // 
            // tsmiHLPopulation100
            // 
            this.tsmiHLPopulation100.Name = "tsmiHLPopulation100";
            this.tsmiHLPopulation100.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation100.Tag = 1;
            this.tsmiHLPopulation100.Text = "Populácia menej ako 100";
            this.tsmiHLPopulation100.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation200
            // 
            this.tsmiHLPopulation200.Name = "tsmiHLPopulation200";
            this.tsmiHLPopulation200.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation200.Tag = 2;
            this.tsmiHLPopulation200.Text = "Populácia od 100 do 200";
            this.tsmiHLPopulation200.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation300
            // 
            this.tsmiHLPopulation300.Name = "tsmiHLPopulation300";
            this.tsmiHLPopulation300.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation300.Tag = 3;
            this.tsmiHLPopulation300.Text = "Populácia od 200 do 300";
            this.tsmiHLPopulation300.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation400
            // 
            this.tsmiHLPopulation400.Name = "tsmiHLPopulation400";
            this.tsmiHLPopulation400.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation400.Tag = 4;
            this.tsmiHLPopulation400.Text = "Populácia od 300 do 400";
            this.tsmiHLPopulation400.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation500
            // 
            this.tsmiHLPopulation500.Name = "tsmiHLPopulation500";
            this.tsmiHLPopulation500.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation500.Tag = 5;
            this.tsmiHLPopulation500.Text = "Populácia od 400 do 500";
            this.tsmiHLPopulation500.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation600
            // 
            this.tsmiHLPopulation600.Name = "tsmiHLPopulation600";
            this.tsmiHLPopulation600.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation600.Tag = 6;
            this.tsmiHLPopulation600.Text = "Populácia od 500 do 600";
            this.tsmiHLPopulation600.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation700
            // 
            this.tsmiHLPopulation700.Name = "tsmiHLPopulation700";
            this.tsmiHLPopulation700.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation700.Tag = 7;
            this.tsmiHLPopulation700.Text = "Populácia od 600 do 700";
            this.tsmiHLPopulation700.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation800
            // 
            this.tsmiHLPopulation800.Name = "tsmiHLPopulation800";
            this.tsmiHLPopulation800.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation800.Tag = 8;
            this.tsmiHLPopulation800.Text = "Populácia od 700 do 800";
            this.tsmiHLPopulation800.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation900
            // 
            this.tsmiHLPopulation900.Name = "tsmiHLPopulation900";
            this.tsmiHLPopulation900.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation900.Tag = 9;
            this.tsmiHLPopulation900.Text = "Populácia od 800 do 900";
            this.tsmiHLPopulation900.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation1000
            // 
            this.tsmiHLPopulation1000.Name = "tsmiHLPopulation1000";
            this.tsmiHLPopulation1000.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation1000.Tag = 10;
            this.tsmiHLPopulation1000.Text = "Populácia od 900 do 1000";
            this.tsmiHLPopulation1000.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLPopulation1100
            // 
            this.tsmiHLPopulation1100.Name = "tsmiHLPopulation1100";
            this.tsmiHLPopulation1100.Size = new System.Drawing.Size(208, 22);
            this.tsmiHLPopulation1100.Tag = 11;
            this.tsmiHLPopulation1100.Text = "Populácia nad 1000";
            this.tsmiHLPopulation1100.Click += new System.EventHandler(this.tsmiHLPopulation100_Click);
            // 
            // tsmiHLFreeOase
            // 
            this.tsmiHLFreeOase.Name = "tsmiHLFreeOase";
            this.tsmiHLFreeOase.Size = new System.Drawing.Size(217, 22);
            this.tsmiHLFreeOase.Text = "Zvýrazniť neobsadené oázy";
            this.tsmiHLFreeOase.Click += new System.EventHandler(this.tsmiHLFreeOase_Click);
            // 
            // tsmiHLFields
            // 
            this.tsmiHLFields.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHLFields1,
            this.tsmiHLFields2,
            this.tsmiHLFields3,
            this.tsmiHLFields4,
            this.tsmiHLFields5,
            this.tsmiHLFields6,
            this.tsmiHLFields7,
            this.tsmiHLFields8,
            this.tsmiHLFields9,
            this.tsmiHLFields10,
            this.tsmiHLFields11,
            this.tsmiHLFields12});
            this.tsmiHLFields.Name = "tsmiHLFields";
            this.tsmiHLFields.Size = new System.Drawing.Size(217, 22);
            this.tsmiHLFields.Text = "Zvýrazniť rozloženie polí";
            // 
            // tsmiHLFields1
            // 
            this.tsmiHLFields1.Name = "tsmiHLFields1";
            this.tsmiHLFields1.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields1.Tag = "3";
            this.tsmiHLFields1.Text = "4-4-4-6";
            this.tsmiHLFields1.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields2
            // 
            this.tsmiHLFields2.Name = "tsmiHLFields2";
            this.tsmiHLFields2.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields2.Tag = "1";
            this.tsmiHLFields2.Text = "3-3-3-9";
            this.tsmiHLFields2.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields3
            // 
            this.tsmiHLFields3.Name = "tsmiHLFields3";
            this.tsmiHLFields3.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields3.Tag = "6";
            this.tsmiHLFields3.Text = "1-1-1-15";
            this.tsmiHLFields3.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields4
            // 
            this.tsmiHLFields4.Name = "tsmiHLFields4";
            this.tsmiHLFields4.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields4.Tag = "12";
            this.tsmiHLFields4.Text = "5-4-3-6";
            this.tsmiHLFields4.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields5
            // 
            this.tsmiHLFields5.Name = "tsmiHLFields5";
            this.tsmiHLFields5.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields5.Tag = "5";
            this.tsmiHLFields5.Text = "5-3-4-6";
            this.tsmiHLFields5.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields6
            // 
            this.tsmiHLFields6.Name = "tsmiHLFields6";
            this.tsmiHLFields6.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields6.Tag = "4";
            this.tsmiHLFields6.Text = "4-5-3-6";
            this.tsmiHLFields6.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields7
            // 
            this.tsmiHLFields7.Name = "tsmiHLFields7";
            this.tsmiHLFields7.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields7.Tag = "10";
            this.tsmiHLFields7.Text = "3-5-4-6";
            this.tsmiHLFields7.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields8
            // 
            this.tsmiHLFields8.Name = "tsmiHLFields8";
            this.tsmiHLFields8.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields8.Tag = "11";
            this.tsmiHLFields8.Text = "4-3-5-6";
            this.tsmiHLFields8.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields9
            // 
            this.tsmiHLFields9.Name = "tsmiHLFields9";
            this.tsmiHLFields9.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields9.Tag = "2";
            this.tsmiHLFields9.Text = "3-4-5-6";
            this.tsmiHLFields9.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields10
            // 
            this.tsmiHLFields10.Name = "tsmiHLFields10";
            this.tsmiHLFields10.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields10.Tag = "8";
            this.tsmiHLFields10.Text = "3-4-4-7";
            this.tsmiHLFields10.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields11
            // 
            this.tsmiHLFields11.Name = "tsmiHLFields11";
            this.tsmiHLFields11.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields11.Tag = "9";
            this.tsmiHLFields11.Text = "4-3-4-7";
            this.tsmiHLFields11.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiHLFields12
            // 
            this.tsmiHLFields12.Name = "tsmiHLFields12";
            this.tsmiHLFields12.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLFields12.Tag = "7";
            this.tsmiHLFields12.Text = "4-4-3-7";
            this.tsmiHLFields12.Click += new System.EventHandler(this.tsmiHLFields1_Click);
            // 
            // tsmiCancelHighlight
            // 
            this.tsmiCancelHighlight.Enabled = false;
            this.tsmiCancelHighlight.Name = "tsmiCancelHighlight";
            this.tsmiCancelHighlight.Size = new System.Drawing.Size(187, 22);
            this.tsmiCancelHighlight.Text = "Zrušiť zvýraznenie";
            this.tsmiCancelHighlight.Click += new System.EventHandler(this.tsmiCancelHighlight_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem7.Text = "Vymazať cache mapy";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // TimerPopup
            // 
            this.TimerPopup.Interval = 750;
            this.TimerPopup.Tick += new System.EventHandler(this.TimerPopup_Tick);
            // 
            // tsmiClearCache
            // 
            this.tsmiClearCache.Name = "tsmiClearCache";
            this.tsmiClearCache.Size = new System.Drawing.Size(187, 22);
            this.tsmiClearCache.Text = "Vymazať cache mapy";
            // 
            // TimerResize
            // 
            this.TimerResize.Interval = 250;
            this.TimerResize.Tick += new System.EventHandler(this.TimerResize_Tick);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiNoHightlight
            // 
            this.tsmiNoHightlight.Enabled = false;
            this.tsmiNoHightlight.Name = "tsmiNoHightlight";
            this.tsmiNoHightlight.Size = new System.Drawing.Size(187, 22);
            this.tsmiNoHightlight.Text = "Zrušiť zvýraznenie";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pNavigate);
            this.panel2.Controls.Add(this.pMap);
            this.panel2.Controls.Add(this.tsBookmarks);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(676, 519);
            this.panel2.TabIndex = 0;
            // 
            // pNavigate
            // 
            this.pNavigate.BackColor = System.Drawing.Color.FromArgb(232, 255, 217);
            this.pNavigate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNavigate.Controls.Add(this.bCenterMap);
            this.pNavigate.Controls.Add(this.pMapQuadrants);
            this.pNavigate.Controls.Add(this.nudYPos);
            this.pNavigate.Controls.Add(this.nudXPos);
            this.pNavigate.Controls.Add(this.pictureBox8);
            this.pNavigate.Controls.Add(this.pictureBox7);
            this.pNavigate.Controls.Add(this.pictureBox4);
            this.pNavigate.Controls.Add(this.pictureBox5);
            this.pNavigate.Controls.Add(this.pictureBox6);
            this.pNavigate.Controls.Add(this.pictureBox3);
            this.pNavigate.Controls.Add(this.pictureBox2);
            this.pNavigate.Controls.Add(this.pictureBox1);
            this.pNavigate.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pNavigate.Location = new System.Drawing.Point(483, 309);
            this.pNavigate.Name = "pNavigate";
            this.pNavigate.Padding = new System.Windows.Forms.Padding(2);
            this.pNavigate.Size = new System.Drawing.Size(102, 154);
            this.pNavigate.TabIndex = 20;
            this.pNavigate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pNavigate_MouseMove);
            this.pNavigate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pNavigate_MouseDown);
            this.pNavigate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pNavigate_MouseUp);
            // 
            // bCenterMap
            // 
            this.bCenterMap.Cursor = System.Windows.Forms.Cursors.Default;
            this.bCenterMap.Location = new System.Drawing.Point(30, 123);
            this.bCenterMap.Name = "bCenterMap";
            this.bCenterMap.Size = new System.Drawing.Size(65, 23);
            this.bCenterMap.TabIndex = 35;
            this.bCenterMap.Text = "Centrovať";
            this.bCenterMap.UseVisualStyleBackColor = true;
            this.bCenterMap.Click += new System.EventHandler(this.bCenterMap_Click);
            // 
            // pMapQuadrants
            // 
            this.pMapQuadrants.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pMapQuadrants.Location = new System.Drawing.Point(5, 123);
            this.pMapQuadrants.Name = "pMapQuadrants";
            this.pMapQuadrants.Size = new System.Drawing.Size(22, 23);
            this.pMapQuadrants.TabIndex = 34;
            this.pMapQuadrants.Paint += new System.Windows.Forms.PaintEventHandler(this.pMapQuadrants_Paint);
            this.pMapQuadrants.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pMapQuadrants_MouseDown);
            // 
            // nudYPos
            // 
            this.nudYPos.Cursor = System.Windows.Forms.Cursors.Default;
            this.nudYPos.Location = new System.Drawing.Point(50, 101);
            this.nudYPos.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudYPos.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.nudYPos.Name = "nudYPos";
            this.nudYPos.Size = new System.Drawing.Size(45, 20);
            this.nudYPos.TabIndex = 33;
            this.nudYPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudYPos.Value = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.nudYPos.ValueChanged += new System.EventHandler(this.nudXYpos_ValueChanged);
            this.nudYPos.Click += new System.EventHandler(this.nudXYpos_Click);
            this.nudYPos.Enter += new System.EventHandler(this.nudXYPos_Enter);
            this.nudYPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudXYPos_KeyDown);
            // 
            // nudXPos
            // 
            this.nudXPos.Cursor = System.Windows.Forms.Cursors.Default;
            this.nudXPos.Location = new System.Drawing.Point(5, 101);
            this.nudXPos.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudXPos.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.nudXPos.Name = "nudXPos";
            this.nudXPos.Size = new System.Drawing.Size(45, 20);
            this.nudXPos.TabIndex = 32;
            this.nudXPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudXPos.Value = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.nudXPos.ValueChanged += new System.EventHandler(this.nudXYpos_ValueChanged);
            this.nudXPos.Click += new System.EventHandler(this.nudXYpos_Click);
            this.nudXPos.Enter += new System.EventHandler(this.nudXYPos_Enter);
            this.nudXPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudXYPos_KeyDown);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(35, 65);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(30, 30);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 31;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Click += new System.EventHandler(this.bSouth_Click);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(35, 5);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(30, 30);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 30;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Click += new System.EventHandler(this.bNord_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(65, 35);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(30, 30);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 29;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.bEast_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(65, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(30, 30);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 28;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.bNordEast_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(65, 65);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(30, 30);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 27;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Click += new System.EventHandler(this.bSouthEast_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(5, 35);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(30, 30);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 26;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.bWest_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(30, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 25;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.bNordWest_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 65);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.bSouthWest_Click);
            // 
            // pMap
            // 
            this.pMap.BackColor = System.Drawing.Color.Gray;
            this.pMap.Controls.Add(this.pbMap);
            this.pMap.Controls.Add(this.pXAxis);
            this.pMap.Controls.Add(this.pYAxis);
            this.pMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMap.Location = new System.Drawing.Point(0, 25);
            this.pMap.Name = "pMap";
            this.pMap.Padding = new System.Windows.Forms.Padding(1);
            this.pMap.Size = new System.Drawing.Size(676, 494);
            this.pMap.TabIndex = 25;
            // 
            // pYAxis
            // 
            this.pYAxis.BackColor = System.Drawing.Color.White;
            this.pYAxis.Dock = System.Windows.Forms.DockStyle.Left;
            this.pYAxis.Location = new System.Drawing.Point(1, 1);
            this.pYAxis.Name = "pYAxis";
            this.pYAxis.Size = new System.Drawing.Size(12, 492);
            this.pYAxis.TabIndex = 15;
            this.pYAxis.Paint += new System.Windows.Forms.PaintEventHandler(this.pYAxis_Paint);
            // 
            // tsBookmarks
            // 
            this.tsBookmarks.BackColor = System.Drawing.Color.White;
            this.tsBookmarks.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBookmarks.Location = new System.Drawing.Point(0, 0);
            this.tsBookmarks.Name = "tsBookmarks";
            this.tsBookmarks.Size = new System.Drawing.Size(676, 25);
            this.tsBookmarks.TabIndex = 24;
            this.tsBookmarks.Text = "toolStrip1";
            // 
            // Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "Map";
            this.Size = new System.Drawing.Size(676, 519);
            ((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
            this.cmsMap.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pNavigate.ResumeLayout(false);
            this.pNavigate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pMap.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
