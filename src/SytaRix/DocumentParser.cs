using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
namespace SytaRix
{
    public partial class DocumentParser
    {
        public delegate void PlusChangedEventHandler(bool isPlus);
        public delegate void VillagesChangedEventHandler(Dictionary<int, Village> newVillages);
        public delegate void LoggedInEventHandler(int userID, string cookie);
        public delegate void LoggedOutEventHandler();
        public delegate void ActiveVillageChangedEventHandler(int villageID);
        HtmlDocument doc;
        Server server;

        WoodClayIronCrop resources;

        public event PlusChangedEventHandler PlusAccountChanged;
        public event VillagesChangedEventHandler VillagesChanged;
        public event LoggedInEventHandler LoggedIn;
        public event LoggedOutEventHandler LoggedOut;
        public event ActiveVillageChangedEventHandler ActiveVillageChanged;

        // What the last signed-in page showed; the events are raised when it changes.
        bool? loggedIn;
        int userID;
        string cookie;
        int activeVillageID = -1;
        bool? plusAccount;
        Dictionary<int, Village> villages = new Dictionary<int, Village>();
        // What binds the open overview page to the polling; the next page ends it.
        List<OneWayBinding> overviewBindings = new List<OneWayBinding>();

        public DocumentParser(Server server)
        {
            this.server = server;
            resources = new WoodClayIronCrop();
            marketFilter = server.sqlSettings.GetMarketFilter();
            marketMemory = new WoodClayIronCrop();
        }

        /// <summary>
        /// Reads a page the browser has loaded: the sign-in state, the player's villages and the
        /// active one, the plus account, the current resources and the alliance's ties, then
        /// changes the blacksmith, armoury and market pages and attaches the page's handlers.
        /// A page with neither the player's name nor the sign-in form (an error page, a public
        /// page) leaves the sign-in state as it was.
        /// </summary>
        public void ParseDocument(HtmlDocument document)
        {
            doc = document;

            // Mouse gestures (a right-button drag left or right) on every page.
            doc.MouseDown += server.Gestures_MouseDown;
            doc.MouseUp += server.Gestures_MouseUp;

            HtmlElement player = doc.GetElementById("player");
            if (player == null)
            {
                if (doc.GetElementById("login_form") != null)
                    SetLoggedOut();
                return;
            }

            Match uid = Regex.Match(player.GetAttribute("href"), @"uid=(\d+)");
            int newUserID = uid.Success ? int.Parse(uid.Groups[1].Value) : 0;
            string newCookie = doc.Cookie ?? "";
            if (loggedIn != true || newUserID != userID || newCookie != cookie)
            {
                loggedIn = true;
                userID = newUserID;
                cookie = newCookie;
                if (LoggedIn != null)
                    LoggedIn(userID, cookie);
            }

            HtmlElement plus = doc.GetElementById("plus");
            bool isPlus = plus != null && ClassOf(plus) == "on";
            if (plusAccount != isPlus)
            {
                plusAccount = isPlus;
                if (PlusAccountChanged != null)
                    PlusAccountChanged(isPlus);
            }

            for (int i = 0; i < 4; i++)
            {
                HtmlElement cell = doc.GetElementById("l" + (4 - i));
                if (cell != null)
                    ReadStock(i, cell.InnerText, cell.GetAttribute("title"), null, null, resources);
            }

            ParseVillages();
            ParseAllianceTies();

            ModifyBlacksmithAndArmoury();
            InsertMarketFilter();
            InsertMarketMemory();
            FillVillageOverview();

            // The army tooltip over every unit image.
            foreach (HtmlElement img in doc.Images)
            {
                if (RegExpr.UnitRegex.IsMatch(img.GetAttribute("src")))
                {
                    img.MouseMove += server.TroopMouseMove;
                    img.MouseLeave += server.TroopMouseLeave;
                }
            }
        }

        void SetLoggedOut()
        {
            if (loggedIn == false)
                return;
            loggedIn = false;
            cookie = null;
            activeVillageID = -1;
            plusAccount = null;
            if (LoggedOut != null)
                LoggedOut();
            if (villages.Count > 0)
                ChangeVillages(new Dictionary<int, Village>());
        }

