/*
 * Holds an on/off flag and a color kept as a 32-bit ARGB integer, set from a System.Drawing.Color
 * by the constructor or by SetColor.
 */
using System.Drawing;

namespace SytaRix
{
    public class Popup
    {
        public int Color;
        public bool Active;

        public Popup(bool active, Color color)
        {
            this.Color = color.ToArgb();
            this.Active = active;
        }

        public void SetColor(Color color)
        {
            this.Color = color.ToArgb();
        }
    }
}
