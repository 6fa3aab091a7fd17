using System;
using System.Drawing;
using System.IO;

namespace SytaRix
{
    /// <summary>
    /// Helpers shared by the whole program.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Folder of the program, ending in a separator.
        /// </summary>
        public static string ApplicationPath
        {
            get { return Path.GetDirectoryName(typeof(Utils).Assembly.Location) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Records an error that the caller has handled in the program's error log.
        /// </summary>
        public static void RaiseException(Exception e)
        {
            System.Diagnostics.Trace.WriteLine(e.ToString());
            try
            {
                File.AppendAllText(ApplicationPath + "error.log", DateTime.Now + " " + e + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Map field id of a position; (0, 0) is 320801.
        /// </summary>
        public static int XYToKID(int x, int y)
        {
            return (400 - y) * 801 + x + 401;
        }

        public static int XYToKID(Point p)
        {
            return XYToKID(p.X, p.Y);
        }

        public static Point KIDToXY(int kid)
        {
            return new Point((kid - 1) % 801 - 400, 400 - (kid - 1) / 801);
        }

        /// <summary>
        /// Field id moved by dx, dy fields, wrapping at the map's edges (±400).
        /// </summary>
        public static int KIDOffset(int kid, int dx, int dy)
        {
            Point p = KIDToXY(kid);
            return XYToKID(Wrap(p.X + dx), Wrap(p.Y + dy));
        }

        private static int Wrap(int coordinate)
        {
            if (coordinate > 400)
                return coordinate - 801;
            if (coordinate < -400)
                return coordinate + 801;
            return coordinate;
        }
    }
}
