namespace SytaRix
{
    partial class SettingsForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "Nová správa", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { "Nové hlásenie", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] { "Ukončená výstavba", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] { "Nový útok na tvoju dedinu", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] { "Nový útok na tvoju oázu", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] { "Útok na tvoju dedinu", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] { "Útok na tvoje údolie", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] { "Vojaci dorazili a zaútočili", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] { "Vojaci dorazili do tvojej dediny", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] { "Vojaci dorazili na pomoc do údolia", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] { "Vojaci dorazili na pomoc", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] { "Neznáma udalosť", "", "" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.nudMapX = new System.Windows.Forms.NumericUpDown();
            this.nudMapY = new System.Windows.Forms.NumericUpDown();
            this.rbMapCenterToXY = new System.Windows.Forms.RadioButton();
            this.rbMapCenterToActive = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxCacheItems = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nudMapMaxMiddle = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.nudMapMaxCenter = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.nudMapInterval = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lvFlagTypes = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.cmsEventTypes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEventAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEvenDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEventChangeText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEventChangeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.lRightclick = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lvBookmarks = new System.Windows.Forms.ListView();
            this.chX = new System.Windows.Forms.ColumnHeader();
            this.chY = new System.Windows.Forms.ColumnHeader();
            this.chDescribtion = new System.Windows.Forms.ColumnHeader();
            this.cmsBookmarks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lvHighlights = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.cmsHighlights = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditHightlight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvPopups = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.chSound = new System.Windows.Forms.ColumnHeader();
            this.cmsPopups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPopupChangeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTurnOn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTurnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetSound = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveSound = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.lPopupColors = new System.Windows.Forms.Label();
            this.cbNotification = new System.Windows.Forms.CheckBox();
            this.pButtons = new System.Windows.Forms.Panel();
            this.bSave = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbServers = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCacheItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapMaxMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapMaxCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapInterval)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.cmsEventTypes.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.cmsBookmarks.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.cmsHighlights.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.cmsPopups.SuspendLayout();
            this.pButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(5, 34);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(387, 292);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(5);
            this.tabPage1.Size = new System.Drawing.Size(379, 266);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Mapa";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.nudMapX);
            this.groupBox1.Controls.Add(this.nudMapY);
            this.groupBox1.Controls.Add(this.rbMapCenterToXY);
            this.groupBox1.Controls.Add(this.rbMapCenterToActive);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudMaxCacheItems);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.nudMapMaxMiddle);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.nudMapMaxCenter);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.nudMapInterval);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(369, 256);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mapa";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(24, 222);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(173, 17);
            this.radioButton1.TabIndex = 19;
            this.radioButton1.Text = "na poslednú zobrazenú pozíciu";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // nudMapX
            // 
            this.nudMapX.Enabled = false;
            this.nudMapX.Location = new System.Drawing.Point(210, 198);
            this.nudMapX.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudMapX.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.nudMapX.Name = "nudMapX";
            this.nudMapX.Size = new System.Drawing.Size(64, 20);
            this.nudMapX.TabIndex = 13;
            this.nudMapX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMapX.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // nudMapY
            // 
            this.nudMapY.Enabled = false;
            this.nudMapY.Location = new System.Drawing.Point(280, 198);
            this.nudMapY.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudMapY.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.nudMapY.Name = "nudMapY";
            this.nudMapY.Size = new System.Drawing.Size(64, 20);
            this.nudMapY.TabIndex = 14;
            this.nudMapY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMapY.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // rbMapCenterToXY
            // 
            this.rbMapCenterToXY.AutoSize = true;
            this.rbMapCenterToXY.Location = new System.Drawing.Point(24, 201);
            this.rbMapCenterToXY.Name = "rbMapCenterToXY";
            this.rbMapCenterToXY.Size = new System.Drawing.Size(164, 17);
            this.rbMapCenterToXY.TabIndex = 12;
            this.rbMapCenterToXY.Text = "na pevne danú pozíciu (X, Y)";
            this.rbMapCenterToXY.UseVisualStyleBackColor = true;
            this.rbMapCenterToXY.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rbMapCenterToActive
            // 
            this.rbMapCenterToActive.AutoSize = true;
            this.rbMapCenterToActive.Checked = true;
            this.rbMapCenterToActive.Location = new System.Drawing.Point(24, 180);
            this.rbMapCenterToActive.Name = "rbMapCenterToActive";
            this.rbMapCenterToActive.Size = new System.Drawing.Size(156, 17);
            this.rbMapCenterToActive.TabIndex = 11;
            this.rbMapCenterToActive.TabStop = true;
            this.rbMapCenterToActive.Text = "na aktuálne aktívnu dedinu";
            this.rbMapCenterToActive.UseVisualStyleBackColor = true;
            this.rbMapCenterToActive.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Centrovať mapu:";
            // 
            // nudMaxCacheItems
            // 
            this.nudMaxCacheItems.Location = new System.Drawing.Point(281, 16);
            this.nudMaxCacheItems.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudMaxCacheItems.Name = "nudMaxCacheItems";
            this.nudMaxCacheItems.Size = new System.Drawing.Size(64, 20);
            this.nudMaxCacheItems.TabIndex = 1;
            this.nudMaxCacheItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxCacheItems.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.nudMaxCacheItems.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(49, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(181, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "štvorce ohraničujúce stredný štvorec";
            // 
            // nudMapMaxMiddle
            // 
            this.nudMapMaxMiddle.Location = new System.Drawing.Point(281, 98);
            this.nudMapMaxMiddle.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudMapMaxMiddle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapMaxMiddle.Name = "nudMapMaxMiddle";
            this.nudMapMaxMiddle.Size = new System.Drawing.Size(64, 20);
            this.nudMapMaxMiddle.TabIndex = 7;
            this.nudMapMaxMiddle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMapMaxMiddle.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudMapMaxMiddle.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(49, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "stredný štvorec - 7x7 políčok";
            // 
            // nudMapMaxCenter
            // 
            this.nudMapMaxCenter.Location = new System.Drawing.Point(281, 75);
            this.nudMapMaxCenter.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudMapMaxCenter.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapMaxCenter.Name = "nudMapMaxCenter";
            this.nudMapMaxCenter.Size = new System.Drawing.Size(64, 20);
            this.nudMapMaxCenter.TabIndex = 5;
            this.nudMapMaxCenter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMapMaxCenter.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapMaxCenter.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(267, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Maximálna platnosť mapových podkladov (v minútach):";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(24, 101);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(21, 21);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 78);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 21);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(255, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Maximálny počet nakešovaných mapových štvorcov";
            // 
            // nudMapInterval
            // 
            this.nudMapInterval.Location = new System.Drawing.Point(280, 132);
            this.nudMapInterval.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudMapInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapInterval.Name = "nudMapInterval";
            this.nudMapInterval.Size = new System.Drawing.Size(64, 20);
            this.nudMapInterval.TabIndex = 9;
            this.nudMapInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMapInterval.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudMapInterval.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(261, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Interval sťahovania mapových dát - map.sql (v dňoch)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(8, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(346, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "(Väčší počet = väčšie nároky na RAM a rýchlejšie načítávanie, menší počet = opak)";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(5);
            this.tabPage2.Size = new System.Drawing.Size(379, 266);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Mapa - značky";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lvFlagTypes);
            this.groupBox3.Controls.Add(this.lRightclick);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(5, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox3.Size = new System.Drawing.Size(369, 256);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Typy značiek";
            // 
            // lvFlagTypes
            // 
            this.lvFlagTypes.AllowDrop = true;
            this.lvFlagTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.lvFlagTypes.ContextMenuStrip = this.cmsEventTypes;
            this.lvFlagTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFlagTypes.FullRowSelect = true;
            this.lvFlagTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFlagTypes.HideSelection = false;
            this.lvFlagTypes.LabelEdit = true;
            this.lvFlagTypes.Location = new System.Drawing.Point(10, 23);
            this.lvFlagTypes.MultiSelect = false;
            this.lvFlagTypes.Name = "lvFlagTypes";
            this.lvFlagTypes.OwnerDraw = true;
            this.lvFlagTypes.Size = new System.Drawing.Size(349, 207);
            this.lvFlagTypes.TabIndex = 1;
            this.lvFlagTypes.UseCompatibleStateImageBehavior = false;
            this.lvFlagTypes.View = System.Windows.Forms.View.Details;
            this.lvFlagTypes.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvFlagTypes_DrawColumnHeader);
            this.lvFlagTypes.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvFlagTypes_DrawItem);
            this.lvFlagTypes.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvFlagTypes_AfterLabelEdit);
            this.lvFlagTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvFlagTypes_KeyDown);
            this.lvFlagTypes.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvFlagTypes_DrawSubItem);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text";
            this.columnHeader2.Width = 244;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Farba";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 50;
            // 
            // cmsEventTypes
            // 
            this.cmsEventTypes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEventAdd,
            this.toolStripSeparator1,
            this.tsmiEvenDelete,
            this.tsmiEventChangeText,
            this.tsmiEventChangeColor,
            this.tsmiMoveUp,
            this.tsmiMoveDown});
            this.cmsEventTypes.Name = "cmsEventTypes";
            this.cmsEventTypes.Size = new System.Drawing.Size(148, 142);
            this.cmsEventTypes.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEventTypes_Opening);
            // 
            // tsmiEventAdd
            // 
            this.tsmiEventAdd.Name = "tsmiEventAdd";
            this.tsmiEventAdd.Size = new System.Drawing.Size(147, 22);
            this.tsmiEventAdd.Text = "Pridať";
            this.tsmiEventAdd.Click += new System.EventHandler(this.pridaťToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(144, 6);
            // 
            // tsmiEvenDelete
            // 
            this.tsmiEvenDelete.Name = "tsmiEvenDelete";
            this.tsmiEvenDelete.Size = new System.Drawing.Size(147, 22);
            this.tsmiEvenDelete.Text = "Zmazať";
            this.tsmiEvenDelete.Click += new System.EventHandler(this.tsmiEvenDelete_Click);
            // 
            // tsmiEventChangeText
            // 
            this.tsmiEventChangeText.Name = "tsmiEventChangeText";
            this.tsmiEventChangeText.Size = new System.Drawing.Size(147, 22);
            this.tsmiEventChangeText.Text = "Zmeniť názov";
            this.tsmiEventChangeText.Click += new System.EventHandler(this.tsmiEventChangeText_Click);
            // 
            // tsmiEventChangeColor
            // 
            this.tsmiEventChangeColor.Name = "tsmiEventChangeColor";
            this.tsmiEventChangeColor.Size = new System.Drawing.Size(147, 22);
            this.tsmiEventChangeColor.Text = "Zmeniť farbu";
            this.tsmiEventChangeColor.Click += new System.EventHandler(this.tsmiEventChangeColor_Click);
            // 
            // tsmiMoveUp
            // 
            this.tsmiMoveUp.Name = "tsmiMoveUp";
            this.tsmiMoveUp.Size = new System.Drawing.Size(147, 22);
            this.tsmiMoveUp.Text = "Posunúť hore";
            this.tsmiMoveUp.Click += new System.EventHandler(this.tsmiMoveFlagTypeUp_Click);
            // 
            // tsmiMoveDown
            // 
            this.tsmiMoveDown.Name = "tsmiMoveDown";
            this.tsmiMoveDown.Size = new System.Drawing.Size(147, 22);
            this.tsmiMoveDown.Text = "Posunúť dole";
            this.tsmiMoveDown.Click += new System.EventHandler(this.tsmiMoveFlagTypeDown_Click);
            // 
            // lRightclick
            // 
            this.lRightclick.AutoSize = true;
            this.lRightclick.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lRightclick.Location = new System.Drawing.Point(10, 230);
            this.lRightclick.Name = "lRightclick";
            this.lRightclick.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lRightclick.Size = new System.Drawing.Size(220, 16);
            this.lRightclick.TabIndex = 2;
            this.lRightclick.Text = "* pre viac funkcií kliknite pravým tlačidlo myši";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(5);
            this.tabPage4.Size = new System.Drawing.Size(379, 266);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Mapa - záložky";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lvBookmarks);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(5, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox4.Size = new System.Drawing.Size(369, 256);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Záložky";
            // 
            // lvBookmarks
            // 
            this.lvBookmarks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chX,
            this.chY,
            this.chDescribtion});
            this.lvBookmarks.ContextMenuStrip = this.cmsBookmarks;
            this.lvBookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBookmarks.FullRowSelect = true;
            this.lvBookmarks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvBookmarks.Location = new System.Drawing.Point(10, 23);
            this.lvBookmarks.Name = "lvBookmarks";
            this.lvBookmarks.Size = new System.Drawing.Size(349, 207);
            this.lvBookmarks.TabIndex = 3;
            this.lvBookmarks.UseCompatibleStateImageBehavior = false;
            this.lvBookmarks.View = System.Windows.Forms.View.Details;
            this.lvBookmarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvBookmarks_KeyDown);
            // 
            // chX
            // 
            this.chX.Text = "X";
            // 
            // chY
            // 
            this.chY.Text = "Y";
            // 
            // chDescribtion
            // 
            this.chDescribtion.Text = "Popis";
            this.chDescribtion.Width = 188;
            // 
            // cmsBookmarks
            // 
            this.cmsBookmarks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddBookmark,
            this.toolStripSeparator2,
            this.tsmiEditBookmark,
            this.tsmiDeleteBookmark,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.cmsBookmarks.Name = "cmsBookmarks";
            this.cmsBookmarks.Size = new System.Drawing.Size(147, 120);
            this.cmsBookmarks.Opening += new System.ComponentModel.CancelEventHandler(this.cmsBookmarks_Opening);
            // 
            // tsmiAddBookmark
            // 
            this.tsmiAddBookmark.Name = "tsmiAddBookmark";
            this.tsmiAddBookmark.Size = new System.Drawing.Size(146, 22);
            this.tsmiAddBookmark.Text = "Pridať";
            this.tsmiAddBookmark.Click += new System.EventHandler(this.tsmiAddBookmark_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(143, 6);
            // 
            // tsmiEditBookmark
            // 
            this.tsmiEditBookmark.Name = "tsmiEditBookmark";
            this.tsmiEditBookmark.Size = new System.Drawing.Size(146, 22);
            this.tsmiEditBookmark.Text = "Upraviť";
            this.tsmiEditBookmark.Click += new System.EventHandler(this.tsmiEditBookmark_Click);
            // 
            // tsmiDeleteBookmark
            // 
            this.tsmiDeleteBookmark.Name = "tsmiDeleteBookmark";
            this.tsmiDeleteBookmark.Size = new System.Drawing.Size(146, 22);
            this.tsmiDeleteBookmark.Text = "Zmazať";
            this.tsmiDeleteBookmark.Click += new System.EventHandler(this.tsmiDeleteBookmark_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            this.toolStripMenuItem1.Text = "Posunúť hore";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.tsmiMoveUpBookmark_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(146, 22);
            this.toolStripMenuItem2.Text = "Posunúť dole";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.tsmiMoveDownBookmark_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label10.Location = new System.Drawing.Point(10, 230);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label10.Size = new System.Drawing.Size(220, 16);
            this.label10.TabIndex = 2;
            this.label10.Text = "* pre viac funkcií kliknite pravým tlačidlo myši";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(5);
            this.tabPage5.Size = new System.Drawing.Size(379, 266);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Mapa - zvýraznenia";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lvHighlights);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(5, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox5.Size = new System.Drawing.Size(369, 256);
            this.groupBox5.TabIndex = 10;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Zvýraznenia";
            // 
            // lvHighlights
            // 
            this.lvHighlights.AllowDrop = true;
            this.lvHighlights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader6});
            this.lvHighlights.ContextMenuStrip = this.cmsHighlights;
            this.lvHighlights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHighlights.FullRowSelect = true;
            this.lvHighlights.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvHighlights.HideSelection = false;
            this.lvHighlights.Location = new System.Drawing.Point(10, 23);
            this.lvHighlights.MultiSelect = false;
            this.lvHighlights.Name = "lvHighlights";
            this.lvHighlights.OwnerDraw = true;
            this.lvHighlights.ShowItemToolTips = true;
            this.lvHighlights.Size = new System.Drawing.Size(349, 175);
            this.lvHighlights.TabIndex = 1;
            this.lvHighlights.UseCompatibleStateImageBehavior = false;
            this.lvHighlights.View = System.Windows.Forms.View.Details;
            this.lvHighlights.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvHighlights_DrawColumnHeader);
            this.lvHighlights.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvHighlights_DrawItem);
            this.lvHighlights.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvHighlights_DrawSubItem);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Podmienka";
            this.columnHeader5.Width = 185;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Priorita";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 45;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "U. **";
            this.columnHeader9.Width = 34;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Farba";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader6.Width = 50;
            // 
            // cmsHighlights
            // 
            this.cmsHighlights.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddHighlight,
            this.toolStripSeparator3,
            this.tsmiEditHightlight,
            this.tsmiDeleteHighlight});
            this.cmsHighlights.Name = "cmsEventTypes";
            this.cmsHighlights.Size = new System.Drawing.Size(115, 76);
            this.cmsHighlights.Opening += new System.ComponentModel.CancelEventHandler(this.cmsHighlights_Opening);
            // 
            // tsmiAddHighlight
            // 
            this.tsmiAddHighlight.Name = "tsmiAddHighlight";
            this.tsmiAddHighlight.Size = new System.Drawing.Size(114, 22);
            this.tsmiAddHighlight.Text = "Pridať";
            this.tsmiAddHighlight.Click += new System.EventHandler(this.tsmiAddHighlight_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(111, 6);
            // 
            // tsmiEditHightlight
            // 
            this.tsmiEditHightlight.Name = "tsmiEditHightlight";
            this.tsmiEditHightlight.Size = new System.Drawing.Size(114, 22);
            this.tsmiEditHightlight.Text = "Upraviť";
            this.tsmiEditHightlight.Click += new System.EventHandler(this.tsmiEditHightlight_Click);
            // 
            // tsmiDeleteHighlight
            // 
            this.tsmiDeleteHighlight.Name = "tsmiDeleteHighlight";
            this.tsmiDeleteHighlight.Size = new System.Drawing.Size(114, 22);
            this.tsmiDeleteHighlight.Text = "Zmazať";
            this.tsmiDeleteHighlight.Click += new System.EventHandler(this.tsmiDeleteHighlight_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label11.Location = new System.Drawing.Point(10, 198);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label11.Size = new System.Drawing.Size(220, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "* pre viac funkcií kliknite pravým tlačidlo myši";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label12.Location = new System.Drawing.Point(10, 214);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label12.Size = new System.Drawing.Size(307, 16);
            this.label12.TabIndex = 3;
            this.label12.Text = "** upozorniť pri útoku na hráča ktorý vyhovuje danej podmienke";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label13.Location = new System.Drawing.Point(10, 230);
            this.label13.Name = "label13";
            this.label13.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label13.Size = new System.Drawing.Size(297, 16);
            this.label13.TabIndex = 4;
            this.label13.Text = "NA = názov aliancie; MH = meno hráča; RV = regulárny výraz";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(5);
            this.tabPage3.Size = new System.Drawing.Size(379, 266);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Oznámenia";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvPopups);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lPopupColors);
            this.groupBox2.Controls.Add(this.cbNotification);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(5, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox2.Size = new System.Drawing.Size(369, 256);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Oznámenia";
            // 
            // lvPopups
            // 
            this.lvPopups.CheckBoxes = true;
            this.lvPopups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4,
            this.chSound});
            this.lvPopups.ContextMenuStrip = this.cmsPopups;
            this.lvPopups.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvPopups.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lvPopups.FullRowSelect = true;
            this.lvPopups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            listViewItem1.StateImageIndex = 0;
            listViewItem1.UseItemStyleForSubItems = false;
            listViewItem2.StateImageIndex = 0;
            listViewItem2.UseItemStyleForSubItems = false;
            listViewItem3.StateImageIndex = 0;
            listViewItem3.UseItemStyleForSubItems = false;
            listViewItem4.StateImageIndex = 0;
            listViewItem4.UseItemStyleForSubItems = false;
            listViewItem5.StateImageIndex = 0;
            listViewItem5.UseItemStyleForSubItems = false;
            listViewItem6.StateImageIndex = 0;
            listViewItem6.UseItemStyleForSubItems = false;
            listViewItem7.StateImageIndex = 0;
            listViewItem7.UseItemStyleForSubItems = false;
            listViewItem8.StateImageIndex = 0;
            listViewItem8.UseItemStyleForSubItems = false;
            listViewItem9.StateImageIndex = 0;
            listViewItem9.UseItemStyleForSubItems = false;
            listViewItem10.StateImageIndex = 0;
            listViewItem10.UseItemStyleForSubItems = false;
            listViewItem11.StateImageIndex = 0;
            listViewItem11.UseItemStyleForSubItems = false;
            listViewItem12.StateImageIndex = 0;
            listViewItem12.UseItemStyleForSubItems = false;
            this.lvPopups.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12});
            this.lvPopups.Location = new System.Drawing.Point(10, 55);
            this.lvPopups.MultiSelect = false;
            this.lvPopups.Name = "lvPopups";
            this.lvPopups.OwnerDraw = true;
            this.lvPopups.Size = new System.Drawing.Size(349, 175);
            this.lvPopups.TabIndex = 7;
            this.lvPopups.UseCompatibleStateImageBehavior = false;
            this.lvPopups.View = System.Windows.Forms.View.Details;
            this.lvPopups.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvPopups_DrawColumnHeader);
            this.lvPopups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvPopups_ItemChecked);
            this.lvPopups.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvPopups_DrawItem);
            this.lvPopups.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvPopups_DrawSubItem);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Z/V - Typ oznámenia";
            this.columnHeader1.Width = 178;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Farba";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 50;
            // 
            // chSound
            // 
            this.chSound.Text = "Zvuk";
            this.chSound.Width = 100;
            // 
            // cmsPopups
            // 
            this.cmsPopups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPopupChangeColor,
            this.tsmiTurnOn,
            this.tsmiTurnOff,
            this.tsmiSetSound,
            this.tsmiRemoveSound});
            this.cmsPopups.Name = "cmsEventTypes";
            this.cmsPopups.Size = new System.Drawing.Size(221, 114);
            this.cmsPopups.Opening += new System.ComponentModel.CancelEventHandler(this.cmsPopups_Opening);
            // 
            // tsmiPopupChangeColor
            // 
            this.tsmiPopupChangeColor.Name = "tsmiPopupChangeColor";
            this.tsmiPopupChangeColor.Size = new System.Drawing.Size(220, 22);
            this.tsmiPopupChangeColor.Text = "Zmeniť farbu";
            this.tsmiPopupChangeColor.Click += new System.EventHandler(this.bChangeColor_Click);
            // 
            // tsmiTurnOn
            // 
            this.tsmiTurnOn.Name = "tsmiTurnOn";
            this.tsmiTurnOn.Size = new System.Drawing.Size(220, 22);
            this.tsmiTurnOn.Tag = "1";
            this.tsmiTurnOn.Text = "Zapnúť oznámenie";
            this.tsmiTurnOn.Click += new System.EventHandler(this.tsmiTurnOn_Click);
            // 
            // tsmiTurnOff
            // 
            this.tsmiTurnOff.Name = "tsmiTurnOff";
            this.tsmiTurnOff.Size = new System.Drawing.Size(220, 22);
            this.tsmiTurnOff.Tag = "0";
            this.tsmiTurnOff.Text = "Vypnúť oznámenie";
            this.tsmiTurnOff.Click += new System.EventHandler(this.tsmiTurnOn_Click);
            // 
            // tsmiSetSound
            // 
            this.tsmiSetSound.Name = "tsmiSetSound";
            this.tsmiSetSound.Size = new System.Drawing.Size(220, 22);
            this.tsmiSetSound.Text = "Zmeniť zvukové oznámenie";
            this.tsmiSetSound.Click += new System.EventHandler(this.tsmiSetSound_Click);
            // 
            // tsmiRemoveSound
            // 
            this.tsmiRemoveSound.Name = "tsmiRemoveSound";
            this.tsmiRemoveSound.Size = new System.Drawing.Size(220, 22);
            this.tsmiRemoveSound.Text = "Zrušiť zvukové oznámenie";
            this.tsmiRemoveSound.Click += new System.EventHandler(this.tsmiRemoveSound_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(10, 230);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label4.Size = new System.Drawing.Size(220, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "* pre viac funkcií kliknite pravým tlačidlo myši";
            // 
            // lPopupColors
            // 
            this.lPopupColors.AutoSize = true;
            this.lPopupColors.Location = new System.Drawing.Point(7, 39);
            this.lPopupColors.Name = "lPopupColors";
            this.lPopupColors.Size = new System.Drawing.Size(117, 13);
            this.lPopupColors.TabIndex = 6;
            this.lPopupColors.Text = "Filter a farby oznamení:";
            // 
            // cbNotification
            // 
            this.cbNotification.AutoSize = true;
            this.cbNotification.Checked = true;
            this.cbNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNotification.Location = new System.Drawing.Point(10, 19);
            this.cbNotification.Name = "cbNotification";
            this.cbNotification.Size = new System.Drawing.Size(254, 17);
            this.cbNotification.TabIndex = 1;
            this.cbNotification.Text = "Upozorňovať na udalosti vyskakovacími oknami";
            this.cbNotification.UseVisualStyleBackColor = true;
            this.cbNotification.CheckedChanged += new System.EventHandler(this.cbNotification_CheckedChanged);
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.bSave);
            this.pButtons.Controls.Add(this.bCancel);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(5, 326);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(387, 29);
            this.pButtons.TabIndex = 2;
            // 
            // bSave
            // 
            this.bSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bSave.Enabled = false;
            this.bSave.Location = new System.Drawing.Point(115, 3);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 2;
            this.bSave.Text = "Uložiť";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(196, 3);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "Zrušiť";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbServers);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 29);
            this.panel1.TabIndex = 0;
            // 
            // cbServers
            // 
            this.cbServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServers.Location = new System.Drawing.Point(116, 3);
            this.cbServers.MaxDropDownItems = 15;
            this.cbServers.Name = "cbServers";
            this.cbServers.Size = new System.Drawing.Size(267, 21);
            this.cbServers.TabIndex = 1;
            this.cbServers.SelectionChangeCommitted += new System.EventHandler(this.cbServers_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-1, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label2.Size = new System.Drawing.Size(114, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nastavenia pre server:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.wav";
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "Zvukové súbory WAV|*.wav";
            this.openFileDialog.Title = "Vyberte zvukový súbor";
            // 
            // SettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(397, 360);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nastavenia";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCacheItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapMaxMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapMaxCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapInterval)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.cmsEventTypes.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.cmsBookmarks.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.cmsHighlights.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.cmsPopups.ResumeLayout(false);
            this.pButtons.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pButtons;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbNotification;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Label lPopupColors;
        private System.Windows.Forms.NumericUpDown nudMapInterval;
        private System.Windows.Forms.ListView lvPopups;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudMapMaxCenter;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudMapMaxMiddle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudMaxCacheItems;
        private System.Windows.Forms.NumericUpDown nudMapX;
        private System.Windows.Forms.NumericUpDown nudMapY;
        private System.Windows.Forms.RadioButton rbMapCenterToXY;
        private System.Windows.Forms.RadioButton rbMapCenterToActive;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbServers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip cmsEventTypes;
        private System.Windows.Forms.ToolStripMenuItem tsmiEventChangeText;
        private System.Windows.Forms.ToolStripMenuItem tsmiEventChangeColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiEventAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiEvenDelete;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lvFlagTypes;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveUp;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveDown;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label lRightclick;
        private System.Windows.Forms.ContextMenuStrip cmsPopups;
        private System.Windows.Forms.ToolStripMenuItem tsmiPopupChangeColor;
        private System.Windows.Forms.ToolStripMenuItem tsmiTurnOn;
        private System.Windows.Forms.ToolStripMenuItem tsmiTurnOff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListView lvBookmarks;
        private System.Windows.Forms.ColumnHeader chX;
        private System.Windows.Forms.ColumnHeader chY;
        private System.Windows.Forms.ColumnHeader chDescribtion;
        private System.Windows.Forms.ContextMenuStrip cmsBookmarks;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBookmark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditBookmark;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteBookmark;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ListView lvHighlights;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ContextMenuStrip cmsHighlights;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddHighlight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteHighlight;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditHightlight;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ColumnHeader chSound;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetSound;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveSound;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
