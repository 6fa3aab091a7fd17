/*
 * Shows a borderless popup near the mouse cursor with a troop's picture and stats, looked up from
 * an image index. ShowTooltip picks a position that fits on the current monitor, fills the labels,
 * then shows the window topmost.
 */
using System.Drawing;
using System.Windows.Forms;

using SytaRix.Lorberix.Troops;

namespace SytaRix
{
    public partial class ArmyTooltip : Form
    {
        public ArmyTooltip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Mono focuses a form the first time it is shown, whatever User32.ShowWindow asks, so the
        /// focus goes straight back to the control that lost it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_SETFOCUS = 0x0007;
            // For WM_SETFOCUS, WParam holds the handle of the window that lost focus; FromHandle
            // yields null when that handle is not a control of this program, so nothing is
            // refocused then.
            Control previous = (m.Msg == WM_SETFOCUS ? Control.FromHandle(m.WParam) : null);
            if (previous != null)
                previous.Focus();
        }

        public void ShowTooltip(int imageIndex, bool speedServer)
        {
            int x = Cursor.Position.X + 15;
            int y = Cursor.Position.Y + 15;
            Rectangle screen = Utils.GetCurrentMonitorRectangle();

            // Candidates are tried in order: below-right, below-left, above-right, above-left. A
            // rectangle fits when its union with the monitor equals the monitor. Example: cursor
            // x=1800 on a 1920-wide screen with Width 354 gives 1815+354 > 1920, so x becomes
            // 1800-15-354=1431. The last candidate is kept unchecked.
            if (Rectangle.Union(screen, new Rectangle(x, y, Width, Height)) != screen)
            {
                x = Cursor.Position.X - 15 - Width;
            }

            if (Rectangle.Union(screen, new Rectangle(x, y, Width, Height)) != screen)
            {
                x = Cursor.Position.X + 15;
                y = Cursor.Position.Y - 15 - Height;
            }
            if (Rectangle.Union(screen, new Rectangle(x, y, Width, Height)) != screen)
            {
                x = Cursor.Position.X - 15 - Width;
                y = Cursor.Position.Y - 15 - Height;
            }

            // An index with no troop leaves the form unchanged and hidden.
            var troop = Troops.ImageIndexToTroop(imageIndex);

            if (troop != null)
            {
                pbTroopBig.Image = (Image)SytaRix.Properties.Resources.ResourceManager.GetObject("troops_big_" + imageIndex);
                lTroop.Text = troop.Name;


                lAttack.Text = troop.Attack.ToString();
                lDef1.Text = troop.DefenseInfantry.ToString();
                lDef2.Text = troop.DefenseCavalry.ToString();
                lWood.Text = troop.Cost.Wood.ToString();
                lClay.Text = troop.Cost.Clay.ToString();
                lIron.Text = troop.Cost.Iron.ToString();
                lCrop.Text = troop.Cost.Crop.ToString();
                // Speed servers show doubled velocity, e.g. 6 becomes 12.
                lVelocity.Text = (speedServer ? troop.Velocity * 2 : troop.Velocity).ToString();
                lCropHour.Text = troop.CropX.ToString();
                lCanCarry.Text = troop.CanCarry.ToString();

                Left = x;
                Top = y;




                // SW_SHOWNA and SWP_NOACTIVATE show and raise the popup without taking activation
                // from the window under the cursor.
                User32.ShowWindow(this.Handle, User32.SW_SHOWNA);
                User32.SetWindowPos(this.Handle, User32.HWND_TOPMOST, x, y, this.Width, this.Height, User32.SWP_NOACTIVATE);
            }
        }
    }
}
