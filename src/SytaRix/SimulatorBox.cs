using System;
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// Grid of ten troop columns: each column has a hover image, a troop count, a read-only loss
    /// count and a level. The host reads inputs through GetTroops and GetLevels and writes results
    /// back through the Set methods.
    /// </summary>
    public class SimulatorBox : UserControl
    {
        #region IDisposable Support
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base control
        /// release the child controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label lRace;
        /// <summary>
        /// Level inputs for columns 0 to 9, limited to 0..20; they share the troop handlers, so a
        /// level edit raises the same ValueChanged as a troop edit.
        /// </summary>
        private NumericUpDown nudLevel9;
        private NumericUpDown nudLevel8;
        private NumericUpDown nudLevel7;
        private NumericUpDown nudLevel6;
        private NumericUpDown nudLevel5;
        private NumericUpDown nudLevel4;
        private NumericUpDown nudLevel3;
        private NumericUpDown nudLevel2;
        private NumericUpDown nudLevel1;
        private NumericUpDown nudLevel0;
        /// <summary>
        /// Loss fields are disabled and read-only, range 0..100000, and are filled only through
        /// SetLosts or zeroed by Clear.
        /// </summary>
        private NumericUpDown nudLosts9;
        private NumericUpDown nudLosts8;
        private NumericUpDown nudLosts7;
        private NumericUpDown nudLosts6;
        private NumericUpDown nudLosts5;
        private NumericUpDown nudLosts4;
        private NumericUpDown nudLosts3;
        private NumericUpDown nudLosts2;
        private NumericUpDown nudLosts1;
        private NumericUpDown nudLosts0;
        /// <summary>
        /// Troop inputs, range 0..99999; setting a value outside this range through SetTroops
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private NumericUpDown nudTroops9;
        private NumericUpDown nudTroops8;
        private NumericUpDown nudTroops7;
        private NumericUpDown nudTroops6;
        private NumericUpDown nudTroops5;
        private NumericUpDown nudTroops4;
        private NumericUpDown nudTroops3;
        private NumericUpDown nudTroops2;
        private NumericUpDown nudTroops1;
        private NumericUpDown nudTroops0;
        /// <summary>
        /// Image columns carry Tag values 1 to 10, one more than their field suffix, and the hover
        /// handler uses these tags to build its index.
        /// </summary>
        private PictureBox pbAttackerImg9;
        private PictureBox pbAttackerImg8;
        private PictureBox pbAttackerImg7;
        private PictureBox pbAttackerImg6;
        private PictureBox pbAttackerImg5;
        private PictureBox pbAttackerImg4;
        private PictureBox pbAttackerImg3;
        private PictureBox pbAttackerImg2;
        private PictureBox pbAttackerImg1;
        private PictureBox pbAttackerImg0;

        #region Designer
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lRace = new System.Windows.Forms.Label();
            this.nudLevel9 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel8 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel7 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel6 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel5 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel4 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel3 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel2 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel1 = new System.Windows.Forms.NumericUpDown();
            this.nudLevel0 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts9 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts8 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts7 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts6 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts5 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts4 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts3 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts2 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts1 = new System.Windows.Forms.NumericUpDown();
            this.nudLosts0 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops9 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops8 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops7 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops6 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops5 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops4 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops3 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops2 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops1 = new System.Windows.Forms.NumericUpDown();
            this.nudTroops0 = new System.Windows.Forms.NumericUpDown();
            this.pbAttackerImg9 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg8 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg7 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg6 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg5 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg4 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg3 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg2 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg1 = new System.Windows.Forms.PictureBox();
            this.pbAttackerImg0 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg0)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Jednotky";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.TabIndex = 12;
            this.label2.Text = "Straty";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.TabIndex = 23;
            this.label3.Text = "Úroveň";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lRace
            // 
            this.lRace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lRace.Location = new System.Drawing.Point(3, 2);
            this.lRace.Name = "lRace";
            this.lRace.Size = new System.Drawing.Size(73, 20);
            this.lRace.TabIndex = 0;
            this.lRace.Text = "Rasa";
            this.lRace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudLevel9
            // 
            this.nudLevel9.Location = new System.Drawing.Point(565, 63);
            this.nudLevel9.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel9.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel9.Name = "nudLevel9";
            this.nudLevel9.Size = new System.Drawing.Size(54, 20);
            this.nudLevel9.TabIndex = 33;
            this.nudLevel9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel9.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel9.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel8
            // 
            this.nudLevel8.Location = new System.Drawing.Point(511, 63);
            this.nudLevel8.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel8.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel8.Name = "nudLevel8";
            this.nudLevel8.Size = new System.Drawing.Size(54, 20);
            this.nudLevel8.TabIndex = 32;
            this.nudLevel8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel8.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel8.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel7
            // 
            this.nudLevel7.Location = new System.Drawing.Point(457, 63);
            this.nudLevel7.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel7.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel7.Name = "nudLevel7";
            this.nudLevel7.Size = new System.Drawing.Size(54, 20);
            this.nudLevel7.TabIndex = 31;
            this.nudLevel7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel7.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel7.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel6
            // 
            this.nudLevel6.Location = new System.Drawing.Point(403, 63);
            this.nudLevel6.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel6.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel6.Name = "nudLevel6";
            this.nudLevel6.Size = new System.Drawing.Size(54, 20);
            this.nudLevel6.TabIndex = 30;
            this.nudLevel6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel6.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel6.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel5
            // 
            this.nudLevel5.Location = new System.Drawing.Point(349, 63);
            this.nudLevel5.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel5.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel5.Name = "nudLevel5";
            this.nudLevel5.Size = new System.Drawing.Size(54, 20);
            this.nudLevel5.TabIndex = 29;
            this.nudLevel5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel5.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel5.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel4
            // 
            this.nudLevel4.Location = new System.Drawing.Point(295, 63);
            this.nudLevel4.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel4.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel4.Name = "nudLevel4";
            this.nudLevel4.Size = new System.Drawing.Size(54, 20);
            this.nudLevel4.TabIndex = 28;
            this.nudLevel4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel4.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel4.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel3
            // 
            this.nudLevel3.Location = new System.Drawing.Point(241, 63);
            this.nudLevel3.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel3.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel3.Name = "nudLevel3";
            this.nudLevel3.Size = new System.Drawing.Size(54, 20);
            this.nudLevel3.TabIndex = 27;
            this.nudLevel3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel3.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel3.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel2
            // 
            this.nudLevel2.Location = new System.Drawing.Point(187, 63);
            this.nudLevel2.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel2.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel2.Name = "nudLevel2";
            this.nudLevel2.Size = new System.Drawing.Size(54, 20);
            this.nudLevel2.TabIndex = 26;
            this.nudLevel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel2.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel2.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel1
            // 
            this.nudLevel1.Location = new System.Drawing.Point(133, 63);
            this.nudLevel1.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel1.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel1.Name = "nudLevel1";
            this.nudLevel1.Size = new System.Drawing.Size(54, 20);
            this.nudLevel1.TabIndex = 25;
            this.nudLevel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel1.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel1.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLevel0
            // 
            this.nudLevel0.Location = new System.Drawing.Point(79, 63);
            this.nudLevel0.Margin = new System.Windows.Forms.Padding(0);
            this.nudLevel0.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLevel0.Name = "nudLevel0";
            this.nudLevel0.Size = new System.Drawing.Size(54, 20);
            this.nudLevel0.TabIndex = 24;
            this.nudLevel0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLevel0.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudLevel0.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudLevel0.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudLosts9
            // 
            this.nudLosts9.Enabled = false;
            this.nudLosts9.Location = new System.Drawing.Point(565, 43);
            this.nudLosts9.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts9.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts9.Name = "nudLosts9";
            this.nudLosts9.ReadOnly = true;
            this.nudLosts9.Size = new System.Drawing.Size(54, 20);
            this.nudLosts9.TabIndex = 22;
            this.nudLosts9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts8
            // 
            this.nudLosts8.Enabled = false;
            this.nudLosts8.Location = new System.Drawing.Point(511, 43);
            this.nudLosts8.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts8.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts8.Name = "nudLosts8";
            this.nudLosts8.ReadOnly = true;
            this.nudLosts8.Size = new System.Drawing.Size(54, 20);
            this.nudLosts8.TabIndex = 21;
            this.nudLosts8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts7
            // 
            this.nudLosts7.Enabled = false;
            this.nudLosts7.Location = new System.Drawing.Point(457, 43);
            this.nudLosts7.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts7.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts7.Name = "nudLosts7";
            this.nudLosts7.ReadOnly = true;
            this.nudLosts7.Size = new System.Drawing.Size(54, 20);
            this.nudLosts7.TabIndex = 20;
            this.nudLosts7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts6
            // 
            this.nudLosts6.Enabled = false;
            this.nudLosts6.Location = new System.Drawing.Point(403, 43);
            this.nudLosts6.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts6.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts6.Name = "nudLosts6";
            this.nudLosts6.ReadOnly = true;
            this.nudLosts6.Size = new System.Drawing.Size(54, 20);
            this.nudLosts6.TabIndex = 19;
            this.nudLosts6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts5
            // 
            this.nudLosts5.Enabled = false;
            this.nudLosts5.Location = new System.Drawing.Point(349, 43);
            this.nudLosts5.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts5.Name = "nudLosts5";
            this.nudLosts5.ReadOnly = true;
            this.nudLosts5.Size = new System.Drawing.Size(54, 20);
            this.nudLosts5.TabIndex = 18;
            this.nudLosts5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts4
            // 
            this.nudLosts4.Enabled = false;
            this.nudLosts4.Location = new System.Drawing.Point(295, 43);
            this.nudLosts4.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts4.Name = "nudLosts4";
            this.nudLosts4.ReadOnly = true;
            this.nudLosts4.Size = new System.Drawing.Size(54, 20);
            this.nudLosts4.TabIndex = 17;
            this.nudLosts4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts3
            // 
            this.nudLosts3.Enabled = false;
            this.nudLosts3.Location = new System.Drawing.Point(241, 43);
            this.nudLosts3.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts3.Name = "nudLosts3";
            this.nudLosts3.ReadOnly = true;
            this.nudLosts3.Size = new System.Drawing.Size(54, 20);
            this.nudLosts3.TabIndex = 16;
            this.nudLosts3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts2
            // 
            this.nudLosts2.Enabled = false;
            this.nudLosts2.Location = new System.Drawing.Point(187, 43);
            this.nudLosts2.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts2.Name = "nudLosts2";
            this.nudLosts2.ReadOnly = true;
            this.nudLosts2.Size = new System.Drawing.Size(54, 20);
            this.nudLosts2.TabIndex = 15;
            this.nudLosts2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts1
            // 
            this.nudLosts1.Enabled = false;
            this.nudLosts1.Location = new System.Drawing.Point(133, 43);
            this.nudLosts1.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts1.Name = "nudLosts1";
            this.nudLosts1.ReadOnly = true;
            this.nudLosts1.Size = new System.Drawing.Size(54, 20);
            this.nudLosts1.TabIndex = 14;
            this.nudLosts1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudLosts0
            // 
            this.nudLosts0.Enabled = false;
            this.nudLosts0.Location = new System.Drawing.Point(79, 43);
            this.nudLosts0.Margin = new System.Windows.Forms.Padding(0);
            this.nudLosts0.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLosts0.Name = "nudLosts0";
            this.nudLosts0.ReadOnly = true;
            this.nudLosts0.Size = new System.Drawing.Size(54, 20);
            this.nudLosts0.TabIndex = 13;
            this.nudLosts0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudTroops9
            // 
            this.nudTroops9.Location = new System.Drawing.Point(565, 23);
            this.nudTroops9.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops9.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops9.Name = "nudTroops9";
            this.nudTroops9.Size = new System.Drawing.Size(54, 20);
            this.nudTroops9.TabIndex = 11;
            this.nudTroops9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops9.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops9.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops8
            // 
            this.nudTroops8.Location = new System.Drawing.Point(511, 23);
            this.nudTroops8.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops8.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops8.Name = "nudTroops8";
            this.nudTroops8.Size = new System.Drawing.Size(54, 20);
            this.nudTroops8.TabIndex = 10;
            this.nudTroops8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops8.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops8.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops7
            // 
            this.nudTroops7.Location = new System.Drawing.Point(457, 23);
            this.nudTroops7.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops7.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops7.Name = "nudTroops7";
            this.nudTroops7.Size = new System.Drawing.Size(54, 20);
            this.nudTroops7.TabIndex = 9;
            this.nudTroops7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops7.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops7.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops6
            // 
            this.nudTroops6.Location = new System.Drawing.Point(403, 23);
            this.nudTroops6.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops6.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops6.Name = "nudTroops6";
            this.nudTroops6.Size = new System.Drawing.Size(54, 20);
            this.nudTroops6.TabIndex = 8;
            this.nudTroops6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops6.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops6.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops5
            // 
            this.nudTroops5.Location = new System.Drawing.Point(349, 23);
            this.nudTroops5.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops5.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops5.Name = "nudTroops5";
            this.nudTroops5.Size = new System.Drawing.Size(54, 20);
            this.nudTroops5.TabIndex = 7;
            this.nudTroops5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops5.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops5.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops4
            // 
            this.nudTroops4.Location = new System.Drawing.Point(295, 23);
            this.nudTroops4.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops4.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops4.Name = "nudTroops4";
            this.nudTroops4.Size = new System.Drawing.Size(54, 20);
            this.nudTroops4.TabIndex = 6;
            this.nudTroops4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops4.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops4.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops3
            // 
            this.nudTroops3.Location = new System.Drawing.Point(241, 23);
            this.nudTroops3.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops3.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops3.Name = "nudTroops3";
            this.nudTroops3.Size = new System.Drawing.Size(54, 20);
            this.nudTroops3.TabIndex = 5;
            this.nudTroops3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops3.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops3.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops2
            // 
            this.nudTroops2.Location = new System.Drawing.Point(187, 23);
            this.nudTroops2.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops2.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops2.Name = "nudTroops2";
            this.nudTroops2.Size = new System.Drawing.Size(54, 20);
            this.nudTroops2.TabIndex = 4;
            this.nudTroops2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops2.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops2.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops1
            // 
            this.nudTroops1.Location = new System.Drawing.Point(133, 23);
            this.nudTroops1.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops1.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops1.Name = "nudTroops1";
            this.nudTroops1.Size = new System.Drawing.Size(54, 20);
            this.nudTroops1.TabIndex = 3;
            this.nudTroops1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops1.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops1.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // nudTroops0
            // 
            this.nudTroops0.Location = new System.Drawing.Point(79, 23);
            this.nudTroops0.Margin = new System.Windows.Forms.Padding(0);
            this.nudTroops0.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTroops0.Name = "nudTroops0";
            this.nudTroops0.Size = new System.Drawing.Size(54, 20);
            this.nudTroops0.TabIndex = 2;
            this.nudTroops0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTroops0.ValueChanged += new System.EventHandler(this.nudTroops0_ValueChanged);
            this.nudTroops0.Leave += new System.EventHandler(this.nudTroops0_Leave);
            this.nudTroops0.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTroops0_KeyUp);
            // 
            // pbAttackerImg9
            // 
            this.pbAttackerImg9.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg9.Location = new System.Drawing.Point(580, 2);
            this.pbAttackerImg9.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg9.Name = "pbAttackerImg9";
            this.pbAttackerImg9.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg9.TabIndex = 96;
            this.pbAttackerImg9.TabStop = false;
            this.pbAttackerImg9.Tag = 10;
            this.pbAttackerImg9.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg9.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg8
            // 
            this.pbAttackerImg8.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg8.Location = new System.Drawing.Point(526, 2);
            this.pbAttackerImg8.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg8.Name = "pbAttackerImg8";
            this.pbAttackerImg8.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg8.TabIndex = 95;
            this.pbAttackerImg8.TabStop = false;
            this.pbAttackerImg8.Tag = 9;
            this.pbAttackerImg8.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg8.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg7
            // 
            this.pbAttackerImg7.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg7.Location = new System.Drawing.Point(472, 2);
            this.pbAttackerImg7.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg7.Name = "pbAttackerImg7";
            this.pbAttackerImg7.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg7.TabIndex = 94;
            this.pbAttackerImg7.TabStop = false;
            this.pbAttackerImg7.Tag = 8;
            this.pbAttackerImg7.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg7.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg6
            // 
            this.pbAttackerImg6.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg6.Location = new System.Drawing.Point(418, 2);
            this.pbAttackerImg6.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg6.Name = "pbAttackerImg6";
            this.pbAttackerImg6.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg6.TabIndex = 92;
            this.pbAttackerImg6.TabStop = false;
            this.pbAttackerImg6.Tag = 7;
            this.pbAttackerImg6.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg6.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg5
            // 
            this.pbAttackerImg5.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg5.Location = new System.Drawing.Point(364, 2);
            this.pbAttackerImg5.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg5.Name = "pbAttackerImg5";
            this.pbAttackerImg5.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg5.TabIndex = 90;
            this.pbAttackerImg5.TabStop = false;
            this.pbAttackerImg5.Tag = 6;
            this.pbAttackerImg5.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg5.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg4
            // 
            this.pbAttackerImg4.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg4.Location = new System.Drawing.Point(310, 2);
            this.pbAttackerImg4.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg4.Name = "pbAttackerImg4";
            this.pbAttackerImg4.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg4.TabIndex = 89;
            this.pbAttackerImg4.TabStop = false;
            this.pbAttackerImg4.Tag = 5;
            this.pbAttackerImg4.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg4.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg3
            // 
            this.pbAttackerImg3.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg3.Location = new System.Drawing.Point(256, 2);
            this.pbAttackerImg3.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg3.Name = "pbAttackerImg3";
            this.pbAttackerImg3.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg3.TabIndex = 88;
            this.pbAttackerImg3.TabStop = false;
            this.pbAttackerImg3.Tag = 4;
            this.pbAttackerImg3.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg3.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg2
            // 
            this.pbAttackerImg2.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg2.Location = new System.Drawing.Point(202, 2);
            this.pbAttackerImg2.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg2.Name = "pbAttackerImg2";
            this.pbAttackerImg2.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg2.TabIndex = 91;
            this.pbAttackerImg2.TabStop = false;
            this.pbAttackerImg2.Tag = 3;
            this.pbAttackerImg2.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg2.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg1
            // 
            this.pbAttackerImg1.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg1.Location = new System.Drawing.Point(148, 2);
            this.pbAttackerImg1.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg1.Name = "pbAttackerImg1";
            this.pbAttackerImg1.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg1.TabIndex = 93;
            this.pbAttackerImg1.TabStop = false;
            this.pbAttackerImg1.Tag = 2;
            this.pbAttackerImg1.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg1.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // pbAttackerImg0
            // 
            this.pbAttackerImg0.BackColor = System.Drawing.Color.White;
            this.pbAttackerImg0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAttackerImg0.Location = new System.Drawing.Point(94, 2);
            this.pbAttackerImg0.Margin = new System.Windows.Forms.Padding(18, 1, 18, 3);
            this.pbAttackerImg0.Name = "pbAttackerImg0";
            this.pbAttackerImg0.Size = new System.Drawing.Size(18, 18);
            this.pbAttackerImg0.TabIndex = 87;
            this.pbAttackerImg0.TabStop = false;
            this.pbAttackerImg0.Tag = 1;
            this.pbAttackerImg0.MouseLeave += new System.EventHandler(this.pbAttackerImg0_MouseLeave);
            this.pbAttackerImg0.MouseHover += new System.EventHandler(this.pbAttackerImg0_MouseHover);
            // 
            // SimulatorBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lRace);
            this.Controls.Add(this.pbAttackerImg0);
            this.Controls.Add(this.pbAttackerImg1);
            this.Controls.Add(this.pbAttackerImg2);
            this.Controls.Add(this.pbAttackerImg3);
            this.Controls.Add(this.pbAttackerImg4);
            this.Controls.Add(this.pbAttackerImg5);
            this.Controls.Add(this.pbAttackerImg6);
            this.Controls.Add(this.pbAttackerImg7);
            this.Controls.Add(this.pbAttackerImg8);
            this.Controls.Add(this.pbAttackerImg9);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudTroops0);
            this.Controls.Add(this.nudTroops1);
            this.Controls.Add(this.nudTroops2);
            this.Controls.Add(this.nudTroops3);
            this.Controls.Add(this.nudTroops4);
            this.Controls.Add(this.nudTroops5);
            this.Controls.Add(this.nudTroops6);
            this.Controls.Add(this.nudTroops7);
            this.Controls.Add(this.nudTroops8);
            this.Controls.Add(this.nudTroops9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudLosts0);
            this.Controls.Add(this.nudLosts1);
            this.Controls.Add(this.nudLosts2);
            this.Controls.Add(this.nudLosts3);
            this.Controls.Add(this.nudLosts4);
            this.Controls.Add(this.nudLosts5);
            this.Controls.Add(this.nudLosts6);
            this.Controls.Add(this.nudLosts7);
            this.Controls.Add(this.nudLosts8);
            this.Controls.Add(this.nudLosts9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudLevel0);
            this.Controls.Add(this.nudLevel1);
            this.Controls.Add(this.nudLevel2);
            this.Controls.Add(this.nudLevel3);
            this.Controls.Add(this.nudLevel4);
            this.Controls.Add(this.nudLevel5);
            this.Controls.Add(this.nudLevel6);
            this.Controls.Add(this.nudLevel7);
            this.Controls.Add(this.nudLevel8);
            this.Controls.Add(this.nudLevel9);
            this.DoubleBuffered = true;
            this.Name = "SimulatorBox";
            this.Size = new System.Drawing.Size(619, 85);
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLosts0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTroops0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttackerImg0)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Raised for troop or level edits, both on committed value changes and on every key
        /// release.
        /// </summary>
        public event EventHandler ValueChanged;
        public event EventHandler TroopMouseLeave;
        /// <summary>
        /// Hover callback that also receives the troop index computed from the image tag and the
        /// current race offset.
        /// </summary>
        public delegate void EventHandlerEx(object sender, EventArgs e, int index);
        public event EventHandlerEx TroopMouseHover;

        /// <summary>
        /// Arrays that let the methods below loop over the designer fields by column; they stay
        /// empty until the constructor fills them.
        /// </summary>
        PictureBox[] pbAttackerImgs = new PictureBox[10];
        NumericUpDown[] nudTroops = new NumericUpDown[10];
        NumericUpDown[] nudLosts = new NumericUpDown[10];
        NumericUpDown[] nudLevels = new NumericUpDown[10];

        public SimulatorBox()
        {
            InitializeComponent();

            pbAttackerImgs[0] = pbAttackerImg0; pbAttackerImgs[1] = pbAttackerImg1; pbAttackerImgs[2] = pbAttackerImg2;
            pbAttackerImgs[3] = pbAttackerImg3; pbAttackerImgs[4] = pbAttackerImg4; pbAttackerImgs[5] = pbAttackerImg5;
            pbAttackerImgs[6] = pbAttackerImg6; pbAttackerImgs[7] = pbAttackerImg7; pbAttackerImgs[8] = pbAttackerImg8;
            pbAttackerImgs[9] = pbAttackerImg9;

            nudTroops[0] = nudTroops0; nudTroops[1] = nudTroops1; nudTroops[2] = nudTroops2;
            nudTroops[3] = nudTroops3; nudTroops[4] = nudTroops4; nudTroops[5] = nudTroops5;
            nudTroops[6] = nudTroops6; nudTroops[7] = nudTroops7; nudTroops[8] = nudTroops8;
            nudTroops[9] = nudTroops9;

            nudLosts[0] = nudLosts0; nudLosts[1] = nudLosts1; nudLosts[2] = nudLosts2;
            nudLosts[3] = nudLosts3; nudLosts[4] = nudLosts4; nudLosts[5] = nudLosts5;
            nudLosts[6] = nudLosts6; nudLosts[7] = nudLosts7; nudLosts[8] = nudLosts8;
            nudLosts[9] = nudLosts9;

            nudLevels[0] = nudLevel0; nudLevels[1] = nudLevel1; nudLevels[2] = nudLevel2;
            nudLevels[3] = nudLevel3; nudLevels[4] = nudLevel4; nudLevels[5] = nudLevel5;
            nudLevels[6] = nudLevel6; nudLevels[7] = nudLevel7; nudLevels[8] = nudLevel8;
            nudLevels[9] = nudLevel9;

            // Must run after the arrays are filled, because it receives the arrays rather than the
            // individual fields.
            Utils.FixForMono(nudTroops);
            Utils.FixForMono(nudLosts);
            Utils.FixForMono(nudLevels);
            // Mono scales the box's controls for the font but not the box, which cut off the tenth troop.
            AutoSize = true;
        }

        /// <summary>
        /// Arrays shorter than ten are ignored without error, and elements past the tenth are never
        /// read.
        /// </summary>
        public void SetLosts(int[] army)
        {
            if (army.Length < 10) return;
            for (int i = 0; i < 10; i++)
                nudLosts[i].Value = army[i];
        }

        /// <summary>
        /// Returns a new array on each call, with every decimal value cast to int.
        /// </summary>
        public int[] GetTroops()
        {
            int[] army = new int[10];
            for (int i = 0; i < 10; i++)
                army[i] = (int)nudTroops[i].Value;
            return army;
        }

        public int[] GetLevels()
        {
            int[] army = new int[10];
            for (int i = 0; i < 10; i++)
                army[i] = (int)nudLevels[i].Value;
            return army;
        }

        /// <summary>
        /// Added to the 1-based image tag on hover; a race outside the four handled cases leaves
        /// the previous offset in place.
        /// </summary>
        int raceOffset = 0;

        public void SetRace(Lorberix.Races.RaceType race)
        {
            if (race == Lorberix.Races.RaceType.Roman)
                raceOffset = 0;
            else if (race == Lorberix.Races.RaceType.Teuton)
                raceOffset = 10;
            else if (race == Lorberix.Races.RaceType.Gaul)
                raceOffset = 20;
            else if (race == Lorberix.Races.RaceType.Nature)
                raceOffset = 30;

            // Picks the image set: imgRace k loads resources troops_(10k+1) to troops_(10k+10), so
            // an enum value of 2 gives troops_11 to troops_20. An enum value of 0 wraps to set 3,
            // troops_31 to troops_40.
            int imgRace = (int)race - 1;
            if (imgRace == -1) imgRace = 3;
            for (int i = 0; i < 10; i++)
                pbAttackerImgs[i].Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject("troops_" + (i + 1 + (imgRace * 10)));

            lRace.Text = Lorberix.Races.Races.ToString(race);

            // When the race has no display name, a fixed label is shown and all levels are reset
            // to 0.
            if (lRace.Text == "")
            {
                lRace.Text = "Príroda";
                for (int i = 0; i < 10; i++)
                    nudLevels[i].Value = 0;
            }

            // Levels can be edited for every image set except set 3.
            for (int i = 0; i < 10; i++)
                nudLevels[i].Enabled = imgRace != 3;
        }

        public void SetLevels(int[] level)
        {
            if (level.Length < 10)
                return;

            for (int i = 0; i < 10; i++)
                nudLevels[i].Value = level[i];
        }

        public void SetTroops(int[] troops)
        {
            if (troops.Length < 10) return;
            for (int i = 0; i < 10; i++)
                nudTroops[i].Value = troops[i];
        }

        /// <summary>
        /// Shared by all troop and level inputs; it forwards the original sender so listeners can
        /// tell which control changed.
        /// </summary>
        private void nudTroops0_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        /// <summary>
        /// Key release also notifies listeners, so typing triggers a notification even before the
        /// control commits the typed text to Value.
        /// </summary>
        private void nudTroops0_KeyUp(object sender, KeyEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        /// <summary>
        /// Every zeroing assignment can raise ValueChanged once per changed troop or level field.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < 10; i++)
            {
                nudTroops[i].Value = 0;
                nudLevels[i].Value = 0;
                nudLosts[i].Value = 0;
            }
        }

        /// <summary>
        /// Rewrites the displayed text from the committed Value when focus leaves, for example
        /// restoring "0" after the user empties the box.
        /// </summary>
        private void nudTroops0_Leave(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).Text = ((NumericUpDown)sender).Value.ToString();
        }

        private void pbAttackerImg0_MouseLeave(object sender, EventArgs e)
        {
            if (TroopMouseLeave != null)
                TroopMouseLeave(sender, e);
        }

        private void pbAttackerImg0_MouseHover(object sender, EventArgs e)
        {
            if (TroopMouseHover != null)
            {
                // For example, a Teuton offset of 10 plus the third image's tag of 3 gives index
                // 13.
                int index = (int)((PictureBox)sender).Tag + raceOffset;
                TroopMouseHover(sender, e, index);
            }
        }
    }
}
