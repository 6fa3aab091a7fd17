/*
 * Runs the map control of a Server against a small HTTP game server on localhost, and checks its
 * squares, caches, flags, border colours and tooltips. Open starts the listener thread once and
 * registers the server in Core, deleting its database on first registration. It then returns the
 * same Server to every test, so database rows, settings and the bitmap cache carry over between
 * tests. The listener logs each request in Requests and answers ajax.php with Block's JSON. Tests
 * drive the control with ShowAndLoad or DownloadMap, wait with Pump and Settle, read private state
 * through Field, and query the database through Scalar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SytaRix.Tests
{
    public class MapTests
    {
        /// <summary>
        /// Used as the listener's host and port, the server's name in Core.Servers, and the
        /// database file name.
        /// </summary>
        const string Name = "localhost:28108";
        /// <summary>
        /// Holds one entry per request, the raw URL and the Referer joined by a space. It is locked
        /// because the listener thread adds to it while tests read it.
        /// </summary>
        static readonly List<string> Requests = new List<string>();
        static Server server;
        static HttpListener listener;

        // A game server of this test's own: ajax.php?f=k7 blocks of plain fields with one owned
        // village at (1, 2) and an unreadable reply for the block starting at (4, 4), and
        // karte.php?d=&c= pages whose cid is the field layout.
        static Server Open()
        {
            // Every later call returns this same server, so all tests share its database and map
            // state.
            if (server != null)
                return server;

            if (listener == null)
            {
                listener = new HttpListener();
                listener.Prefixes.Add("http://" + Name + "/");
                listener.Start();
                // A single background thread answers requests one at a time for the rest of the
                // run. IsBackground lets the process end while the thread blocks in GetContext.
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        var q = c.Request.QueryString;
                        lock (Requests)
                            Requests.Add(c.Request.RawUrl + " " + c.Request.Headers["Referer"]);
                        string body;
                        if (c.Request.Url.AbsolutePath == "/ajax.php")
                        {
                            int x0 = int.Parse(q["x"]), y0 = int.Parse(q["y"]);
                            // The block whose south-west corner is (4, 4) gets HTML instead of
                            // JSON, which makes its square fail.
                            body = x0 == 4 && y0 == 4 ? "<html>chyba</html>" : Block(x0, y0);
                        }
                        else
                            body = "<h2 id=\"field_title\">Pole</h2><div id=\"f" + q["c"] + "\"></div>";
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Closing the response sends it to the client.
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            string db = Utils.ApplicationPath + "Data/" + Name + ".db3";
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            // The database file is deleted only when the name is first added, so a run starts
            // without earlier rows.
            if (!Core.Servers.ContainsKey(Name))
            {
                File.Delete(db);
                Core.Servers.Add(Name);
            }
            // PopupSystem and MainForm are created only if no earlier test set them.
            if (Core.Popups == null)
                Core.Popups = new PopupSystem();
            server = Core.Servers[Name];
            if (Core.frmMain == null)
                Core.frmMain = new MainForm();
            // The size the main window gives a server tab, whichever test made the main window.
            server.Tab.Size = new Size(921, 616);
            server.SettingsReload();
            return server;
        }

        // Columns west to east of cells south to north, as the game sends them.
        static string Block(int x0, int y0)
        {
            List<string> columns = new List<string>();
            // Each plain cell is [x, y, layout, 0, "k" + layout, "t1"], with layout = (x + y +
            // 800) % 12 + 1 in the range 1 to 12. The +800 keeps the sum non-negative for
            // coordinates down to -400; for example, (0, 0) gives 800 % 12 + 1 = 9.
            for (int x = x0; x < x0 + 7; x++)
            {
                List<string> cells = new List<string>();
                for (int y = y0; y < y0 + 7; y++)
                    cells.Add(x == 1 && y == 2 ? "[1,2,3,0,\"c1\",\"b20\",\"Domov\",\"Ja\",150,\"SVK\"]"
                        : string.Format("[{0},{1},{2},0,\"k{2}\",\"t1\"]", x, y, (x + y + 800) % 12 + 1));
                columns.Add("[" + string.Join(",", cells) + "]");
            }
            return "[" + string.Join(",", columns) + "]";
        }

        static T Field<T>(object o, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null and
            // GetValue throw.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Pump(Func<bool> done)
        {
            // Runs the message loop every 2 ms so that UI-thread callbacks execute, for up to 20
            // seconds. If done is still false after that, the test fails with "timed out".
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            Assert.True(done(), "timed out");
        }

        // Until the download queue is empty and the last reply, posted to the UI thread, is handled.
        static void Settle(Server s)
        {
            Pump(() => Field<IList>(s.ucMap, "downloadList").Count == 0
                && (Field<WebClient>(s.ucMap, "webClient") == null || !Field<WebClient>(s.ucMap, "webClient").IsBusy));
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        static SquareItem[,] ShowAndLoad(Server s, int kid)
        {
            // ShowMap takes a field id, or -1 as below. mapSquares is the grid of squares the
            // control shows once loading has settled.
            s.ShowMap(kid);
            Settle(s);
            return Field<SquareItem[,]>(s.ucMap, "mapSquares");
        }

        static object Scalar(Server s, string sql, params object[] values)
        {
            // Parameters are added in order and fill the ? placeholders by position. The result is
            // the first column of the first row, or null when there is no row.
            using (DbCommand cmd = s.DB.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (object value in values)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.Value = value;
                    cmd.Parameters.Add(p);
                }
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void MapButtonFillsSquaresFromTheImportedMapAndFromTheServer()
        {
            Server s = Open();
            // Each row has eleven values, with the constant columns filled by 0. The two rows
            // below differ in their fourth value, 3 and 0.
            string row = "INSERT OR REPLACE INTO x_world VALUES (?,?,?,?,0,?,0,?,0,?,?)";
            Scalar(s, row, Utils.XYToKID(-15, 1), -15, 1, 3, "Zo súboru", "Iný", "TAT", 320);
            Scalar(s, row, Utils.XYToKID(1, 2), 1, 2, 0, "Domov", "Ja", "SVK", 140);   // tribe not known

            // The map button with no active village: -1 opens the map at (0, 0).
            SquareItem[,] squares = ShowAndLoad(s, -1);
            Assert.True(squares.GetLength(0) >= 5);
            // cx and cy index the centre square. The first index grows eastward, and a lower
            // second index lies further north, so squares[cx + 1, cy - 1] below is north-east of
            // the centre.
            int cx = squares.GetLength(0) / 2, cy = squares.GetLength(1) / 2;

            // A normal square two columns west is not downloaded: it comes from x_world, row 0
            // north, every cell with its own field id.
            SquareItem west = squares[cx - 2, cy];
            MapItem sql = west.items[2, 2];
            Assert.Equal("Zo súboru", sql.village);
            Assert.Equal(new Point(-15, 1), new Point(sql.X, sql.Y));
            Assert.Equal(CacheType.SQL, sql.cacheType);
            // Item [i, j] lies at (-17 + i, 3 - j), so [2, 2] is (-15, 1). This square is
            // therefore centred on (-14, 0), two squares of 7 fields west of (0, 0).
            Assert.Equal(new Point(-17, 3), new Point(west.items[0, 0].X, west.items[0, 0].Y));
            Assert.Equal(new Point(-11, -3), new Point(west.items[6, 6].X, west.items[6, 6].Y));

            // The centre square comes from the reply: the owned village at (1, 2) even though
            // its owner's tribe is unknown, stored in x_world_cache and x_world_cid.
            SquareItem centre = squares[cx, cy];
            Assert.False(centre.downloadFailed);
            // The centre square spans -3 to 3 on both axes, with [0, 0] at (-3, 3), so [4, 1] is
            // (1, 2).
            MapItem mi = centre.items[4, 1];
            Assert.Equal(CacheType.NEW, mi.cacheType);
            Assert.Equal(Utils.XYToKID(1, 2), mi.kid);
            Assert.Equal("Ja", mi.username);
            Assert.Equal(150, mi.population);
            Assert.Equal("Domov", Scalar(s, "SELECT map_village_name FROM x_world_cache WHERE map_id = ?", mi.kid));
            // The third value of the owned cell, 3, is stored as map_resources.
            Assert.Equal(3L, Convert.ToInt64(Scalar(s, "SELECT map_resources FROM x_world_cid WHERE map_id = ?", mi.kid)));
            // The range -10 to 10 covers the 3 by 3 squares around the centre, 9 × 49 fields. The
            // failed block leaves 8 × 49 cached rows.
            Assert.Equal(49L * 8, Convert.ToInt64(Scalar(s, "SELECT COUNT(*) FROM x_world_cache WHERE map_x BETWEEN -10 AND 10 AND map_y BETWEEN -10 AND 10")));

            // The own village (relation 0) names the signed-in player and alliance.
            Assert.Equal("Ja", s.sqlSettings.GetSetting("username", ""));
            Assert.Equal("SVK", s.sqlSettings.GetSetting("alliance", ""));

            // An unreadable reply fails its own square only.
            Assert.True(squares[cx + 1, cy - 1].downloadFailed);
            Assert.Equal("", squares[cx + 1, cy - 1].items[0, 0].username);
        }

        [Fact]
        public void BitmapCacheKeepsTheNewestSquares()
        {
            Server s = Open();
            SquareItem[,] a = ShowAndLoad(s, Utils.XYToKID(100, 100));
            // The cache limit becomes one full grid, a.Length squares.
            s.sqlSettings.SetSetting("map_max_cached_items", a.Length);
            // The pauses separate the three views in time.
            Thread.Sleep(20);
            SquareItem[,] b = ShowAndLoad(s, Utils.XYToKID(-100, -100));
            Thread.Sleep(20);
            ShowAndLoad(s, Utils.XYToKID(200, -200));
            // The limit is set back to 50 because later tests share this server.
            s.sqlSettings.SetSetting("map_max_cached_items", 50);

            IDictionary cache = Field<IDictionary>(s.ucMap, "squareCache");
            // After three far-apart views, the cache holds exactly one grid's worth of squares,
            // and every square of the second view is among them.
            Assert.Equal(a.Length, cache.Count);
            foreach (SquareItem si in b)
                Assert.True(cache.Contains(si.KID));
        }

        [Fact]
        public void FlagSetOnTheMapSurvivesTheSquaresNextDownload()
        {
            Server s = Open();
            SquareItem[,] squares = ShowAndLoad(s, Utils.XYToKID(50, 50));
            int cx = squares.GetLength(0) / 2, cy = squares.GetLength(1) / 2;
            MapItem mi = squares[cx, cy].items[1, 1];

            // The menu's Tag is set to mi as if the context menu had been opened on it. The flag
            // click then acts on that field.
            Field<ContextMenuStrip>(s.ucMap, "cmsMap").Tag = mi;
            ToolStripMenuItem flags = Field<ToolStripMenuItem>(s.ucMap, "tsmiFlag");
            // This is the third flag item; its Tag is the flag id that ends up in x_flags.
            ToolStripItem flag = flags.DropDownItems[2];
            flag.PerformClick();
            Assert.Equal(Convert.ToInt64(flag.Tag), Convert.ToInt64(Scalar(s, "SELECT map_flag FROM x_flags WHERE map_id = ?", mi.kid)));

            // Downloads the centre square again into the same grid position.
            s.ucMap.DownloadMap(squares[cx, cy].KID, cx, cy);
            Settle(s);
            // The square now holds new items, yet the flag comes back from x_flags.
            Assert.NotSame(mi, squares[cx, cy].items[1, 1]);
            Assert.Equal((int)flag.Tag, squares[cx, cy].items[1, 1].flagID);
        }

        [Fact]
        public void FlagSetElsewhereShowsOnASquareFromTheBitmapCache()
        {
            Server s = Open();
            int home = Utils.XYToKID(-150, 120);
            SquareItem[,] squares = ShowAndLoad(s, home);
            int cx = squares.GetLength(0) / 2, cy = squares.GetLength(1) / 2;
            int kid = squares[cx, cy].items[3, 3].kid;

            // Three fields east every square is another: the field is flagged there.
            SquareItem[,] east = ShowAndLoad(s, Utils.KIDOffset(home, 3, 0));
            // Finds the same field among the new view's items by its id.
            MapItem there = east.Cast<SquareItem>().SelectMany(si => si.items.Cast<MapItem>()).First(mi => mi.kid == kid);
            Field<ContextMenuStrip>(s.ucMap, "cmsMap").Tag = there;
            ToolStripItem flag = Field<ToolStripMenuItem>(s.ucMap, "tsmiFlag").DropDownItems[2];
            flag.PerformClick();

            // Back at home, the centre square shows the flag that was set from the other view.
            squares = ShowAndLoad(s, home);
            Assert.Equal((int)flag.Tag, squares[cx, cy].items[3, 3].flagID);
        }

        [Fact]
        public void HighlightRulesAndAllianceTiesPickTheBorderColour()
        {
            Server s = Open();
            // The x_alliance rows are id, tag and tie value: 1 for TAT and 3 for HUN.
            Scalar(s, "INSERT OR REPLACE INTO x_alliance VALUES (?,?,?)", 2, "TAT", 1);
            Scalar(s, "INSERT OR REPLACE INTO x_alliance VALUES (?,?,?)", 4, "HUN", 3);
            List<Highlight> rules = s.sqlSettings.GetHighlights();
            // A player rule matched by CONTAINS. The upper-case text still matches the mixed-case
            // name used below, and with priority 5 it wins over the alliance tie.
            rules.Add(new Highlight { ConditionText = "INÝ", HighlightType = HighlightType.PLAYER,
                ConditionType = HighlightConditionType.CONTAINS, Color = Color.FromArgb(255, 1, 2, 3), Priority = 5 });
            // The rules are stored in the shared database and then reloaded into the server's
            // settings.
            s.sqlSettings.SetHighlights(rules);
            s.SettingsReload();
            ShowAndLoad(s, Utils.XYToKID(-300, 300));

            MethodInfo border = typeof(Map).GetMethod("GetVillageBorderColor", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string, int> colour = (user, tag) => ((Color)border.Invoke(s.ucMap, new object[] { user, tag })).ToArgb();
            // TAT with tie 1 gives green, HUN with tie 3 gives red, the player rule gives its own
            // colour, and an alliance absent from x_alliance gives grey.
            Assert.Equal(Color.FromArgb(0, 183, 0).ToArgb(), colour("Jánošík", "TAT"));
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), colour("Attila", "HUN"));
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), colour("Iný", "TAT"));
            Assert.Equal(Color.FromArgb(170, 170, 170).ToArgb(), colour("Niekto", "NEU"));
        }

        [Fact]
        public void TooltipFetchesFieldLayoutsTenToTwelve()
        {
            Server s = Open();
            using (MapTooltip tooltip = new MapTooltip(s))
            {
                // Wood, clay, iron and crop counts expected for layouts 10, 11 and 12.
                string[] counts = { "3 5 4 6", "4 3 5 6", "5 4 3 6" };
                for (int layout = 10; layout <= 12; layout++)
                {
                    MapItem mi = new MapItem();
                    // Each layout gets its own field, from (310, 300) to (312, 300).
                    mi.SetKID(300 + layout, 300);
                    // The layout text is sent as c, and the test server echoes it in the page,
                    // which the tooltip then reads.
                    tooltip.ShowTooltip(mi, layout.ToString());
                    // The wood label shows "?" until the reply has been handled.
                    Pump(() => tooltip.lWood.Text != "?");
                    Assert.Equal(counts[layout - 10], string.Join(" ", tooltip.lWood.Text, tooltip.lClay.Text, tooltip.lIron.Text, tooltip.lCrop.Text));
                    Assert.Equal((long)layout, Convert.ToInt64(Scalar(s, "SELECT map_resources FROM x_world_cid WHERE map_id = ?", mi.kid)));
                }
                lock (Requests)
                    Assert.Contains("/karte.php?d=" + Utils.XYToKID(312, 300) + "&c=12 http://" + Name + "/karte.php", Requests);
            }
        }
    }
}
