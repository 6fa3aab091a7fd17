using System;
using System.Collections.Generic;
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

        public DocumentParser(Server server)
        {
            this.server = server;
            resources = new WoodClayIronCrop();
            marketFilter = server.sqlSettings.GetMarketFilter();
            marketMemory = new WoodClayIronCrop();
        }

        /// <summary>
        /// Reads a page the browser has loaded.
        /// </summary>
        public void ParseDocument(HtmlDocument document)
        {
            doc = document;
        }

        /// <summary>
        /// Reads a village page's hour production, warehouse capacity and current resources.
        /// </summary>
        public static void ParseEconomy(HtmlAgilityPack.HtmlDocument document, WoodClayIronCrop hourProduction,
            WoodClayIronCrop capacity, WoodClayIronCrop resources)
        {
        }

        /// <summary>
        /// Handles a changed trade amount input of the market page.
        /// </summary>
        private void MarketChangeValue(object sender, HtmlElementEventArgs e)
        {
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
                    HtmlElement tables = img.Parent.Parent.NextSibling;
                    tables.Style = "display: none;";

                    foreach (HtmlElement td in tables.Parent.Parent.Parent.GetElementsByTagName("table"))
                    {
                        // Only tables whose id starts with "upgrade" are hidden. Tables without an
                        // id are skipped.
                        if (td.Id == null || !td.Id.StartsWith("upgrade"))
                            continue;

                        td.Style = "display: none;";
                    }
                }
            }
        }
    }
}
