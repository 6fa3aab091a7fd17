/*
 * Builds the game's HTML pages as strings and serves them to a Tab through a local Site. The tests
 * then check what the server tab makes of them: sign-in and cookie, villages and toolbar, polled
 * events and popups, the overview pages, the market and the flagged-village list. Each test wraps
 * its page function in Pages.SignedIn, so every request first passes the cookie check and
 * login.php. Tests drive the tab through the Server's Navigate methods and toolbar clicks. They
 * read the results from the browser document, the WinForms controls, the server's database, or the
 * popup list read by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using SytaRix.Lorberix.Popups;
using Xunit;

namespace SytaRix.Tests
{
    /// <summary>
    /// The game's pages as the stand-in server (stubs/GameServer) writes them.
    /// </summary>
    static class Pages
    {
        /// <summary>
        /// Wraps content in the frame every test page shares: the header with the player and plus
        /// links and the message marker, the four-cell stock bar, the content in lmid, and a
        /// village list of 701 and 702. marker is placed inside msg_marker and is empty by default.
        /// </summary>
        public static string Frame(string content, string marker = "")
        {
            // The plus link carries class "on"; the test of overview pages without plus replaces
            // it with "off" on every served page.
            StringBuilder sb = new StringBuilder("<html><head><title>Prehľad dediny - Bystrica</title></head>\n<body>\n" +
                "<div id=\"header\"><a id=\"player\" href=\"spieler.php?uid=7\">Bystrík</a> <a id=\"plus\" href=\"plus.php\" class=\"on\">Plus</a>\n" +
                "<div id=\"msg_marker\">" + marker + "</div></div>\n<div id=\"res\"><table id=\"resources\"><tbody><tr>");
            // Each entry closes the title attribute opened in the format below, so the first cell
            // reads title="620">3512/12000</td>: production in the title, then stock and capacity
            // as text. ParseEconomyReadsTheStockBar expects 620, 12000 and 3512 at index 0; the
            // -20 of the last cell is a negative production.
            string[] stock = { "620\">3512/12000", "580\">3200/12000", "540\">2900/12000", "-20\">4100/9600" };
            // For i = 0 to 3 the images run r1 to r4 while the cell ids run l4 down to l1, so the
            // first cell has id l4 and image r1.
            for (int i = 0; i < 4; i++)
                sb.AppendFormat("<td class=\"ico\"><img class=\"r{0}\" src=\"img/un/r/{0}.gif\"></td><td id=\"l{1}\" title=\"{2}</td>", i + 1, 4 - i, stock[i]);
            sb.Append("</tr></tbody></table></div>\n<div id=\"lmid\">").Append(content).Append("\n</div>\n<div id=\"lright1\"><table id=\"vlist\"><tbody>\n");
            // The selected row marks the active village, 701, with class sel and active_vl; its
            // coordinates 12|-5 reappear in the map button's menu as "Bystrica (12,-5)".
            sb.Append("<tr class=\"sel\"><td class=\"dot\">●</td><td class=\"link\"><a href=\"?newdid=701\" class=\"active_vl\">Bystrica</a></td><td class=\"coords\">(<span class=\"cx\">12</span>|<span class=\"cy\">-5</span>)</td></tr>\n");
            sb.Append("<tr><td class=\"dot\">○</td><td class=\"link\"><a href=\"?newdid=702\">Okraj sveta</a></td><td class=\"coords\">(<span class=\"cx\">399</span>|<span class=\"cy\">1</span>)</td></tr>\n");
            return sb.Append("</tbody></table></div>\n</body></html>\n").ToString();
        }

        /// <summary>
        /// A page holding only the login form, returned for logout.php; after loading it the tab
        /// reports itself logged out.
        /// </summary>
        public const string LoggedOut = "<html><body><form name=\"login\" id=\"login_form\" method=\"post\" action=\"login.php\"></form></body></html>";

        /// <summary>
        /// Two troop rows, for units u1 and u3, with counts 250 / n in integer division: 250 and
        /// 83, read back later as the titles "250, 83".
        /// </summary>
        public static string Troops = "<table id=\"troops\"><tbody>\n" + string.Concat(new[] { 1, 3 }.Select(n => string.Format("<tr><td class=\"ico\"><a href=\"build.php?gid=16\"><img class=\"unit u{0}\" src=\"img/un/u/{0}.gif\"></a></td><td class=\"num\">{1}</td><td class=\"un\">Jednotka</td></tr>\n", n, 250 / n))) + "</tbody></table>\n";

        /// <summary>
        /// One event row: the image img/un/a/{img}.gif with class img, the middle cells, a duration
        /// inside span timer{timer}, and a fixed finish time.
        /// </summary>
        static string Row(string img, string middle, int timer, string time)
        {
            return string.Format("<tr><td class=\"ico\"><a href=\"build.php?gid=16\"><img src=\"img/un/a/{0}.gif\" class=\"{0}\"></a></td>{1}<td class=\"dur\">o <span id=\"timer{2}\">{3}</span> h.</td><td class=\"fin\">o 12:00</td></tr>\n", img, middle, timer, time);
        }

        /// <summary>A village page: a build row due in 2 s, then 2 incoming attacks in 40 min and
        /// troops returning in 27 h 5 min.</summary>
        public static string Village()
        {
            // Durations 0:00:02, 0:40:00 and 27:05:00 let the build row finish during the polling
            // test while the other two stay. Timers are numbered 1 to 3, one per row. The marker
            // holds a message link with image m1.gif; after it the polling test expects both a
            // message popup and a report popup.
            return Frame(Troops + "<table id=\"building_contract\"><tbody>\n" +
                Row("del", "<td>Hlavná budova (úroveň 13)</td>", 1, "0:00:02") + "</tbody></table>\n<table id=\"movements\"><tbody>\n" +
                Row("att1", "<td class=\"mov\"><b>2</b> Útok</td>", 2, "0:40:00") + Row("def1", "<td class=\"mov\"><b>1</b> Návrat</td>", 3, "27:05:00") + "</tbody></table>\n",
                "<a href=\"nachrichten.php\"><img src=\"img/un/l/m1.gif\" class=\"msg\"></a>");
        }

        /// <summary>
        /// An offer row: offered resource number and amount, wanted resource number and amount, the
        /// alliance tag in the player cell's title, and the duration. It ends with an accept link
        /// when enough is true, or a cell of class "act none" when it is not.
        /// </summary>
        static string Offer(int offered, int amount, int wanted, int wants, string tag, string time, bool enough)
        {
            return string.Format("<tr><td class=\"val\"><img class=\"r{0}\" src=\"img/un/r/{0}.gif\">{1}</td><td class=\"val\"><img class=\"r{2}\" src=\"img/un/r/{2}.gif\">{3}</td>" +
                "<td class=\"pla\" title=\"{4}\"><a href=\"spieler.php?uid=8\">Jánošík</a></td><td class=\"dur\">{5}</td>{6}</tr>\n", offered, amount, wanted, wants, tag, time,
                enough ? "<td class=\"act\"><a href=\"build.php?gid=17&amp;t=1&amp;a=1\">Prijať ponuku</a></td>" : "<td class=\"act none\">Málo surovín</td>");
        }

        /// <summary>
        /// Three offers: 500 of resource 1 for 500 of resource 2; 1000 of resource 4 for 800 of
        /// resource 1, without a tag and without enough stock; 300 of resource 2 for 450 of
        /// resource 3. The market test reads the ratios as 100%, 125% and 67% (300/450) and the
        /// empty tag as "-".
        /// </summary>
        public static string MarketBuy = Frame("<table id=\"range\"><thead><tr><th colspan=\"5\">Ponuky</th></tr><tr><td>Ponúka</td><td>Hľadá</td><td>Hráč</td><td>Čas</td><td>Akcia</td></tr></thead><tbody>\n" +
            Offer(1, 500, 2, 500, "SVK", "1:12:00", true) + Offer(4, 1000, 1, 800, "", "0:30:00", false) + Offer(2, 300, 3, 450, "TAT", "3:05:00", true) +
            "</tbody><tfoot><tr><td colspan=\"5\">Hľadám: <a href=\"build.php?gid=17&amp;t=1&amp;s=1\">Drevo</a></td></tr></tfoot></table>\n");

        /// <summary>
        /// Four empty amount fields, r1 to r4, and a merchants line of 2 free out of 10 that carry
        /// 500 each. Typing 1200 therefore needs 1200/500 = 2.4, so 3 merchants.
        /// </summary>
        public static string MarketSend = Frame("<form id=\"snd\" method=\"post\" action=\"build.php\"><table id=\"send_rmerc\"><tbody>\n" +
            string.Concat(Enumerable.Range(1, 4).Select(r => string.Format("<tr><td class=\"val\"><input class=\"text\" type=\"text\" name=\"r{0}\" id=\"r{0}\" value=\"\" maxlength=\"5\"></td></tr>\n", r))) +
            "</tbody></table><p id=\"merchants\">Obchodníci: 2/10, každý unesie 500.</p><button type=\"submit\" id=\"btn_ok\">OK</button></form>\n");

        /// <summary>
        /// Two units, at levels 20 and 15, each in its own div and table, with upgrade tables
        /// upgrade1 and upgrade2; only the level-20 unit's upgrade is expected to be hidden.
        /// </summary>
        public static string Blacksmith = Frame("<div id=\"snd\">\n" + string.Concat(new[] { 20, 15 }.Select((level, i) => string.Format(
            "<div class=\"unit\"><table class=\"std\"><tbody><tr><td class=\"ico\"><img class=\"unit u1\" src=\"img/un/u/1.gif\"></td><td class=\"desc\"><div class=\"tit\"><a href=\"#\" onclick=\"return false;\">Jednotka</a> <span class=\"info\">(Úroveň {1})</span></div></td></tr>" +
            "<tr><td colspan=\"2\"><table id=\"upgrade{0}\" class=\"upgrade\"><tbody><tr><td class=\"cost\">100</td><td class=\"act\">-</td></tr></tbody></table></td></tr></tbody></table></div>\n", i + 1, level))) + "</div>\n");

        /// <summary>The same units with the rows of both in one table.</summary>
        public static string Armoury = Blacksmith.Replace("</tbody></table></div>\n<div class=\"unit\"><table class=\"std\"><tbody>", "");

        /// <summary>
        /// Three ties, TAT, DUN and HUN, with row classes dip1 to dip3 and links aid=2 to aid=4.
        /// The sign-in test expects them stored as "2 TAT 1", "3 DUN 2" and "4 HUN 3": id from aid,
        /// type from the dip number.
        /// </summary>
        public static string Alliance = Frame("<table id=\"ties\"><tbody>\n" + string.Concat(new[] { "TAT", "DUN", "HUN" }.Select((tag, i) => string.Format(
            "<tr class=\"dip{0}\"><td class=\"typ\">Vzťah</td><td class=\"tag\"><a href=\"allianz.php?aid={1}\">{2}</a></td><td class=\"name\">Aliancia</td></tr>\n", i + 1, i + 2, tag))) + "</tbody></table>\n");

        /// <summary>The stand-in's sign-in: a page without the cookie sid goes to login.php, which
        /// sets it and sends the browser back.</summary>
        public static Func<HttpListenerRequest, HttpListenerResponse, string> SignedIn(Func<HttpListenerRequest, string> page)
        {
            // Turns a page function into a site handler: login.php and logout.php are answered
            // here, any request without a Cookie header is sent to login.php, and the rest gets
            // page(request). Any Cookie header passes, whatever its value.
            return (request, response) =>
            {
                if (request.Url.AbsolutePath == "/login.php")
                {
                    response.AppendHeader("Set-Cookie", "sid=5e55; Path=/");
                    string back = request.QueryString["ret"];
                    // Sends the browser back to ret with lg=1 added: "/dorf1.php?newdid=701"
                    // becomes "/dorf1.php?newdid=701&lg=1", and "/dorf1.php" becomes
                    // "/dorf1.php?lg=1".
                    return Site.Redirect(response, back + (back.Contains("?") ? "&" : "?") + "lg=1");
                }
                // Answered before the cookie check, so logout.php gives the logged-out page
                // whether or not a cookie is sent.
                if (request.Url.AbsolutePath == "/logout.php")
                    return LoggedOut;
                // The requested path and query are escaped into ret, so their own ? and & travel
                // as one parameter value.
                if (request.Headers["Cookie"] == null)
                    return Site.Redirect(response, "/login.php?ret=" + Uri.EscapeDataString(request.Url.PathAndQuery));
                return page(request);
            };
        }
    }

    public class ServerTabTests
    {
        /// <summary>
        /// Reads the private popupItems list of Core.Popups by reflection; the tests look for
        /// raised popups there and close their forms at the end.
        /// </summary>
        static List<PopupItem> Popups()
        {
            return (List<PopupItem>)typeof(PopupSystem).GetField("popupItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Core.Popups);
        }

        [Fact]
        public void SignInGivesTheVillagesTheActiveVillageAndTheCookie()
        {
            // allianz.php gets the ties page; every other page is the frame with the troops table
            // only.
            using (Site site = new Site(Pages.SignedIn(request => request.Url.AbsolutePath == "/allianz.php" ? Pages.Alliance : Pages.Frame(Pages.Troops))))
            using (Tab tab = new Tab(site.Host))
            {
                tab.Load(() => tab.Server.NavigateLogin());

                Assert.True(tab.Server.Logged);
                Assert.Equal("sid=5e55", tab.Server.Cookie);
                // The cookie is checked both on the server object and through Utils.GetUrlCookies
                // for the site's host.
                Assert.Equal("sid=5e55", Utils.GetUrlCookies(site.Host));
                Assert.Equal(701, tab.Server.ActiveVillageID);
                // Both villages are known after sign-in, 702 only from the village list in the
                // frame.
                Assert.Equal(new[] { 701, 702 }, tab.Server.Villages.Keys.OrderBy(k => k));
                // Kept so the test can check below that loading another page reuses the same
                // Village object.
                Village edge = tab.Server.Villages[702];
                Assert.True(tab.Item("tsbMarket").Enabled);
                ToolStripSplitButton map = (ToolStripSplitButton)tab.Item("tsbMap");
                Assert.True(map.Enabled);
                // The map menu lists each village as name and coordinates, with the "|" of the
                // page turned into a comma.
                Assert.Equal("Bystrica (12,-5)", map.DropDownItems[0].Text);
                Assert.Equal("Okraj sveta (399,1)", map.DropDownItems[1].Text);

                // The army tooltip over a unit's image.
                HtmlElement unit = tab.Browser.Document.Images.Cast<HtmlElement>().First(img => img.GetAttribute("src").EndsWith("img/un/u/3.gif"));
                // Moving over the u3 image opens exactly one ArmyTooltip; leaving the image
                // disposes it.
                unit.RaiseEvent("onmousemove");
                ArmyTooltip tooltip = Application.OpenForms.OfType<ArmyTooltip>().Single();
                Assert.True(tooltip.Visible);
                unit.RaiseEvent("onmouseleave");
                Assert.True(tooltip.IsDisposed);

                // The building buttons go to their pages for the active village; the same villages
                // on the next page keep their objects.
                tab.Load(() => tab.Item("tsbBarracks").PerformClick());
                // The barracks button asks for gid=19 and adds the active village 701 as newdid.
                Assert.Equal("gid=19&newdid=701", site.Last("/build.php").Url.Query.TrimStart('?'));
                Assert.Same(edge, tab.Server.Villages[702]);

                // The own alliance's page gives its ties to the map.
                tab.Load(() => tab.Server.NavigateAlliance());
                List<string> ties = new List<string>();
                using (DbCommand command = tab.Server.DB.CreateCommand())
                {
                    command.CommandText = "SELECT alliance_id, alliance_name, alliance_type FROM `x_alliance` ORDER BY alliance_id";
                    using (DbDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            ties.Add(reader.GetInt32(0) + " " + reader.GetString(1) + " " + reader.GetInt32(2));
                }
                // Each tie becomes a row of x_alliance: "2 TAT 1" comes from aid=2, tag TAT and
                // class dip1.
                Assert.Equal(new[] { "2 TAT 1", "3 DUN 2", "4 HUN 3" }, ties);

                // Logging out clears the logged state and the villages and disables the market
                // button.
                tab.Load(() => tab.Server.NavigateURL("logout.php"));
                Assert.False(tab.Server.Logged);
                Assert.Empty(tab.Server.Villages);
                Assert.False(tab.Item("tsbMarket").Enabled);
            }
        }

        [Fact]
        public void ParseEconomyReadsTheStockBar()
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(Pages.Village());
            WoodClayIronCrop production = new WoodClayIronCrop(), capacity = new WoodClayIronCrop(), resources = new WoodClayIronCrop();

            // ParseEconomy fills the three passed objects in place from the stock bar of the
            // parsed page.
            DocumentParser.ParseEconomy(document, production, capacity, resources);

            // Index i follows the order of the cells, so index 0 holds the first cell's values (id
            // l4, image r1).
            Assert.Equal(new[] { 620, 580, 540, -20 }, Enumerable.Range(0, 4).Select(i => production[i]));
            Assert.Equal(new[] { 12000, 12000, 12000, 9600 }, Enumerable.Range(0, 4).Select(i => capacity[i]));
            Assert.Equal(new[] { 3512, 3200, 2900, 4100 }, Enumerable.Range(0, 4).Select(i => resources[i]));
        }

        [Fact]
        public void PolledVillagePageFillsTheEventsAndRaisesThePopups()
        {
            // A fresh PopupSystem, so popups from earlier tests do not count in the checks below.
            Core.Popups = new PopupSystem();
            using (Site site = new Site(Pages.SignedIn(request => Pages.Village())))
            using (Tab tab = new Tab(site.Host))
            {
                tab.Load(() => tab.Server.NavigateLogin());
                // The test waits until ProxyDetected is set before it starts polling.
                Assert.True(Tab.Until(() => tab.Server.ProxyDetected));
                Village village = tab.Server.Villages[701];
                // Only this village is polled here, by the test.
                typeof(Village).GetField("nextTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tab.Server.Villages[702], long.MaxValue);
                ListView events = tab.Control<ListView>("lvEvents");

                // Fetches dorf1.php for 701; the events list fills from the answer, so the test
                // waits for its three rows.
                village.GetVillageInfo();
                Assert.True(Tab.Until(() => events.Items.Count == 3));

                // The poll asks for the village by newdid and sends the session cookie and a
                // Referer of the site's dorf1.php.
                HttpListenerRequest poll = site.Last("/dorf1.php");
                Assert.Equal("?newdid=701", poll.Url.Query);
                Assert.Equal("sid=5e55", poll.Headers["Cookie"]);
                Assert.Equal(site.Url("dorf1.php"), poll.Headers["Referer"]);
                Assert.Equal(3512, village.Resources[0]);
                // 250 comes from the u1 troop row; the attacks HTML carries the count 2 of the
                // att1 row.
                Assert.Contains("title='250'><img src='img/un/u/1.gif'>", village.TroopsToHtml());
                Assert.Contains("title='2'><img src='img/un/a/att1.gif'", village.AttacksToHtml());

                // Sorted by time left; only the build row carries a building name, shown instead
                // of its type.
                VillageEvent[] list = events.Items.Cast<ListViewItem>().Select(item => (VillageEvent)item.Tag).ToArray();
                // 2 s, 40 min and 27 h 5 min left give this order.
                Assert.Equal("BuildComplete AttackOnMe ArmyReturn", string.Join(" ", list.Select(e => e.PopupType)));
                Assert.Equal(new[] { "Hlavná budova (úroveň 13)", "Útok na tvoju dedinu", "Návrat vojakov" }, events.Items.Cast<ListViewItem>().Select(item => item.Text));
                // Time left is shown as hours:minutes; either value is accepted, because a minute
                // may pass between the poll and this check.
                Assert.Contains(events.Items[2].SubItems[1].Text, new[] { "27:05", "27:04" });
                Assert.Equal("Bystrica", events.Items[2].SubItems[2].Text);

                // Attacks and new messages and reports raise their popups at once; the finished
                // building raises its popup when its time has run out.
                Assert.Contains(Popups(), p => p.Type == PopupType.AttackOnMe && p.Text == "Nový útok! (celkovo: 2)" && p.VillageID == 701);
                Assert.Contains(Popups(), p => p.Type == PopupType.Message);
                Assert.Contains(Popups(), p => p.Type == PopupType.Report);
                // The build row's 2 seconds run out within the 5000 ms wait.
                Assert.True(Tab.Until(() => Popups().Any(p => p.Type == PopupType.BuildComplete), 5000));
                Assert.Equal("Ukončené: Hlavná budova (úroveň 13)", Popups().Single(p => p.Type == PopupType.BuildComplete).Text);
                Assert.True(Popups().All(p => p.PopupForm != null && p.PopupForm.Visible));
                // The finished build leaves the events list, so 2 rows remain.
                Assert.Equal(2, events.Items.Count);

                // A double click on an event opens its village.
                Tab.Select(events.Items[0]);
                // OnDoubleClick is called by name on the list after the first row is selected; it
                // loads dorf1.php for village 701.
                tab.Load(() => Tab.Call(events, "OnDoubleClick", EventArgs.Empty));
                Assert.Equal("?newdid=701", site.Last("/dorf1.php").Url.Query);

                // ToList takes a copy of the popup list before the forms are closed.
                foreach (PopupItem popup in Popups().ToList())
                    popup.PopupForm.Close();
            }
        }

        [Fact]
        public void OverviewPagesWithoutPlusShowThePolledVillages()
        {
            // Whether served pages keep the plus link "on"; it is switched to true near the end.
            bool plus = false;
            // The wood stock served for 701; it is set to 6000 before the second poll.
            string wood = "3512";
            // The stand-in's dorf3.php without plus: every value cell empty.
            Func<string, string> overview = view => Pages.Frame("<table id=\"overview\"><tbody>\n" + string.Concat(new[] { 701, 702 }.Select(id =>
                "<tr><td class=\"vil\"><a href=\"dorf1.php?newdid=" + id + "\">Dedina</a></td>" + string.Concat(Enumerable.Repeat("<td><span class=\"c\">-</span></td>", view == "" ? 3 : 4)) + "</tr>\n")) +
                (view == "" ? "" : "<tr class=\"sum\"><th>Spolu</th>" + string.Concat(Enumerable.Repeat("<td><span class=\"c\">-</span></td>", 4)) + "</tr>\n") + "</tbody></table>\n");
            using (Site site = new Site(Pages.SignedIn(request =>
            {
                // dorf3.php gets the overview for its s parameter ("" when absent). 701's pages
                // are the village page with the wood stock replaced, and 702's are the bare frame
                // with 600 wood and a wood capacity of 3000. Anything else gets the bare frame.
                string page = request.Url.AbsolutePath == "/dorf3.php" ? overview(request.QueryString["s"] ?? "")
                    : request.QueryString["newdid"] == "701" ? Pages.Village().Replace("3512/", wood + "/")
                    : request.QueryString["newdid"] == "702" ? Pages.Frame("").Replace("3512/12000", "600/3000") : Pages.Frame("");
                // Without plus, the link's class "on" becomes "off".
                return plus ? page : page.Replace("class=\"on\"", "class=\"off\"");
            })))
            using (Tab tab = new Tab(site.Host))
            {
                tab.Load(() => tab.Server.NavigateLogin());
                Assert.True(Tab.Until(() => tab.Server.ProxyDetected));
                Village[] villages = { tab.Server.Villages[701], tab.Server.Villages[702] };
                // Polls both villages, then waits until 701's wood equals polledWood and 702's
                // equals 600. nextTick is set to long.MaxValue first, so only these explicit calls
                // fetch the pages.
                Action<int> poll = polledWood =>
                {
                    foreach (Village village in villages)
                    {
                        typeof(Village).GetField("nextTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(village, long.MaxValue);
                        village.GetVillageInfo();
                    }
                    Assert.True(Tab.Until(() => villages[0].Resources[0] == polledWood && villages[1].Resources[0] == 600));
                };
                poll(3512);
                // The cells of row i of the overview table, with the village link cell skipped; on
                // views with s set, row 2 is the sum row.
                Func<int, HtmlElement[]> row = i => tab.Element("overview").GetElementsByTagName("tr")[i].Children.Cast<HtmlElement>().Skip(1).ToArray();
                Func<int, string> texts = i => string.Join(" ", row(i).Select(cell => cell.InnerText));
                // The titles of the links in one cell, joined with ", ".
                Func<HtmlElement, string> titles = cell => string.Join(", ", cell.GetElementsByTagName("a").Cast<HtmlElement>().Select(a => a.GetAttribute("title")));

                tab.Load(() => tab.Server.NavigateURL("dorf3.php"));
                // Without s, 701's three cells are filled from its last poll: the attack and
                // return counts 2 and 1, the build row's name, and the troop counts 250 and 83.
                Assert.Equal(new[] { "2, 1", "Hlavná budova (úroveň 13)", "250, 83" }, row(0).Select(titles));
                Assert.Contains("img/un/a/att1.gif", row(0)[0].InnerHtml);
                // 702 was polled without events or troops, so its cells keep the game's "-".
                Assert.Equal("- - -", texts(1));

                tab.Load(() => tab.Server.NavigateURL("dorf3.php?s=2"));
                // Stock per village; the sum row adds them: 3512 + 600 = 4112 wood and 3200 + 3200
                // = 6400 for the second resource.
                Assert.Equal("3512 3200 2900 4100", texts(0));
                Assert.Equal("600 3200 2900 4100", texts(1));
                Assert.Equal("4112 6400 5800 8200", texts(2));

                // The open page follows the next poll.
                tab.Load(() => tab.Server.NavigateURL("dorf3.php?s=3"));
                // Stock as a share of capacity, with the fraction dropped: 3512/12000 = 29.3%
                // shows 29, and 3200/12000 = 26.7% shows 26. For 702, 600/3000 = 20%. The sum row
                // divides the totals: 4112/15000 = 27.4% shows 27.
                Assert.Equal("29% 26% 24% 42%", texts(0));
                Assert.Equal("20% 26% 24% 42%", texts(1));
                Assert.Equal("27% 26% 24% 42%", texts(2));
                wood = "6000";
                poll(6000);
                // After the poll with 6000 wood, the page already open changes: 6000/12000 = 50%,
                // and the sum row gives (6000 + 600)/15000 = 44%.
                Assert.Equal("50% 26% 24% 42%", texts(0));
                Assert.Equal("44% 26% 24% 42%", texts(2));

                // With plus the game fills the page itself.
                plus = true;
                tab.Load(() => tab.Server.NavigateURL("dorf3.php?s=2"));
                // With plus the page is served unchanged, and the game's "-" cells stay.
                Assert.Equal("- - - -", texts(0));

                foreach (PopupItem popup in Popups().ToList())
                    popup.PopupForm.Close();
            }
        }

        [Fact]
        public void MarketFilterHidesOffersAndIsSaved()
        {
            // gid=12 gets the blacksmith, gid=13 the armoury, t=1 the offers page, and anything
            // else the sending page.
            using (Site site = new Site(Pages.SignedIn(request =>
                request.Url.Query.Contains("gid=12") ? Pages.Blacksmith : request.Url.Query.Contains("gid=13") ? Pages.Armoury : request.Url.Query.Contains("t=1") ? Pages.MarketBuy : Pages.MarketSend)))
            using (Tab tab = new Tab(site.Host))
            {
                tab.Load(() => tab.Server.NavigateMarket("1"));
                // tbody_market and the filter controls are not in the served page; they are
                // expected in the document once the tab has handled it.
                HtmlElement offers = tab.Element("tbody_market");
                Assert.NotNull(tab.Element("market_filter_buy-4"));
                // One character per offer row: "-" when its style hides it, "+" otherwise.
                Func<string> shown = () => string.Concat(offers.Children.Cast<HtmlElement>().Select(row => row.Style.Contains("display: none") ? "-" : "+"));
                Assert.Equal("+++", shown());
                // A "%" cell before each offer and the alliance after it.
                Assert.Equal(new[] { "100%", "125%", "67%" }, offers.Children.Cast<HtmlElement>().Select(row => row.Children[0].InnerText));
                // Cell 6 is the alliance cell, filled from the tag in the player cell's title; the
                // untagged offer shows "-".
                Assert.Equal(new[] { "SVK", "-", "TAT" }, offers.Children.Cast<HtmlElement>().Select(row => row.Children[6].InnerText));

                // Wood offered no more: the first offer goes.
                tab.Element("market_filter_buy-0").InvokeMember("click");
                Assert.Equal("-++", shown());
                // Only offers the village can take: the second goes too.
                tab.Element("market_filter_avaliable-true").InvokeMember("click");
                Assert.Equal("--+", shown());

                // The filter state is read back from the server's database after the two clicks.
                MarketFilter saved = new SQLSettings(tab.Server.DB).GetMarketFilter();
                Assert.False(saved.BuyFilter[0]);
                Assert.True(saved.Avaliable);

                // The sending page: the total and its merchants, and the amounts of the last
                // sending filled in again.
                tab.Load(() => tab.Server.NavigateBuilding("17"));
                // The value is set and onkeyup raised, as typing would do.
                tab.Element("r1").SetAttribute("value", "1200");
                tab.Element("r1").RaiseEvent("onkeyup");
                // 1200 at 500 per merchant needs 3 merchants, one more than the 2 free, and the
                // sum line gets a colour in its style.
                Assert.Equal("Spolu: 1200, obchodníkov: 3", tab.Element("market_sum").InnerText);
                Assert.Contains("color", tab.Element("market_sum").Style);
                // Sending with OK stores the amounts that market_from_memory later fills back.
                tab.Element("btn_ok").InvokeMember("click");
                tab.Load(() => tab.Server.NavigateBuilding("17"));
                // A reloaded sending page starts empty; the memory button restores 1200 in r1 and
                // leaves r2 empty, as it was sent.
                Assert.Equal("", tab.Element("r1").GetAttribute("value"));
                tab.Element("market_from_memory").InvokeMember("click");
                Assert.Equal("1200", tab.Element("r1").GetAttribute("value"));
                Assert.Equal("", tab.Element("r2").GetAttribute("value"));

                // The blacksmith and the armoury hide the upgrade of a unit at level 20 only.
                foreach (string gid in new[] { "12", "13" })
                {
                    tab.Load(() => tab.Server.NavigateBuilding(gid));
                    Assert.Contains("display: none", tab.Element("upgrade1").Style);
                    // upgrade2's style can be null, hence the empty-string fallback.
                    Assert.DoesNotContain("display: none", tab.Element("upgrade2").Style ?? "");
                }
            }
        }

        [Fact]
        public void FlaggedVillagesAreListedByNameWithTheCollationAndTheirMenu()
        {
            using (Site site = new Site(Pages.SignedIn(request => Pages.Frame(""))))
            using (Tab tab = new Tab(site.Host))
            {
                // Mixed case and accented first letters, so ordinal and culture order give
                // different lists.
                string[] names = { "Zvolen", "Čadca", "banská Bystrica", "Žilina", "Ábelová", "Nitra" };
                using (DbCommand command = tab.Server.DB.CreateCommand())
                {
                    // Village i gets id 1000 + i. All but Nitra (i = 5) get flag 1 in x_flags;
                    // Nitra gets 0 and stays out of the list of 5.
                    for (int i = 0; i < names.Length; i++)
                        command.CommandText += string.Format("INSERT INTO `x_world` VALUES ({0}, {1}, 0, 1, {0}, '{2}', 9, 'Hráč', 0, '', 100);" +
                            "INSERT INTO `x_flags` VALUES ({0}, {3}, -1, '');", 1000 + i, i, names[i], i == 5 ? 0 : 1);
                    // Only 1001 (Čadca) gets a row here; its value 7 appears as c=7 in the map
                    // link.
                    command.CommandText += "INSERT INTO `x_world_cid` VALUES (1001, 1, 0, '7', 0);";
                    command.ExecuteNonQuery();
                }

                // Reloading settings refills the village list from the database.
                tab.Server.SettingsReload();

                ListView list = tab.Control<ListView>("lvVillages");
                // The expected order is the current culture's; the NotEqual line confirms that
                // ordinal order would differ, so the check tells the two apart.
                string[] expected = names.Take(5).OrderBy(n => n, StringComparer.CurrentCulture).ToArray();
                Assert.NotEqual(names.Take(5).OrderBy(n => n, StringComparer.Ordinal), expected);
                Assert.Equal(expected, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                // Every listed village falls under flag type 1's group, headed Značka.
                Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.Equal("Značka", item.Group.Header));

                // The menu opens on a village with a known field id (cid) only.
                ContextMenuStrip menu = list.ContextMenuStrip;
                CancelEventArgs opening = new CancelEventArgs();
                // Čadca has a cid row, so the menu's opening is not cancelled, and details open
                // karte.php with d=1001 and c=7.
                Tab.Select(list.Items.Cast<ListViewItem>().Single(item => item.Text == "Čadca"));
                Tab.Call(tab.Server, "cmsVillages_Opening", menu, opening);
                Assert.False(opening.Cancel);
                tab.Load(() => menu.Items["tsmiVDetails"].PerformClick());
                Assert.StartsWith("?d=1001&c=7", site.Last("/karte.php").Url.Query);

                // Zvolen (1000) has no cid row, so the opening is cancelled.
                Tab.Select(list.Items.Cast<ListViewItem>().Single(item => item.Text == "Zvolen"));
                opening = new CancelEventArgs();
                Tab.Call(tab.Server, "cmsVillages_Opening", menu, opening);
                Assert.True(opening.Cancel);
            }
        }
    }
}
