// Stand-in for the game's server and the update server (not the real game), used so the program
// can run here. This file reads world.txt and answers what the map needs: x_world rows
// (map.sql.gz), the ajax.php?f=k7 blocks and the fields behind karte.php.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace GameServer
{
    class Alliance { public int Id; public string Tag, Name; }
    class Player { public int Uid, Tribe, Aid; public string Name; }
    class Village { public int Did, X, Y, Uid, Pop, Layout; public string Name; }
    class Oasis { public int X, Y, Type, Uid; }
    class Ev { public int Did, Count, Period, Left0; public string Kind, Text; }
    class Offer { public int Id, Did, ORes, OAmt, WRes, WAmt; }
    class Own
    {
        public int[] Start = new int[4], Prod = new int[4], Cap = new int[4];
        public List<int[]> Buildings = new List<int[]>(), Troops = new List<int[]>();
    }

    /// <summary>One map field: kind 'v' village, 'o' oasis, 'f' free field; Type is the field
    /// layout 1..12 or the oasis 1..12.</summary>
    class Field { public int X, Y, Kid, Type; public char Kind; public string Image; public Village V; public Oasis O; }

    static class World
    {
        /// <summary>
        /// Every clock in this stub counts from the moment the process starts. Resources adds Prod
        /// times the hours since T0 to the start amounts, and Left and LastDue place each event's
        /// countdown relative to T0. Restarting the stub therefore resets all resources and timers
        /// to the values in world.txt, whereas a real game server keeps them across restarts.
        /// </summary>
        public static readonly DateTime T0 = DateTime.Now;
        public static Dictionary<int, Alliance> Alliances = new Dictionary<int, Alliance>();
        public static List<int[]> Ties = new List<int[]>();
        public static Dictionary<int, Player> Players = new Dictionary<int, Player>();
        public static List<Village> Villages = new List<Village>();
        public static List<Oasis> Oases = new List<Oasis>();
        public static Dictionary<int, int> FreeFields = new Dictionary<int, int>();
        public static Dictionary<int, Own> Owns = new Dictionary<int, Own>();
        public static List<Ev> Events = new List<Ev>();
        public static List<Offer> Offers = new List<Offer>();
        public static int Me;
        public static bool Plus;

        public static readonly string[] ResName = { "Drevo", "Hlina", "Železo", "Obilie" };
        public static readonly string[] TribeName = { "", "Rimania", "Germáni", "Galovia" };
        // Wood, clay, iron and crop fields of the field layouts 1..12.
        static readonly int[][] Layouts = {
            new[] { 3, 3, 3, 9 }, new[] { 3, 4, 5, 6 }, new[] { 4, 4, 4, 6 }, new[] { 4, 5, 3, 6 },
            new[] { 5, 3, 4, 6 }, new[] { 1, 1, 1, 15 }, new[] { 4, 4, 3, 7 }, new[] { 3, 4, 4, 7 },
            new[] { 4, 3, 4, 7 }, new[] { 3, 5, 4, 6 }, new[] { 4, 3, 5, 6 }, new[] { 5, 4, 3, 6 } };

        public static void Load(string path)
        {
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                Func<int, int> n = i => int.Parse(f[i]);
                switch (f[0])
                {
                    case "A": Alliances[n(1)] = new Alliance { Id = n(1), Tag = f[2], Name = f[3] }; break;
                    case "T": Ties.Add(new[] { n(1), n(2), n(3) }); break;
                    case "P": Players[n(1)] = new Player { Uid = n(1), Name = f[2], Tribe = n(3), Aid = n(4) }; break;
                    case "V": Villages.Add(new Village { Did = n(1), X = n(2), Y = n(3), Name = f[4], Uid = n(5), Pop = n(6), Layout = n(7) }); break;
                    case "O": Oases.Add(new Oasis { X = n(1), Y = n(2), Type = n(3), Uid = n(4) }); break;
                    case "F": FreeFields[Kid(n(1), n(2))] = n(3); break;
                    case "ME": Me = n(1); Plus = f[2] == "1"; break;
                    case "R":
                        Own o = GetOwn(n(1));
                        o.Start = Ints(f[2]); o.Prod = Ints(f[3]); o.Cap = Ints(f[4]);
                        break;
                    case "B": GetOwn(n(1)).Buildings = Pairs(f[2]); break;
                    case "U": GetOwn(n(1)).Troops = Pairs(f[2]); break;
                    case "E": Events.Add(new Ev { Did = n(1), Kind = f[2], Count = n(3), Period = n(4), Left0 = n(5), Text = f[6] }); break;
                    case "M": Offers.Add(new Offer { Id = Offers.Count + 1, Did = n(1), ORes = n(2), OAmt = n(3), WRes = n(4), WAmt = n(5) }); break;
                    default: throw new InvalidDataException("world.txt: unknown record " + line);
                }
            }
        }

        static Own GetOwn(int did) { Own o; if (!Owns.TryGetValue(did, out o)) Owns[did] = o = new Own(); return o; }
        static int[] Ints(string s) { return s.Split(',').Select(int.Parse).ToArray(); }
        static List<int[]> Pairs(string s) { return s.Split(',').Select(p => p.Split(':').Select(int.Parse).ToArray()).ToList(); }

        public static Player MePlayer { get { return Players[Me]; } }
        public static List<Village> VillagesOf(int uid) { return Villages.Where(v => v.Uid == uid).ToList(); }
        public static List<Village> MyVillages { get { return VillagesOf(Me); } }
        public static Alliance AllianceOf(Player p) { Alliance a; return p != null && Alliances.TryGetValue(p.Aid, out a) ? a : null; }
        public static string Tag(Player p) { Alliance a = AllianceOf(p); return a == null ? "" : a.Tag; }

        public static int Wrap(int v) { return ((v + 400) % 801 + 801) % 801 - 400; }
        public static int Kid(int x, int y) { return (400 - Wrap(y)) * 801 + Wrap(x) + 401; }
        public static int KidX(int kid) { return (kid - 1) % 801 - 400; }
        public static int KidY(int kid) { return 400 - (kid - 1) / 801; }
        public static string Cid(int kid) { return ((kid * 37 + 11) & 255).ToString("x2"); }
        public static int[] LayoutFields(int layout) { return Layouts[Math.Max(1, Math.Min(12, layout)) - 1]; }

        /// <summary>The tie between two alliances: 1 confederacy, 2 NAP, 3 war, 0 none.</summary>
        public static int Tie(int a, int b)
        {
            foreach (int[] t in Ties) if ((t[0] == a && t[1] == b) || (t[0] == b && t[1] == a)) return t[2];
            return 0;
        }

        /// <summary>The map's relation digit: 0 own, 1 ally, 2 war, 3 own alliance, 4 neutral, 5 NAP.</summary>
        public static int Relation(Player owner)
        {
            Player me = MePlayer;
            if (owner.Uid == me.Uid) return 0;
            if (me.Aid == 0 || owner.Aid == 0) return 4;
            if (owner.Aid == me.Aid) return 3;
            switch (Tie(me.Aid, owner.Aid)) { case 1: return 1; case 2: return 5; case 3: return 2; }
            return 4;
        }

        public static Field FieldAt(int x, int y)
        {
            x = Wrap(x); y = Wrap(y);
            Field fd = new Field { X = x, Y = y, Kid = Kid(x, y) };
            fd.V = Villages.FirstOrDefault(v => v.X == x && v.Y == y);
            if (fd.V != null)
            {
                fd.Kind = 'v'; fd.Type = fd.V.Layout;
                int size = fd.V.Pop < 100 ? 0 : fd.V.Pop < 250 ? 1 : fd.V.Pop < 500 ? 2 : 3;
                fd.Image = "b" + size + Relation(Players[fd.V.Uid]);
                return fd;
            }
            fd.O = Oases.FirstOrDefault(o => o.X == x && o.Y == y);
            uint h = (uint)((x + 1000) * 73856093) ^ (uint)((y + 1000) * 19349663);
            if (fd.O == null && !FreeFields.ContainsKey(fd.Kid) && h % 17 == 0)
                fd.O = new Oasis { X = x, Y = y, Type = (int)(h / 17 % 12) + 1 };
            if (fd.O != null) { fd.Kind = 'o'; fd.Type = fd.O.Type; fd.Image = "o" + fd.O.Type; return fd; }
            int layout;
            if (!FreeFields.TryGetValue(fd.Kid, out layout))
                layout = new[] { 3, 3, 3, 3, 3, 1, 2, 4, 5, 7, 8, 9, 10, 11, 12, 6 }[h / 7 % 16];
            fd.Kind = 'f'; fd.Type = layout; fd.Image = "t" + (h / 3 % 10);
            return fd;
        }

        static string J(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>One ajax.php?f=k7 cell: [x, y, layout, 0, cid, image] plus
        /// villageName, ownerName, population, allianceTag for an owned field.</summary>
        public static string Cell(int x, int y)
        {
            Field fd = FieldAt(x, y);
            var sb = new StringBuilder();
            sb.AppendFormat("[{0},{1},{2},0,{3},{4}", fd.X, fd.Y, fd.Kind == 'o' ? 0 : fd.Type, J(Cid(fd.Kid)), J(fd.Image));
            if (fd.V != null)
            {
                Player p = Players[fd.V.Uid];
                sb.AppendFormat(",{0},{1},{2},{3}", J(fd.V.Name), J(p.Name), fd.V.Pop, J(Tag(p)));
            }
            else if (fd.O != null && fd.O.Uid != 0)
            {
                Player p = Players[fd.O.Uid];
                sb.AppendFormat(",{0},{1},{2},{3}", J("Obsadená oáza"), J(p.Name), J("-"), J(Tag(p)));
            }
            return sb.Append("]").ToString();
        }

        /// <summary>The block from (x, y) to (xx, yy): columns west to east, each cell south to north.</summary>
        public static string Block(int x, int y, int xx, int yy)
        {
            int w = Span(x, xx), hgt = Span(y, yy);
            var cols = new List<string>();
            for (int i = 0; i < w; i++)
            {
                var cells = new List<string>();
                for (int j = 0; j < hgt; j++) cells.Add(Cell(x + i, y + j));
                cols.Add("[" + string.Join(",", cells) + "]");
            }
            return "[" + string.Join(",", cols) + "]";
        }

        static int Span(int a, int b)
        {
            int n = ((b - a) % 801 + 801) % 801 + 1;
            return n > 49 ? 7 : n;
        }

        static string Sql(string s) { return "'" + s.Replace("'", "''") + "'"; }

        /// <summary>map.sql: one INSERT a village in x_world's column order: map_id, map_x, map_y,
        /// map_tribe, map_village, map_village_name, map_owner, map_owner_name, map_aliance,
        /// map_aliance_sign, map_population.</summary>
        public static string MapSql()
        {
            var sb = new StringBuilder();
            foreach (Village v in Villages)
            {
                Player p = Players[v.Uid];
                sb.AppendFormat("INSERT INTO x_world VALUES ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10});\n",
                    Kid(v.X, v.Y), v.X, v.Y, p.Tribe, v.Did, Sql(v.Name), p.Uid, Sql(p.Name), p.Aid, Sql(Tag(p)), v.Pop);
            }
            return sb.ToString();
        }

        public static byte[] Gzip(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress, true)) gz.Write(data, 0, data.Length);
                return ms.ToArray();
            }
        }

        static double Hours { get { return (DateTime.Now - T0).TotalHours; } }

        /// <summary>Current resources: the start amounts grown by the hour production since the
        /// server started, capped at the capacity.</summary>
        public static int[] Resources(Own o)
        {
            var r = new int[4];
            for (int i = 0; i < 4; i++) r[i] = (int)Math.Max(0, Math.Min(o.Cap[i], o.Start[i] + o.Prod[i] * Hours));
            return r;
        }

        static double Elapsed { get { return (DateTime.Now - T0).TotalSeconds; } }

        /// <summary>Seconds until the event: it counts down from Left0 and starts again at Period
        /// each time it comes due.</summary>
        public static int Left(Ev e)
        {
            double pos = (Elapsed + e.Period - e.Left0) % e.Period;
            return Math.Max(1, (int)Math.Ceiling(e.Period - pos));
        }

        /// <summary>When the event last came due (or the server start, if it has not yet).</summary>
        public static DateTime LastDue(Ev e)
        {
            double since = Elapsed - e.Left0;
            return since < 0 ? T0 : DateTime.Now.AddSeconds(-(since % e.Period));
        }

        public static double Distance(int x1, int y1, int x2, int y2)
        {
            int dx = Wrap(x1 - x2), dy = Wrap(y1 - y2);
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
