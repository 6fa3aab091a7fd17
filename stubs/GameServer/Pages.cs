// Stand-in for the game's server and the update server (not the real game), used so the program
// can run here. This file writes the game's HTML pages; Program.cs describes their structure.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameServer
{
    static class Pages
    {
        static readonly object sync = new object();
        static readonly Dictionary<string, int> active = new Dictionary<string, int>();
        static DateTime messagesRead = DateTime.MinValue, reportsRead = DateTime.MinValue;

        static readonly string[] Units = {
            "Legionár", "Pretorián", "Imperián", "Equites Legati", "Equites Imperatoris", "Equites Caesaris", "Baranidlo", "Ohnivý katapult", "Senátor", "Osadník",
            "Pálkar", "Oštepár", "Bojovník so sekerou", "Špeh", "Rytier", "Teutónsky jazdec", "Baranidlo", "Katapult", "Kmeňový vodca", "Osadník",
            "Falanga", "Šermiar", "Stopár", "Theutates Blesk", "Druid jazdec", "Haeduan", "Baranidlo", "Trebuchet", "Náčelník", "Osadník" };
        static readonly Dictionary<int, string> Buildings = new Dictionary<int, string> {
            { 1, "Drevorubač" }, { 2, "Hlinená baňa" }, { 3, "Železná baňa" }, { 4, "Obilné pole" }, { 10, "Sklad surovín" },
            { 11, "Sýpka" }, { 12, "Kováčska dielňa" }, { 13, "Zbrojnica" }, { 15, "Hlavná budova" }, { 16, "Zhromaždisko" },
            { 17, "Trhovisko" }, { 18, "Ambasáda" }, { 19, "Kasárne" }, { 20, "Stajne" }, { 21, "Dielňa" }, { 22, "Akadémia" },
            { 23, "Úkryt" }, { 25, "Rezidencia" }, { 31, "Mestské hradby" }, { 32, "Zemný val" }, { 33, "Palisáda" } };
        static readonly Dictionary<string, string> EventName = new Dictionary<string, string> {
            { "att1", "Útok" }, { "att2", "Vlastný útok" }, { "att3", "Útok na oázu" },
            { "def1", "Návrat" }, { "def2", "Posila" }, { "def3", "Posila v oáze" } };
        static readonly string[] Known_ = { "dorf1.php", "dorf2.php", "dorf3.php", "build.php", "a2b.php", "allianz.php",
            "nachrichten.php", "berichte.php", "warsim.php", "spieler.php", "plus.php" };

        public static bool Known(string page) { return Known_.Contains(page); }

        static string H(string s) { return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;"); }
        static string Hms(int s) { return string.Format("{0}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60); }
        static string Clock(int secondsFromNow)
        {
            DateTime t = DateTime.Now.AddSeconds(secondsFromNow);
            return t.ToString(t.Date == DateTime.Today ? "HH:mm" : "dd.MM. HH:mm");
        }
        static string ResImg(int r) { return string.Format("<img class=\"r{0}\" src=\"img/un/r/{0}.gif\" alt=\"\" title=\"{1}\">", r, World.ResName[r - 1]); }
        static string UnitImg(int n) { return string.Format("<img class=\"unit u{0}\" src=\"img/un/u/{0}.gif\" alt=\"{1}\" title=\"{1}\">", n, H(Units[n - 1])); }
        static string PlayerLink(Player p) { return string.Format("<a href=\"spieler.php?uid={0}\">{1}</a>", p.Uid, H(p.Name)); }
        static string Coords(int x, int y) { return string.Format("(<span class=\"cx\">{0}</span>|<span class=\"cy\">{1}</span>)", x, y); }
        static string Doc(string title, string body)
        {
            return "<!DOCTYPE html>\n<html lang=\"sk\"><head><meta charset=\"utf-8\"><title>" + H(title) +
                "</title></head>\n<body>\n" + body + "\n</body></html>\n";
        }

        class Ctx { public Req Q; public Village V; public Own O; public int Timer; public int Tribe; }

        public static string LoggedOut(string note)
        {
            return Doc("Prihlásenie", "<div id=\"login\"><h1>Prihlásenie</h1>\n<p class=\"note\">" + H(note) + "</p>\n" +
                "<form name=\"login\" id=\"login_form\" method=\"post\" action=\"login.php\"><input type=\"hidden\" name=\"ret\" value=\"/dorf1.php\">" +
                "<table><tbody><tr><td class=\"lbl\">Meno:</td><td><input class=\"text\" type=\"text\" name=\"name\" value=\"\"></td></tr>" +
                "<tr><td class=\"lbl\">Heslo:</td><td><input class=\"text\" type=\"password\" name=\"password\" value=\"\"></td></tr></tbody></table>" +
                "<button type=\"submit\" id=\"btn_login\">Prihlásiť</button></form>\n" +
                "<p><a href=\"login.php?ret=%2Fdorf1.php\" id=\"login_link\">Prihlásiť sa</a></p></div>");
        }

        static Ctx Context(Req q, string sid)
        {
            List<Village> mine = World.MyVillages;
            int did;
            lock (sync)
            {
                int want = q.Int("newdid", 0);
                if (mine.Any(v => v.Did == want)) active[sid] = want;
                if (!active.TryGetValue(sid, out did)) active[sid] = did = mine[0].Did;
            }
            Village vil = mine.First(v => v.Did == did);
            return new Ctx { Q = q, V = vil, O = OwnOf(did), Tribe = World.MePlayer.Tribe };
        }

        static Own OwnOf(int did)
        {
            Own own;
            return World.Owns.TryGetValue(did, out own) ? own : new Own { Cap = new[] { 800, 800, 800, 800 } };
        }

        static int Marker()
        {
            DateTime lastMessage = World.T0.AddSeconds(Math.Floor((DateTime.Now - World.T0).TotalSeconds / 5400) * 5400);
            DateTime lastReport = World.T0;
            foreach (Ev e in World.Events.Where(e => e.Kind == "att1" || e.Kind == "att3"))
                if (World.LastDue(e) > lastReport) lastReport = World.LastDue(e);
            bool m, r;
            lock (sync) { m = lastMessage > messagesRead; r = lastReport > reportsRead; }
            return m && r ? 1 : m ? 2 : r ? 3 : 0;
        }

        static string Frame(Ctx c, string title, string content)
        {
            Player me = World.MePlayer;
            var sb = new StringBuilder();
            sb.AppendFormat("<div id=\"header\"><a id=\"player\" href=\"spieler.php?uid={0}\">{1}</a> <a id=\"plus\" href=\"plus.php\" class=\"{2}\">Plus</a>\n",
                me.Uid, H(me.Name), World.Plus ? "on" : "off");
            sb.Append("<div id=\"navi\"><a href=\"dorf1.php\">Prehľad dediny</a> | <a href=\"dorf2.php\">Centrum dediny</a> | <a href=\"dorf3.php\">Dediny</a> | " +
                "<a href=\"karte.php\">Mapa</a> | <a href=\"berichte.php\">Hlásenia</a> | <a href=\"nachrichten.php\">Správy</a> | " +
                "<a href=\"allianz.php\">Aliancia</a> | <a href=\"warsim.php\">Simulátor</a> | <a href=\"logout.php\">Odhlásiť</a></div>\n");
            int mk = Marker();
            string[] markText = { "", "Nové správy a hlásenia", "Nové správy", "Nové hlásenia" };
            sb.Append("<div id=\"msg_marker\">");
            if (mk != 0)
                sb.AppendFormat("<a href=\"{0}\"><img src=\"img/un/l/m{1}.gif\" class=\"msg\" alt=\"{2}\" title=\"{2}\"></a>", mk == 3 ? "berichte.php" : "nachrichten.php", mk, markText[mk]);
            sb.Append("</div>\n");
            sb.AppendFormat("<div id=\"ltime\">Čas servera: <span id=\"tp1\">{0:HH:mm:ss}</span></div></div>\n", DateTime.Now);
            int[] res = World.Resources(c.O);
            sb.Append("<div id=\"res\"><table id=\"resources\"><tbody><tr>");
            for (int i = 0; i < 4; i++)
                sb.AppendFormat("<td class=\"ico\">{0}</td><td id=\"l{1}\" title=\"{2}\">{3}/{4}</td>", ResImg(i + 1), 4 - i, c.O.Prod[i], res[i], c.O.Cap[i]);
            sb.Append("</tr></tbody></table></div>\n");
            sb.Append("<div id=\"lmid\"><h1>").Append(H(title)).Append("</h1>\n").Append(content).Append("\n</div>\n");
            string rest = string.Concat(c.Q.Q.Where(kv => kv.Key != "newdid" && kv.Key != "lg")
                .Select(kv => "&amp;" + Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
            sb.Append("<div id=\"lright1\"><a href=\"dorf3.php\"><b>Dediny:</b></a><table id=\"vlist\"><tbody>\n");
            foreach (Village v in World.MyVillages)
            {
                bool sel = v.Did == c.V.Did;
                sb.AppendFormat("<tr{0}><td class=\"dot\">{1}</td><td class=\"link\"><a href=\"?newdid={2}{3}\"{4}>{5}</a></td><td class=\"coords\">{6}</td></tr>\n",
                    sel ? " class=\"sel\"" : "", sel ? "●" : "○", v.Did, rest, sel ? " class=\"active_vl\"" : "", H(v.Name), Coords(v.X, v.Y));
            }
            sb.Append("</tbody></table></div>");
            return Doc(title + " - " + c.V.Name, sb.ToString());
        }

        public static string Render(string page, Req q, string sid)
        {
            Ctx c = Context(q, sid);
            switch (page)
            {
                case "dorf1.php": return Frame(c, "Prehľad dediny", Production(c) + Troops(c) + Contracts(c) + Movements(c));
                case "dorf2.php": return Frame(c, "Centrum dediny " + c.V.Name, Dorf2(c) + Contracts(c));
                case "dorf3.php": return Frame(c, "Prehľad dedín", Dorf3(c));
                case "build.php": return Build(c);
                case "a2b.php": return Frame(c, "Poslať jednotky", A2b(c));
                case "allianz.php": return Allianz(c);
                case "nachrichten.php": lock (sync) messagesRead = DateTime.Now; return Frame(c, "Správy", Messages(c));
                case "berichte.php": lock (sync) reportsRead = DateTime.Now; return Frame(c, "Hlásenia", Reports(c));
                case "warsim.php": return Frame(c, "Simulátor boja", Warsim(c));
                case "spieler.php": return Frame(c, "Profil hráča", Spieler(c));
                // The plus page text is fixed in this stub: with plus on it always reads 14 days
                // left, whereas the game's server shows the account's own remaining time.
                default: return Frame(c, "Plus účet", "<p id=\"plus_info\">" + (World.Plus ? "Plus účet je aktívny ešte 14 dní." : "Plus účet nie je aktívny.") + "</p>");
            }
        }

        static string Production(Ctx c)
        {
            var sb = new StringBuilder("<table id=\"production\"><thead><tr><th colspan=\"3\">Produkcia za hodinu:</th></tr></thead><tbody>\n");
            for (int i = 0; i < 4; i++)
                sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td class=\"res\">{1}:</td><td class=\"num\">{2}</td></tr>\n", ResImg(i + 1), World.ResName[i], c.O.Prod[i]);
            return sb.Append("</tbody></table>\n").ToString();
        }

        static int UnitNo(Ctx c, int i) { return (c.Tribe - 1) * 10 + i; }
        static int Count(Ctx c, int i) { int[] t = c.O.Troops.FirstOrDefault(p => p[0] == UnitNo(c, i)); return t == null ? 0 : t[1]; }

        static string Troops(Ctx c)
        {
            var sb = new StringBuilder("<table id=\"troops\"><thead><tr><th colspan=\"3\">Jednotky:</th></tr></thead><tbody>\n");
            foreach (int[] t in c.O.Troops)
                sb.AppendFormat("<tr><td class=\"ico\"><a href=\"build.php?gid=16\">{0}</a></td><td class=\"num\">{1}</td><td class=\"un\">{2}</td></tr>\n", UnitImg(t[0]), t[1], H(Units[t[0] - 1]));
            if (c.O.Troops.Count == 0) sb.Append("<tr><td class=\"none\" colspan=\"3\">žiadne</td></tr>\n");
            return sb.Append("</tbody></table>\n").ToString();
        }

        static IEnumerable<Ev> EventsOf(Ctx c, bool building) { return World.Events.Where(e => e.Did == c.V.Did && (e.Kind == "del") == building); }

        static string Contracts(Ctx c)
        {
            if (!EventsOf(c, true).Any()) return "";
            var sb = new StringBuilder("<table id=\"building_contract\"><thead><tr><th colspan=\"4\">Stavia sa:</th></tr></thead><tbody>\n");
            int n = 0;
            foreach (Ev e in EventsOf(c, true))
            {
                int left = World.Left(e);
                sb.AppendFormat("<tr><td class=\"ico\"><a href=\"dorf1.php?d={0}&amp;a=0\"><img src=\"img/un/a/del.gif\" class=\"del\" alt=\"zrušiť\" title=\"zrušiť\"></a></td>" +
                    "<td>{1}</td><td class=\"dur\">o <span id=\"timer{2}\">{3}</span> h.</td><td class=\"fin\">hotovo o {4}</td></tr>\n",
                    ++n, H(e.Text), ++c.Timer, Hms(left), Clock(left));
            }
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string Movements(Ctx c)
        {
            if (!EventsOf(c, false).Any()) return "";
            var sb = new StringBuilder("<table id=\"movements\"><thead><tr><th colspan=\"4\">Pohyby jednotiek:</th></tr></thead><tbody>\n");
            foreach (Ev e in EventsOf(c, false))
            {
                int left = World.Left(e);
                sb.AppendFormat("<tr><td class=\"typ\"><a href=\"build.php?gid=16\"><img src=\"img/un/a/{0}.gif\" class=\"{0}\" alt=\"{1}\" title=\"{1}\"></a></td>" +
                    "<td class=\"mov\"><b>{2}</b> {1}</td><td class=\"dur\">o <span id=\"timer{3}\">{4}</span> h.</td><td class=\"fin\">o {5}</td></tr>\n",
                    e.Kind, EventName[e.Kind], e.Count, ++c.Timer, Hms(left), Clock(left));
            }
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string Dorf2(Ctx c)
        {
            var sb = new StringBuilder("<table id=\"buildings\"><thead><tr><th colspan=\"3\">Budovy</th></tr></thead><tbody>\n");
            for (int i = 0; i < c.O.Buildings.Count; i++)
            {
                int[] b = c.O.Buildings[i];
                sb.AppendFormat("<tr><td class=\"ico\"><img src=\"img/un/g/g{0}.gif\" alt=\"\"></td><td class=\"nam\"><a href=\"build.php?id={1}&amp;gid={0}\">{2}</a></td><td class=\"lvl\">Úroveň {3}</td></tr>\n",
                    b[0], 19 + i, H(BuildingName(b[0])), b[1]);
            }
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string BuildingName(int gid) { string n; return Buildings.TryGetValue(gid, out n) ? n : "Budova " + gid; }

        /// <summary>dorf3.php: the overview (attacks, building, troops), s=2 the resources and s=3 the
        /// warehouse's fill percentages, each with a sum row; without plus every value cell is empty.</summary>
        static string Dorf3(Ctx c)
        {
            int s = c.Q.Int("s", 1);
            var sb = new StringBuilder("<p class=\"txt_menue\"><a href=\"dorf3.php\">Prehľad</a> | <a href=\"dorf3.php?s=2\">Suroviny</a> | <a href=\"dorf3.php?s=3\">Sklad</a></p>\n" +
                "<table id=\"overview\"><thead><tr><th>Dedina</th>");
            foreach (string head in s == 2 || s == 3 ? World.ResName : new[] { "Útoky", "Stavba", "Jednotky" })
                sb.Append("<th>").Append(head).Append("</th>");
            sb.Append("</tr></thead><tbody>\n");
            int[] sum = new int[4], capacity = new int[4];
            foreach (Village v in World.MyVillages)
            {
                Own o = OwnOf(v.Did);
                int[] r = World.Resources(o);
                for (int i = 0; i < 4; i++) { sum[i] += r[i]; capacity[i] += o.Cap[i]; }
                IEnumerable<string> cells = s == 2 ? r.Select(n => n.ToString()) : s == 3 ? r.Select((n, i) => n * 100 / o.Cap[i] + "%")
                    : new[] { OverviewAttacks(v), OverviewBuildings(v), OverviewTroops(o) };
                sb.AppendFormat("<tr><td class=\"vil\"><a href=\"dorf1.php?newdid={0}\">{1}</a></td>{2}</tr>\n", v.Did, H(v.Name), OverviewCells(cells));
            }
            if (s == 2 || s == 3)
                sb.AppendFormat("<tr class=\"sum\"><th>Spolu</th>{0}</tr>\n", OverviewCells(sum.Select((n, i) => s == 2 ? n.ToString() : n * 100 / capacity[i] + "%")));
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string OverviewCells(IEnumerable<string> cells)
        {
            return string.Concat(cells.Select(cell => "<td>" + (World.Plus ? cell : "<span class=\"c\">-</span>") + "</td>"));
        }

        static string OverviewOr(IEnumerable<string> items)
        {
            return items.Any() ? string.Join(" ", items) : "<span class=\"c\">-</span>";
        }

        static string OverviewAttacks(Village v)
        {
            return OverviewOr(new[] { "att1", "att3", "att2", "def1", "def2", "def3" }
                .Select(kind => new { kind, count = World.Events.Where(e => e.Did == v.Did && e.Kind == kind).Sum(e => e.Count) }).Where(a => a.count > 0)
                .Select(a => string.Format("<a href=\"build.php?gid=16\" title=\"{0}\"><img src=\"img/un/a/{1}.gif\" width=\"16\" height=\"16\"></a>", a.count, a.kind)));
        }

        static string OverviewBuildings(Village v)
        {
            return OverviewOr(World.Events.Where(e => e.Did == v.Did && e.Kind == "del")
                .Select(e => string.Format("<a href=\"dorf1.php\" title=\"{0}\"><img src=\"img/un/a/bau.gif\" width=\"10\" height=\"16\"></a>", H(e.Text))));
        }

        static string OverviewTroops(Own o)
        {
            return OverviewOr(o.Troops.Select(t => string.Format("<a href=\"build.php?gid=16\" title=\"{0}\"><img src=\"img/un/u/{1}.gif\"></a>", t[1], t[0])));
        }

        static string Build(Ctx c)
        {
            int gid = c.Q.Int("gid", 0), slot = c.Q.Int("id", 0);
            if (gid == 0 && slot >= 19 && slot - 19 < c.O.Buildings.Count) gid = c.O.Buildings[slot - 19][0];
            if (gid == 0) return Frame(c, "Stavebné miesto", "<p class=\"none\">Tu zatiaľ nestojí žiadna budova.</p>");
            int[] found = c.O.Buildings.FirstOrDefault(b => b[0] == gid);
            string title = BuildingName(gid) + " (úroveň " + (found == null ? 0 : found[1]) + ")";
            switch (gid)
            {
                case 12:
                case 13: return Frame(c, title, Smithy(c, gid));
                case 16: return Frame(c, title, Troops(c) + Movements(c));
                case 17: return Frame(c, title, Market(c));
                case 19:
                case 20:
                case 21: return Frame(c, title, Train(c, gid));
                default: return Frame(c, title, "<p class=\"build_desc\">" + H(BuildingName(gid)) + " je postavená na úrovni " + (found == null ? 0 : found[1]) + ".</p>");
            }
        }

        static string Smithy(Ctx c, int gid)
        {
            // Upgrade levels are fixed per building in this stub, the same for every village and
            // tribe, and the upgrade link never raises them; the game's server shows each
            // village's own levels.
            int[] levels = gid == 12 ? new[] { 20, 15, 20, 8, 3, 20, 1, 0 } : new[] { 20, 20, 12, 5, 0, 10, 2, 1 };
            var sb = new StringBuilder("<p class=\"build_desc\">" + (gid == 12 ? "V kováčskej dielni sa vylepšujú zbrane jednotiek." : "V zbrojnici sa vylepšuje brnenie jednotiek.") + "</p>\n<div id=\"snd\">\n");
            for (int i = 1; i <= 8; i++)
            {
                int n = UnitNo(c, i), lvl = levels[i - 1];
                sb.AppendFormat("<div class=\"unit\"><table class=\"std\"><tbody><tr><td class=\"ico\">{0}</td><td class=\"desc\"><div class=\"tit\"><a href=\"#\" onclick=\"return false;\">{1}</a> <span class=\"info\">(Úroveň {2})</span></div></td></tr>" +
                    "<tr><td colspan=\"2\"><table id=\"upgrade{3}\" class=\"upgrade\"><tbody><tr><td class=\"cost\">", UnitImg(n), H(Units[n - 1]), lvl, i);
                for (int r = 0; r < 4; r++) sb.Append(ResImg(r + 1)).Append(200 + 90 * (lvl + 1) * (4 - r) + 10 * i).Append(' ');
                sb.Append("</td><td class=\"act\">");
                sb.Append(lvl >= 20 ? "Maximálna úroveň" : string.Format("<a href=\"build.php?gid={0}&amp;a={1}\">Vylepšiť na úroveň {2}</a>", gid, i, lvl + 1));
                sb.Append("</td></tr></tbody></table></td></tr></tbody></table></div>\n");
            }
            return sb.Append("</div>\n").ToString();
        }

        static string Market(Ctx c)
        {
            var sb = new StringBuilder("<p class=\"txt_menue\"><a href=\"build.php?gid=17\">Poslať suroviny</a> | <a href=\"build.php?gid=17&amp;t=1\">Kúpiť</a> | " +
                "<a href=\"build.php?gid=17&amp;t=2\">Predať</a> | <a href=\"build.php?gid=17&amp;t=3\">NPC obchodník</a></p>\n");
            int[] res = World.Resources(c.O);
            int t = c.Q.Int("t", 0);
            // Accepting an offer here only adds a confirmation line while resources and offers
            // stay unchanged, whereas the game's server carries out the trade.
            if (c.Q.Str("a") != null) sb.Append("<p class=\"info\">Ponuka bola prijatá, obchodníci sú na ceste.</p>\n");
            if (t == 1)
            {
                sb.Append("<table id=\"range\"><thead><tr><th colspan=\"5\">Ponuky na trhovisku</th></tr>" +
                    "<tr><td>Ponúka</td><td>Hľadá</td><td>Hráč</td><td>Čas</td><td>Akcia</td></tr></thead><tbody>\n");
                int want = c.Q.Int("s", 0), offer = c.Q.Int("b", 0);
                foreach (Offer o in World.Offers.Where(o => (want == 0 || o.ORes == want) && (offer == 0 || o.WRes == offer)))
                {
                    Village pv = World.Villages.First(v => v.Did == o.Did);
                    Player p = World.Players[pv.Uid];
                    int speed = p.Tribe == 1 ? 16 : p.Tribe == 2 ? 12 : 24;
                    int secs = (int)(World.Distance(pv.X, pv.Y, c.V.X, c.V.Y) / speed * 3600);
                    string act = res[o.WRes - 1] >= o.WAmt
                        ? string.Format("<td class=\"act\"><a href=\"build.php?gid=17&amp;t=1&amp;a={0}\">Prijať ponuku</a></td>", o.Id)
                        : "<td class=\"act none\">Málo surovín</td>";
                    sb.AppendFormat("<tr><td class=\"val\">{0}{1}</td><td class=\"val\">{2}{3}</td><td class=\"pla\" title=\"{4}\">{5}</td><td class=\"dur\">{6}</td>{7}</tr>\n",
                        ResImg(o.ORes), o.OAmt, ResImg(o.WRes), o.WAmt, H(World.Tag(p)), PlayerLink(p), Hms(secs), act);
                }
                sb.Append("</tbody><tfoot><tr><td colspan=\"5\">Hľadám: ");
                for (int r = 1; r <= 4; r++) sb.AppendFormat("<a href=\"build.php?gid=17&amp;t=1&amp;s={0}\">{1}</a> | ", r, World.ResName[r - 1]);
                sb.Append("<a href=\"build.php?gid=17&amp;t=1\">všetko</a></td></tr></tfoot></table>\n");
            }
            else if (t == 2)
            {
                string opts = string.Concat(Enumerable.Range(1, 4).Select(r => string.Format("<option value=\"{0}\">{1}</option>", r, World.ResName[r - 1])));
                sb.Append("<form id=\"sell\" method=\"post\" action=\"build.php\"><input type=\"hidden\" name=\"gid\" value=\"17\"><input type=\"hidden\" name=\"t\" value=\"2\">" +
                    "<table id=\"sell_table\"><tbody><tr><td class=\"lbl\">Ponúkam</td><td><input class=\"text\" type=\"text\" name=\"m1\" value=\"\" maxlength=\"6\"></td><td><select name=\"rid1\">" + opts + "</select></td></tr>\n" +
                    "<tr><td class=\"lbl\">Hľadám</td><td><input class=\"text\" type=\"text\" name=\"m2\" value=\"\" maxlength=\"6\"></td><td><select name=\"rid2\">" + opts + "</select></td></tr>\n" +
                    "<tr><td class=\"lbl\">Max. čas prepravy</td><td><input type=\"checkbox\" name=\"d1\" value=\"1\"></td><td><input class=\"text\" type=\"text\" name=\"d2\" value=\"2\" maxlength=\"2\"> h.</td></tr></tbody></table>" +
                    "<button type=\"submit\" id=\"btn_sell\">Ponúknuť</button></form>\n" +
                    "<table id=\"own_offers\"><thead><tr><th>Ponúkam</th><th>Hľadám</th><th>Čas</th></tr></thead><tbody><tr><td class=\"val\">" + ResImg(1) + "400</td><td class=\"val\">" + ResImg(3) + "400</td><td>max. 2 h.</td></tr></tbody></table>\n");
            }
            else if (t == 3)
            {
                sb.Append("<form id=\"npc\" method=\"post\" action=\"build.php\"><input type=\"hidden\" name=\"gid\" value=\"17\"><input type=\"hidden\" name=\"t\" value=\"3\"><table id=\"npc_table\"><tbody>\n");
                for (int r = 0; r < 4; r++)
                    sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td class=\"cur\">{1}</td><td><input class=\"text\" type=\"text\" name=\"m2_{2}\" value=\"{1}\" maxlength=\"6\"></td></tr>\n", ResImg(r + 1), res[r], r + 1);
                sb.AppendFormat("</tbody></table><p>Spolu: <span id=\"npc_sum\">{0}</span></p><button type=\"submit\" id=\"btn_npc\">Rozdeliť suroviny</button></form>\n", res.Sum());
            }
            else
            {
                int z = c.Q.Int("z", 0);
                string x = z > 0 ? World.KidX(z).ToString() : "", y = z > 0 ? World.KidY(z).ToString() : "";
                sb.Append("<form id=\"snd\" method=\"post\" action=\"build.php\"><input type=\"hidden\" name=\"gid\" value=\"17\"><table id=\"send_rmerc\"><tbody>\n");
                for (int r = 0; r < 4; r++)
                    sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td class=\"nam\">{1}:</td><td class=\"val\"><input class=\"text\" type=\"text\" name=\"r{2}\" id=\"r{2}\" value=\"\" maxlength=\"5\"></td><td class=\"max\"><a href=\"#\" class=\"max\" onclick=\"return false;\">({3})</a></td></tr>\n",
                        ResImg(r + 1), World.ResName[r], r + 1, res[r]);
                // The merchant count is fixed at 8 of 10 in this stub, whereas the game's server
                // shows the village's own free merchants.
                sb.AppendFormat("</tbody></table><p id=\"merchants\">Obchodníci: 8/10, každý unesie {0}.</p>" +
                    "<table id=\"target\"><tbody><tr><td class=\"lbl\">Dedina:</td><td><input class=\"text\" type=\"text\" name=\"dname\" value=\"\"></td></tr>" +
                    "<tr><td class=\"lbl\">X: <input class=\"text\" type=\"text\" name=\"x\" id=\"xp\" value=\"{1}\" maxlength=\"4\"></td><td>Y: <input class=\"text\" type=\"text\" name=\"y\" id=\"yp\" value=\"{2}\" maxlength=\"4\"></td></tr></tbody></table>" +
                    "<button type=\"submit\" id=\"btn_ok\">OK</button></form>\n", c.Tribe == 1 ? 500 : c.Tribe == 2 ? 1000 : 750, x, y);
                if (c.Q.Str("r1") != null) sb.Append("<p class=\"info\">Obchodníci boli odoslaní.</p>\n");
            }
            return sb.ToString();
        }

        static string Train(Ctx c, int gid)
        {
            int[][] byTribe = gid == 21 ? new[] { new[] { 7, 8 }, new[] { 7, 8 }, new[] { 7, 8 } }
                : gid == 19 ? new[] { new[] { 1, 2, 3 }, new[] { 1, 2, 3, 4 }, new[] { 1, 2 } }
                : new[] { new[] { 4, 5, 6 }, new[] { 5, 6 }, new[] { 3, 4, 5, 6 } };
            var sb = new StringBuilder("<form id=\"train\" method=\"post\" action=\"build.php\"><input type=\"hidden\" name=\"gid\" value=\"" + gid + "\"><table id=\"train_units\"><tbody>\n");
            foreach (int i in byTribe[c.Tribe - 1])
            {
                int n = UnitNo(c, i);
                sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td class=\"desc\">{1} <span class=\"info\">(v dedine: {2})</span></td><td class=\"val\"><input class=\"text\" type=\"text\" name=\"t{3}\" value=\"0\" maxlength=\"4\"></td><td class=\"max\">(max. {4})</td></tr>\n",
                    UnitImg(n), H(Units[n - 1]), Count(c, i), i, World.Resources(c.O).Min() / (150 + 40 * i));
            }
            sb.Append("</tbody></table><button type=\"submit\" id=\"btn_train\">Trénovať</button></form>\n");
            if (c.Q.Str("t" + byTribe[c.Tribe - 1][0]) != null) sb.Append("<p class=\"info\">Výcvik začal.</p>\n");
            return sb.ToString();
        }

        static string A2b(Ctx c)
        {
            int z = c.Q.Int("z", 0);
            var sb = new StringBuilder("<form id=\"a2b\" method=\"post\" action=\"a2b.php\"><table id=\"send_troops\"><tbody>\n");
            for (int i = 1; i <= 10; i++)
                sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td class=\"val\"><input class=\"text\" type=\"text\" name=\"t{1}\" value=\"\" maxlength=\"6\"></td><td class=\"max\">({2})</td></tr>\n", UnitImg(UnitNo(c, i)), i, Count(c, i));
            sb.AppendFormat("</tbody></table><p><label><input type=\"radio\" name=\"c\" value=\"2\"> Posila</label> <label><input type=\"radio\" name=\"c\" value=\"3\" checked> Útok: normálny</label> " +
                "<label><input type=\"radio\" name=\"c\" value=\"4\"> Útok: lúpež</label></p><p>X: <input class=\"text\" type=\"text\" name=\"x\" value=\"{0}\" maxlength=\"4\"> Y: <input class=\"text\" type=\"text\" name=\"y\" value=\"{1}\" maxlength=\"4\"></p>" +
                "<button type=\"submit\" id=\"btn_ok\">OK</button></form>\n", z > 0 ? World.KidX(z).ToString() : "", z > 0 ? World.KidY(z).ToString() : "");
            if (c.Q.Str("c") != null) sb.Append("<p class=\"info\">Jednotky boli odoslané.</p>\n");
            return sb.ToString();
        }

        static string Allianz(Ctx c)
        {
            Player me = World.MePlayer;
            Alliance a;
            if (!World.Alliances.TryGetValue(c.Q.Int("aid", me.Aid), out a)) return Frame(c, "Aliancia", "<p class=\"none\">Nie si členom žiadnej aliancie.</p>");
            int s = c.Q.Int("s", 1);
            var sb = new StringBuilder("<p class=\"txt_menue\"><a href=\"allianz.php\">Prehľad</a> | <a href=\"allianz.php?s=2\">Fórum</a> | <a href=\"allianz.php?s=6\">Chat</a> | " +
                "<a href=\"allianz.php?s=3\">Útoky</a> | <a href=\"allianz.php?s=4\">Novinky</a> | <a href=\"allianz.php?s=5\">Možnosti</a></p>\n");
            List<Player> members = World.Players.Values.Where(p => p.Aid == a.Id).ToList();
            switch (s)
            {
                case 2: sb.Append("<table id=\"forum\"><tbody><tr><td class=\"tit\"><a href=\"allianz.php?s=2&amp;t=1\">Obrana severu</a></td><td>12 príspevkov</td></tr><tr><td class=\"tit\"><a href=\"allianz.php?s=2&amp;t=2\">Obchod</a></td><td>4 príspevky</td></tr></tbody></table>\n"); break;
                case 3:
                    sb.Append("<table id=\"alliance_attacks\"><tbody>\n");
                    foreach (Ev e in World.Events.Where(e => e.Kind == "att1" || e.Kind == "att3"))
                        sb.AppendFormat("<tr><td class=\"typ\"><img src=\"img/un/a/{0}.gif\" class=\"{0}\" alt=\"\"></td><td>{1} → {2}</td><td class=\"dur\">{3}</td></tr>\n", e.Kind, EventName[e.Kind], H(World.Villages.First(v => v.Did == e.Did).Name), Hms(World.Left(e)));
                    sb.Append("</tbody></table>\n");
                    break;
                case 4: sb.Append("<div id=\"news\"><p>Vitajte nových členov! Zraz pri Kriváni v nedeľu.</p></div>\n"); break;
                case 5: sb.Append("<ul id=\"options\"><li><a href=\"allianz.php?s=5&amp;o=1\">Zmeniť popis</a></li><li><a href=\"allianz.php?s=5&amp;o=6\">Diplomacia</a></li><li><a href=\"allianz.php?s=5&amp;o=11\">Opustiť alianciu</a></li></ul>\n"); break;
                case 6: sb.Append("<div id=\"chat\"><p><b>Jánošík:</b> Kto ide na Ostrihom?</p></div>\n"); break;
                default:
                    sb.AppendFormat("<table id=\"alliance_info\"><tbody><tr><th>Skratka:</th><td class=\"tag\">{0}</td></tr><tr><th>Názov:</th><td class=\"name\">{1}</td></tr>" +
                        "<tr><th>Členovia:</th><td class=\"cnt\">{2}</td></tr><tr><th>Obyvateľstvo:</th><td class=\"pop\">{3}</td></tr></tbody></table>\n",
                        H(a.Tag), H(a.Name), members.Count, members.Sum(p => World.VillagesOf(p.Uid).Sum(v => v.Pop)));
                    string[] tieName = { "", "Konfederácia", "Pakt o neútočení", "Vojna" };
                    sb.Append("<table id=\"ties\"><thead><tr><th colspan=\"3\">Diplomacia</th></tr></thead><tbody>\n");
                    foreach (int[] t in World.Ties.Where(t => t[0] == a.Id || t[1] == a.Id).OrderBy(t => t[2]))
                    {
                        Alliance o = World.Alliances[t[0] == a.Id ? t[1] : t[0]];
                        sb.AppendFormat("<tr class=\"dip{0}\"><td class=\"typ\">{1}</td><td class=\"tag\"><a href=\"allianz.php?aid={2}\">{3}</a></td><td class=\"name\">{4}</td></tr>\n", t[2], tieName[t[2]], o.Id, H(o.Tag), H(o.Name));
                    }
                    sb.Append("</tbody></table>\n<table id=\"members\"><thead><tr><th>Hráč</th><th>Obyvateľstvo</th><th>Dediny</th></tr></thead><tbody>\n");
                    foreach (Player p in members)
                        sb.AppendFormat("<tr><td class=\"pla\">{0}</td><td class=\"pop\">{1}</td><td class=\"vil\">{2}</td></tr>\n", PlayerLink(p), World.VillagesOf(p.Uid).Sum(v => v.Pop), World.VillagesOf(p.Uid).Count);
                    sb.Append("</tbody></table>\n");
                    break;
            }
            return Frame(c, "Aliancia " + a.Tag, sb.ToString());
        }

        static readonly string[][] Mail = {
            new[] { "8", "Obrana Bystrice", "Pošlem ti 200 oštepárov, drž sa." },
            new[] { "9", "Konfederácia", "Tatranskí vlci potvrdzujú konfederáciu so Slovenskými orlami." },
            new[] { "11", "Vzdaj sa!", "Horda z Pusty prichádza. Máš čas do zajtra." } };

        static string Messages(Ctx c)
        {
            int id = c.Q.Int("id", 0);
            if (id >= 1 && id <= Mail.Length)
            {
                string[] m = Mail[id - 1];
                return string.Format("<table id=\"message\"><tbody><tr><th>Od:</th><td>{0}</td></tr><tr><th>Predmet:</th><td class=\"subj\">{1}</td></tr><tr><td colspan=\"2\" class=\"text\">{2}</td></tr></tbody></table>\n",
                    PlayerLink(World.Players[int.Parse(m[0])]), H(m[1]), H(m[2]));
            }
            var sb = new StringBuilder("<table id=\"messages\"><thead><tr><th></th><th>Predmet</th><th>Odosielateľ</th><th>Odoslané</th></tr></thead><tbody>\n");
            for (int i = 0; i < Mail.Length; i++)
                sb.AppendFormat("<tr><td class=\"sel\"><input type=\"checkbox\" name=\"n{0}\" value=\"{0}\"></td><td class=\"subj\"><a href=\"nachrichten.php?id={0}\">{1}</a></td><td class=\"send\">{2}</td><td class=\"dat\">{3:dd.MM. HH:mm}</td></tr>\n",
                    i + 1, H(Mail[i][1]), PlayerLink(World.Players[int.Parse(Mail[i][0])]), World.T0.AddMinutes(-35 * (i + 1)));
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string Reports(Ctx c)
        {
            var rows = new List<string[]>();
            foreach (Ev e in World.Events.Where(e => e.Kind == "att1" || e.Kind == "att3"))
            {
                Village v = World.Villages.First(x => x.Did == e.Did);
                rows.Add(new[] { (e.Kind == "att1" ? "Attila útočí na " : "Attila útočí na oázu pri ") + v.Name, World.LastDue(e).ToString("dd.MM. HH:mm") });
            }
            rows.Add(new[] { "Bystrica útočí na Samota", World.T0.AddMinutes(-50).ToString("dd.MM. HH:mm") });
            rows.Add(new[] { "Terchová posiela posily do Bystrica", World.T0.AddMinutes(-95).ToString("dd.MM. HH:mm") });
            int id = c.Q.Int("id", 0);
            if (id >= 1 && id <= rows.Count)
                return "<table id=\"report\"><tbody><tr><th>Predmet:</th><td class=\"subj\">" + H(rows[id - 1][0]) + "</td></tr><tr><th>Dátum:</th><td>" + rows[id - 1][1] + "</td></tr></tbody></table>\n";
            var sb = new StringBuilder("<table id=\"reports\"><thead><tr><th></th><th>Predmet</th><th>Dátum</th></tr></thead><tbody>\n");
            for (int i = 0; i < rows.Count; i++)
                sb.AppendFormat("<tr><td class=\"sel\"><input type=\"checkbox\" name=\"n{0}\" value=\"{0}\"></td><td class=\"subj\"><a href=\"berichte.php?id={0}\">{1}</a></td><td class=\"dat\">{2}</td></tr>\n", i + 1, H(rows[i][0]), rows[i][1]);
            return sb.Append("</tbody></table>\n").ToString();
        }

        static string Warsim(Ctx c)
        {
            int dt = Math.Max(1, Math.Min(3, c.Q.Int("d", 2)));
            var sb = new StringBuilder("<form id=\"warsim\" method=\"post\" action=\"warsim.php\"><table id=\"attacker\"><thead><tr><th colspan=\"2\">Útočník (" + World.TribeName[c.Tribe] + ")</th></tr></thead><tbody>\n");
            for (int i = 1; i <= 10; i++)
                sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td><input class=\"text\" type=\"text\" name=\"a1_{1}\" value=\"{2}\" maxlength=\"6\"></td></tr>\n", UnitImg(UnitNo(c, i)), i, c.Q.Str("a1_" + i));
            sb.Append("</tbody></table><table id=\"defender\"><thead><tr><th colspan=\"2\">Obranca (" + World.TribeName[dt] + ")</th></tr></thead><tbody>\n");
            for (int i = 1; i <= 10; i++)
                sb.AppendFormat("<tr><td class=\"ico\">{0}</td><td><input class=\"text\" type=\"text\" name=\"a2_{1}\" value=\"{2}\" maxlength=\"6\"></td></tr>\n", UnitImg((dt - 1) * 10 + i), i, c.Q.Str("a2_" + i));
            return sb.Append("</tbody></table><p>Hradby: <input class=\"text\" type=\"text\" name=\"walllevel\" value=\"0\" maxlength=\"2\"> <input type=\"hidden\" name=\"d\" value=\"" + dt + "\"></p><button type=\"submit\" id=\"btn_sim\">Simulovať</button></form>\n").ToString();
        }

        static string Spieler(Ctx c)
        {
            Player p;
            if (!World.Players.TryGetValue(c.Q.Int("uid", World.Me), out p)) return "<p class=\"none\">Hráč neexistuje.</p>";
            Alliance a = World.AllianceOf(p);
            List<Village> vs = World.VillagesOf(p.Uid);
            var sb = new StringBuilder();
            sb.AppendFormat("<table id=\"profile\"><tbody><tr><th>Hráč:</th><td class=\"pla\">{0}</td></tr><tr><th>Kmeň:</th><td class=\"tribe\">{1}</td></tr><tr><th>Aliancia:</th><td class=\"ally\">{2}</td></tr>" +
                "<tr><th>Dediny:</th><td>{3}</td></tr><tr><th>Obyvateľstvo:</th><td>{4}</td></tr></tbody></table>\n",
                H(p.Name), World.TribeName[p.Tribe], a == null ? "-" : string.Format("<a href=\"allianz.php?aid={0}\">{1}</a>", a.Id, H(a.Tag)), vs.Count, vs.Sum(v => v.Pop));
            sb.Append("<table id=\"villages\"><thead><tr><th>Dedina</th><th>Obyvateľstvo</th><th>Súradnice</th></tr></thead><tbody>\n");
            foreach (Village v in vs)
            {
                int kid = World.Kid(v.X, v.Y);
                sb.AppendFormat("<tr><td class=\"nam\"><a href=\"karte.php?d={0}&amp;c={1}\">{2}</a></td><td class=\"pop\">{3}</td><td class=\"coords\">{4}</td></tr>\n", kid, World.Cid(kid), H(v.Name), v.Pop, Coords(v.X, v.Y));
            }
            return sb.Append("</tbody></table>\n").ToString();
        }

        /// <summary>karte.php?d=KID&amp;c=CID (a field) or karte.php?z=KID / karte.php (a 7x7 map).</summary>
        public static string Karte(Req q, string sid)
        {
            Ctx c = sid == null ? null : Context(q, sid);
            var sb = new StringBuilder();
            string title;
            int d = q.Int("d", 0);
            if (d > 0)
            {
                Field f = World.FieldAt(World.KidX(d), World.KidY(d));
                title = f.V != null ? f.V.Name : f.Kind == 'o' ? (f.O.Uid != 0 ? "Obsadená oáza" : "Neobsadená oáza") : "Opustené údolie";
                sb.AppendFormat("<h2 id=\"field_title\">{0} {1}</h2>\n", H(title), Coords(f.X, f.Y));
                if (f.Kind != 'o')
                {
                    sb.AppendFormat("<div id=\"f{0}\"></div>\n<table id=\"distribution\"><tbody><tr>", f.Type);
                    int[] n = World.LayoutFields(f.Type);
                    for (int r = 0; r < 4; r++) sb.AppendFormat("<td class=\"ico\">{0}</td><td class=\"num\">{1}</td>", ResImg(r + 1), n[r]);
                    sb.Append("</tr></tbody></table>\n");
                }
                else
                {
                    string[] bonus = { "", "+25% dreva", "+25% dreva", "+25% dreva a obilia", "+25% hliny", "+25% hliny", "+25% hliny a obilia",
                        "+25% železa", "+25% železa", "+25% železa a obilia", "+25% obilia", "+25% obilia", "+50% obilia" };
                    sb.AppendFormat("<p id=\"oasis_bonus\" class=\"o{0}\">{1}</p>\n", f.Type, bonus[f.Type]);
                }
                Player owner = f.V != null ? World.Players[f.V.Uid] : f.O != null && f.O.Uid != 0 ? World.Players[f.O.Uid] : null;
                if (owner != null)
                {
                    Alliance a = World.AllianceOf(owner);
                    sb.AppendFormat("<table id=\"village_info\"><tbody><tr><th>Kmeň:</th><td class=\"tribe\">{0}</td></tr><tr><th>Aliancia:</th><td class=\"ally\">{1}</td></tr>" +
                        "<tr><th>Vlastník:</th><td class=\"pla\">{2}</td></tr><tr><th>Obyvateľstvo:</th><td class=\"pop\">{3}</td></tr></tbody></table>\n",
                        World.TribeName[owner.Tribe], a == null ? "-" : string.Format("<a href=\"allianz.php?aid={0}\">{1}</a>", a.Id, H(a.Tag)), PlayerLink(owner), f.V != null ? f.V.Pop.ToString() : "-");
                }
                sb.AppendFormat("<p class=\"options\"><a href=\"karte.php?z={0}\">Centrovať mapu</a> | <a href=\"a2b.php?z={0}\">Poslať jednotky</a> | <a href=\"build.php?z={0}&amp;gid=17\">Poslať obchodníkov</a></p>\n", d);
            }
            else
            {
                int z = q.Int("z", 0);
                int cx = z > 0 ? World.KidX(z) : c != null ? c.V.X : 0, cy = z > 0 ? World.KidY(z) : c != null ? c.V.Y : 0;
                title = "Mapa";
                sb.AppendFormat("<table id=\"map\"><caption>Mapa ({0}|{1})</caption><tbody>\n", cx, cy);
                for (int y = cy + 3; y >= cy - 3; y--)
                {
                    sb.Append("<tr>");
                    for (int x = cx - 3; x <= cx + 3; x++)
                    {
                        Field f = World.FieldAt(x, y);
                        string label = f.V != null ? f.V.Name : f.Kind == 'o' ? "Oáza" : "Údolie";
                        sb.AppendFormat("<td class=\"{0}\"><a href=\"karte.php?d={1}&amp;c={2}\" title=\"{3} ({4}|{5})\">{3}</a></td>", f.Image, f.Kid, World.Cid(f.Kid), H(label), f.X, f.Y);
                    }
                    sb.Append("</tr>\n");
                }
                sb.Append("</tbody></table>\n");
            }
            return c != null ? Frame(c, title, sb.ToString()) : Doc(title, "<div id=\"lmid\"><h1>" + H(title) + "</h1>\n" + sb + "</div>");
        }
    }
}
