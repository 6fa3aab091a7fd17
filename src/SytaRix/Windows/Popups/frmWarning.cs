using System;
using System.Windows.Forms;

namespace SytaRix.Windows.Popups
{
    /// <summary>
    /// Shown at start while Settings.Warning is true. Cancel ends the program; OK with the box
    /// checked keeps the warning from showing again.
    /// </summary>
    public partial class frmWarning : Form
    {
        public frmWarning()
        {
            InitializeComponent();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (cbDontShow.Checked)
            {
                Core.Settings.Warning = false;
                Core.Settings.Save();
            }
        }
    }
}
