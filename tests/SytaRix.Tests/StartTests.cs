/*
 * Tests that the application starts correctly from its shipped settings and that its resources
 * load. The first test sets shared static state on Core in order: the path and Data folder, then
 * Settings, then Servers. It then checks the server tab's nested controls and the SQLite tables of
 * the server's database. The All helper walks the control tree so these checks can find nested
 * controls.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SytaRix.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Yields every descendant depth-first, each child before its own children; the starting
        /// control itself is not yielded.
        /// </summary>
        static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void ShippedSettingsGiveAServerTabWithBrowserMapAndDatabase()
        {
            Core.AppPath = Utils.ApplicationPath;
            // CreateDirectory does nothing if the folder already exists, so repeated runs are
            // fine.
            Directory.CreateDirectory(Core.AppPath + "Data");
            Core.Settings = new Settings();
            Assert.True(Core.Settings.Load());
            Assert.True(Core.Settings.Warning);
            string name = Core.Settings.Server[0].Name;
            Assert.Equal("localhost:18080", name);
            Assert.Same(Core.Settings.Server[0], Core.Settings.GetServer(name));
            // A fresh, unloaded Settings holds no servers, so the same lookup yields null.
            Assert.Null(new Settings().GetServer(name));

            // Core.Servers is static and may already hold this server, so it is added only once.
            if (!Core.Servers.ContainsKey(name))
                Core.Servers.Add(name);
            Server server = Core.Servers[name];
            // The server control is the first control on its own tab.
            Assert.Same(server, server.Tab.Controls[0]);
            Assert.Contains(All(server), c => c is WebBrowser);
            Assert.Contains(All(server), c => c == server.ucMap);
            Assert.Contains(All(server), c => c is ListView && c.Name == "lvEvents");

            List<string> tables = new List<string>();
            using (DbCommand cmd = server.DB.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";
                using (DbDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
            }
            // Subset passes even when the database has extra tables.
            Assert.Subset(new HashSet<string>(tables), new HashSet<string> { "x_world", "x_flags", "x_flags_types",
                "x_alliance", "x_world_cache", "x_world_cid", "x_variables", "x_map_bookmarks", "x_highlights" });
            // Single throws unless exactly one flag type exists.
            Assert.Equal("Značka", server.sqlSettings.GetFlagTypes().Single().Text);
        }

        [Fact]
        public void ResourcesLoadStringsImagesAndIcons()
        {
            Assert.Equal("Rimania", Properties.Resources.ROMAN);
            Assert.Contains("{0}", Properties.Resources.NOTE_AND_CRANNY);
            // Checking dimensions proves the bitmaps actually decode.
            Assert.Equal(37, Properties.Resources.t0.Width);
            Assert.Equal(16, Properties.Resources.troops_40.Height);
            Assert.NotNull(Properties.Resources.MainIcon1);
            Assert.Equal("Galovia", Lorberix.Races.Races.ToString(Lorberix.Races.RaceType.Gaul));
        }
    }
}
