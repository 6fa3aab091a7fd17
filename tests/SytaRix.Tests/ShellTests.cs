/*
 * Drives the program's shell windows in-process and checks what they leave behind in the database,
 * in settings.xml and on screen. Small helpers do most of the work. Find looks up a control by
 * name. Pump runs the message loop until a condition holds. Serve answers HTTP requests from a
 * background thread. Scalar reads one number from a server's database. Some tests change shared
 * static state, such as Core.Servers, Core.Settings, Core.AppPath and WebRequest.DefaultWebProxy;
 * the settings and proxy tests restore what they change in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SytaRix.Lorberix.Popups;
using SytaRix.Windows.Popups;
using Xunit;

namespace SytaRix.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Searches the whole control tree below parent; Single makes the test fail when the name
        /// matches no control or more than one.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Polls for at most 15 seconds and returns quietly on timeout, so every caller asserts the
        /// awaited state afterwards.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents lets timers, shown forms and marshalled callbacks run on this thread
                // while it waits.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>A one-answer-a-connection HTTP server (also used as a proxy) on the port.</summary>
        static TcpListener Serve(int port, Func<string, byte[]> reply)
        {
            // Port 0 lets the system pick a free port, which callers read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // The loop only ends when Stop makes AcceptTcpClient throw; the empty catch
                    // turns that into the normal end of the thread.
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            StreamReader reader = new StreamReader(stream);
                            // Takes the second token of the request line. For a direct request
                            // that is the path; through a proxy it is the full URL.
                            string target = reader.ReadLine().Split(' ')[1];
                            // Skips the request headers up to the blank line so the response is
                            // only written after the whole request has been read.
                            while (reader.ReadLine() != "") { }
                            byte[] body = reply(target);
                            // Connection: close together with the exact Content-Length lets the
                            // client know where the body ends.
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static long Scalar(Server server, string sql)
        {
            using (DbCommand cmd = server.DB.CreateCommand())
            {
                cmd.CommandText = sql;
                // Convert.ToInt64 accepts whatever numeric type the provider returns for COUNT(*).
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void SplashImportsTheGzipMapAndRollsBackWhenClosedDuringTheImport()
        {
            // The server name points at the port the stub below listens on, so the splash screen's
            // download reaches it.
            string dir = Utils.ApplicationPath, name = "localhost:20109";
            Directory.CreateDirectory(dir + "Data");
            Directory.CreateDirectory(dir + "map_sql");
            StringBuilder sql = new StringBuilder();
            // 3000 rows make the import take long enough that the close request can land while it
            // is still running; row i has map_id i and village name "Dedina i".
            for (int i = 1; i <= 3000; i++)
                sql.Append("INSERT INTO x_world VALUES (" + i + "," + i + ",0,1," + (100 + i) + ",'Dedina " + i + "',5,'Hráč',2,'TAT',150);\n");
            MemoryStream gz = new MemoryStream();
            using (GZipStream zip = new GZipStream(gz, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(sql.ToString());
                zip.Write(bytes, 0, bytes.Length);
            }
            TcpListener http = Serve(20109, target => target == "/map.sql.gz" ? gz.ToArray() : new byte[0]);
            try
            {
                Core.LorberixServers servers = new Core.LorberixServers();
                servers.Add(name);
                Server server = servers[name];
                using (DbCommand cmd = server.DB.CreateCommand())
                {
                    // Seeds one known row, 999999, so a rolled-back import can be recognised by
                    // its survival.
                    cmd.CommandText = "DELETE FROM x_world; INSERT INTO x_world VALUES (999999,1,1,1,1,'Stará',1,'Starý',0,'',10)";
                    cmd.ExecuteNonQuery();
                }

                // The closing pass must run first. The completed pass replaces the seed row, which
                // the rollback check needs.
                foreach (bool closeDuringImport in new[] { true, false })
                {
                    // Clearing both timestamps and the archived copies makes each pass start as a
                    // first import.
                    server.sqlSettings.DeleteSetting("map_sql_last_successful");
                    server.sqlSettings.DeleteSetting("map_sql_last_unsuccessful");
                    if (Directory.Exists(dir + "map_sql/archive"))
                        foreach (string old in Directory.GetFiles(dir + "map_sql/archive", "map_" + name + "_*"))
                            File.Delete(old);

                    SplashScreenForm splash = new SplashScreenForm(servers);
                    ComboBox log = Find<ComboBox>(splash, "cbLog");
                    Panel progress = Find<Panel>(splash, "pProgress");
                    // The close goes through a timer tick instead of happening inside the combo
                    // box handler, so it runs from the message loop after the log line has been
                    // shown.
                    System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 1 };
                    closer.Tick += (s, e) => { closer.Stop(); splash.Close(); };
                    log.SelectedIndexChanged += (s, e) =>
                    {
                        // Reacts only to the log line that marks the start of the import, so the
                        // form is closed in the middle of it.
                        if (closeDuringImport && log.Items[log.SelectedIndex].ToString().EndsWith("importovanie údajov..."))
                            closer.Start();
                    };
                    splash.Show();
                    // Both passes end with the splash disposing itself, either after the close or
                    // when its work is done.
                    Pump(() => splash.IsDisposed);
                    Assert.True(splash.IsDisposed);

                    if (closeDuringImport)
                    {
                        // Rolled back on the server's own connection: the old world is still there.
                        Assert.Equal(1, Scalar(server, "SELECT COUNT(*) FROM x_world WHERE map_id = 999999"));
                        Assert.Equal(1, Scalar(server, "SELECT COUNT(*) FROM x_world"));
                        Assert.Equal(DateTime.MinValue, server.sqlSettings.GetSetting<DateTime>("map_sql_last_successful", DateTime.MinValue));
                    }
                    else
                    {
                        // 3000 rows means the seed row was replaced and none of the generated rows
                        // was lost.
                        Assert.Equal(3000, Scalar(server, "SELECT COUNT(*) FROM x_world"));
                        Assert.Equal(1, Scalar(server, "SELECT COUNT(*) FROM x_world WHERE map_id = 3000 AND map_village_name = 'Dedina 3000' AND map_owner_name = 'Hráč'"));
                        Assert.True(server.sqlSettings.GetSetting<DateTime>("map_sql_last_successful", DateTime.MinValue) > DateTime.Now.AddMinutes(-5));
                        // After success there is exactly one archived .gz for this server and no
                        // unpacked .sql file left in map_sql.
                        Assert.Single(Directory.GetFiles(dir + "map_sql/archive", "map_" + name + "_*.sql.gz"));
                        Assert.False(File.Exists(dir + "map_sql/map_" + name + ".sql"));
                        // A width of 398 is what the test expects of the progress panel once the
                        // import has finished.
                        Assert.Equal(398, progress.Width);
                    }
                }
            }
            finally
            {
                http.Stop();
            }
        }

        [Fact]
        public void UpdateCheckShowsANewerVersionWithItsLinkAndSaysSoOtherwise()
        {
            string offered = "1.1.0.3", asked = null, page = null;
            // Port 0, because only the proxy setting needs the port. The reply is built per
            // request from offered and page, so later steps can change the answer without
            // restarting the stub.
            TcpListener proxy = Serve(0, target =>
            {
                asked = target;
                Version v = new Version(offered);
                return Encoding.UTF8.GetBytes(page ?? "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<update><version><major>" + v.Major +
                    "</major><minor>" + v.Minor + "</minor><build>" + v.Build + "</build><revision>" + v.Revision +
                    "</revision></version><url>http://updates.example/download/</url></update>\n");
            });
            // The system proxy is saved so the finally block can put it back for the other tests.
            IWebProxy systemProxy = WebRequest.DefaultWebProxy;
            // Routing every WebRequest through the stub lets it answer for the update host without
            // any name resolution.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port);
            try
            {
                // As after start: the hidden form opens itself only for a newer version.
                UpdatesForm form = new UpdatesForm(new Form());
                Label info = Find<Label>(form, "lInfo");
                LinkLabel url = Find<LinkLabel>(form, "llUrl");
                string shown = null;
                // The timer fires every 20 ms but acts only once the form has made itself visible.
                // It records the label and link at that moment and then closes the form.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 20 };
                closer.Tick += (s, e) =>
                {
                    if (!form.Visible) return;
                    closer.Stop();
                    shown = info.Text + " " + url.Text + " " + url.Visible;
                    form.Close();
                };
                closer.Start();
                form.CheckNewVersions();
                Pump(() => shown != null);
                // The request line received by the proxy holds the absolute URL of the update
                // file.
                Assert.Equal("http://updates.example/update/sytarix.xml", asked);
                Assert.Equal("Bola nájdená nová verzia programu: 1.1 revízia 3 http://updates.example/download/ True", shown);

                // Offering the running version itself must count as nothing newer.
                offered = Core.AppVersion.ToString();
                form.CheckNewVersions();
                Pump(() => info.Text.StartsWith("Nebola"));
                Assert.Equal("Nebola nájdená žiadna nová verzia.", info.Text);
                // In this case the form stays hidden and only its label changes.
                Assert.False(form.Visible);

                // An HTML error page is a failed check; a file that starts with a byte order mark
                // is read.
                page = "<html><head><title>502 Bad Gateway</title></head><body><h1>Bad Gateway</h1><hr><p>proxy</p></body></html>";
                form.CheckNewVersions();
                Pump(() => info.Text.StartsWith("Chyba"));
                Assert.Equal("Chyba: Nepodarilo sa zistiť dostupnosť novej verzie.", info.Text);
                page = "\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<update><version><major>0</major><minor>9</minor><build>0</build><revision>0</revision></version></update>\n";
                form.CheckNewVersions();
                Pump(() => info.Text.StartsWith("Nebola"));
                Assert.Equal("Nebola nájdená žiadna nová verzia.", info.Text);

                // With the listener stopped the connection fails, and the form must report the
                // same error as for the HTML page.
                proxy.Stop();
                form.CheckNewVersions();
                Pump(() => info.Text.StartsWith("Chyba"));
                Assert.Equal("Chyba: Nepodarilo sa zistiť dostupnosť novej verzie.", info.Text);
                closer.Dispose();
                form.Dispose();
            }
            finally
            {
                WebRequest.DefaultWebProxy = systemProxy;
                // Stops the listener again in case an assertion failed before the stop above.
                proxy.Stop();
            }
        }

        static List<PopupForm> Toasts(string server)
        {
            // Matches popups by their server label, so popups that belong to other servers are not
            // counted.
            return Application.OpenForms.OfType<PopupForm>().Where(p => Find<Label>(p, "lServer").Text == server).ToList();
        }

        [Fact]
        public void PopupsStackAtTheBottomRightWithoutTakingFocusOneAnEventUntilTheSettingsTurnThemOff()
        {
            string name = "popups.shell";
            Directory.CreateDirectory(Utils.ApplicationPath + "Data");
            // Core.Servers is shared static state, so the server is added only if an earlier run
            // has not added it already.
            if (!Core.Servers.ContainsKey(name))
                Core.Servers.Add(name);
            SQLSettings settings = Core.Servers[name].sqlSettings;
            // All three switches start on, so the later steps can turn them off one at a time.
            foreach (string key in new[] { "show_popups", "popup_new_report", "popup_attack_village1" })
                settings.SetSetting(key, true);
            Core.sillentMode = false;
            Form user = new Form();
            TextBox typing = new TextBox();
            user.Controls.Add(typing);
            user.Show();
            // A focused text box in another form shows whether a popup takes the keyboard focus.
            typing.Focus();
            Pump(() => typing.Focused);

            PopupSystem popups = new PopupSystem();
            popups.AddPopup(PopupType.Report, name);
            // Two attacks on the same village, 701, must give one toast that shows the newest
            // total, 4, and not two toasts.
            popups.AddPopupAttack(name, 3, "Bystrica", 701);
            popups.AddPopupAttack(name, 4, "Bystrica", 701);
            // A second report also reuses the existing report toast, which then counts as the most
            // recent one.
            popups.AddPopup(PopupType.Report, name);
            popups.Reposition();
            Application.DoEvents();

            List<PopupForm> toasts = Toasts(name);
            Assert.Equal(2, toasts.Count);
            PopupForm report = toasts.Single(p => Find<Label>(p, "lText").Text == "Nové hlásenie");
            PopupForm attack = toasts.Single(p => Find<Label>(p, "lText").Text == "Nový útok! (celkovo: 4)");
            Rectangle area = Utils.GetCurrentMonitorRectangle();
            Size size = report.Size;
            // The repeated report moved last, so the attack now sits in the bottom slot.
            Assert.Equal(new Point(area.Right - size.Width - 2, area.Bottom - 2 - (size.Height + 2)), attack.Location);
            Assert.Equal(new Point(area.Right - size.Width - 2, area.Bottom - 2 - 2 * (size.Height + 2)), report.Location);
            // Colours are compared through ToArgb, because Color equality also compares how the
            // colour was created.
            Assert.Equal(Color.FromArgb(128, 255, 128).ToArgb(), Find<Panel>(report, "panel1").BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(244, 62, 66).ToArgb(), Find<Panel>(attack, "panel1").BackColor.ToArgb());
            Assert.Equal("Bystrica", Find<Label>(attack, "lVillage").Text);
            Assert.True(report.Visible && report.TopMost && attack.Visible && attack.TopMost);
            Assert.True(typing.Focused);

            attack.Close();
            Application.DoEvents();
            Assert.Equal(new[] { report }, Toasts(name));
            // Closing the attack toast moves the report down into the freed bottom slot.
            Assert.Equal(area.Bottom - 2 - (size.Height + 2), report.Top);

            popups.RemovePopup(PopupType.Report, name);
            Assert.True(report.IsDisposed);

            // With popup_new_report off only reports are muted. With show_popups off attacks are
            // muted too, so neither call opens a toast.
            settings.SetSetting("popup_new_report", false);
            popups.AddPopup(PopupType.Report, name);
            settings.SetSetting("show_popups", false);
            popups.AddPopupAttack(name, 5, "Okraj sveta", 702);
            Assert.Empty(Toasts(name));
            user.Dispose();
        }

        /// <summary>Runs the body with settings.xml in a folder of its own, so the shipped file stays as it is.</summary>
        static void WithOwnSettingsFile(Action body)
        {
            string appPath = Core.AppPath;
            Settings settings = Core.Settings;
            // A GUID in the folder name keeps runs apart. The trailing separator matters because
            // paths are built by appending file names to it.
            string dir = Path.Combine(Path.GetTempPath(), "sytarix-shell-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.Copy(Utils.ApplicationPath + "settings.xml", dir + "settings.xml");
            try
            {
                Core.AppPath = dir;
                Core.Settings = new Settings();
                // Core.AppPath is switched first, so this Load is meant to read the copy.
                Assert.True(Core.Settings.Load());
                body();
            }
            finally
            {
                // The restore runs even when the body fails, so later tests see the original path
                // and settings object.
                Core.AppPath = appPath;
                Core.Settings = settings;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A fresh instance read from disk shows what the form actually saved, not the in-memory
        /// object it changed.
        /// </summary>
        static Settings Reload()
        {
            Settings loaded = new Settings();
            Assert.True(loaded.Load());
            return loaded;
        }

        [Fact]
        public void WarningStaysUntilTheUserSaysNotToShowItAgain()
        {
            WithOwnSettingsFile(() =>
            {
                // Unchecked first, then checked. The Warning setting must stay true after the
                // first pass and become false after the second.
                foreach (bool dontShow in new[] { false, true })
                    using (frmWarning warning = new frmWarning())
                    {
                        warning.Show();
                        Find<CheckBox>(warning, "cbDontShow").Checked = dontShow;
                        Find<Button>(warning, "bOK").PerformClick();
                        Assert.Equal(!dontShow, Reload().Warning);
                    }
                // Saving the warning flag must keep the single server entry from the copied file.
                Assert.Equal("localhost:18080", Reload().Server.Single().Name);
            });
        }

        [Fact]
        public void NotesAreKeptInSettingsXml()
        {
            WithOwnSettingsFile(() =>
            {
                NotesForm notes = new NotesForm();
                notes.Show();
                Find<TextBox>(notes, "tbNotes").Lines = new[] { "Útok o 15:30", "Bystrica (12|-5)" };
                // Closing the form is what the test relies on to write the notes.
                notes.Close();

                // Replacing Core.Settings with the reloaded file makes the new NotesForm start
                // from what is on disk.
                Core.Settings = Reload();
                Assert.Equal(new[] { "Útok o 15:30", "Bystrica (12|-5)" }, Core.Settings.Notes);
                using (NotesForm again = new NotesForm())
                    Assert.Equal(Core.Settings.Notes, Find<TextBox>(again, "tbNotes").Lines);
            });
        }
    }
}
