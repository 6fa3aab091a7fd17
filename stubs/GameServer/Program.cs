// Stand-in for the game's server and the update server (not the real game), used so the program
// can run here. A small HTTP/1.1 server on 127.0.0.1 that serves the world in world.txt.
//
// Start: mono GameServer.exe [port=18080] [update version=1.1.0.3] [world file=world.txt beside the exe]
// The game server is reached directly (Host localhost:PORT); the update host updates.example is
// reached through http_proxy=http://127.0.0.1:PORT (absolute-form request lines are accepted).
// Every request line is logged to stdout. Pages are UTF-8 HTML, Slovak text, Connection: close.
//
// PAGES (markup is written as shown: attribute order, quotes and no whitespace inside a row)
//
// Public:
//  /map.sql.gz        gzip of lines `INSERT INTO x_world VALUES (kid,x,y,tribe,did,'village',uid,'owner',aid,'tag',pop);`
//  /ajax.php?f=k7&x=&y=&xx=&yy=   JSON [column west..east][cell south..north]; a cell is
//                     [x,y,layout,0,"cid","image"] or, owned, [...,"village","owner",pop,"tag"]
//                     (an owned oasis has village "Obsadená oáza" and population "-"); layout 0 for
//                     oases; image t0..t9 free field, o1..o12 oasis, b{size 0-3}{relation 0 own,
//                     1 confederacy, 2 war, 3 own alliance, 4 neutral, 5 NAP}; x and y wrap at ±400.
//  /karte.php?d=KID&c=CID  field page: `<h2 id="field_title">`, `<div id="fN"></div>` (layout 1..12,
//                     not for oases), `<table id="distribution">`, for a village `<table id="village_info">`
//                     with owner link spieler.php?uid=N and alliance link allianz.php?aid=N.
//  /karte.php?z=KID, /karte.php   a 7x7 `<table id="map">` (rows north to south) of links karte.php?d=&c=.
//  /login.php?ret=PATH  (GET or POST; the sign-in address) sets `sid=HEX; Path=/` (not HttpOnly)
//                     and answers 302 to PATH with `lg=1` appended.
//  /logout.php        clears the cookie (Expires 1970) and shows the logged-out page.
//  /, /index.php      logged-out page without a session, else 302 to dorf1.php.
//  /img/...           a 1x1 transparent GIF.
//  Update host (Host updates.example): /update/sytarix.xml =
//     <update><version><major/><minor/><build/><revision/></version><url/></update> (UTF-8, no BOM).
//
// Signed-in pages need the cookie `sid` (any non-empty value). Without it the answer is
// 302 to /login.php?ret=PATH; a request carrying lg=1 but still no cookie (a client that keeps no
// cookies) gets the logged-out page (200) instead, so redirects never loop.
// `newdid=ID` on any signed-in page makes that village the session's active village.
//
// LOGGED-OUT PAGE: no `#player`, no `#lright1`; holds
//   <form name="login" id="login_form" method="post" action="login.php"> with inputs name, password,
//   hidden ret, `<button type="submit" id="btn_login">Prihlásiť</button>`, and the link
//   `<a href="login.php?ret=%2Fdorf1.php" id="login_link">Prihlásiť sa</a>`.
//
// FRAME of every signed-in page, in this order:
//   <div id="header"><a id="player" href="spieler.php?uid=7">Bystrík</a> <a id="plus" href="plus.php" class="on">Plus</a>
//     (class "off" without a plus account; #player is the first spieler.php link of the page)
//     <div id="navi">links dorf1.php, dorf2.php, dorf3.php, karte.php, berichte.php, nachrichten.php, allianz.php, logout.php</div>
//     <div id="msg_marker"><a href="nachrichten.php"><img src="img/un/l/m1.gif" class="msg" alt="..." title="..."></a></div>
//       m1 = new messages and reports, m2 = new messages only, m3 = new reports only; nothing new:
//       `<div id="msg_marker"></div>`. Opening nachrichten.php / berichte.php marks them read; a new
//       report comes with each incoming attack, a new message every 90 minutes.
//     <div id="ltime">Čas servera: <span id="tp1">HH:MM:SS</span></div></div>
//   <div id="res"><table id="resources"><tbody><tr>
//     <td class="ico"><img class="r1" src="img/un/r/1.gif" alt="" title="Drevo"></td><td id="l4" title="620">3512/12000</td>
//     ...r2 Hlina id="l3", r3 Železo id="l2", r4 Obilie id="l1": text current/capacity, title = production an hour
//   </tr></tbody></table></div>
//   <div id="lmid"><h1>TITLE</h1> ...page content... </div>
//   <div id="lright1"><a href="dorf3.php"><b>Dediny:</b></a><table id="vlist"><tbody>
//     <tr class="sel"><td class="dot">●</td><td class="link"><a href="?newdid=701" class="active_vl">Bystrica</a></td><td class="coords">(<span class="cx">12</span>|<span class="cy">-5</span>)</td></tr>
//     <tr><td class="dot">○</td><td class="link"><a href="?newdid=702">Okraj sveta</a></td><td class="coords">(...)</td></tr>
//     (only the active village has class "sel" and "active_vl"; the href keeps the page's other
//     query parameters after newdid, HTML-escaped: ?newdid=702&amp;gid=17)
//   </tbody></table></div>
//
// dorf1.php (newdid): `<table id="production">` (rows: icon, "Drevo:", <td class="num">620</td>),
//   `<table id="troops">` rows
//     <tr><td class="ico"><a href="build.php?gid=16"><img class="unit u1" src="img/un/u/1.gif" alt="Legionár" title="Legionár"></a></td><td class="num">250</td><td class="un">Legionár</td></tr>
//   then `<table id="building_contract">` rows (one line each)
//     <tr><td class="ico"><a href="dorf1.php?d=1&amp;a=0"><img src="img/un/a/del.gif" class="del" alt="zrušiť" title="zrušiť"></a></td><td>Hlavná budova (úroveň 13)</td><td class="dur">o <span id="timer1">0:20:00</span> h.</td><td class="fin">hotovo o 15:30</td></tr>
//   then `<table id="movements">` rows (one a movement type, count and the first arrival)
//     <tr><td class="typ"><a href="build.php?gid=16"><img src="img/un/a/att1.gif" class="att1" alt="Útok" title="Útok"></a></td><td class="mov"><b>2</b> Útok</td><td class="dur">o <span id="timer3">0:40:00</span> h.</td><td class="fin">o 15:50</td></tr>
//   types att1 incoming attack, att2 own attack, att3 attack on an oasis, def1 returning troops,
//   def2 reinforcement, def3 reinforcement to an oasis. Timers are h:mm:ss with hours not capped
//   at 24 (an event 27 h away shows 27:05:00). The only plain `<td>` (no attribute) holding text is
//   the building name. Timer ids count up through the page.
// dorf2.php: `<table id="buildings">` rows <tr><td class="ico">...</td><td class="nam"><a href="build.php?id=19&amp;gid=15">Hlavná budova</a></td><td class="lvl">Úroveň 12</td></tr>,
//   then the same building_contract table.
// dorf3.php (s=1, 2, 3): `<p class="txt_menue">` links to the three views, then `<table id="overview">`,
//   a row per village <tr><td class="vil"><a href="dorf1.php?newdid=701">Bystrica</a></td><td>..</td>..</tr>:
//   s=1 attacks, building, troops; s=2 wood, clay, iron, crop (amounts); s=3 their fill percentages
//   ("29%"); s=2 and s=3 end with <tr class="sum"><th>Spolu</th><td>..</td> x4</tr>. Without plus
//   (ME line) every value cell is <td><span class="c">-</span></td>; with plus attacks, building and
//   troops are <a href="build.php?gid=16" title="2"><img src="img/un/a/att1.gif" width="16" height="16"></a>,
//   <a href="dorf1.php" title="Sýpka (úroveň 6)"><img src="img/un/a/bau.gif" width="10" height="16"></a>,
//   <a href="build.php?gid=16" title="250"><img src="img/un/u/1.gif"></a>, space-separated.
// build.php?gid=12 (blacksmith), gid=13 (armoury): `<div id="snd">` holding per unit
//   <div class="unit"><table class="std"><tbody><tr><td class="ico"><img class="unit u1" src="img/un/u/1.gif" alt="Legionár" title="Legionár"></td><td class="desc"><div class="tit"><a href="#" onclick="return false;">Legionár</a> <span class="info">(Úroveň 20)</span></div></td></tr>
//   <tr><td colspan="2"><table id="upgrade1" class="upgrade"><tbody><tr><td class="cost">costs</td><td class="act">link or "Maximálna úroveň"</td></tr></tbody></table></td></tr></tbody></table></div>
// build.php?gid=16: troops table and movements table as on dorf1.
// build.php?gid=17 (and with z=KID): sending page, `<form id="snd" method="post" action="build.php">`
//   with `<input class="text" type="text" name="r1" id="r1" value="" maxlength="5">` .. r4, the
//   stock as `<a href="#" class="max" onclick="return false;">(3512)</a>`, inputs x, y (from z).
//   t=1 buy: `<table id="range">` = <thead> (row 1 `<tr><th colspan="5">`, row 2 five `<td>`
//   headers), <tbody> offer rows
//     <tr><td class="val"><img class="r1" src="img/un/r/1.gif" alt="" title="Drevo">500</td><td class="val"><img class="r2" ...>500</td><td class="pla" title="SVK"><a href="spieler.php?uid=8">Jánošík</a></td><td class="dur">1:12:00</td><td class="act"><a href="build.php?gid=17&amp;t=1&amp;a=1">Prijať ponuku</a></td></tr>
//   (offered, wanted, player with alliance tag as title, merchants' travel time, and an
//   action cell with a link when the active village has the wanted amount, else
//   `<td class="act none">Málo surovín</td>` with no child element), <tfoot> one row, one cell of
//   search links. t=2 sell: `<form id="sell">` inputs m1, rid1, m2, rid2, d1, d2 and
//   `<table id="own_offers">`. t=3 NPC: `<form id="npc">` inputs m2_1..m2_4.
// build.php?gid=19/20/21: `<form id="train">` rows of unit icons (img/un/u/N.gif) and inputs tN.
// other gid or id=SLOT: the building's name and level.
// a2b.php (z=KID): `<form id="a2b">` inputs t1..t10 with unit icons, x, y, radio c (2, 3, 4).
// allianz.php (aid=N, default own): `<table id="alliance_info">` (td.tag, td.name),
//   `<table id="ties">` rows <tr class="dip1"><td class="typ">Konfederácia</td><td class="tag"><a href="allianz.php?aid=2">TAT</a></td><td class="name">Tatranskí vlci</td></tr>
//   (dip1 confederacy, dip2 NAP, dip3 war), `<table id="members">`; s=2 forum, 3 attacks,
//   4 news, 5 options, 6 chat: short pages under the same submenu.
// nachrichten.php (id=N) `<table id="messages">`, berichte.php (id=N) `<table id="reports">`,
// warsim.php `<form id="warsim">`, spieler.php?uid=N `<table id="profile">` and `<table id="villages">`,
// plus.php.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    class Req
    {
        public string Line, Method, Host = "", Path = "/", Query = "";
        public Dictionary<string, string> Q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Cookie(string name)
        {
            string all;
            if (!Headers.TryGetValue("Cookie", out all)) return null;
            foreach (string part in all.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim() == name) return part.Substring(eq + 1).Trim();
            }
            return null;
        }
        public int Int(string key, int def)
        {
            string s; int v;
            return Q.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : def;
        }
        public string Str(string key) { string s; return Q.TryGetValue(key, out s) ? s : null; }
    }

    class Resp
    {
        public int Status = 200;
        public string Type = "text/html; charset=utf-8";
        public byte[] Body = new byte[0];
        public List<string> Headers = new List<string>();
        public static Resp Html(string html) { return new Resp { Body = new UTF8Encoding(false).GetBytes(html) }; }
        public static Resp Text(int status, string text) { return new Resp { Status = status, Type = "text/plain; charset=utf-8", Body = new UTF8Encoding(false).GetBytes(text) }; }
        public static Resp Redirect(string location) { var r = Text(302, "Presmerované na " + location); r.Headers.Add("Location: " + location); return r; }
    }

    static class Program
    {
        static string updateVersion = "1.1.0.3";
        static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");

        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            if (args.Length > 1) updateVersion = args[1];
            string data = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt");
            World.Load(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Stand-in game server on http://127.0.0.1:{0}/ ({1} villages, update version {2})", port, World.Villages.Count, updateVersion);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Handle(client));
            }
        }

        static void Handle(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 15000;
                    Req req = Read(stream);
                    if (req == null) return;
                    Resp resp;
                    try { resp = Route(req); }
                    catch (Exception ex) { resp = Resp.Text(500, "Chyba servera: " + ex.Message); Console.WriteLine(ex); }
                    Write(stream, req, resp);
                    Console.WriteLine("{0:HH:mm:ss} {1} -> {2} ({3} B)", DateTime.Now, req.Line, resp.Status, resp.Body.Length);
                }
                catch (Exception ex) { Console.WriteLine("{0:HH:mm:ss} connection error: {1}", DateTime.Now, ex.Message); }
            }
        }

        static Req Read(NetworkStream s)
        {
            var buf = new List<byte>();
            var one = new byte[4096];
            int end = -1;
            while (end < 0)
            {
                int n = s.Read(one, 0, one.Length);
                if (n <= 0) return null;
                buf.AddRange(one.Take(n));
                for (int i = 3; i < buf.Count && end < 0; i++)
                    if (buf[i] == '\n' && buf[i - 1] == '\r' && buf[i - 2] == '\n' && buf[i - 3] == '\r') end = i + 1;
                if (buf.Count > 65536) return null;
            }
            string head = Encoding.ASCII.GetString(buf.ToArray(), 0, end);
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            var req = new Req { Line = lines[0] };
            string[] parts = lines[0].Split(' ');
            if (parts.Length < 2) return null;
            req.Method = parts[0].ToUpperInvariant();
            foreach (string l in lines.Skip(1))
            {
                int c = l.IndexOf(':');
                if (c > 0) req.Headers[l.Substring(0, c).Trim()] = l.Substring(c + 1).Trim();
            }
            string target = parts[1], host;
            req.Headers.TryGetValue("Host", out host);
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(target);
                host = uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port;
                target = uri.PathAndQuery;
            }
            req.Host = host ?? "";
            int q = target.IndexOf('?');
            req.Path = q < 0 ? target : target.Substring(0, q);
            req.Query = q < 0 ? "" : target.Substring(q + 1);
            ParseForm(req.Query, req.Q);
            // A POST body (application/x-www-form-urlencoded) adds to the query parameters.
            string lenText; int len;
            if (req.Headers.TryGetValue("Content-Length", out lenText) && int.TryParse(lenText, out len) && len > 0 && len < 1000000)
            {
                string expect;
                if (req.Headers.TryGetValue("Expect", out expect) && expect.Contains("100"))
                {
                    byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                    s.Write(cont, 0, cont.Length);
                }
                var body = buf.Skip(end).ToList();
                while (body.Count < len)
                {
                    int n = s.Read(one, 0, one.Length);
                    if (n <= 0) break;
                    body.AddRange(one.Take(n));
                }
                ParseForm(Encoding.UTF8.GetString(body.ToArray()), req.Q);
            }
            return req;
        }

        static void ParseForm(string text, Dictionary<string, string> into)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair == "") continue;
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
                into[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
            }
        }

        static void Write(NetworkStream s, Req req, Resp r)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("HTTP/1.1 {0} {1}\r\n", r.Status, r.Status == 200 ? "OK" : r.Status == 302 ? "Found" : r.Status == 404 ? "Not Found" : "Error");
            sb.Append("Date: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n");
            sb.Append("Server: SytaRix-stand-in\r\n");
            sb.Append("Content-Type: ").Append(r.Type).Append("\r\n");
            sb.Append("Content-Length: ").Append(r.Body.Length).Append("\r\n");
            sb.Append("Cache-Control: no-cache\r\nConnection: close\r\n");
            foreach (string h in r.Headers) sb.Append(h).Append("\r\n");
            sb.Append("\r\n");
            byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
            s.Write(head, 0, head.Length);
            if (req.Method != "HEAD") s.Write(r.Body, 0, r.Body.Length);
            s.Flush();
        }

        static Resp Route(Req q)
        {
            if (q.Host.StartsWith("updates.example", StringComparison.OrdinalIgnoreCase)) return Updates(q);
            string sid = q.Cookie("sid");
            bool signedIn = !string.IsNullOrEmpty(sid);
            string page = q.Path.TrimStart('/').ToLowerInvariant();
            if (page.StartsWith("img/")) return new Resp { Type = "image/gif", Body = Gif };
            switch (page)
            {
                case "map.sql.gz":
                    return new Resp { Type = "application/x-gzip", Body = World.Gzip(new UTF8Encoding(false).GetBytes(World.MapSql())) };
                case "ajax.php":
                    if (q.Str("f") != "k7") return Resp.Text(404, "Neznáma funkcia");
                    int x = q.Int("x", -3), y = q.Int("y", -3);
                    var json = Resp.Html(World.Block(x, y, q.Int("xx", x + 6), q.Int("yy", y + 6)));
                    json.Type = "application/json; charset=utf-8";
                    return json;
                case "login.php":
                    string ret = q.Str("ret");
                    if (string.IsNullOrEmpty(ret) || !ret.StartsWith("/")) ret = "/dorf1.php";
                    var login = Resp.Redirect(Absolute(q, ret + (ret.Contains("?") ? "&" : "?") + "lg=1"));
                    login.Headers.Add("Set-Cookie: sid=" + Guid.NewGuid().ToString("N") + "; Path=/");
                    return login;
                case "logout.php":
                    var outPage = Resp.Html(Pages.LoggedOut("Bol si odhlásený."));
                    outPage.Headers.Add("Set-Cookie: sid=; Path=/; Expires=Thu, 01 Jan 1970 00:00:00 GMT");
                    return outPage;
                case "":
                case "index.php":
                    return signedIn ? Resp.Redirect(Absolute(q, "/dorf1.php")) : Resp.Html(Pages.LoggedOut("Vitaj! Prihlás sa."));
                case "karte.php":
                    return Resp.Html(Pages.Karte(q, signedIn ? sid : null));
            }
            if (!Pages.Known(page)) return Resp.Text(404, "Stránka neexistuje: " + q.Path);
            if (!signedIn)
            {
                if (q.Str("lg") != null) return Resp.Html(Pages.LoggedOut("Relácia skončila. Prihlás sa znova."));
                string back = q.Path + (q.Query == "" ? "" : "?" + q.Query);
                return Resp.Redirect(Absolute(q, "/login.php?ret=" + Uri.EscapeDataString(back)));
            }
            return Resp.Html(Pages.Render(page, q, sid));
        }

        static string Absolute(Req q, string path) { return "http://" + (q.Host == "" ? "127.0.0.1" : q.Host) + path; }

        static Resp Updates(Req q)
        {
            if (q.Path == "/update/sytarix.xml")
            {
                Version v = new Version(updateVersion);
                string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<update><version>" +
                    string.Format("<major>{0}</major><minor>{1}</minor><build>{2}</build><revision>{3}</revision>", v.Major, v.Minor, Math.Max(0, v.Build), Math.Max(0, v.Revision)) +
                    "</version><url>http://updates.example/download/</url></update>\n";
                var r = Resp.Html(xml);
                r.Type = "text/xml; charset=utf-8";
                return r;
            }
            if (q.Path.StartsWith("/download"))
                return Resp.Html("<!DOCTYPE html><html lang=\"sk\"><head><meta charset=\"utf-8\"><title>SytaRix " + updateVersion +
                    "</title></head><body><h1>SytaRix " + updateVersion + "</h1><p>Náhradný server aktualizácií: skutočný súbor na stiahnutie tu nie je.</p></body></html>");
            return Resp.Text(404, "Súbor neexistuje");
        }
    }
}
