/*
 * Shows one notification from a PopupItem as a small borderless window stacked in the bottom-right
 * corner of the current monitor. Its colours and texts come from the item, and showing it can also
 * play a sound. PopupSystem can refresh the text or time, or move the window after the item's
 * Index changes. Any click closes it; a left click first tries to open the item's link on its
 * server. When the form closes, it reports back to the PopupSystem.
 */
using System;
using System.Windows.Forms;
using SytaRix.Lorberix.Popups;
using SytaRix.Helpers;
using System.IO;
using System.Media;

namespace SytaRix
{
    public partial class PopupForm : Form
    {
        /// <summary>
        /// The item supplies the text, colour, index, sound and link. It is read again by each
        /// update method.
        /// </summary>
        private PopupItem pi;
        /// <summary>
        /// Receives PopupClose when this window closes.
        /// </summary>
        private PopupSystem ps; 

        public PopupForm(PopupSystem ps, PopupItem pi)
        {
            InitializeComponent();
            this.ps = ps;
            this.pi = pi;
            // Must run after InitializeComponent, because it writes to the labels that method
            // creates.
            SetPopup();
        }

        public void SetPopup()
        {
            panel1.BackColor = pi.Color;
            // The border is a lighter or darker shade of the item colour (factor 0.8), and all
            // label text uses a stronger shade (0.4), so every colour follows from the one item
            // colour.
            BackColor = RGBHSL.ModifyBrightness(pi.Color, 0.8);
            lText.ForeColor = RGBHSL.ModifyBrightness(pi.Color, 0.4);
            lServer.ForeColor = RGBHSL.ModifyBrightness(pi.Color, 0.4);
            lTime.ForeColor = RGBHSL.ModifyBrightness(pi.Color, 0.4);
            lVillage.ForeColor = RGBHSL.ModifyBrightness(pi.Color, 0.4);
            lText.Text = pi.Text;
            lServer.Text = pi.ServerName;
            lTime.Text = pi.Time.ToShortTimeString();
            lVillage.Text = pi.Village;
        }

        public void ShowPopup()
        {
            System.Drawing.Rectangle rect = Utils.GetCurrentMonitorRectangle();

            this.Left = rect.Right - Width - 2;
            // Stacks popups upward by Index, each a Height plus 2 pixels apart. With Height 50,
            // Index 1 gives Top = Bottom − 54 and Index 2 gives Bottom − 106.
            this.Top = rect.Bottom - 2 - pi.Index * (Height + 2);

            // Shows the window without activating it and keeps it topmost, so the user's current
            // window keeps the focus.
            User32.ShowWindow(this.Handle, User32.ShowWindowCommands.ShowNoActivate);
            User32.SetWindowPos(this.Handle, User32.HWND_TOPMOST, this.Left, this.Top, this.Width, this.Height, User32.SWP_NOACTIVATE);

            string soundFile = pi.Sound;
            bool canPlay = false;
            if (File.Exists(soundFile))
            {
                canPlay = true;
            }
            else
            {
                // A Sound that is not an existing path is looked up in the application's sounds
                // folder. If neither file exists, no sound is played.
                soundFile = Utils.ApplicationPath + "sounds" + Path.DirectorySeparatorChar + pi.Sound;
                if (File.Exists(soundFile))
                {
                    canPlay = true;
                }
            }
            if (canPlay)
            {
                SoundPlayer sp = new SoundPlayer(soundFile);                
                // SoundPlayer.Play does not block the caller, so the popup appears while the sound
                // plays.
                sp.Play();
            }
        }

        public void UpdateText()
        {
            lText.Text = pi.Text;
        }

        public void UpdateTime()
        {
            lTime.Text = pi.Time.ToShortTimeString();
        }

        public void Reposition()
        {
            System.Drawing.Rectangle rect = Utils.GetCurrentMonitorRectangle();

            // Moves the window only when its computed slot differs, so repeated calls with no
            // change make no window call.
            if (this.Left != rect.Right - Width - 2 || this.Top != rect.Bottom - 2 - pi.Index * (Height + 2))
            {
                User32.SetWindowPos(this.Handle, User32.HWND_TOPMOST, rect.Right - Width - 2, rect.Bottom - 2 - pi.Index * (Height + 2), this.Width, this.Height, User32.SWP_NOACTIVATE);
            }           
        }

        private void Popup_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                String s = "http://" + pi.ServerName + "/" + pi.Link;
                Server server = Core.Servers[pi.ServerName];
                if (server.Villages.Count > 1 && !s.Contains("newdid"))
                {
                    if (s.Contains("?"))
                    {
                        s += "&newdid=" + pi.VillageID;
                    }
                    else
                    {
                        s += "?newdid=" + pi.VillageID;
                    }
                }
                // The popup stays open when navigation reports failure, so the user can try again
                // or dismiss it.
                if (Core.frmMain.NavigateOnServer(pi.ServerName, s))
                {
                    Close();
                }
            }
            else
            {
                // Any non-left button just dismisses the popup.
                Close();
            }
        }

        private void PopupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close path, whether from a click or otherwise.
            ps.PopupClose(this);
        }
    }
}
