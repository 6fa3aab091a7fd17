/*
 * A dialog that edits the estimated cranny capacity and the note of one map item, then stores both
 * in the x_flags table of the server database. ShowNote fills a combo box with capacity presets
 * for the item's race, copies the item's values into the controls and shows the form modally. The
 * combo box and the numeric box keep each other in step through two handlers guarded by a shared
 * flag. Save copies the control values back into the MapItem, then updates or inserts its row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SytaRix
{
    public class frmNote : System.Windows.Forms.Form
    {
        /// <summary>
        /// ShowNote sets this and mi, and the save path reads them, so UpdateNoteAndCranny needs
        /// ShowNote to have run first.
        /// </summary>
        private Server serverData;
        private MapItem mi;
        /// <summary>
        /// Set while one handler updates the other control, so the event raised by that update
        /// returns at once instead of echoing back.
        /// </summary>
        private bool changed = false;
        private System.ComponentModel.IContainer components;

        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNote));
        private System.Windows.Forms.NumericUpDown udCranny;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.ComboBox cbCranny;
        /// <summary>
        /// Holds capacities for levels 1 to 10, indexed by level minus one; the last entry, 1000,
        /// is also the amount added for each full level-10 cranny.
        /// </summary>
        private readonly int[] CRANNY_CAPACITY = new int[10] { 100, 130, 170, 220, 280, 360, 460, 600, 770, 1000 };

        public frmNote()
        {
            this.InitializeComponent();

            Utils.FixForMono(this.udCranny);
        }

        public void ShowNote(Server sd, MapItem mi)
        {
            int fact = 1;
            // The fixed entries come first, so index 0 is unknown (-1), index 1 is custom (-2) and
            // index 2 is none (0); udCranny_ValueChanged relies on index 1 being custom.
            CrannyItem ci = new CrannyItem(-1, Properties.Resources.UNKNOWN_CRANNY_SIZE);
            this.cbCranny.Items.Add(ci);
            ci = new CrannyItem(-2, Properties.Resources.CUSTOM_CRANNY_SIZE);
            this.cbCranny.Items.Add(ci);
            ci = new CrannyItem(0, Properties.Resources.NO_CRANNY);
            this.cbCranny.Items.Add(ci);
            string ls = Properties.Resources.LEVEL;
            // A race value that matches none of the cases below leaves only the three fixed
            // entries.
            switch (mi.race)
            {
                case Lorberix.Races.RaceType.Unknown:
                    // For an unknown race, each combination is added twice: once at base capacity
                    // under the GERMAN and ROMAN labels, and once doubled under the GAUL label.
                    for (int j = 0; j < 5; j++)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            // Each entry is j full level-10 crannies plus one of level i+1; for
                            // example, j=2 and i=3 give 2*1000+220 = 2220, shown as 2x level 10,
                            // 1x level 4.
                            ci = new CrannyItem(
                                    j * CRANNY_CAPACITY[9] + CRANNY_CAPACITY[i]);
                            if (j == 0)
                            {
                                ci.text = String.Format("{0:N} - 1x {1} {2} ({3}, {4})",
                                    ci.capacity, ls, i + 1,
                                    Properties.Resources.GERMAN, Properties.Resources.ROMAN);
                            }
                            else if (i == 9)
                            {
                                // When i is 9, the extra cranny is itself level 10, so the text
                                // counts j+1 full crannies; for example, j=1 gives 2000.
                                ci.text = String.Format("{0:N} - {1}x {2} 10 ({3}, {4})",
                                    ci.capacity, j + 1, ls, Properties.Resources.GERMAN, Properties.Resources.ROMAN);
                            }
                            else
                            {
                                ci.text = String.Format("{0:N} - {1}x {2} 10, 1x {2} {3} ({4}, {5})",
                                    ci.capacity, j, ls,
                                    i + 1, Properties.Resources.GERMAN, Properties.Resources.ROMAN);
                            }
                            this.cbCranny.Items.Add(ci);

                            // The doubled entry for j=0, i=9 is 2000, the same as the base entry
                            // for j=1, i=9; because it is added first, a value search finds it
                            // first.
                            ci = new CrannyItem(
                                    j * CRANNY_CAPACITY[9] * 2 + CRANNY_CAPACITY[i] * 2);
                            if (j == 0)
                            {
                                ci.text = String.Format("{0:N} - 1x {1} {2} ({3})", 
                                    ci.capacity, ls, i + 1, Properties.Resources.GAUL);
                            }
                            else if (i == 9)
                            {
                                ci.text = String.Format("{0:N} - {1}x {2} 10 ({3})",
                                    ci.capacity, j + 1, ls, Properties.Resources.GAUL);
                            }
                            else
                            {
                                ci.text = String.Format("{0:N} - {1}x {2} 10, 1x {2} {3} ({4})", 
                                    ci.capacity, j, ls, i + 1, Properties.Resources.GAUL);
                            }
                            this.cbCranny.Items.Add(ci);
                        }
                    }
                    break;
                case Lorberix.Races.RaceType.Roman:
                case Lorberix.Races.RaceType.Teuton:
                case Lorberix.Races.RaceType.Gaul:
                    // The known races share one loop in which fact doubles every capacity for
                    // Gauls, so j=4, i=9 gives 5000, or 10000 for a Gaul.
                    if (mi.race == Lorberix.Races.RaceType.Gaul)
                    {
                        fact = 2;
                    }
                    for (int j = 0; j < 5; j++)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            ci = new CrannyItem(
                                    j * CRANNY_CAPACITY[9] * fact + CRANNY_CAPACITY[i] * fact);
                            if (j == 0)
                            {
                                ci.text = String.Format("{0:N} - 1x {1} {2}", ci.capacity, ls, i + 1);
                            }
                            else if (i == 9)
                            {
                                ci.text = String.Format("{0:N} - {1}x {2} 10", ci.capacity, j + 1, ls);
                            }
                            else
                            {
                                ci.text = String.Format("{0:N} - {1}x {2} 10, 1x {2} {3}", ci.capacity, j, ls, i + 1);
                            }
                            this.cbCranny.Items.Add(ci);
                        }
                    }
                    break;
            }
            this.Text = String.Format(Properties.Resources.NOTE_AND_CRANNY, mi.village);

            this.serverData = sd;
            this.mi = mi;
            // The items are filled in before this line so the ValueChanged handler can select the
            // matching preset; a value outside -1 to 100000 makes this assignment throw.
            this.udCranny.Value = mi.cranny;
            this.tbNote.Text = mi.note;

            // Blocks until Save or Cancel closes the dialog through its DialogResult.
            this.ShowDialog(Core.frmMain);
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // Only Save writes into mi, so Cancel leaves the item unchanged.
            mi.cranny = (int)this.udCranny.Value;
            mi.note = this.tbNote.Text;

            this.UpdateNoteAndCranny();
        }

        public void UpdateNoteAndCranny()
        {
            // The ? placeholders are positional, so the parameters are added as cranny, note, map
            // id to match both the UPDATE and the INSERT below.
            using (System.Data.Common.DbCommand cmd = this.serverData.DB.CreateCommand())
            {
                cmd.CommandText = "UPDATE `x_flags` SET map_cranny = ?, map_note = ? WHERE map_id = ?";
                System.Data.Common.DbParameter p_cranny = cmd.CreateParameter();
                System.Data.Common.DbParameter p_note = cmd.CreateParameter();
                System.Data.Common.DbParameter p_kid = cmd.CreateParameter();
                cmd.Parameters.Add(p_cranny);
                cmd.Parameters.Add(p_note);
                cmd.Parameters.Add(p_kid);

                p_kid.Value = Utils.XYToKID(mi.X, mi.Y);
                p_cranny.Value = mi.cranny;
                p_note.Value = mi.note;

                // When no row was updated, the row is inserted instead, reusing the three
                // parameters and appending map_flag as 0. Nothing is caught here, so a database
                // error propagates out of the Save click.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    //Create NEW RECORD
                    System.Data.Common.DbParameter p_flag = cmd.CreateParameter();
                    cmd.Parameters.Add(p_flag);
                    p_flag.Value = 0;
                    cmd.CommandText = "INSERT INTO `x_flags` (map_cranny,map_note,map_id,map_flag) VALUES (?,?,?,?)";
                    cmd.ExecuteNonQuery();
                }
            }

        }

        private void cbCranny_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbCranny.SelectedItem == null) return;
            if (changed) return;
            changed = true;
            CrannyItem ci = (CrannyItem)cbCranny.SelectedItem;
            // The custom entry enables the numeric box and resets it to 0; any preset disables the
            // box and shows its capacity.
            if (ci.capacity == -2)
            {
                this.udCranny.Enabled = true;
                this.udCranny.Value = 0;
            }
            else
            {
                this.udCranny.Enabled = false;
                this.udCranny.Value = ci.capacity;
            }
            changed = false;
        }

        private void udCranny_ValueChanged(object sender, EventArgs e)
        {
            if (changed) return;
            changed = true;
            foreach (CrannyItem i in this.cbCranny.Items)
            {
                // The first item whose capacity equals the decimal value wins; -2 never matches
                // because the minimum is -1.
                if (i.capacity == this.udCranny.Value)
                {
                    this.cbCranny.SelectedItem = i;
                    this.udCranny.Enabled = false;
                    changed = false;
                    return;
                }
            }
            // With no matching preset, the custom entry is selected; its handler returns early
            // because changed is set, so udCranny keeps the typed value.
            this.cbCranny.SelectedIndex = 1;
            changed = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// udCranny ranges from -1 to 100000, so the unknown marker fits, and it starts at 100000.
        /// Save and Cancel close the dialog through their results, and Enter triggers Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.udCranny = new System.Windows.Forms.NumericUpDown();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bSave = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.cbCranny = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.udCranny)).BeginInit();
            this.SuspendLayout();
            // 
            // udCranny
            // 
            this.udCranny.Location = new System.Drawing.Point(233, 25);
            this.udCranny.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.udCranny.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udCranny.Name = "udCranny";
            this.udCranny.Size = new System.Drawing.Size(80, 20);
            this.udCranny.TabIndex = 2;
            this.udCranny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udCranny.ThousandsSeparator = true;
            this.udCranny.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.udCranny.ValueChanged += new System.EventHandler(this.udCranny_ValueChanged);
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(13, 65);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbNote.Size = new System.Drawing.Size(301, 102);
            this.tbNote.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Predpokladaná veľkosť úkrytu:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Poznámka:";
            // 
            // bSave
            // 
            this.bSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bSave.Location = new System.Drawing.Point(85, 182);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 5;
            this.bSave.Text = "Uložiť";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(166, 182);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Zrušiť";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // cbCranny
            // 
            this.cbCranny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCranny.FormattingEnabled = true;
            this.cbCranny.Location = new System.Drawing.Point(13, 25);
            this.cbCranny.Name = "cbCranny";
            this.cbCranny.Size = new System.Drawing.Size(214, 21);
            this.cbCranny.TabIndex = 1;
            this.cbCranny.SelectedIndexChanged += new System.EventHandler(this.cbCranny_SelectedIndexChanged);
            // 
            // frmNote
            // 
            this.AcceptButton = this.bSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 218);
            this.Controls.Add(this.cbCranny);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.udCranny);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNote";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Poznámka a úkryt";
            ((System.ComponentModel.ISupportInitialize)(this.udCranny)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
