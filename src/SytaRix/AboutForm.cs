/*
 * Shows the about dialog and, once InitializeComponent has created the label, writes
 * Core.AppVersion's major, minor and MinorRevision into it.
 */
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            lVersion.Text = string.Format("Verzia {0}.{1} revízia {2}", Core.AppVersion.Major, Core.AppVersion.Minor, Core.AppVersion.MinorRevision);
        }
    }
}
