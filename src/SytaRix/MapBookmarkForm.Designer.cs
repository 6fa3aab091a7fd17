namespace SytaRix
{
    partial class MapBookmarkForm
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
            this.lX = new System.Windows.Forms.Label();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.lY = new System.Windows.Forms.Label();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            this.lDescribtion = new System.Windows.Forms.Label();
            this.tbDescribtion = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            this.SuspendLayout();
            // 
            // lX
            // 
            this.lX.AutoSize = true;
            this.lX.Location = new System.Drawing.Point(12, 15);
            this.lX.Name = "lX";
            this.lX.Size = new System.Drawing.Size(17, 13);
            this.lX.TabIndex = 0;
            this.lX.Text = "X:";
            // 
            // nudX
            // 
            this.nudX.Location = new System.Drawing.Point(35, 12);
            this.nudX.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudX.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.nudX.Name = "nudX";
            this.nudX.Size = new System.Drawing.Size(60, 20);
            this.nudX.TabIndex = 1;
            // 
            // lY
            // 
            this.lY.AutoSize = true;
            this.lY.Location = new System.Drawing.Point(110, 15);
            this.lY.Name = "lY";
            this.lY.Size = new System.Drawing.Size(17, 13);
            this.lY.TabIndex = 2;
            this.lY.Text = "Y:";
            // 
            // nudY
            // 
            this.nudY.Location = new System.Drawing.Point(133, 12);
            this.nudY.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudY.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.nudY.Name = "nudY";
            this.nudY.Size = new System.Drawing.Size(60, 20);
            this.nudY.TabIndex = 3;
            // 
            // lDescribtion
            // 
            this.lDescribtion.AutoSize = true;
            this.lDescribtion.Location = new System.Drawing.Point(12, 44);
            this.lDescribtion.Name = "lDescribtion";
            this.lDescribtion.Size = new System.Drawing.Size(36, 13);
            this.lDescribtion.TabIndex = 4;
            this.lDescribtion.Text = "Popis:";
            // 
            // tbDescribtion
            // 
            this.tbDescribtion.Location = new System.Drawing.Point(15, 60);
            this.tbDescribtion.MaxLength = 100;
            this.tbDescribtion.Name = "tbDescribtion";
            this.tbDescribtion.Size = new System.Drawing.Size(257, 20);
            this.tbDescribtion.TabIndex = 5;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(116, 92);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(197, 92);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Zrušiť";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // MapBookmarkForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(284, 127);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.tbDescribtion);
            this.Controls.Add(this.lDescribtion);
            this.Controls.Add(this.nudY);
            this.Controls.Add(this.lY);
            this.Controls.Add(this.nudX);
            this.Controls.Add(this.lX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapBookmarkForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Záložka mapy";
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lX;
        private System.Windows.Forms.NumericUpDown nudX;
        private System.Windows.Forms.Label lY;
        private System.Windows.Forms.NumericUpDown nudY;
        private System.Windows.Forms.Label lDescribtion;
        private System.Windows.Forms.TextBox tbDescribtion;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
