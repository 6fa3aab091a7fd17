using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SytaRix.Lorberix.Popups;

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
    
        /// <summary>
        /// Under Mono a NumericUpDown lays its text box under its arrows, which hides right-aligned
        /// numbers, and drops a typed number whose text changed only once since the control last
        /// wrote it. Does nothing on .NET.
        /// </summary>
        public static void FixForMono(params NumericUpDown[] boxes)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            System.Reflection.PropertyInfo userEdit = typeof(UpDownBase).GetProperty("UserEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (NumericUpDown nud in boxes)
            {
                nud.TextAlign = HorizontalAlignment.Left;
                nud.TextChanged += delegate { userEdit.SetValue(nud, true, null); };
            }
        }

        /// <summary>
        /// Working area of the monitor under the mouse cursor.
        /// </summary>
        public static Rectangle GetCurrentMonitorRectangle()
        {
            return Screen.FromPoint(Cursor.Position).WorkingArea;
        }

        /// <summary>
        /// Value of the Cookie header for plain requests to the server: the session cookie of its
        /// sign-in, or "" before it.
        /// </summary>
        public static string GetUrlCookies(string serverName)
        {
            if (!Core.Servers.ContainsKey(serverName) || Core.Servers[serverName].Cookie == null)
                return "";
            return Core.Servers[serverName].Cookie;
        }

        /// <summary>
        /// Image of the event type in the events image lists (att1, att2, att3, bau, def1, def2,
        /// def3); -1 for types without one.
        /// </summary>
        public static int PopupTypeToImageIndex(PopupType type)
        {
            switch (type)
            {
                case PopupType.AttackOnMe: return 0;
                case PopupType.MyAttack: return 1;
                case PopupType.AttackOasis: return 2;
                case PopupType.BuildComplete: return 3;
                case PopupType.ArmyReturn: return 4;
                case PopupType.Reinforcement: return 5;
                case PopupType.ReinforcementOasis: return 6;
                default: return -1;
            }
        }

        public static string PopupTypeToString(PopupType type)
        {
            switch (type)
            {
                case PopupType.Message: return "Nová správa";
                case PopupType.Report: return "Nové hlásenie";
                case PopupType.BuildComplete: return "Výstavba";
                case PopupType.AttackOnMe: return "Útok na tvoju dedinu";
                case PopupType.MyAttack: return "Tvoj útok";
                case PopupType.AttackOasis: return "Útok na tvoje údolie";
                case PopupType.ArmyReturn: return "Návrat vojakov";
                case PopupType.Reinforcement: return "Posila";
                case PopupType.ReinforcementOasis: return "Posila do údolia";
                default: return "Neznáma udalosť";
            }
        }

        public static string ResourceTypeToString(int resource)
        {
            switch ((ResourceType)resource)
            {
                case ResourceType.Wood: return "Drevo";
                case ResourceType.Clay: return "Hlina";
                case ResourceType.Iron: return "Železo";
                case ResourceType.Crop: return "Obilie";
                default: return "";
            }
        }

        /// <summary>
        /// Fills a market offer's "%" cell: what is offered (q) against what is asked (q2), in
        /// percent, green when the offer gives at least as much as it asks.
        /// </summary>
        public static void TradeRate(HtmlElement td, int q, int q2)
        {
            if (q2 == 0)
                return;
            int rate = (int)Math.Round(q * 100.0 / q2);
            td.InnerText = rate + "%";
            td.Style = "font-size: 0.7em; color: " + (rate >= 100 ? "#008000;" : "#c00000;");
        }
    }
}
