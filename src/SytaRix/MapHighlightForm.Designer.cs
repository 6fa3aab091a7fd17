namespace SytaRix
{
    partial class MapHighlightForm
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
            this.rbAlliance = new System.Windows.Forms.RadioButton();
            this.rbPlayer = new System.Windows.Forms.RadioButton();
            this.cbConditionType = new System.Windows.Forms.ComboBox();
            this.tbCondition = new System.Windows.Forms.TextBox();
            this.lPriority = new System.Windows.Forms.Label();
            this.nudPriority = new System.Windows.Forms.NumericUpDown();
            this.cbWarnBeforeAttack = new System.Windows.Forms.CheckBox();
            this.lColor = new System.Windows.Forms.Label();
            this.pColor = new System.Windows.Forms.Panel();
            this.bColor = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // rbAlliance
            // 
            this.rbAlliance.AutoSize = true;
            this.rbAlliance.Checked = true;
            this.rbAlliance.Location = new System.Drawing.Point(12, 12);
            this.rbAlliance.Name = "rbAlliance";
            this.rbAlliance.Size = new System.Drawing.Size(96, 17);
            this.rbAlliance.TabIndex = 0;
            this.rbAlliance.TabStop = true;
            this.rbAlliance.Text = "Názov aliancie";
            this.rbAlliance.UseVisualStyleBackColor = true;
            // 
            // rbPlayer
            // 
            this.rbPlayer.AutoSize = true;
            this.rbPlayer.Location = new System.Drawing.Point(130, 12);
            this.rbPlayer.Name = "rbPlayer";
            this.rbPlayer.Size = new System.Drawing.Size(85, 17);
            this.rbPlayer.TabIndex = 1;
            this.rbPlayer.Text = "Meno hráča";
            this.rbPlayer.UseVisualStyleBackColor = true;
            // 
            // cbConditionType
            // 
            this.cbConditionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConditionType.Items.AddRange(new object[] {
            "obsahuje",
            "je presne",
            "vyhovuje regulárnemu výrazu"});
            this.cbConditionType.Location = new System.Drawing.Point(12, 38);
            this.cbConditionType.Name = "cbConditionType";
            this.cbConditionType.Size = new System.Drawing.Size(170, 21);
            this.cbConditionType.TabIndex = 2;
            // 
            // tbCondition
            // 
            this.tbCondition.Location = new System.Drawing.Point(188, 38);
            this.tbCondition.MaxLength = 100;
            this.tbCondition.Name = "tbCondition";
            this.tbCondition.Size = new System.Drawing.Size(144, 20);
            this.tbCondition.TabIndex = 3;
            // 
            // lPriority
            // 
            this.lPriority.AutoSize = true;
            this.lPriority.Location = new System.Drawing.Point(12, 71);
            this.lPriority.Name = "lPriority";
            this.lPriority.Size = new System.Drawing.Size(42, 13);
            this.lPriority.TabIndex = 4;
            this.lPriority.Text = "Priorita:";
            // 
            // nudPriority
            // 
            this.nudPriority.Location = new System.Drawing.Point(70, 69);
            this.nudPriority.Name = "nudPriority";
            this.nudPriority.Size = new System.Drawing.Size(60, 20);
            this.nudPriority.TabIndex = 5;
            // 
            // cbWarnBeforeAttack
            // 
            this.cbWarnBeforeAttack.AutoSize = true;
            this.cbWarnBeforeAttack.Location = new System.Drawing.Point(150, 70);
            this.cbWarnBeforeAttack.Name = "cbWarnBeforeAttack";
            this.cbWarnBeforeAttack.Size = new System.Drawing.Size(150, 17);
            this.cbWarnBeforeAttack.TabIndex = 6;
            this.cbWarnBeforeAttack.Text = "Upozorniť pred útokom";
            this.cbWarnBeforeAttack.UseVisualStyleBackColor = true;
            // 
            // lColor
            // 
            this.lColor.AutoSize = true;
            this.lColor.Location = new System.Drawing.Point(12, 103);
            this.lColor.Name = "lColor";
            this.lColor.Size = new System.Drawing.Size(34, 13);
            this.lColor.TabIndex = 7;
            this.lColor.Text = "Farba:";
            // 
            // pColor
            // 
            this.pColor.BackColor = System.Drawing.Color.Red;
            this.pColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pColor.Location = new System.Drawing.Point(70, 100);
            this.pColor.Name = "pColor";
            this.pColor.Size = new System.Drawing.Size(40, 20);
            this.pColor.TabIndex = 8;
            // 
            // bColor
            // 
            this.bColor.Location = new System.Drawing.Point(116, 98);
            this.bColor.Name = "bColor";
            this.bColor.Size = new System.Drawing.Size(75, 23);
            this.bColor.TabIndex = 9;
            this.bColor.Text = "Zmeniť...";
            this.bColor.UseVisualStyleBackColor = true;
            this.bColor.Click += new System.EventHandler(this.bColor_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(176, 134);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 10;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(257, 134);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 11;
            this.bCancel.Text = "Zrušiť";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // MapHighlightForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(344, 169);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bColor);
            this.Controls.Add(this.pColor);
            this.Controls.Add(this.lColor);
            this.Controls.Add(this.cbWarnBeforeAttack);
            this.Controls.Add(this.nudPriority);
            this.Controls.Add(this.lPriority);
            this.Controls.Add(this.tbCondition);
            this.Controls.Add(this.cbConditionType);
            this.Controls.Add(this.rbPlayer);
            this.Controls.Add(this.rbAlliance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapHighlightForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zvýraznenie na mape";
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbAlliance;
        private System.Windows.Forms.RadioButton rbPlayer;
        private System.Windows.Forms.ComboBox cbConditionType;
        private System.Windows.Forms.TextBox tbCondition;
        private System.Windows.Forms.Label lPriority;
        private System.Windows.Forms.NumericUpDown nudPriority;
        private System.Windows.Forms.CheckBox cbWarnBeforeAttack;
        private System.Windows.Forms.Label lColor;
        private System.Windows.Forms.Panel pColor;
        private System.Windows.Forms.Button bColor;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
