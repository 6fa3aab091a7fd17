/*
 * Tracks one village on a game server by polling its overview page and keeping what it parses.
 * GetVillageInfo starts an asynchronous download on the village's own WebClient, and
 * webClient_DownloadDataCompleted feeds the page to DocumentParser.ParseEconomy, ParseInfo,
 * ParseEvents and ParseMsgAndReport, which fill the resource objects, troop dictionary, movement
 * counts, event list and popups. nextTick holds an Environment.TickCount value for the next poll;
 * the constructor, ShiftExecution, GetVillageInfo, the error path and ParseEvents each move it.
 * TroopsToHtml, AttacksToHtml and BuildingsToHtml render the last parsed state as HTML fragments,
 * and Dispose cancels any pending download before releasing the client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using SytaRix.Lorberix.Popups;

namespace SytaRix
{
    public class Village
    {
        /// <summary>
        /// One client per village, reused for every poll; a WebClient runs one request at a time,
        /// which is why IsBusy is exposed to callers.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Millisecond value on the Environment.TickCount scale, read through NextTick.
        /// </summary>
        private long nextTick;
        /// <summary>
        /// Zero makes GetVillageInfo request the page without a newdid parameter.
        /// </summary>
        private int villageID;
        /// <summary>
        /// These three objects are created once and never replaced; the same instances go to
        /// DocumentParser.ParseEconomy on each successful download.
        /// </summary>
        private WoodClayIronCrop resources = new WoodClayIronCrop();
        private WoodClayIronCrop capacity = new WoodClayIronCrop();
        private WoodClayIronCrop hourProduction = new WoodClayIronCrop();
        public Int32 X;
        public Int32 Y;
        private String villageName;
        /// <summary>
        /// Cleared and refilled on every ParseEvents call, one entry per matched event row.
        /// </summary>
        public List<VillageEvent> events = new List<VillageEvent>();
        private Server server;
        /// <summary>
        /// Movement counts from the last parsed page; ParseEvents resets any kind missing from the
        /// page to 0, and AttacksToHtml shows each nonzero count.
        /// </summary>
        private int attacks;
        private int attacksOasis;
        private int meAttacks;
        private int defAttacks1;
        private int defAttacks2;
        private int defAttacks3;
        /// <summary>
        /// Set up once in the constructor from the same resources and capacity instances that
        /// parsing updates.
        /// </summary>
        private DynamicWoodClayIronCrop percentage;
        /// <summary>
        /// Maps troop image name to count; null before the first parse and after a parse that
        /// threw.
        /// </summary>
        private Dictionary<string, int> troops;
        /// <summary>
        /// Null until the first ParseEvents call; after that it holds the decoded names of the
        /// "del" event rows.
        /// </summary>
        private List<string> buildingsUnderConstruction;
        // One generator for all villages: time-seeded generators made in the same moment would
        // give them the same poll times.
        private static Random random = new Random();

        #region Properties
        public WoodClayIronCrop HourProduction
        {
            get { return hourProduction; }
        }

        public WoodClayIronCrop Capacity
        {
            get { return capacity; }
        }

        public WoodClayIronCrop Resources
        {
            get { return resources; }
        }

        public DynamicWoodClayIronCrop Percentage
        {
            get { return percentage; }
        }
        #endregion

        public Village(Server server, int id, string name)
        {
            // The first poll lands a random 3 to 30 seconds out, so villages created together get
            // spread-out start times.
            nextTick = Environment.TickCount + random.Next(3000, 30000);
            villageID = id;
            villageName = name;
            this.server = server;
            webClient = new WebClient();
            webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(webClient_DownloadDataCompleted);
            // Each of the four slots starts at Int32.MinValue.
            for (int i = 0; i < 4; i++)
            {
                hourProduction[i] = Int32.MinValue;
                capacity[i] = Int32.MinValue;
                resources[i] = Int32.MinValue;
            }
            // Built as resources * 100 / capacity over the live objects, so it needs resources and
            // capacity to exist first.
            percentage = new DynamicWoodClayIronCrop(resources);
            percentage.Multiply(100);
            percentage.Divide(capacity);
        }

        /// <summary>
        /// Cancels a download still in flight before releasing the client; a cancelled download
        /// reaches the completion handler with Cancelled set, which returns at once.
        /// </summary>
        public void Dispose()
        {
            if (webClient.IsBusy)
            {
                webClient.CancelAsync();
            }
            webClient.Dispose();
        }

        public bool IsBusy
        {
            get { return webClient.IsBusy; }
        }

        public long NextTick
        {
            get { return nextTick; }
        }

        public int VillageID
        {
            get { return villageID; }
        }

        public string VillageName
        {
            get { return villageName; }
            set { villageName = value; }
        }

        public Server Server
        {
            get { return server; }
        }

        /// <summary>
        /// Moves the next poll to 2 seconds from now, replacing any time already set.
        /// </summary>
        public void ShiftExecution()
        {
            nextTick = Environment.TickCount + 2000;
        }

        /// <summary>
        /// Builds the request for the village page and starts it asynchronously; the result arrives
        /// in webClient_DownloadDataCompleted.
        /// </summary>
        public void GetVillageInfo()
        {
            string url = "";
            // With an ID the newdid query selects that village; with 0 the page is requested
            // without it.
            if (villageID != 0)
            {
                url = String.Format("http://{0}/dorf1.php?newdid={1}", server.ServerName, villageID);
            }
            else
            {
                url = String.Format("http://{0}/dorf1.php", server.ServerName);
            }

            // The client is reused, so headers from the previous poll would otherwise still be set
            // on this request.
            webClient.Headers.Clear();
            webClient.Proxy = WebRequest.DefaultWebProxy;
            webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
            webClient.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; SLCC1; .NET CLR 2.0.50727; Media Center PC 5.0; .NET CLR 3.0.04506; .NET CLR 1.1.4322)");
            webClient.Headers.Add(HttpRequestHeader.Accept, "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-ms-application, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*");
            webClient.Headers.Add(HttpRequestHeader.AcceptLanguage, "sk");
            webClient.Headers.Add(HttpRequestHeader.Referer, "http://" + server.ServerName + "/dorf1.php");
            // WebHeaderCollection.Add(string) takes a "name:value" line; the cookie text comes
            // from Utils.GetUrlCookies for this server's host.
            webClient.Headers.Add("Cookie:" + Utils.GetUrlCookies(server.ServerName));

            // The download starts only when the server reports ProxyDetected; otherwise the method
            // returns without a request and leaves nextTick unchanged.
            if (server.ProxyDetected)
            {
                // A server-level proxy, when present, replaces the default proxy chosen above.
                if (server.Proxy != null)
                {
                    webClient.Proxy = server.Proxy;
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                // Set before the download starts: if no completion handler moves it, the next poll
                // comes in 3 to 5 minutes, while a successful parse in ParseEvents brings it to 90
                // to 110 seconds.
                nextTick = Environment.TickCount + random.Next(180000, 300000); 
                webClient.DownloadDataAsync(new Uri(url));
            }
        }

        /// <summary>
        /// Order: a cancelled download is ignored, a failed one backs off 3 to 5 minutes, and a
        /// successful one parses economy, troops, then events, then messages.
        /// </summary>
        public void webClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
            // A cancelled download returns here and keeps the nextTick set in GetVillageInfo.
            if (e.Cancelled)
            {
                return;
            }

            if (e.Error != null)
            {
                // Failed downloads back off 3 to 5 minutes.
                nextTick = Environment.TickCount + random.Next(180000, 300000); 
                return;
            }

            // The response is decoded as UTF-8 whatever charset the server declares.
            System.Text.UTF8Encoding encoding = new UTF8Encoding();
            String str = encoding.GetString(e.Result);
            doc.LoadHtml(str);

            // Only the economy parser uses the parsed HtmlDocument; the other parsers run regular
            // expressions on the raw text.
            DocumentParser.ParseEconomy(doc, HourProduction, Capacity, Resources);
            ParseInfo(str);
            ParseEvents(str);
            ParseMsgAndReport(str);
        }

        /// <summary>
        /// Rebuilds the troop dictionary from every match. Any exception, such as a non-numeric
        /// count or the same troop image appearing twice (Dictionary.Add throws), sets troops to
        /// null, so TroopsToHtml then returns null.
        /// </summary>
        private void ParseInfo(string input)
        {
            try
            {
                MatchCollection matches = RegExpr.VillageTroopsInfoRegex.Matches(input);
                troops = new Dictionary<string, int>();
                foreach (Match m in matches)
                {
                    int count = Convert.ToInt32(m.Groups["count"].Value);
                    troops.Add(m.Groups["troop_img"].Value, count);
                }
            }
            catch
            {
                troops = null;
            }
        }

        /// <summary>
        /// Keeps the message and report popups in line with the page: msg_id 1 shows both, 2 shows
        /// only the message, 3 shows only the report, and no match removes both. A match with any
        /// other id leaves both as they were. The popup layout is refreshed in every case.
        /// </summary>
        private void ParseMsgAndReport(string input)
        {
            Match m = RegExpr.MessageRegex.Match(input);
            if (m.Success)
            {
                switch (m.Groups["msg_id"].Value)
                {
                    case "1":
                        Core.Popups.AddPopup(PopupType.Message, server.ServerName, "", 0);
                        Core.Popups.AddPopup(PopupType.Report, server.ServerName, "", 0);
                        break;
                    case "2":
                        Core.Popups.RemovePopup(PopupType.Report, server.ServerName);
                        Core.Popups.AddPopup(PopupType.Message, server.ServerName, "", 0);
                        break;
                    case "3":
                        Core.Popups.RemovePopup(PopupType.Message, server.ServerName);
                        Core.Popups.AddPopup(PopupType.Report, server.ServerName, "", 0);
                        break;
                }
            }
            else
            {
                Core.Popups.RemovePopup(PopupType.Message, server.ServerName);
                Core.Popups.RemovePopup(PopupType.Report, server.ServerName);
            }

            Core.Popups.Reposition();
        }

        /// <summary>
        /// Does two passes over the page: the movement summary sets the six counters and may raise
        /// attack popups, then the event rows rebuild the events list and the buildings under
        /// construction.
        /// </summary>
        public void ParseEvents(string input)
        {
            MatchCollection matches;
            matches = RegExpr.AttackRegex.Matches(input);
            int count;
            // With no summary rows, every counter returns to 0.
            if (matches.Count == 0)
            {
                attacks = 0;
                attacksOasis = 0;
                meAttacks = 0;
                defAttacks1 = 0;
                defAttacks2 = 0;
                defAttacks3 = 0;
            }
            else
            {
                // Flags record which kinds appeared on this page, so a kind that has gone away is
                // reset to 0 after the loop instead of keeping its old count.
                bool attacksFound = false, attacksOasisFound = false, meAttacksFound = false, defAttacks1Found = false, defAttacks2Found = false, defAttacks3Found = false;
                foreach (Match m in matches)
                {
                    if (m.Success)
                    {
                        count = Convert.ToInt32(m.Groups["count"].Value);
                        if (m.Groups["img"].Value == "att1")
                        {
                            // A popup is raised only when the count rises: going from 1 to 2
                            // raises one with count 2, while 2 to 2 or 2 to 1 does not. Only att1
                            // and att3 raise popups.
                            if (attacks < count)
                            {
                                Core.Popups.AddPopupAttack(server.ServerName, count, villageName, villageID);
                            }
                            attacks = count;
                            attacksFound = true;
                        }
                        else if (m.Groups["img"].Value == "att3")
                        {
                            if (attacksOasis < count)
                            {
                                Core.Popups.AddPopupAttackOasis(server.ServerName, count, villageName, villageID);
                            }
                            attacksOasis = count;
                            attacksOasisFound = true;
                        }
                        else if (m.Groups["img"].Value == "att2")
                        {
                            meAttacks = count;
                            meAttacksFound = true;
                        }
                        else if (m.Groups["img"].Value == "def1")
                        {
                            defAttacks1 = count;
                            defAttacks1Found = true;
                        }
                        else if (m.Groups["img"].Value == "def2")
                        {
                            defAttacks2 = count;
                            defAttacks2Found = true;
                        }
                        else if (m.Groups["img"].Value == "def3")
                        {
                            defAttacks3 = count;
                            defAttacks3Found = true;
                        }
                    }
                }
                if (!attacksFound)
                {
                    attacks = 0;
                }
                if (!attacksOasisFound)
                {
                    attacksOasis = 0;
                }
                if (!meAttacksFound)
                {
                    meAttacks = 0;
                }
                if (!defAttacks1Found)
                {
                    defAttacks1 = 0;
                }
                if (!defAttacks2Found)
                {
                    defAttacks2 = 0;
                }
                if (!defAttacks3Found)
                {
                    defAttacks3 = 0;
                }
            }

            if (events.Count > 0)
            {
                events.Clear();
            }


            events.Clear();
            // One timestamp for every event, so all spans are measured from the same instant.
            DateTime today = DateTime.Now;

            matches = RegExpr.EventsRegex.Matches(input);
            
            string buildingName = "";
            PopupType popupType;

            // A fresh list on each call; only "del" rows add to it.
            buildingsUnderConstruction = new List<string>();

            foreach (Match m in matches)
            {
                popupType = PopupType.Unknown;
                buildingName = "";
                switch (m.Groups["img"].Value)
                {
                    case "del":
                        popupType = PopupType.BuildComplete;
                        // The building name is the first text found between <td> and </td> in the
                        // row, HTML-decoded; it is stored in both this list and the event.
                        Match buildingMatch = Regex.Match(m.Groups["html"].Value, @"(?<=<td>)[^<]+(?=</td>)", RegexOptions.IgnoreCase);
                        buildingName = HttpUtility.HtmlDecode(buildingMatch.Value);
                        buildingsUnderConstruction.Add(buildingName);
                        break;
                    case "att1":
                        popupType = PopupType.AttackOnMe;
                        break;
                    case "att2":
                        popupType = PopupType.MyAttack;
                        break;
                    case "att3":
                        popupType = PopupType.AttackOasis;
                        break;
                    case "def1":
                        popupType = PopupType.ArmyReturn;
                        break;
                    case "def2":
                        popupType = PopupType.Reinforcement;
                        break;
                    case "def3":
                        popupType = PopupType.ReinforcementOasis;
                        break;
                }
                int h, min, s;
                // TryParse leaves 0 for a missing or non-numeric group. Example: h=1, m=2, s=3
                // gives 3 + 120 + 3600 = 3723 seconds.
                int.TryParse(m.Groups["h"].Value, out h);
                int.TryParse(m.Groups["m"].Value, out min);
                int.TryParse(m.Groups["s"].Value, out s);
                int span = s + (min * 60) + (h * 60 * 60);
                // The VillageEvent constructor looks this village up again in Core.Servers and
                // throws when the server, ID or name does not match.
                events.Add(new VillageEvent(server.ServerName, today, span, villageID, villageName, popupType, buildingName));
            }
            // Called after the list is complete, so the server sees the whole new set of events.
            server.EventsChange();

            // After a successful parse the next poll comes in 90 to 110 seconds.
            nextTick = Environment.TickCount + random.Next(90000, 110000);
            Core.Popups.Reposition();
        }

        /// <summary>
        /// Returns null when no troop data is held; otherwise one link per troop type with the
        /// count in its title and the image as its picture, or a dash span when the dictionary is
        /// empty.
        /// </summary>
        public string TroopsToHtml()
        {
            if (troops == null)
            {
                return null;
            }

            StringBuilder stringBuilder = new StringBuilder();
            foreach (string image in troops.Keys)
            {
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", troops[image]);
                stringBuilder.AppendFormat("<img src='img/un/u/{0}'></a>", image);
            }
            string result = stringBuilder.ToString();
            return result == "" ? "<span class='c'>-</span>" : result;
        }

        /// <summary>
        /// One icon per nonzero counter, in a fixed order (att1, att3, att2, def1, def2, def3),
        /// separated by single spaces, with the count as the link title; a dash span when all six
        /// counters are 0.
        /// </summary>
        public string AttacksToHtml()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (attacks != 0)
            {
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", attacks);
                stringBuilder.Append("<img src='img/un/a/att1.gif' width='16' height='16'></a>");
            }
            if (attacksOasis != 0)
            {
                // Spaces go only between icons, never before the first.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", attacksOasis);
                stringBuilder.Append("<img src='img/un/a/att3.gif' width='16' height='16'></a>");
            }
            if (meAttacks != 0)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", meAttacks);
                stringBuilder.Append("<img src='img/un/a/att2.gif' width='16' height='16'></a>");
            }
            if (defAttacks1 != 0)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", defAttacks1);
                stringBuilder.Append("<img src='img/un/a/def1.gif' width='16' height='16'></a>");
            }
            if (defAttacks2 != 0)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", defAttacks2);
                stringBuilder.Append("<img src='img/un/a/def2.gif' width='16' height='16'></a>");
            }
            if (defAttacks3 != 0)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='build.php?gid=16' title='{0}'>", defAttacks3);
                stringBuilder.Append("<img src='img/un/a/def3.gif' width='16' height='16'></a>");
            }
            string result = stringBuilder.ToString();
            return result == "" ? "<span class='c'>-</span>" : result;
        }

        /// <summary>
        /// Returns null before the first ParseEvents call; otherwise one building icon per name,
        /// with the name attribute-encoded in the title because ParseEvents stored it HTML-decoded.
        /// </summary>
        public string BuildingsToHtml()
        {
            if (buildingsUnderConstruction == null)
            {
                return null;
            }

            StringBuilder stringBuilder = new StringBuilder();

            foreach (string str in buildingsUnderConstruction)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }
                stringBuilder.AppendFormat("<a href='dorf1.php' title='{0}'>", HttpUtility.HtmlAttributeEncode(str));
                stringBuilder.Append("<img src='img/un/a/bau.gif' width='10' height='16'></a>");
            }

            string result = stringBuilder.ToString();
            return result == "" ? "<span class='c'>-</span>" : result;
        }
    }
}
