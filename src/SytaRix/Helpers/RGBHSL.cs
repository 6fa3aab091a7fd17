/*
 * Darkens or lightens a colour by reading its hue, saturation and lightness through
 * System.Drawing, scaling the lightness, and rebuilding red, green and blue from them while
 * keeping alpha.
 */
using System;
using System.Drawing;

namespace SytaRix.Helpers
{
    /// <summary>
    /// Colour changes in the hue, saturation and lightness model.
    /// </summary>
    public static class RGBHSL
    {
        /// <summary>
        /// The colour with its lightness multiplied by brightness (0.8 gives a darker shade).
        /// </summary>
        public static Color ModifyBrightness(Color color, double brightness)
        {
            double h = color.GetHue() / 360.0, s = color.GetSaturation();
            // Clamped to 0..1, so a factor of 1.5 on a lightness of 0.8 gives 1 (white), not 1.2.
            double l = Math.Max(0, Math.Min(1, color.GetBrightness() * brightness));
            // A grey has no hue, so all three channels take the lightness itself.
            if (s == 0)
                return Color.FromArgb(color.A, ToByte(l), ToByte(l), ToByte(l));
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            return Color.FromArgb(color.A, ToByte(HueToRGB(p, q, h + 1 / 3.0)), ToByte(HueToRGB(p, q, h)), ToByte(HueToRGB(p, q, h - 1 / 3.0)));
        }

        /// <summary>
        /// Channel level for hue position t, where each channel is offset by a third; wrapping
        /// first puts red's h + 1/3 of 1.1 at 0.1.
        /// </summary>
        private static double HueToRGB(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1 / 6.0) return p + (q - p) * 6 * t;
            if (t < 1 / 2.0) return q;
            if (t < 2 / 3.0) return p + (q - p) * (2 / 3.0 - t);
            return p;
        }

        private static int ToByte(double value)
        {
            return (int)Math.Round(value * 255);
        }
    }
}
