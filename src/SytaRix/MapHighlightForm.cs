/*
 * Dialog that edits one map highlight rule. Each property reads and writes a control directly: the
 * condition text and its kind, the player or alliance choice, the priority, the colour and the
 * attack warning. bOK_Click sets DialogResult only after the condition passes its checks, and
 * bColor_Click picks the colour through a ColorDialog.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// One highlight rule of the map: a player or an alliance whose name matches a condition,
    /// drawn in a colour, by priority.
    /// </summary>
    public partial class MapHighlightForm : Form
    {
        public MapHighlightForm()
        {
            InitializeComponent();
            Utils.FixForMono(nudPriority);
            // Starts on CONTAINS. The combo box's items must follow HighlightConditionType's
            // order, because ConditionType casts the index in both directions.
            cbConditionType.SelectedIndex = (int)HighlightConditionType.CONTAINS;
        }

        public string ConditionText
        {
            get { return tbCondition.Text; }
            set { tbCondition.Text = value; }
        }

        public int Priority
        {
            get { return (int)nudPriority.Value; }
            set { nudPriority.Value = value; }
        }

        /// <summary>
        /// ALLIANCE or PLAYER.
        /// </summary>
        public HighlightType HighlightType
        {
            // Any state other than the player button being checked reads as ALLIANCE.
            get { return rbPlayer.Checked ? HighlightType.PLAYER : HighlightType.ALLIANCE; }
            set
            {
                rbPlayer.Checked = (value == HighlightType.PLAYER);
                // Derived from rbPlayer, so exactly one button ends up checked for any value;
                // MYVILLAGE or ENEMY, for example, check the alliance button.
                rbAlliance.Checked = !rbPlayer.Checked;
            }
        }

        public bool WarnBeforeAttack
        {
            get { return cbWarnBeforeAttack.Checked; }
            set { cbWarnBeforeAttack.Checked = value; }
        }

        public HighlightConditionType ConditionType
        {
            get { return (HighlightConditionType)cbConditionType.SelectedIndex; }
            set { cbConditionType.SelectedIndex = (int)value; }
        }

        public Color HighlightColor
        {
            get { return pColor.BackColor; }
            set { pColor.BackColor = value; }
        }

        /// <summary>
        /// An empty condition, or one that is not a valid regular expression where one is asked
        /// for, is refused and the dialog stays open.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // The checks run in order and only the first failure is shown. A condition made only
            // of spaces is not empty and passes.
            string error = ConditionText == "" ? "Zadajte podmienku." : null;
            if (error == null && ConditionType == HighlightConditionType.REGEX)
            {
                try
                {
                    // Built only to test the pattern: the Regex constructor throws
                    // ArgumentException on bad syntax such as an unclosed "(".
                    new Regex(ConditionText);
                }
                catch (ArgumentException)
                {
                    error = "Podmienka nie je platný regulárny výraz.";
                }
            }
            if (error != null)
            {
                MessageBox.Show(this, error, "Zvýraznenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void bColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                // Starts on the current colour, and HighlightColor changes only when the dialog
                // returns OK.
                colorDialog.Color = HighlightColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    HighlightColor = colorDialog.Color;
            }
        }
    }
}
