using System;
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// The user's notes, kept in settings.xml (Settings.Notes, a line each).
    /// </summary>
    public partial class NotesForm : Form
    {
        public NotesForm()
        {
            InitializeComponent();
            if (Core.Settings.Notes != null)
                tbNotes.Lines = Core.Settings.Notes;
            // Kept as they are typed, so that the main window's closing saves them too.
            tbNotes.TextChanged += delegate { Core.Settings.Notes = tbNotes.Lines; };
        }

        private void NotesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.Settings.Notes = tbNotes.Lines;
            Core.Settings.Save();
        }
    }
}
