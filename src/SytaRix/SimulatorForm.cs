/*
 * Windows Forms battle simulator window. One troop box holds the attacking side and up to three
 * boxes hold the defenders; each box reports its troop counts and levels. Recalculate builds Army
 * objects from these, passes them to Simulator.Calculate, writes the returned losses back into the
 * boxes, and fills read-only text boxes with resource-loss totals. Almost every input control is
 * wired to recalculate on change, and the init flag blocks this while the constructor picks the
 * default races. Hovering a troop opens a shared tooltip window that is recreated when needed and
 * closed when the mouse leaves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SytaRix.Lorberix.Races;

namespace SytaRix
{
	public class SimulatorForm : System.Windows.Forms.Form
	{
		#region Components

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbAttacker;
		private System.Windows.Forms.GroupBox gbDefender;
		private System.Windows.Forms.ComboBox cbAttacker;
		private System.Windows.Forms.RadioButton rbAttack;
		private System.Windows.Forms.RadioButton rbRaid;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown nudAttPopulatio;
		private SimulatorBox simulatorBox1;
		private SimulatorBox simulatorBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudDefPopulation;
		private System.Windows.Forms.ComboBox cbDefender;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown nudWall;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudPalace;
		private SimulatorBox simulatorBox4;
		private SimulatorBox simulatorBox3;
		private System.Windows.Forms.Button bClear;
		private System.Windows.Forms.Button bReverse;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pb1;
		private System.Windows.Forms.TextBox tbACropX;
		private System.Windows.Forms.TextBox tbACrop;
		private System.Windows.Forms.TextBox tbAIron;
		private System.Windows.Forms.TextBox tbAClay;
		private System.Windows.Forms.TextBox tbAWood;
		private System.Windows.Forms.TextBox tbD3Crop;
		private System.Windows.Forms.TextBox tbD3Iron;
		private System.Windows.Forms.TextBox tbD3Clay;
		private System.Windows.Forms.TextBox tbD3Wood;
		private System.Windows.Forms.PictureBox pb18;
		private System.Windows.Forms.PictureBox pb17;
		private System.Windows.Forms.PictureBox pb16;
		private System.Windows.Forms.PictureBox pb15;
		private System.Windows.Forms.TextBox tbD2Crop;
		private System.Windows.Forms.TextBox tbD2Iron;
		private System.Windows.Forms.TextBox tbD2Clay;
		private System.Windows.Forms.TextBox tbD2Wood;
		private System.Windows.Forms.PictureBox pb14;
		private System.Windows.Forms.PictureBox pb13;
		private System.Windows.Forms.PictureBox pb12;
		private System.Windows.Forms.PictureBox pb11;
		private System.Windows.Forms.TextBox tbDCropX;
		private System.Windows.Forms.TextBox tbD1Crop;
		private System.Windows.Forms.TextBox tbD1Iron;
		private System.Windows.Forms.TextBox tbD1Clay;
		private System.Windows.Forms.TextBox tbD1Wood;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.Label lCapacity;
		private System.Windows.Forms.Label lWarning;
		/// <summary>
		/// Set from the constructor argument and used only when passed on to
		/// ArmyTooltip.ShowTooltip.
		/// </summary>
		private bool speedServer;
		/// <summary>
		/// Shared tooltip window; when it is null or disposed, the next hover creates a new one.
		/// </summary>
		private ArmyTooltip frmArmyTooltip;

		#endregion

		#region Constructor, destructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulatorForm));
			this.gbAttacker = new System.Windows.Forms.GroupBox();
			this.tbACropX = new System.Windows.Forms.TextBox();
			this.tbACrop = new System.Windows.Forms.TextBox();
			this.tbAIron = new System.Windows.Forms.TextBox();
			this.tbAClay = new System.Windows.Forms.TextBox();
			this.tbAWood = new System.Windows.Forms.TextBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.cbAttacker = new System.Windows.Forms.ComboBox();
			this.rbAttack = new System.Windows.Forms.RadioButton();
			this.rbRaid = new System.Windows.Forms.RadioButton();
			this.label17 = new System.Windows.Forms.Label();
			this.nudAttPopulatio = new System.Windows.Forms.NumericUpDown();
			this.simulatorBox1 = new SytaRix.SimulatorBox();
			this.gbDefender = new System.Windows.Forms.GroupBox();
			this.tbD3Crop = new System.Windows.Forms.TextBox();
			this.tbD3Iron = new System.Windows.Forms.TextBox();
			this.tbD3Clay = new System.Windows.Forms.TextBox();
			this.tbD3Wood = new System.Windows.Forms.TextBox();
			this.pb18 = new System.Windows.Forms.PictureBox();
			this.pb17 = new System.Windows.Forms.PictureBox();
			this.pb16 = new System.Windows.Forms.PictureBox();
			this.pb15 = new System.Windows.Forms.PictureBox();
			this.tbD2Crop = new System.Windows.Forms.TextBox();
			this.tbD2Iron = new System.Windows.Forms.TextBox();
			this.tbD2Clay = new System.Windows.Forms.TextBox();
			this.tbD2Wood = new System.Windows.Forms.TextBox();
			this.pb14 = new System.Windows.Forms.PictureBox();
			this.pb13 = new System.Windows.Forms.PictureBox();
			this.pb12 = new System.Windows.Forms.PictureBox();
			this.pb11 = new System.Windows.Forms.PictureBox();
			this.tbDCropX = new System.Windows.Forms.TextBox();
			this.tbD1Crop = new System.Windows.Forms.TextBox();
			this.tbD1Iron = new System.Windows.Forms.TextBox();
			this.tbD1Clay = new System.Windows.Forms.TextBox();
			this.tbD1Wood = new System.Windows.Forms.TextBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.simulatorBox4 = new SytaRix.SimulatorBox();
			this.simulatorBox3 = new SytaRix.SimulatorBox();
			this.label3 = new System.Windows.Forms.Label();
			this.nudWall = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.nudPalace = new System.Windows.Forms.NumericUpDown();
			this.cbDefender = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.nudDefPopulation = new System.Windows.Forms.NumericUpDown();
			this.simulatorBox2 = new SytaRix.SimulatorBox();
			this.bClear = new System.Windows.Forms.Button();
			this.bReverse = new System.Windows.Forms.Button();
			this.lCapacity = new System.Windows.Forms.Label();
			this.lWarning = new System.Windows.Forms.Label();
			this.gbAttacker.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAttPopulatio)).BeginInit();
			this.gbDefender.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPalace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefPopulation)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAttacker
			// 
			this.gbAttacker.Controls.Add(this.tbACropX);
			this.gbAttacker.Controls.Add(this.tbACrop);
			this.gbAttacker.Controls.Add(this.tbAIron);
			this.gbAttacker.Controls.Add(this.tbAClay);
			this.gbAttacker.Controls.Add(this.tbAWood);
			this.gbAttacker.Controls.Add(this.pictureBox4);
			this.gbAttacker.Controls.Add(this.pictureBox3);
			this.gbAttacker.Controls.Add(this.pictureBox2);
			this.gbAttacker.Controls.Add(this.pictureBox1);
			this.gbAttacker.Controls.Add(this.pb1);
			this.gbAttacker.Controls.Add(this.cbAttacker);
			this.gbAttacker.Controls.Add(this.rbAttack);
			this.gbAttacker.Controls.Add(this.rbRaid);
			this.gbAttacker.Controls.Add(this.label17);
			this.gbAttacker.Controls.Add(this.nudAttPopulatio);
			this.gbAttacker.Controls.Add(this.simulatorBox1);
			this.gbAttacker.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAttacker.Location = new System.Drawing.Point(5, 5);
			this.gbAttacker.Name = "gbAttacker";
			this.gbAttacker.Size = new System.Drawing.Size(746, 146);
			this.gbAttacker.TabIndex = 0;
			this.gbAttacker.TabStop = false;
			this.gbAttacker.Text = "Útočník";
			// 
			// tbACropX
			// 
			this.tbACropX.Enabled = false;
			this.tbACropX.Location = new System.Drawing.Point(670, 18);
			this.tbACropX.Name = "tbACropX";
			this.tbACropX.ReadOnly = true;
			this.tbACropX.Size = new System.Drawing.Size(67, 20);
			this.tbACropX.TabIndex = 106;
			this.tbACropX.Text = "0";
			this.tbACropX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbACrop
			// 
			this.tbACrop.Enabled = false;
			this.tbACrop.Location = new System.Drawing.Point(670, 102);
			this.tbACrop.Name = "tbACrop";
			this.tbACrop.ReadOnly = true;
			this.tbACrop.Size = new System.Drawing.Size(67, 20);
			this.tbACrop.TabIndex = 105;
			this.tbACrop.Text = "0";
			this.tbACrop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbAIron
			// 
			this.tbAIron.Enabled = false;
			this.tbAIron.Location = new System.Drawing.Point(670, 82);
			this.tbAIron.Name = "tbAIron";
			this.tbAIron.ReadOnly = true;
			this.tbAIron.Size = new System.Drawing.Size(67, 20);
			this.tbAIron.TabIndex = 104;
			this.tbAIron.Text = "0";
			this.tbAIron.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbAClay
			// 
			this.tbAClay.Enabled = false;
			this.tbAClay.Location = new System.Drawing.Point(670, 62);
			this.tbAClay.Name = "tbAClay";
			this.tbAClay.ReadOnly = true;
			this.tbAClay.Size = new System.Drawing.Size(67, 20);
			this.tbAClay.TabIndex = 103;
			this.tbAClay.Text = "0";
			this.tbAClay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbAWood
			// 
			this.tbAWood.Enabled = false;
			this.tbAWood.Location = new System.Drawing.Point(670, 42);
			this.tbAWood.Name = "tbAWood";
			this.tbAWood.ReadOnly = true;
			this.tbAWood.Size = new System.Drawing.Size(67, 20);
			this.tbAWood.TabIndex = 102;
			this.tbAWood.Text = "0";
			this.tbAWood.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.Color.White;
			this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox4.Image = global::SytaRix.Properties.Resources.r_crop;
			this.pictureBox4.Location = new System.Drawing.Point(644, 103);
			this.pictureBox4.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(18, 18);
			this.pictureBox4.TabIndex = 100;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.White;
			this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox3.Image = global::SytaRix.Properties.Resources.r_iron;
			this.pictureBox3.Location = new System.Drawing.Point(644, 83);
			this.pictureBox3.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(18, 18);
			this.pictureBox3.TabIndex = 99;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.White;
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox2.Image = global::SytaRix.Properties.Resources.r_clay;
			this.pictureBox2.Location = new System.Drawing.Point(644, 63);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(18, 18);
			this.pictureBox2.TabIndex = 98;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Image = global::SytaRix.Properties.Resources.r_wood;
			this.pictureBox1.Location = new System.Drawing.Point(644, 43);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(18, 18);
			this.pictureBox1.TabIndex = 97;
			this.pictureBox1.TabStop = false;
			// 
			// pb1
			// 
			this.pb1.BackColor = System.Drawing.Color.White;
			this.pb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb1.Image = global::SytaRix.Properties.Resources.r_cropx;
			this.pb1.Location = new System.Drawing.Point(644, 19);
			this.pb1.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb1.Name = "pb1";
			this.pb1.Size = new System.Drawing.Size(18, 18);
			this.pb1.TabIndex = 96;
			this.pb1.TabStop = false;
			// 
			// cbAttacker
			// 
			this.cbAttacker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAttacker.FormattingEnabled = true;
			this.cbAttacker.Items.AddRange(new object[] {
            "Riman",
            "Germán",
            "Gál"});
			this.cbAttacker.Location = new System.Drawing.Point(12, 16);
			this.cbAttacker.Margin = new System.Windows.Forms.Padding(0);
			this.cbAttacker.Name = "cbAttacker";
			this.cbAttacker.Size = new System.Drawing.Size(66, 21);
			this.cbAttacker.TabIndex = 0;
			this.cbAttacker.SelectedIndexChanged += new System.EventHandler(this.cbAttacker_SelectedIndexChanged);
			// 
			// rbAttack
			// 
			this.rbAttack.AutoSize = true;
			this.rbAttack.Checked = true;
			this.rbAttack.Location = new System.Drawing.Point(234, 17);
			this.rbAttack.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.rbAttack.Name = "rbAttack";
			this.rbAttack.Size = new System.Drawing.Size(93, 17);
			this.rbAttack.TabIndex = 1;
			this.rbAttack.TabStop = true;
			this.rbAttack.Text = "Normálny útok";
			this.rbAttack.UseVisualStyleBackColor = true;
			this.rbAttack.CheckedChanged += new System.EventHandler(this.Recalculate);
			// 
			// rbRaid
			// 
			this.rbRaid.AutoSize = true;
			this.rbRaid.Location = new System.Drawing.Point(354, 17);
			this.rbRaid.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.rbRaid.Name = "rbRaid";
			this.rbRaid.Size = new System.Drawing.Size(54, 17);
			this.rbRaid.TabIndex = 2;
			this.rbRaid.Text = "Lúpež";
			this.rbRaid.UseVisualStyleBackColor = true;
			this.rbRaid.CheckedChanged += new System.EventHandler(this.Recalculate);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(94, 19);
			this.label17.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(57, 13);
			this.label17.TabIndex = 3;
			this.label17.Text = "Populácia:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudAttPopulatio
			// 
			this.nudAttPopulatio.Location = new System.Drawing.Point(154, 16);
			this.nudAttPopulatio.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.nudAttPopulatio.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			this.nudAttPopulatio.Name = "nudAttPopulatio";
			this.nudAttPopulatio.Size = new System.Drawing.Size(54, 20);
			this.nudAttPopulatio.TabIndex = 4;
			this.nudAttPopulatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudAttPopulatio.ValueChanged += new System.EventHandler(this.Recalculate);
			this.nudAttPopulatio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudAttPopulatio_KeyUp);
			// 
			// simulatorBox1
			// 
			this.simulatorBox1.Location = new System.Drawing.Point(6, 40);
			this.simulatorBox1.Name = "simulatorBox1";
			this.simulatorBox1.Size = new System.Drawing.Size(619, 85);
			this.simulatorBox1.TabIndex = 5;
			this.simulatorBox1.ValueChanged += new System.EventHandler(this.Recalculate);
			this.simulatorBox1.TroopMouseHover += new SytaRix.SimulatorBox.EventHandlerEx(this.TroopMouseMove);
			this.simulatorBox1.TroopMouseLeave += new System.EventHandler(this.TroopMouseLeave);
			// 
			// gbDefender
			// 
			this.gbDefender.Controls.Add(this.tbD3Crop);
			this.gbDefender.Controls.Add(this.tbD3Iron);
			this.gbDefender.Controls.Add(this.tbD3Clay);
			this.gbDefender.Controls.Add(this.tbD3Wood);
			this.gbDefender.Controls.Add(this.pb18);
			this.gbDefender.Controls.Add(this.pb17);
			this.gbDefender.Controls.Add(this.pb16);
			this.gbDefender.Controls.Add(this.pb15);
			this.gbDefender.Controls.Add(this.tbD2Crop);
			this.gbDefender.Controls.Add(this.tbD2Iron);
			this.gbDefender.Controls.Add(this.tbD2Clay);
			this.gbDefender.Controls.Add(this.tbD2Wood);
			this.gbDefender.Controls.Add(this.pb14);
			this.gbDefender.Controls.Add(this.pb13);
			this.gbDefender.Controls.Add(this.pb12);
			this.gbDefender.Controls.Add(this.pb11);
			this.gbDefender.Controls.Add(this.tbDCropX);
			this.gbDefender.Controls.Add(this.tbD1Crop);
			this.gbDefender.Controls.Add(this.tbD1Iron);
			this.gbDefender.Controls.Add(this.tbD1Clay);
			this.gbDefender.Controls.Add(this.tbD1Wood);
			this.gbDefender.Controls.Add(this.pictureBox5);
			this.gbDefender.Controls.Add(this.pictureBox6);
			this.gbDefender.Controls.Add(this.pictureBox7);
			this.gbDefender.Controls.Add(this.pictureBox8);
			this.gbDefender.Controls.Add(this.pictureBox9);
			this.gbDefender.Controls.Add(this.simulatorBox4);
			this.gbDefender.Controls.Add(this.simulatorBox3);
			this.gbDefender.Controls.Add(this.label3);
			this.gbDefender.Controls.Add(this.nudWall);
			this.gbDefender.Controls.Add(this.label2);
			this.gbDefender.Controls.Add(this.nudPalace);
			this.gbDefender.Controls.Add(this.cbDefender);
			this.gbDefender.Controls.Add(this.label1);
			this.gbDefender.Controls.Add(this.nudDefPopulation);
			this.gbDefender.Controls.Add(this.simulatorBox2);
			this.gbDefender.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbDefender.Location = new System.Drawing.Point(5, 151);
			this.gbDefender.Name = "gbDefender";
			this.gbDefender.Size = new System.Drawing.Size(746, 318);
			this.gbDefender.TabIndex = 1;
			this.gbDefender.TabStop = false;
			this.gbDefender.Text = "Obránca";
			// 
			// tbD3Crop
			// 
			this.tbD3Crop.Enabled = false;
			this.tbD3Crop.Location = new System.Drawing.Point(670, 289);
			this.tbD3Crop.Name = "tbD3Crop";
			this.tbD3Crop.ReadOnly = true;
			this.tbD3Crop.Size = new System.Drawing.Size(67, 20);
			this.tbD3Crop.TabIndex = 133;
			this.tbD3Crop.Text = "0";
			this.tbD3Crop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD3Iron
			// 
			this.tbD3Iron.Enabled = false;
			this.tbD3Iron.Location = new System.Drawing.Point(670, 269);
			this.tbD3Iron.Name = "tbD3Iron";
			this.tbD3Iron.ReadOnly = true;
			this.tbD3Iron.Size = new System.Drawing.Size(67, 20);
			this.tbD3Iron.TabIndex = 132;
			this.tbD3Iron.Text = "0";
			this.tbD3Iron.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD3Clay
			// 
			this.tbD3Clay.Enabled = false;
			this.tbD3Clay.Location = new System.Drawing.Point(670, 249);
			this.tbD3Clay.Name = "tbD3Clay";
			this.tbD3Clay.ReadOnly = true;
			this.tbD3Clay.Size = new System.Drawing.Size(67, 20);
			this.tbD3Clay.TabIndex = 131;
			this.tbD3Clay.Text = "0";
			this.tbD3Clay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD3Wood
			// 
			this.tbD3Wood.Enabled = false;
			this.tbD3Wood.Location = new System.Drawing.Point(670, 229);
			this.tbD3Wood.Name = "tbD3Wood";
			this.tbD3Wood.ReadOnly = true;
			this.tbD3Wood.Size = new System.Drawing.Size(67, 20);
			this.tbD3Wood.TabIndex = 130;
			this.tbD3Wood.Text = "0";
			this.tbD3Wood.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pb18
			// 
			this.pb18.BackColor = System.Drawing.Color.White;
			this.pb18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb18.Image = global::SytaRix.Properties.Resources.r_crop;
			this.pb18.Location = new System.Drawing.Point(644, 290);
			this.pb18.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb18.Name = "pb18";
			this.pb18.Size = new System.Drawing.Size(18, 18);
			this.pb18.TabIndex = 129;
			this.pb18.TabStop = false;
			// 
			// pb17
			// 
			this.pb17.BackColor = System.Drawing.Color.White;
			this.pb17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb17.Image = global::SytaRix.Properties.Resources.r_iron;
			this.pb17.Location = new System.Drawing.Point(644, 270);
			this.pb17.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb17.Name = "pb17";
			this.pb17.Size = new System.Drawing.Size(18, 18);
			this.pb17.TabIndex = 128;
			this.pb17.TabStop = false;
			// 
			// pb16
			// 
			this.pb16.BackColor = System.Drawing.Color.White;
			this.pb16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb16.Image = global::SytaRix.Properties.Resources.r_clay;
			this.pb16.Location = new System.Drawing.Point(644, 250);
			this.pb16.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb16.Name = "pb16";
			this.pb16.Size = new System.Drawing.Size(18, 18);
			this.pb16.TabIndex = 127;
			this.pb16.TabStop = false;
			// 
			// pb15
			// 
			this.pb15.BackColor = System.Drawing.Color.White;
			this.pb15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb15.Image = global::SytaRix.Properties.Resources.r_wood;
			this.pb15.Location = new System.Drawing.Point(644, 230);
			this.pb15.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb15.Name = "pb15";
			this.pb15.Size = new System.Drawing.Size(18, 18);
			this.pb15.TabIndex = 126;
			this.pb15.TabStop = false;
			// 
			// tbD2Crop
			// 
			this.tbD2Crop.Enabled = false;
			this.tbD2Crop.Location = new System.Drawing.Point(670, 198);
			this.tbD2Crop.Name = "tbD2Crop";
			this.tbD2Crop.ReadOnly = true;
			this.tbD2Crop.Size = new System.Drawing.Size(67, 20);
			this.tbD2Crop.TabIndex = 125;
			this.tbD2Crop.Text = "0";
			this.tbD2Crop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD2Iron
			// 
			this.tbD2Iron.Enabled = false;
			this.tbD2Iron.Location = new System.Drawing.Point(670, 178);
			this.tbD2Iron.Name = "tbD2Iron";
			this.tbD2Iron.ReadOnly = true;
			this.tbD2Iron.Size = new System.Drawing.Size(67, 20);
			this.tbD2Iron.TabIndex = 124;
			this.tbD2Iron.Text = "0";
			this.tbD2Iron.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD2Clay
			// 
			this.tbD2Clay.Enabled = false;
			this.tbD2Clay.Location = new System.Drawing.Point(670, 158);
			this.tbD2Clay.Name = "tbD2Clay";
			this.tbD2Clay.ReadOnly = true;
			this.tbD2Clay.Size = new System.Drawing.Size(67, 20);
			this.tbD2Clay.TabIndex = 123;
			this.tbD2Clay.Text = "0";
			this.tbD2Clay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD2Wood
			// 
			this.tbD2Wood.Enabled = false;
			this.tbD2Wood.Location = new System.Drawing.Point(670, 138);
			this.tbD2Wood.Name = "tbD2Wood";
			this.tbD2Wood.ReadOnly = true;
			this.tbD2Wood.Size = new System.Drawing.Size(67, 20);
			this.tbD2Wood.TabIndex = 122;
			this.tbD2Wood.Text = "0";
			this.tbD2Wood.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pb14
			// 
			this.pb14.BackColor = System.Drawing.Color.White;
			this.pb14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb14.Image = global::SytaRix.Properties.Resources.r_crop;
			this.pb14.Location = new System.Drawing.Point(644, 199);
			this.pb14.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb14.Name = "pb14";
			this.pb14.Size = new System.Drawing.Size(18, 18);
			this.pb14.TabIndex = 121;
			this.pb14.TabStop = false;
			// 
			// pb13
			// 
			this.pb13.BackColor = System.Drawing.Color.White;
			this.pb13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb13.Image = global::SytaRix.Properties.Resources.r_iron;
			this.pb13.Location = new System.Drawing.Point(644, 179);
			this.pb13.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb13.Name = "pb13";
			this.pb13.Size = new System.Drawing.Size(18, 18);
			this.pb13.TabIndex = 120;
			this.pb13.TabStop = false;
			// 
			// pb12
			// 
			this.pb12.BackColor = System.Drawing.Color.White;
			this.pb12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb12.Image = global::SytaRix.Properties.Resources.r_clay;
			this.pb12.Location = new System.Drawing.Point(644, 159);
			this.pb12.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb12.Name = "pb12";
			this.pb12.Size = new System.Drawing.Size(18, 18);
			this.pb12.TabIndex = 119;
			this.pb12.TabStop = false;
			// 
			// pb11
			// 
			this.pb11.BackColor = System.Drawing.Color.White;
			this.pb11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb11.Image = global::SytaRix.Properties.Resources.r_wood;
			this.pb11.Location = new System.Drawing.Point(644, 139);
			this.pb11.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pb11.Name = "pb11";
			this.pb11.Size = new System.Drawing.Size(18, 18);
			this.pb11.TabIndex = 118;
			this.pb11.TabStop = false;
			// 
			// tbDCropX
			// 
			this.tbDCropX.Enabled = false;
			this.tbDCropX.Location = new System.Drawing.Point(670, 23);
			this.tbDCropX.Name = "tbDCropX";
			this.tbDCropX.ReadOnly = true;
			this.tbDCropX.Size = new System.Drawing.Size(67, 20);
			this.tbDCropX.TabIndex = 116;
			this.tbDCropX.Text = "0";
			this.tbDCropX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD1Crop
			// 
			this.tbD1Crop.Enabled = false;
			this.tbD1Crop.Location = new System.Drawing.Point(670, 107);
			this.tbD1Crop.Name = "tbD1Crop";
			this.tbD1Crop.ReadOnly = true;
			this.tbD1Crop.Size = new System.Drawing.Size(67, 20);
			this.tbD1Crop.TabIndex = 115;
			this.tbD1Crop.Text = "0";
			this.tbD1Crop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD1Iron
			// 
			this.tbD1Iron.Enabled = false;
			this.tbD1Iron.Location = new System.Drawing.Point(670, 87);
			this.tbD1Iron.Name = "tbD1Iron";
			this.tbD1Iron.ReadOnly = true;
			this.tbD1Iron.Size = new System.Drawing.Size(67, 20);
			this.tbD1Iron.TabIndex = 114;
			this.tbD1Iron.Text = "0";
			this.tbD1Iron.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD1Clay
			// 
			this.tbD1Clay.Enabled = false;
			this.tbD1Clay.Location = new System.Drawing.Point(670, 67);
			this.tbD1Clay.Name = "tbD1Clay";
			this.tbD1Clay.ReadOnly = true;
			this.tbD1Clay.Size = new System.Drawing.Size(67, 20);
			this.tbD1Clay.TabIndex = 113;
			this.tbD1Clay.Text = "0";
			this.tbD1Clay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbD1Wood
			// 
			this.tbD1Wood.Enabled = false;
			this.tbD1Wood.Location = new System.Drawing.Point(670, 47);
			this.tbD1Wood.Name = "tbD1Wood";
			this.tbD1Wood.ReadOnly = true;
			this.tbD1Wood.Size = new System.Drawing.Size(67, 20);
			this.tbD1Wood.TabIndex = 112;
			this.tbD1Wood.Text = "0";
			this.tbD1Wood.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.Color.White;
			this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox5.Image = global::SytaRix.Properties.Resources.r_crop;
			this.pictureBox5.Location = new System.Drawing.Point(644, 108);
			this.pictureBox5.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(18, 18);
			this.pictureBox5.TabIndex = 111;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = System.Drawing.Color.White;
			this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox6.Image = global::SytaRix.Properties.Resources.r_iron;
			this.pictureBox6.Location = new System.Drawing.Point(644, 88);
			this.pictureBox6.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(18, 18);
			this.pictureBox6.TabIndex = 110;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.BackColor = System.Drawing.Color.White;
			this.pictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox7.Image = global::SytaRix.Properties.Resources.r_clay;
			this.pictureBox7.Location = new System.Drawing.Point(644, 68);
			this.pictureBox7.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(18, 18);
			this.pictureBox7.TabIndex = 109;
			this.pictureBox7.TabStop = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.BackColor = System.Drawing.Color.White;
			this.pictureBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox8.Image = global::SytaRix.Properties.Resources.r_wood;
			this.pictureBox8.Location = new System.Drawing.Point(644, 48);
			this.pictureBox8.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(18, 18);
			this.pictureBox8.TabIndex = 108;
			this.pictureBox8.TabStop = false;
			// 
			// pictureBox9
			// 
			this.pictureBox9.BackColor = System.Drawing.Color.White;
			this.pictureBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox9.Image = global::SytaRix.Properties.Resources.r_cropx;
			this.pictureBox9.Location = new System.Drawing.Point(644, 24);
			this.pictureBox9.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(18, 18);
			this.pictureBox9.TabIndex = 107;
			this.pictureBox9.TabStop = false;
			// 
			// simulatorBox4
			// 
			this.simulatorBox4.Location = new System.Drawing.Point(6, 226);
			this.simulatorBox4.Name = "simulatorBox4";
			this.simulatorBox4.Size = new System.Drawing.Size(619, 85);
			this.simulatorBox4.TabIndex = 9;
			this.simulatorBox4.ValueChanged += new System.EventHandler(this.Recalculate);
			this.simulatorBox4.TroopMouseHover += new SytaRix.SimulatorBox.EventHandlerEx(this.TroopMouseMove);
			this.simulatorBox4.TroopMouseLeave += new System.EventHandler(this.TroopMouseLeave);
			// 
			// simulatorBox3
			// 
			this.simulatorBox3.Location = new System.Drawing.Point(6, 135);
			this.simulatorBox3.Name = "simulatorBox3";
			this.simulatorBox3.Size = new System.Drawing.Size(619, 85);
			this.simulatorBox3.TabIndex = 8;
			this.simulatorBox3.ValueChanged += new System.EventHandler(this.Recalculate);
			this.simulatorBox3.TroopMouseHover += new SytaRix.SimulatorBox.EventHandlerEx(this.TroopMouseMove);
			this.simulatorBox3.TroopMouseLeave += new System.EventHandler(this.TroopMouseLeave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(409, 23);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Hradby:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudWall
			// 
			this.nudWall.Location = new System.Drawing.Point(456, 21);
			this.nudWall.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.nudWall.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudWall.Name = "nudWall";
			this.nudWall.Size = new System.Drawing.Size(54, 20);
			this.nudWall.TabIndex = 6;
			this.nudWall.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudWall.ValueChanged += new System.EventHandler(this.Recalculate);
			this.nudWall.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudAttPopulatio_KeyUp);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(232, 23);
			this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(95, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Palác/Rezidencia:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudPalace
			// 
			this.nudPalace.Location = new System.Drawing.Point(330, 21);
			this.nudPalace.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.nudPalace.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudPalace.Name = "nudPalace";
			this.nudPalace.Size = new System.Drawing.Size(54, 20);
			this.nudPalace.TabIndex = 4;
			this.nudPalace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudPalace.ValueChanged += new System.EventHandler(this.Recalculate);
			this.nudPalace.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudAttPopulatio_KeyUp);
			// 
			// cbDefender
			// 
			this.cbDefender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDefender.FormattingEnabled = true;
			this.cbDefender.Items.AddRange(new object[] {
            "Riman",
            "Germán",
            "Gál",
            "Príroda"});
			this.cbDefender.Location = new System.Drawing.Point(12, 19);
			this.cbDefender.Margin = new System.Windows.Forms.Padding(0);
			this.cbDefender.Name = "cbDefender";
			this.cbDefender.Size = new System.Drawing.Size(66, 21);
			this.cbDefender.TabIndex = 0;
			this.cbDefender.SelectedIndexChanged += new System.EventHandler(this.cbDefender_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(94, 23);
			this.label1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Populácia:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudDefPopulation
			// 
			this.nudDefPopulation.Location = new System.Drawing.Point(154, 21);
			this.nudDefPopulation.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.nudDefPopulation.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			this.nudDefPopulation.Name = "nudDefPopulation";
			this.nudDefPopulation.Size = new System.Drawing.Size(54, 20);
			this.nudDefPopulation.TabIndex = 2;
			this.nudDefPopulation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudDefPopulation.ValueChanged += new System.EventHandler(this.Recalculate);
			this.nudDefPopulation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudAttPopulatio_KeyUp);
			// 
			// simulatorBox2
			// 
			this.simulatorBox2.Location = new System.Drawing.Point(6, 44);
			this.simulatorBox2.Name = "simulatorBox2";
			this.simulatorBox2.Size = new System.Drawing.Size(619, 85);
			this.simulatorBox2.TabIndex = 7;
			this.simulatorBox2.ValueChanged += new System.EventHandler(this.Recalculate);
			this.simulatorBox2.TroopMouseHover += new SytaRix.SimulatorBox.EventHandlerEx(this.TroopMouseMove);
			this.simulatorBox2.TroopMouseLeave += new System.EventHandler(this.TroopMouseLeave);
			// 
			// bClear
			// 
			this.bClear.Location = new System.Drawing.Point(592, 477);
			this.bClear.Name = "bClear";
			this.bClear.Size = new System.Drawing.Size(75, 23);
			this.bClear.TabIndex = 2;
			this.bClear.Text = "Vymazať";
			this.bClear.UseVisualStyleBackColor = true;
			this.bClear.Click += new System.EventHandler(this.bClear_Click);
			// 
			// bReverse
			// 
			this.bReverse.Location = new System.Drawing.Point(673, 477);
			this.bReverse.Name = "bReverse";
			this.bReverse.Size = new System.Drawing.Size(75, 23);
			this.bReverse.TabIndex = 3;
			this.bReverse.Text = "Otočiť";
			this.bReverse.UseVisualStyleBackColor = true;
			this.bReverse.Click += new System.EventHandler(this.bReverse_Click);
			// 
			// lCapacity
			// 
			this.lCapacity.Location = new System.Drawing.Point(432, 21);
			this.lCapacity.Name = "lCapacity";
			this.lCapacity.Size = new System.Drawing.Size(196, 20);
			this.lCapacity.TabIndex = 107;
			this.lCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lWarning
			// 
			this.lWarning.AutoSize = true;
			this.lWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lWarning.ForeColor = System.Drawing.Color.Maroon;
			this.lWarning.Location = new System.Drawing.Point(6, 477);
			this.lWarning.Name = "lWarning";
			this.lWarning.Size = new System.Drawing.Size(497, 26);
			this.lWarning.TabIndex = 108;
			this.lWarning.Text = "UPOZORNENIE: Tento simulátor môže byť v niektorých situáciách nepresný (najmä pri" +
    "\r\npoužití baranidiel), preto je lepšie používať Lorberix simulátor v pluskovom úč" +
    "te.";
			// 
			// SimulatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(756, 508);
			this.Controls.Add(this.lWarning);
			this.Controls.Add(this.lCapacity);
			this.Controls.Add(this.bReverse);
			this.Controls.Add(this.bClear);
			this.Controls.Add(this.gbDefender);
			this.Controls.Add(this.gbAttacker);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SimulatorForm";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Simulator";
			this.gbAttacker.ResumeLayout(false);
			this.gbAttacker.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAttPopulatio)).EndInit();
			this.gbDefender.ResumeLayout(false);
			this.gbDefender.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPalace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefPopulation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		private PictureBox[] pbAttackerImgs = new PictureBox[10];
		/// <summary>
		/// True until the constructor finishes. Recalculate returns at once while it is set, so the
		/// default SelectedIndex assignments in the constructor do not run a simulation on a
		/// half-initialised form.
		/// </summary>
		private bool init = true;

		public SimulatorForm(bool speedServer)
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Utils.FixForMono(nudAttPopulatio, nudDefPopulation, nudWall, nudPalace);

			// Setting the indexes raises the SelectedIndexChanged handlers, which assign races to
			// the troop boxes, while init still blocks the simulation itself.
			cbAttacker.SelectedIndex = 0;
			cbDefender.SelectedIndex = 0;
			
			init = false;
			this.speedServer = speedServer;
		}

		#region Control handlers

		private void cbAttacker_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index plus one is cast to RaceType. Recalculate treats index 0 as Roman,
			// so the item order must match the enum order.
			simulatorBox1.SetRace((RaceType)cbAttacker.SelectedIndex + 1);
			Recalculate(null, null);
		}

		private void cbDefender_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 3 is the nature entry, which has no match in the three-item attacking combo,
			// so swapping sides is disabled for it.
			bReverse.Enabled = (cbDefender.SelectedIndex != 3);
			RaceType race = (cbDefender.SelectedIndex == 3 ? RaceType.Nature : (RaceType)cbDefender.SelectedIndex + 1);
			simulatorBox2.SetRace(race);

			// Nature has no reinforcements, so the second and third defender boxes and their cost
			// displays are hidden.
			bool visible = (race != RaceType.Nature);
			simulatorBox3.Visible = visible;
			simulatorBox4.Visible = visible;
			pb11.Visible = visible;
			pb12.Visible = visible;
			pb13.Visible = visible;
			pb14.Visible = visible;
			pb15.Visible = visible;
			pb16.Visible = visible;
			pb17.Visible = visible;
			pb18.Visible = visible;
			tbD2Wood.Visible = visible;
			tbD3Wood.Visible = visible;
			tbD2Clay.Visible = visible;
			tbD3Clay.Visible = visible;
			tbD2Iron.Visible = visible;
			tbD3Iron.Visible = visible;
			tbD2Crop.Visible = visible;
			tbD3Crop.Visible = visible;

			// The two reinforcement boxes always take the two races not chosen for the main
			// defender, in the fixed order Roman, Teuton, Gaul. Recalculate relies on this same
			// order when it maps boxes to armies.
			switch (race)
			{
				case RaceType.Roman:
					simulatorBox3.SetRace(RaceType.Teuton);
					simulatorBox4.SetRace(RaceType.Gaul);
					break;
				case RaceType.Teuton:
					simulatorBox3.SetRace(RaceType.Roman);
					simulatorBox4.SetRace(RaceType.Gaul);
					break;
				case RaceType.Gaul:
					simulatorBox3.SetRace(RaceType.Roman);
					simulatorBox4.SetRace(RaceType.Teuton);
					break;
			}

			Recalculate(null, null);
		}

		private void Recalculate(object sender, System.EventArgs e)
		{
			Recalculate();
		}

		#endregion

		/// <summary>
		/// Rebuilds every army from the controls on each call, runs the simulation and refreshes
		/// every output; nothing is kept between calls.
		/// </summary>
		private void Recalculate()
		{
			if (init)
			    return;

			RaceType raceA = (RaceType)cbAttacker.SelectedIndex + 1;
			float popA = 1f;

			// popA is the ratio of attacking to defending population; for example, 300 and 150
			// give 2.0. It stays 1 when the defending population is 0, which avoids dividing by
			// zero.
			if (nudDefPopulation.Value > 0)
				popA = (float)nudAttPopulatio.Value / (float)nudDefPopulation.Value;

			Army attacker = new Army();
			Army defender1 = new Army();
			Army defender2 = new Army();
			Army defender3 = new Army();

			attacker.Troops = simulatorBox1.GetTroops();
			attacker.Levels = simulatorBox1.GetLevels();

			bool nature = (cbDefender.SelectedIndex == 3);
			SimulatorBox sbBox1, sbBox2, sbBox3;
			sbBox1 = sbBox2 = sbBox3 = null;

			// The three defender armies are fixed by race (defender1 Roman, defender2 Teuton,
			// defender3 Gaul), whichever box shows them. This switch maps the visible boxes onto
			// those slots and gives the wall only to the selected main defender's army. For
			// nature, only defender1 is filled, from the main box.
			switch (cbDefender.SelectedIndex)
			{
				case 0:
					sbBox1 = simulatorBox2;
					sbBox2 = simulatorBox3;
					sbBox3 = simulatorBox4;
					defender1.Wall = (int)nudWall.Value;
					break;
				case 1:
					sbBox2 = simulatorBox2;
					sbBox1 = simulatorBox3;
					sbBox3 = simulatorBox4;
					defender2.Wall = (int)nudWall.Value;
					break;
				case 2:
					sbBox3 = simulatorBox2;
					sbBox1 = simulatorBox3;
					sbBox2 = simulatorBox4;
					defender3.Wall = (int)nudWall.Value;
					break;
				case 3:
					sbBox1 = simulatorBox2;
					break;
			}

			defender1.Troops = sbBox1.GetTroops();
			defender1.Levels = sbBox1.GetLevels();

			// With nature, defender2 and defender3 stay as freshly constructed armies and their
			// boxes are never read.
			if (!nature)
			{
				defender2.Troops = sbBox2.GetTroops();
				defender3.Troops = sbBox3.GetTroops();
				defender2.Levels = sbBox2.GetLevels();
				defender3.Levels = sbBox3.GetLevels();
			}

			// The armies are passed by ref, and the Losts values read below come back from this
			// call.
			Simulator.Calculate(raceA, ref attacker, ref defender1, ref defender2, ref defender3, popA, (int)nudPalace.Value, rbRaid.Checked, nature);

			// Losses go back to the same boxes the troops came from, so each box shows its own
			// casualties.
			sbBox1.SetLosts(defender1.Losts);

			if (!nature)
			{
				sbBox2.SetLosts(defender2.Losts);
				sbBox3.SetLosts(defender3.Losts);
			}

			simulatorBox1.SetLosts(attacker.Losts);

			WoodClayIronCrop cost;
			// All figures are formatted with N0: whole numbers with the current culture's group
			// separators.
			cost = Simulator.CalculateResourceLost(raceA, attacker);
			tbAWood.Text = cost.Wood.ToString("N0");
			tbAClay.Text = cost.Clay.ToString("N0");
			tbAIron.Text = cost.Iron.ToString("N0");
			tbACrop.Text = cost.Crop.ToString("N0");

			tbACropX.Text = Simulator.CalculateCropXLost(raceA, attacker).ToString("N0");

			// Defender costs are only computed for a player defender.
			if (!nature)
			{
				Army defender = null;
				Army benefeciary1, benefeciary3;
				benefeciary1 = benefeciary3 = null;
				RaceType raceB, raceC, raceD;
				raceB = raceC = raceD = RaceType.Unknown;

				// The selected race's army goes in the D1 fields, and the two reinforcements
				// follow in the same order as simulatorBox3 and simulatorBox4, so each cost column
				// sits beside the box it sums up. For example, for index 1 the main Teuton army is
				// defender2, with Roman defender1 and Gaul defender3 as reinforcements.
				switch (cbDefender.SelectedIndex)
				{
					case 0:
						defender = defender1;
						benefeciary1 = defender2;
						benefeciary3 = defender3;
						raceB = RaceType.Roman;
						raceC = RaceType.Teuton;
						raceD = RaceType.Gaul;
						break;
					case 1:
						defender = defender2;
						benefeciary1 = defender1;
						benefeciary3 = defender3;
						raceB = RaceType.Teuton;
						raceC = RaceType.Roman;
						raceD = RaceType.Gaul;
						break;
					case 2:
						defender = defender3;
						benefeciary1 = defender1;
						benefeciary3 = defender2;
						raceB = RaceType.Gaul;
						raceC = RaceType.Roman;
						raceD = RaceType.Teuton;
						break;

				}

				tbDCropX.Text = Simulator.CalculateCropXLost(raceB, defender).ToString("N0");

				cost = Simulator.CalculateResourceLost(raceB, defender);
				tbD1Wood.Text = cost.Wood.ToString("N0");
				tbD1Clay.Text = cost.Clay.ToString("N0");
				tbD1Iron.Text = cost.Iron.ToString("N0");
				tbD1Crop.Text = cost.Crop.ToString("N0");

				cost = Simulator.CalculateResourceLost(raceC, benefeciary1);
				tbD2Wood.Text = cost.Wood.ToString("N0");
				tbD2Clay.Text = cost.Clay.ToString("N0");
				tbD2Iron.Text = cost.Iron.ToString("N0");
				tbD2Crop.Text = cost.Crop.ToString("N0");

				cost = Simulator.CalculateResourceLost(raceD, benefeciary3);
				tbD3Wood.Text = cost.Wood.ToString("N0");
				tbD3Clay.Text = cost.Clay.ToString("N0");
				tbD3Iron.Text = cost.Iron.ToString("N0");
				tbD3Crop.Text = cost.Crop.ToString("N0");
			}

			// Total carrying capacity of the attacking army, recomputed from its troops on every
			// call.
			lCapacity.Text = "Celková nosnosť: " + Simulator.CalculateLup(raceA, attacker).ToString("N0");

		}

		/// <summary>
		/// Shared KeyUp handler for all four numeric boxes. Reading Value in Recalculate commits
		/// the typed text, so results follow typing without leaving the box.
		/// </summary>
		private void nudAttPopulatio_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Recalculate();
		}

		/// <summary>
		/// Each reset raises ValueChanged, and so Recalculate, only when the value actually
		/// changes. The races and the attack/raid choice are kept.
		/// </summary>
		private void bClear_Click(object sender, System.EventArgs e)
		{
			simulatorBox1.Clear();
			simulatorBox2.Clear();
			simulatorBox3.Clear();
			simulatorBox4.Clear();
			nudAttPopulatio.Value = 0;
			nudDefPopulation.Value = 0;
			nudPalace.Value = 0;
			nudWall.Value = 0;
		}

		/// <summary>
		/// Swaps troops and levels between the attacking box and the main defender box, then the
		/// populations and the races. Each population and combo assignment fires its own handler,
		/// so several intermediate recalculations run. Wall, palace and the reinforcement boxes are
		/// left unchanged.
		/// </summary>
		private void bReverse_Click(object sender, System.EventArgs e)
		{
			int[] temp, temp2;
			temp = simulatorBox1.GetTroops();
			temp2 = simulatorBox1.GetLevels();

			simulatorBox1.SetTroops(simulatorBox2.GetTroops());
			simulatorBox1.SetLevels(simulatorBox2.GetLevels());
			simulatorBox2.SetTroops(temp);
			simulatorBox2.SetLevels(temp2);

			decimal boxValue = nudAttPopulatio.Value;
			nudAttPopulatio.Value = nudDefPopulation.Value;
			nudDefPopulation.Value = boxValue;

			int selIndex = cbAttacker.SelectedIndex;
			cbAttacker.SelectedIndex = cbDefender.SelectedIndex;
			cbDefender.SelectedIndex = selIndex;
		}


        private void TroopMouseMove(object sender, System.EventArgs e, int index)
        {
            // A disposed window is replaced, not reused, because showing a disposed form would
            // fail.
            if (frmArmyTooltip == null || frmArmyTooltip.IsDisposed)
            {
                frmArmyTooltip = null;
                frmArmyTooltip = new ArmyTooltip();
            }

            frmArmyTooltip.ShowTooltip(index, speedServer);
        }

        private void TroopMouseLeave(object sender, System.EventArgs e)
        {
            if (frmArmyTooltip != null && !frmArmyTooltip.IsDisposed)
            {
                frmArmyTooltip.Close();
            }
            // Cleared in every case so the next hover starts a new window.
            frmArmyTooltip = null;
        }
    }
}
