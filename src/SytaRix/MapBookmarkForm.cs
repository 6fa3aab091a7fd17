/*
 * Dialog that edits one map bookmark's X, Y and description, and accepts OK only when the owning
 * SettingsForm reports no other bookmark at those coordinates.
 */
using System;
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// One map bookmark: a position within ±400 and its description. A position that another
    /// bookmark of the owning SettingsForm already holds is refused.
    /// </summary>
    public partial class MapBookmarkForm : Form
    {
        public MapBookmarkForm()
        {
            InitializeComponent();
            // Under Mono this left-aligns the coordinate boxes and keeps typed values; on .NET it
            // does nothing.
            Utils.FixForMono(nudX, nudY);
        }

        public int XPos
        {
            get { return (int)nudX.Value; }
            // A value outside the box's Minimum..Maximum throws ArgumentOutOfRangeException.
            set { nudX.Value = value; }
        }

        public int YPos
        {
            get { return (int)nudY.Value; }
            set { nudY.Value = value; }
        }

        public string Describtion
        {
            get { return tbDescribtion.Text; }
            set { tbDescribtion.Text = value; }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = Owner as SettingsForm;
            // With no SettingsForm as owner, no check is made and OK always goes through.
            if (settingsForm != null && settingsForm.IsXYMapBookmarkDuplicate(XPos, YPos))
            {
                MessageBox.Show(this, "Záložka s týmito súradnicami už existuje.", "Záložka", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returns before DialogResult is set, so the coordinates can be changed and OK
                // pressed again.
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
