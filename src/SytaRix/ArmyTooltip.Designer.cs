using System.Windows.Forms;

namespace SytaRix

{
    partial class ArmyTooltip
    {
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
            this.lTroop = new System.Windows.Forms.Label();
            this.pMain = new System.Windows.Forms.Panel();
            this.lCapacityText = new System.Windows.Forms.Label();
            this.lSpeedText = new System.Windows.Forms.Label();
            this.pbTroopBig = new System.Windows.Forms.PictureBox();
            this.pbCropX = new System.Windows.Forms.PictureBox();
            this.pbCrop = new System.Windows.Forms.PictureBox();
            this.pbIron = new System.Windows.Forms.PictureBox();
            this.pbClay = new System.Windows.Forms.PictureBox();
            this.pbWood = new System.Windows.Forms.PictureBox();
            this.pbDef2 = new System.Windows.Forms.PictureBox();
            this.pbDef1 = new System.Windows.Forms.PictureBox();
            this.lAttack = new System.Windows.Forms.Label();
            this.lDef2 = new System.Windows.Forms.Label();
            this.lDef1 = new System.Windows.Forms.Label();
            this.lWood = new System.Windows.Forms.Label();
            this.lClay = new System.Windows.Forms.Label();
            this.lIron = new System.Windows.Forms.Label();
            this.lCrop = new System.Windows.Forms.Label();
            this.lCropHour = new System.Windows.Forms.Label();
            this.lVelocity = new System.Windows.Forms.Label();
            this.lCanCarry = new System.Windows.Forms.Label();
            this.pbAttack = new System.Windows.Forms.PictureBox();
            this.pMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTroopBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCropX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIron)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDef2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttack)).BeginInit();
            this.SuspendLayout();
            // 
            // lTroop
            // 
            this.lTroop.BackColor = System.Drawing.Color.FromArgb(113, 208, 0);
            this.lTroop.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lTroop.ForeColor = System.Drawing.Color.White;
            this.lTroop.Location = new System.Drawing.Point(1, 1);
            this.lTroop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 9);
            this.lTroop.Name = "lTroop";
            this.lTroop.Size = new System.Drawing.Size(352, 24);
            this.lTroop.TabIndex = 33;
            this.lTroop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.FromArgb(236, 255, 213);
            this.pMain.Controls.Add(this.lCapacityText);
            this.pMain.Controls.Add(this.lSpeedText);
            this.pMain.Controls.Add(this.pbTroopBig);
            this.pMain.Controls.Add(this.pbCropX);
            this.pMain.Controls.Add(this.pbCrop);
            this.pMain.Controls.Add(this.pbIron);
            this.pMain.Controls.Add(this.pbClay);
            this.pMain.Controls.Add(this.pbWood);
            this.pMain.Controls.Add(this.pbDef2);
            this.pMain.Controls.Add(this.pbDef1);
            this.pMain.Controls.Add(this.lAttack);
            this.pMain.Controls.Add(this.lDef2);
            this.pMain.Controls.Add(this.lDef1);
            this.pMain.Controls.Add(this.lWood);
            this.pMain.Controls.Add(this.lClay);
            this.pMain.Controls.Add(this.lIron);
            this.pMain.Controls.Add(this.lCrop);
            this.pMain.Controls.Add(this.lCropHour);
            this.pMain.Controls.Add(this.lVelocity);
            this.pMain.Controls.Add(this.lCanCarry);
            this.pMain.Controls.Add(this.pbAttack);
            this.pMain.Location = new System.Drawing.Point(1, 25);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(352, 96);
            this.pMain.TabIndex = 35;
            // 
            // lCapacityText
            // 
            this.lCapacityText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lCapacityText.Location = new System.Drawing.Point(186, 12);
            this.lCapacityText.Name = "lCapacityText";
            this.lCapacityText.Size = new System.Drawing.Size(43, 16);
            this.lCapacityText.TabIndex = 87;
            this.lCapacityText.Text = "Nosnosť";
            this.lCapacityText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lSpeedText
            // 
            this.lSpeedText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lSpeedText.Location = new System.Drawing.Point(140, 12);
            this.lSpeedText.Name = "lSpeedText";
            this.lSpeedText.Size = new System.Drawing.Size(43, 16);
            this.lSpeedText.TabIndex = 86;
            this.lSpeedText.Text = "Rýchlosť";
            this.lSpeedText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbTroopBig
            // 
            this.pbTroopBig.BackColor = System.Drawing.Color.Transparent;
            this.pbTroopBig.Location = new System.Drawing.Point(236, 3);
            this.pbTroopBig.Name = "pbTroopBig";
            this.pbTroopBig.Size = new System.Drawing.Size(113, 90);
            this.pbTroopBig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTroopBig.TabIndex = 85;
            this.pbTroopBig.TabStop = false;
            // 
            // pbCropX
            // 
            this.pbCropX.BackColor = System.Drawing.Color.Transparent;
            this.pbCropX.Image = global::SytaRix.Properties.Resources.r_cropx;
            this.pbCropX.Location = new System.Drawing.Point(199, 53);
            this.pbCropX.Name = "pbCropX";
            this.pbCropX.Size = new System.Drawing.Size(16, 16);
            this.pbCropX.TabIndex = 84;
            this.pbCropX.TabStop = false;
            // 
            // pbCrop
            // 
            this.pbCrop.BackColor = System.Drawing.Color.Transparent;
            this.pbCrop.Image = global::SytaRix.Properties.Resources.r_crop;
            this.pbCrop.Location = new System.Drawing.Point(153, 53);
            this.pbCrop.Name = "pbCrop";
            this.pbCrop.Size = new System.Drawing.Size(16, 16);
            this.pbCrop.TabIndex = 83;
            this.pbCrop.TabStop = false;
            // 
            // pbIron
            // 
            this.pbIron.BackColor = System.Drawing.Color.Transparent;
            this.pbIron.Image = global::SytaRix.Properties.Resources.r_iron;
            this.pbIron.Location = new System.Drawing.Point(107, 53);
            this.pbIron.Name = "pbIron";
            this.pbIron.Size = new System.Drawing.Size(16, 16);
            this.pbIron.TabIndex = 82;
            this.pbIron.TabStop = false;
            // 
            // pbClay
            // 
            this.pbClay.BackColor = System.Drawing.Color.Transparent;
            this.pbClay.Image = global::SytaRix.Properties.Resources.r_clay;
            this.pbClay.Location = new System.Drawing.Point(61, 54);
            this.pbClay.Name = "pbClay";
            this.pbClay.Size = new System.Drawing.Size(16, 16);
            this.pbClay.TabIndex = 81;
            this.pbClay.TabStop = false;
            // 
            // pbWood
            // 
            this.pbWood.BackColor = System.Drawing.Color.Transparent;
            this.pbWood.Image = global::SytaRix.Properties.Resources.r_wood;
            this.pbWood.Location = new System.Drawing.Point(15, 54);
            this.pbWood.Name = "pbWood";
            this.pbWood.Size = new System.Drawing.Size(16, 16);
            this.pbWood.TabIndex = 80;
            this.pbWood.TabStop = false;
            // 
            // pbDef2
            // 
            this.pbDef2.BackColor = System.Drawing.Color.Transparent;
            this.pbDef2.Image = global::SytaRix.Properties.Resources.def_c;
            this.pbDef2.Location = new System.Drawing.Point(107, 12);
            this.pbDef2.Name = "pbDef2";
            this.pbDef2.Size = new System.Drawing.Size(16, 16);
            this.pbDef2.TabIndex = 79;
            this.pbDef2.TabStop = false;
            // 
            // pbDef1
            // 
            this.pbDef1.BackColor = System.Drawing.Color.Transparent;
            this.pbDef1.Image = global::SytaRix.Properties.Resources.def_i;
            this.pbDef1.Location = new System.Drawing.Point(59, 10);
            this.pbDef1.Name = "pbDef1";
            this.pbDef1.Size = new System.Drawing.Size(16, 16);
            this.pbDef1.TabIndex = 78;
            this.pbDef1.TabStop = false;
            // 
            // lAttack
            // 
            this.lAttack.Location = new System.Drawing.Point(5, 27);
            this.lAttack.Name = "lAttack";
            this.lAttack.Size = new System.Drawing.Size(35, 16);
            this.lAttack.TabIndex = 67;
            this.lAttack.Text = "100";
            this.lAttack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lDef2
            // 
            this.lDef2.Location = new System.Drawing.Point(98, 27);
            this.lDef2.Name = "lDef2";
            this.lDef2.Size = new System.Drawing.Size(35, 16);
            this.lDef2.TabIndex = 69;
            this.lDef2.Text = "0";
            this.lDef2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lDef1
            // 
            this.lDef1.Location = new System.Drawing.Point(50, 27);
            this.lDef1.Name = "lDef1";
            this.lDef1.Size = new System.Drawing.Size(35, 16);
            this.lDef1.TabIndex = 68;
            this.lDef1.Text = "0";
            this.lDef1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lWood
            // 
            this.lWood.Location = new System.Drawing.Point(3, 71);
            this.lWood.Name = "lWood";
            this.lWood.Size = new System.Drawing.Size(40, 16);
            this.lWood.TabIndex = 70;
            this.lWood.Text = "45000";
            this.lWood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lClay
            // 
            this.lClay.Location = new System.Drawing.Point(49, 71);
            this.lClay.Name = "lClay";
            this.lClay.Size = new System.Drawing.Size(40, 16);
            this.lClay.TabIndex = 71;
            this.lClay.Text = "0";
            this.lClay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lIron
            // 
            this.lIron.Location = new System.Drawing.Point(95, 71);
            this.lIron.Name = "lIron";
            this.lIron.Size = new System.Drawing.Size(40, 16);
            this.lIron.TabIndex = 72;
            this.lIron.Text = "0";
            this.lIron.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCrop
            // 
            this.lCrop.Location = new System.Drawing.Point(141, 71);
            this.lCrop.Name = "lCrop";
            this.lCrop.Size = new System.Drawing.Size(40, 16);
            this.lCrop.TabIndex = 73;
            this.lCrop.Text = "0";
            this.lCrop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCropHour
            // 
            this.lCropHour.Location = new System.Drawing.Point(187, 71);
            this.lCropHour.Name = "lCropHour";
            this.lCropHour.Size = new System.Drawing.Size(40, 16);
            this.lCropHour.TabIndex = 74;
            this.lCropHour.Text = "0";
            this.lCropHour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lVelocity
            // 
            this.lVelocity.Location = new System.Drawing.Point(144, 27);
            this.lVelocity.Name = "lSpeed";
            this.lVelocity.Size = new System.Drawing.Size(35, 16);
            this.lVelocity.TabIndex = 75;
            this.lVelocity.Text = "0";
            this.lVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCanCarry
            // 
            this.lCanCarry.Location = new System.Drawing.Point(190, 27);
            this.lCanCarry.Name = "lCapacity";
            this.lCanCarry.Size = new System.Drawing.Size(35, 16);
            this.lCanCarry.TabIndex = 76;
            this.lCanCarry.Text = "0";
            this.lCanCarry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbAttack
            // 
            this.pbAttack.BackColor = System.Drawing.Color.Transparent;
            this.pbAttack.Image = global::SytaRix.Properties.Resources.att_all;
            this.pbAttack.ImageLocation = "";
            this.pbAttack.Location = new System.Drawing.Point(14, 10);
            this.pbAttack.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pbAttack.Name = "pbAttack";
            this.pbAttack.Size = new System.Drawing.Size(16, 16);
            this.pbAttack.TabIndex = 77;
            this.pbAttack.TabStop = false;
            // 
            // ArmyTooltip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 188, 0);
            this.ClientSize = new System.Drawing.Size(354, 122);
            this.Controls.Add(this.pMain);
            this.Controls.Add(this.lTroop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ArmyTooltip";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTroopBig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCropX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIron)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDef2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttack)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lTroop;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.PictureBox pbTroopBig;
        private System.Windows.Forms.PictureBox pbCropX;
        private System.Windows.Forms.PictureBox pbCrop;
        private System.Windows.Forms.PictureBox pbIron;
        private System.Windows.Forms.PictureBox pbClay;
        private System.Windows.Forms.PictureBox pbWood;
        private System.Windows.Forms.PictureBox pbDef2;
        private System.Windows.Forms.PictureBox pbDef1;
        private System.Windows.Forms.Label lAttack;
        private System.Windows.Forms.Label lDef2;
        private System.Windows.Forms.Label lDef1;
        private System.Windows.Forms.Label lWood;
        private System.Windows.Forms.Label lClay;
        private System.Windows.Forms.Label lIron;
        private System.Windows.Forms.Label lCrop;
        private System.Windows.Forms.Label lCropHour;
        private System.Windows.Forms.Label lVelocity;
        private System.Windows.Forms.Label lCanCarry;
        private System.Windows.Forms.PictureBox pbAttack;
        private System.Windows.Forms.Label lCapacityText;
        private System.Windows.Forms.Label lSpeedText;
    }
}