        /// <summary>
        /// The village list beside the page: a row a village, its link's newdid, its name and
        /// its coordinates "(x|y)"; the active village's row is marked. A player with one village
        /// has no list: that village is polled as ID 0, which asks for the session's village.
        /// </summary>
        void ParseVillages()
        {
            // id, then name, x and y
            Dictionary<int, Tuple<string, int, int>> found = new Dictionary<int, Tuple<string, int, int>>();
            int active = -1;
            HtmlElement list = doc.GetElementById("vlist");
            if (list != null)
            {
                foreach (HtmlElement row in list.GetElementsByTagName("tr"))
                {
                    foreach (HtmlElement link in row.GetElementsByTagName("a"))
                    {
                        Match did = Regex.Match(link.GetAttribute("href"), @"newdid=(\d+)");
                        if (!did.Success)
                            continue;
                        int id = int.Parse(did.Groups[1].Value);
                        Match xy = Regex.Match(row.InnerText ?? "", @"\(\s*(-?\d+)\s*\|\s*(-?\d+)\s*\)", RegexOptions.RightToLeft);
                        found[id] = Tuple.Create((link.InnerText ?? "").Trim(),
                            xy.Success ? int.Parse(xy.Groups[1].Value) : 0, xy.Success ? int.Parse(xy.Groups[2].Value) : 0);
                        if (ClassOf(row) == "sel" || ClassOf(link).Contains("active_vl"))
                            active = id;
                        break;
                    }
                }
            }
            if (found.Count == 0)
            {
                Match title = Regex.Match(doc.Title ?? "", @" - (.+)$");
                found[0] = Tuple.Create(title.Success ? title.Groups[1].Value : "", 0, 0);
                active = 0;
            }

            bool same = found.Count == villages.Count;
            foreach (KeyValuePair<int, Tuple<string, int, int>> v in found)
            {
                Village known;
                same = same && villages.TryGetValue(v.Key, out known) && known.VillageName == v.Value.Item1 &&
                    known.X == v.Value.Item2 && known.Y == v.Value.Item3;
            }
            if (!same)
            {
                // A village keeps its object, with its polling and events, while the list shows it.
                Dictionary<int, Village> changed = new Dictionary<int, Village>();
                foreach (KeyValuePair<int, Tuple<string, int, int>> v in found)
                {
                    Village village;
                    if (!villages.TryGetValue(v.Key, out village))
                        village = new Village(server, v.Key, v.Value.Item1);
                    village.VillageName = v.Value.Item1;
                    village.X = v.Value.Item2;
                    village.Y = v.Value.Item3;
                    changed[v.Key] = village;
                }
                ChangeVillages(changed);
            }

            if (active != -1 && active != activeVillageID)
            {
                activeVillageID = active;
                if (ActiveVillageChanged != null)
                    ActiveVillageChanged(active);
            }
        }

        void ChangeVillages(Dictionary<int, Village> changed)
        {
            foreach (Village old in villages.Values)
                if (!changed.ContainsKey(old.VillageID))
                    old.Dispose();
            villages = changed;
            if (VillagesChanged != null)
                VillagesChanged(new Dictionary<int, Village>(changed));
        }

        /// <summary>
        /// The own alliance's page (allianz.php without aid) lists its ties: a row each, class
        /// dip1 confederacy, dip2 non-aggression pact, dip3 war, the other alliance's tag linked
        /// to allianz.php?aid=N. They replace x_alliance, which the map reads for its borders.
        /// </summary>
        void ParseAllianceTies()
        {
            HtmlElement ties = doc.GetElementById("ties");
            if (ties == null || doc.Url == null || Regex.IsMatch(doc.Url.Query, @"[?&]aid="))
                return;

            using (DbTransaction transaction = server.DB.BeginTransaction())
            using (DbCommand command = server.DB.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = "DELETE FROM `x_alliance`";
                command.ExecuteNonQuery();
                command.CommandText = "INSERT OR REPLACE INTO `x_alliance` (alliance_id, alliance_name, alliance_type) VALUES (?,?,?)";
                DbParameter id = command.CreateParameter(), name = command.CreateParameter(), type = command.CreateParameter();
                command.Parameters.Add(id);
                command.Parameters.Add(name);
                command.Parameters.Add(type);
                foreach (HtmlElement row in ties.GetElementsByTagName("tr"))
                {
                    Match dip = Regex.Match(ClassOf(row), @"^dip([123])$");
                    if (!dip.Success)
                        continue;
                    foreach (HtmlElement link in row.GetElementsByTagName("a"))
                    {
                        Match aid = Regex.Match(link.GetAttribute("href"), @"aid=(\d+)");
                        if (!aid.Success)
                            continue;
                        id.Value = int.Parse(aid.Groups[1].Value);
                        name.Value = (link.InnerText ?? "").Trim();
                        type.Value = int.Parse(dip.Groups[1].Value);
                        command.ExecuteNonQuery();
                        break;
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// The village overview (dorf3.php) of an account without plus, whose value cells the game
        /// leaves empty: a village's row, found by its newdid link, gets its polled attacks,
        /// building and troops, on the resources view (s=2) its amounts and on the warehouse view
        /// (s=3) its fill percentages; the sum row of those two views gets the server's sums.
        /// Amounts and percentages follow the polling while the page is open.
        /// </summary>
        void FillVillageOverview()
        {
            foreach (OneWayBinding binding in overviewBindings)
                binding.Deactivate();
            overviewBindings.Clear();

            HtmlElement overview = doc.GetElementById("overview");
            if (overview == null || server.PlusAccount || !doc.Url.AbsolutePath.EndsWith("dorf3.php"))
                return;
            string view = Regex.Match(doc.Url.Query, @"[?&]s=(\d+)").Groups[1].Value;
            foreach (HtmlElement row in overview.GetElementsByTagName("tr"))
            {
                HtmlElementCollection cells = row.Children;
                Match did = Regex.Match(row.InnerHtml ?? "", @"newdid=(\d+)");
                Village village;
                if (did.Success && villages.TryGetValue(int.Parse(did.Groups[1].Value), out village))
                {
                    bool polled = village.Capacity[0] != int.MinValue;
                    if (view == "2")
                        BindCells(cells, village.Resources, "", polled);
                    else if (view == "3")
                        BindCells(cells, village.Percentage, "%", polled);
                    else
                    {
                        string[] html = { village.AttacksToHtml(), village.BuildingsToHtml(), village.TroopsToHtml() };
                        for (int i = 0; i < html.Length && i + 1 < cells.Count; i++)
                            if (html[i] != null)
                                cells[i + 1].InnerHtml = html[i];
                    }
                }
                else if (ClassOf(row) == "sum" && view == "2")
                    BindCells(cells, server.ResourcesSum, "", true);
                else if (ClassOf(row) == "sum" && view == "3")
                    BindCells(cells, server.PercentageSum, "%", true);
            }
        }

        /// <summary>
        /// Binds the four cells after a row's first to wood, clay, iron and crop of the source,
        /// shown with the unit after the number; a source already polled fills them at once.
        /// </summary>
        void BindCells(HtmlElementCollection cells, WoodClayIronCropBase source, string unit, bool fill)
        {
            for (int i = 0; i < 4 && i + 1 < cells.Count; i++)
            {
                OneWayBinding binding = new OneWayBinding(source, WoodClayIronCropBase.GetNameOfIndex(i), cells[i + 1], "InnerText",
                    delegate(object sender, ConvertEventArgs e) { e.Value = e.Value + unit; });
                overviewBindings.Add(binding);
                if (fill)
                    binding.OnFormat(source[i]);
            }
        }

        /// <summary>
        /// An element's class: IE hands it out as the attribute "className".
        /// </summary>
        static string ClassOf(HtmlElement element)
        {
            string name = element.GetAttribute("className");
            return string.IsNullOrEmpty(name) ? element.GetAttribute("class") ?? "" : name;
        }

        /// <summary>
        /// One resource of the page's stock bar: the cell's text is "current/capacity", its title
        /// the production an hour (negative for crop eaten by the troops). A target may be null.
        /// </summary>
        static void ReadStock(int i, string text, string title, WoodClayIronCrop hourProduction,
            WoodClayIronCrop capacity, WoodClayIronCrop resources)
        {
            Match stock = Regex.Match(text ?? "", @"(-?\d+)\s*/\s*(\d+)");
            int production;
            if (stock.Success && resources != null)
                resources[i] = int.Parse(stock.Groups[1].Value);
            if (stock.Success && capacity != null)
                capacity[i] = int.Parse(stock.Groups[2].Value);
            if (hourProduction != null && int.TryParse((title ?? "").Trim(), out production))
                hourProduction[i] = production;
        }

        /// <summary>
        /// Reads a village page's hour production, warehouse capacity and current resources.
        /// </summary>
        public static void ParseEconomy(HtmlAgilityPack.HtmlDocument document, WoodClayIronCrop hourProduction,
            WoodClayIronCrop capacity, WoodClayIronCrop resources)
        {
            for (int i = 0; i < 4; i++)
            {
                HtmlAgilityPack.HtmlNode cell = document.GetElementbyId("l" + (4 - i));
                if (cell != null)
                    ReadStock(i, HttpUtility.HtmlDecode(cell.InnerText), HttpUtility.HtmlDecode(cell.GetAttributeValue("title", "")),
                        hourProduction, capacity, resources);
            }
        }

        /// <summary>
        /// The market's sending page (form snd with the amounts r1 to r4): a link that fills the
        /// amounts of the last sending (MarketFromMemoryClick) and a line with their total and the
        /// merchants it takes, kept up to date as an amount changes (MarketChangeValue).
        /// </summary>
        void InsertMarketMemory()
        {
            HtmlElement snd = doc.GetElementById("snd");
            if (snd == null || snd.TagName != "FORM" || doc.GetElementById("r1") == null)
                return;

            HtmlElement line = doc.CreateElement("p");
            line.Id = "market_memory";
            line.InnerHtml = "<a href='#' id='market_from_memory'>Z pamäte</a> <span id='market_sum'></span>";
            snd.AppendChild(line);
            doc.GetElementById("market_from_memory").Click += MarketFromMemoryClick;

            for (int i = 1; i <= 4; i++)
            {
                HtmlElement r = doc.GetElementById("r" + i);
                if (r != null)
                {
                    r.KeyUp += MarketChangeValue;
                    r.LosingFocus += MarketChangeValue;
                }
            }

            // The amounts sent are remembered for the next sending.
            HtmlElement ok = doc.GetElementById("btn_ok");
            if (ok != null)
                ok.Click += MarketRemember;
        }

        void MarketRemember(object sender, HtmlElementEventArgs e)
        {
            for (int i = 0; i < 4; i++)
                marketMemory[i] = MarketAmount(i);
        }

        int MarketAmount(int i)
        {
            HtmlElement r = doc.GetElementById("r" + (i + 1));
            int amount;
            return r != null && int.TryParse(r.GetAttribute("value").Trim(), out amount) && amount > 0 ? amount : 0;
        }

        /// <summary>
        /// Handles a changed trade amount input of the market page: shows the total to send and
        /// the merchants it takes, from the page's "Obchodníci: free/all, každý unesie N." line;
        /// red when there are not enough free merchants.
        /// </summary>
        private void MarketChangeValue(object sender, HtmlElementEventArgs e)
        {
            HtmlElement sum = doc.GetElementById("market_sum");
            if (sum == null)
                return;
            int total = 0;
            for (int i = 0; i < 4; i++)
                total += MarketAmount(i);

            HtmlElement merchants = doc.GetElementById("merchants");
            Match m = Regex.Match(merchants == null ? "" : merchants.InnerText ?? "", @"(\d+)\s*/\s*(\d+)\D+(\d+)");
            int carry = m.Success ? int.Parse(m.Groups[3].Value) : 0;
            if (carry == 0)
            {
                sum.InnerText = "Spolu: " + total;
                sum.Style = "";
                return;
            }
            int needed = (total + carry - 1) / carry;
            sum.InnerText = string.Format("Spolu: {0}, obchodníkov: {1}", total, needed);
            sum.Style = needed > int.Parse(m.Groups[1].Value) ? "color: #c00000;" : "";
        }

        /// <summary>
        /// Hides the upgrade rows of units whose level number is 20 or more.
        /// </summary>
        private void ModifyBlacksmithAndArmoury()
        {
            HtmlElement snd = doc.All["snd"];
            if (snd == null)
                return;

            foreach (HtmlElement img in snd.GetElementsByTagName("img"))
            {
                if (Regex.IsMatch(img.GetAttribute("src"), @"img/un/u/\d+.gif") && //icon
                    img.Parent.TagName == "TD" && //td
                    img.Parent.NextSibling != null && //td
                    img.Parent.NextSibling.TagName == "TD" &&
                    img.Parent.NextSibling.FirstChild != null &&
                    img.Parent.NextSibling.FirstChild.TagName == "DIV"
                    ) //div
                {
                    HtmlElement div = img.Parent.NextSibling.FirstChild;

                    //div -> spans
                    if (div.Children.Count < 2 || div.Children[1].TagName != "SPAN")
                        continue;

                    // Takes the first run of digits with no colon anywhere before it. For example,
                    // "5 (1:20)" gives 5.
                    Match match = Regex.Match(div.Children[1].InnerText, @"(?<!:.*)\d+");
                    if (!match.Success)
                        continue;

                    if (Convert.ToInt32(match.Value) < 20)
                        continue;

                    // This is the row after the icon's row.
                    HtmlElement row = img.Parent.Parent.NextSibling;
                    row.Style = "display: none;";

                    foreach (HtmlElement table in row.GetElementsByTagName("table"))
                    {
                        // Only this unit's tables whose id starts with "upgrade" are hidden. Tables
                        // without an id are skipped.
                        if (table.Id == null || !table.Id.StartsWith("upgrade"))
                            continue;

                        table.Style = "display: none;";
                    }
                }
            }
        }
    }
}
