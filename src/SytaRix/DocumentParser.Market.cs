/*
 * Adds two aids to the game's market pages: a filter panel above the offer list that hides offers
 * by resource, rate, travel time and availability, and a handler that refills the send form from
 * remembered amounts. InsertMarketFilter builds the panel, reshapes the offer table and tags its
 * body "tbody_market". It then calls MarketFilter_Click with no sender, so the saved filter is
 * drawn and applied at once. Each later panel click changes marketFilter, saves it through
 * server.sqlSettings and redraws both the panel and the table, all through the shared doc, which
 * must already hold the loaded page.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using HtmlAgilityPack;
namespace SytaRix
{
    public partial class DocumentParser
    {
        /// <summary>
        /// Fills inputs r1 to r4 of form snd from marketMemory, capped at the current stock in
        /// resources: with 500 remembered and 300 in stock the field gets 300, and a remembered 0
        /// leaves it empty. It stops at the first missing input and leaves the later fields as they
        /// are. Each filled field goes through MarketChangeValue, so the total and the merchant
        /// count follow.
        /// </summary>
        private void MarketFromMemoryClick(object sender, HtmlElementEventArgs e)
        {
            HtmlElement snd = doc.All["snd"];
            for (int i = 0; i < 4; ++i)
            {
                HtmlElement r = snd.All[string.Format("r{0}", i + 1)];
                if (r == null)
                    return;
                if (marketMemory[i] == 0)
                    r.SetAttribute("value", "");
                else if (marketMemory[i] > resources[i])
                    r.SetAttribute("value", resources[i].ToString());
                else
                    r.SetAttribute("value", marketMemory[i].ToString());

                this.MarketChangeValue(r, e);
            }
        }

        /// <summary>
        /// Amounts last sent from the send form, one per resource index; index i belongs to input
        /// r(i+1), and MarketRemember fills it when the send button is clicked.
        /// </summary>
        private WoodClayIronCrop marketMemory;
        /// <summary>
        /// Loaded from server.sqlSettings when the parser is built and written back after every
        /// recognized panel click; BuyFilter and SellFilter hold one flag per resource index 0 to
        /// 3, and MaximumTime and Ratio hold an option number from 1 to 5, where 5 means no limit.
        /// </summary>
        private MarketFilter marketFilter;

        /// <summary>
        /// Runs only on pages with an element "range" and puts the panel right before it. Any
        /// exception, such as a non-numeric amount cell, goes to Utils.RaiseException and ends the
        /// method before the filter is applied.
        /// </summary>
        private void InsertMarketFilter()
        {
            HtmlElement div_trade = doc.GetElementById("range");
            if (div_trade != null)
            {
                try
                {
                    HtmlElement mf = doc.CreateElement("div");

                    StringBuilder sb = new StringBuilder();

                    // Panel ids have the form "prefix-value"; MarketFilter_Click splits them at
                    // the last hyphen, so the prefixes and values here must match the names it
                    // compares.
                    sb.Append("<table cellpadding='1' cellspacing='1' class='tbg' style='width: 100%; font-size: 10pt; text-align: center; background-color: #c0c0c0;'><tbody>");
                    // Buy filter					
                    sb.Append("<tr><td class='cbg1' style='text-align: center'>Kúpiť</td>");
                    for (int i = 0; i < 4; ++i)
                    {
                        // An icon whose file name ends in "x" marks a resource whose flag is off;
                        // MarketFilter_Click swaps the same suffix when a flag changes.
                        sb.AppendFormat(
                            "<td width='15%' style='text-align: center'><a href='#' id='market_filter_buy-{0}'><img src='{1}img/un/r/{2}{3}.gif' title='{4}' border='0' height='12' width='18'></a></td>",
                            i,
                            Core.GPPath,
                            i + 1,
                            marketFilter.BuyFilter[i] ? "" : "x",
                            Utils.ResourceTypeToString(i)
                            );
                    }
                    sb.Append("<td width='15%' style='text-align: center'><a href='#' id='market_filter_buy-4'>všetky</a></td>");
                    sb.Append("<tr>");

                    // Sell filter
					sb.Append("<td class='cbg1' style='text-align: center'>Predať</td>");
                    for (int i = 0; i < 4; ++i)
                    {
                        sb.AppendFormat(
                            "<td style='text-align: center'><a href='#' id='market_filter_sell-{0}'><img src='{1}img/un/r/{2}{3}.gif' title='{4}' border='0' height='12' width='18'></a></td>",
                            i,
                            Core.GPPath,
                            i + 1,
                            marketFilter.SellFilter[i] ? "" : "x",
                            Utils.ResourceTypeToString(i)
                            );
                    }
                    sb.Append("<td style='text-align: center'><a href='#' id='market_filter_sell-4'>všetky</a></td>");
                    sb.Append("</tr>");

                    sb.Append("<tr>");
                    // Ratio
                    sb.Append("<td class='cbg1' style='text-align: center'>Výhodnosť</td>");
                    // Options 1 to 4 are thresholds on sell divided by buy, checked in
                    // MarketFilter_Click; option 5 turns the check off.
                    sb.Append("<td style='text-align: center'><a href='#'id='market_filter_ratio-1'>>= 0%</a></td>");
                    sb.Append("<td style='text-align: center'><a href='#'id='market_filter_ratio-2'>> -10%</a></td>");
                    sb.Append("<td style='text-align: center'><a href='#'id='market_filter_ratio-3'>> -25%</a></td>");
                    sb.Append("<td style='text-align: center'><a href='#'id='market_filter_ratio-4'>> -50%</a></td>");
                    sb.Append("<td style='text-align: center'><a href='#'id='market_filter_ratio-5'>všetky</a></td>");
                    sb.Append("</tr>");

                    sb.Append("<tr>");
                    // Time
                    sb.Append("<td class='cbg1' style='text-align: center'>Maximálny čas</td>");
                    // Options 1 to 4 keep offers whose leading time number is below the option;
                    // option 5 shows all offers.
                    for (int i = 1; i < 6; ++i)
					{
                        sb.AppendFormat("<td style='text-align: center'><a href='#'id='market_filter_max_time-{0}'>{1}</a></td>", i, i == 5 ? "všetky" : ("< " + i));
					}
                    sb.Append("</tr>");

                    sb.Append("<tr>");
					// Filter Only Avaliable
                    sb.Append("<td class='cbg1' style='text-align: center'>Len dostupné</td>");
                    sb.Append("<td colspan='2' style='text-align: center'><a href='#'id='market_filter_avaliable-true'>Áno</a></td>");
                    sb.Append("<td colspan='2' style='text-align: center'><a href='#'id='market_filter_avaliable-false'>Nie</a></td>");
                    sb.Append("<td class='cbg1' style='text-align: center'> </td>");
                    sb.Append("</tr>");
                    sb.Append("</tbody></table><br>");

                    mf.InnerHtml = sb.ToString();
                    div_trade.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeBegin, mf);

                    HtmlElementCollection collection = mf.GetElementsByTagName("a");

                    // Every anchor gets the same handler, which tells the options apart by their
                    // id.
                    foreach (HtmlElement e in collection)
                    {
                        e.Click += new HtmlElementEventHandler(MarketFilter_Click);
                    }

                    // The layout is positional: children 0, 1 and 2 of range are taken as the
                    // header, the offer body and the search section, and if any of them is missing
                    // the table is left unchanged.
                    HtmlElement market = div_trade.FirstChild;

                    HtmlElement offers = div_trade.Children[1];

                    HtmlElement search = div_trade.Children[2];

                    if (offers != null && market != null && search != null)
                    {
                        market.FirstChild.FirstChild.SetAttribute("colspan", "9");
                        search.FirstChild.FirstChild.SetAttribute("colspan", "9");

                        HtmlElement span = doc.CreateElement("span");
                        span.Style = "float: right; position: relative;";
                        // The search cell's content is copied into a span floated right inside the
                        // header cell.
                        span.InnerHtml = search.FirstChild.FirstChild.InnerHtml;

                        market.FirstChild.FirstChild.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, span);


                        // Adds a "%" header cell in front and an "Aliancia" cell at the end to
                        // match the offer rows, but only while the column row has five cells;
                        // after both additions it has seven.
                        if (market.Children.Count > 1 && market.Children[1].Children.Count == 5)
                        {
                            // <tr> na vrchu
                            HtmlElement tr = market.Children[1];

                            // nove td
                            HtmlElement td = doc.CreateElement("td");
                            td.InnerText = "%";
                            // vloz "%" td na zaciatok
                            tr.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, td);

                            td = doc.CreateElement("td");
                            td.InnerText = "Aliancia";

                            tr.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, td);
                        }

                        offers.Id = "tbody_market";

                        // For each offer, the first two cells are read as whole numbers and passed
                        // to Utils.TradeRate, which fills a new cell placed in front of the row;
                        // the third cell's title, or "-" when it is empty, is appended as the last
                        // cell. The front cell moves every original cell one place right, and
                        // MarketFilter_Click relies on that shift.
                        for (int i = 0; i < offers.Children.Count; ++i)
                        {
                            // riadok
                            HtmlElement tr = offers.Children[i];

                            // A row whose markup is only "</tr>" has no cells and is skipped.
                            if (tr.OuterHtml.ToLower() == "</tr>")
                                continue;

                            tr.Style = "font-size: 0.8em;"; // tak aby sme to imali vsetko na jeden riadok ...

                            // int.Parse throws on text that is not a plain integer, which sends
                            // the page to the catch below.
                            int q = int.Parse(tr.Children[0].InnerText);
                            int q2 = int.Parse(tr.Children[1].InnerText);

                            string alias = tr.Children[2].GetAttribute("title");

                            HtmlElement td = doc.CreateElement("td");
                            td.Style = "font-size: 0.7em;";
                            td.InnerText = alias == "" ? "-" : alias;
                            tr.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, td);

                            td = doc.CreateElement("td");
                            // vloz "%" td na zaciatok
                            tr.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, td);

                            Utils.TradeRate(td, q, q2);
                        }


                    }
                    // With no sender, this draws the panel from the saved settings and filters the
                    // rows without changing or saving anything.
                    MarketFilter_Click(null, null);
                }
                catch (Exception ex)
                {
                    Utils.RaiseException(ex);
                }
            }
        }

        /// <summary>
        /// Handles a panel click; with a null sender it only applies the current settings. The
        /// greedy regex splits "market_filter_buy-2" into "market_filter_buy" and "2".
        /// </summary>
        private void MarketFilter_Click(object sender, HtmlElementEventArgs e)
        {
            // Stops the link from navigating to "#".
            if (e != null)
                e.ReturnValue = false;

            HtmlElement link;

            if (sender != null)
            {
                link = (HtmlElement)sender;
                Match match = Regex.Match(link.Id, @"^(.*)-(.*)$");
                if (match.Success)
                {
                    if (match.Groups[1].Value == "market_filter_buy")
                    {
                        // ak je klick na [vsetci]
                        int index = Convert.ToInt32(match.Groups[2].Value);
                        // Index 4 is the "all" link and turns every flag on; indexes 0 to 3 flip
                        // one resource.
                        if (index == 4)
                        {
                            for (int i = 0; i < 4; ++i)
                                marketFilter.BuyFilter[i] = true;
                        }
                        else
                        {
                            marketFilter.BuyFilter[index] = !marketFilter.BuyFilter[index];
                        }
                    }
                    else if (match.Groups[1].Value == "market_filter_sell")
                    {
                        int index = Convert.ToInt32(match.Groups[2].Value);
                        if (index == 4)
                        {
                            for (int i = 0; i < 4; ++i)
                                marketFilter.SellFilter[i] = true;
                        }
                        else
                        {
                            marketFilter.SellFilter[index] = !marketFilter.SellFilter[index];
                        }
                    }
                    else if (match.Groups[1].Value == "market_filter_max_time")
                    {
                        marketFilter.MaximumTime = Convert.ToInt32(match.Groups[2].Value);
                    }
                    else if (match.Groups[1].Value == "market_filter_avaliable")
                    {
                        marketFilter.Avaliable = Convert.ToBoolean(match.Groups[2].Value);
                    }
                    else if (match.Groups[1].Value == "market_filter_ratio")
                    {
                        marketFilter.Ratio = Convert.ToInt32(match.Groups[2].Value);
                    }
                    else
                    {
                        // An unknown prefix ends the handler without saving or redrawing.
                        return;
                    }
                    server.sqlSettings.SetMarketFilter(marketFilter);
                }

            }

            // Redraws the panel: each icon shows its flag, the "all" link is grey unless all four
            // flags are on, and in the single-choice rows only the selected option keeps its
            // normal color.
            bool ok = true;
            for (int i = 0; i < 4; ++i)
            {
                // zvyraznime alebo nie ...
                link = doc.GetElementById(@"market_filter_buy-" + i);
                link.FirstChild.SetAttribute("SRC", String.Format("{0}img/un/r/{1}{2}.gif", Core.GPPath, i + 1, marketFilter.BuyFilter[i] ? "" : "x"));

                if (!marketFilter.BuyFilter[i])
                    ok = false;

            }
            // aj [vsetci]
            link = doc.GetElementById(@"market_filter_buy-4");
            link.Style = ok ? "" : "color: #c0c0c0;";

            ok = true;
            for (int i = 0; i < 4; ++i)
            {
                // zvyraznime alebo nie ...
                link = doc.GetElementById(@"market_filter_sell-" + i);

                link.FirstChild.SetAttribute("SRC", String.Format("{0}img/un/r/{1}{2}.gif", Core.GPPath, i + 1, marketFilter.SellFilter[i] ? "" : "x"));

                if (!marketFilter.SellFilter[i])
                    ok = false;
            }
            // aj [vsetci]
            link = doc.GetElementById(@"market_filter_sell-4");
            link.Style = ok ? "" : "color: #c0c0c0;";

            // Filter avaliable
            link = doc.GetElementById("market_filter_avaliable-true");
            link.Style = marketFilter.Avaliable ? "" : "color: #c0c0c0;";
            link = doc.GetElementById("market_filter_avaliable-false");
            link.Style = !marketFilter.Avaliable ? "" : "color: #c0c0c0;";

            // Time
            for (int i = 1; i < 6; ++i)
            {
                link = doc.GetElementById(@"market_filter_max_time-" + i);
                link.Style = marketFilter.MaximumTime == i ? "" : "color: #c0c0c0;";
            }

            // Ratio
            for (int i = 1; i < 6; ++i)
            {
                link = doc.GetElementById(@"market_filter_ratio-" + i);
                link.Style = marketFilter.Ratio == i ? "" : "color: #c0c0c0;";
            }

            HtmlElement tbody = doc.GetElementById("tbody_market");

            if (tbody != null)
            {
                // A row is hidden when any check below fails; rows are only styled and never
                // removed.
                for (int rowid = tbody.Children.Count - 1; rowid >= 0; --rowid)
                {
                    HtmlElement tr, td_sell, td_buy, td_where, td_for;
                    tr = tbody.Children[rowid];

                    if (tr.OuterHtml.ToLower() == "</tr>")
                        continue;

                    // These indexes count the rate cell that InsertMarketFilter put at the front:
                    // cells 1 and 2 are the row's first and second original cells, and cells 4 and
                    // 5 are its fourth and fifth.
                    td_buy = tr.Children[1];
                    td_sell = tr.Children[2];
                    td_for = tr.Children[4];
                    td_where = tr.Children[5];

                    if (td_buy == null || td_sell == null)
                        continue;

                    bool show = true;

                    // resource types - sell
                    for (int i = 0; i < 4; ++i)
                    {
                        // The row is hidden if this cell holds an element of class rN, where N is
                        // the resource index + 1, and that resource's flag is off.
                        if (Regex.IsMatch(td_sell.InnerHtml, String.Format("class=.?r{0}.?", i + 1)))
                        {
                            if (!marketFilter.SellFilter[i])
                                show = false;

                        }
                    }
                    // resource types - buy
                    for (int i = 0; i < 4; ++i)
                    {
                        if (Regex.IsMatch(td_buy.InnerHtml, String.Format("class=.?r{0}.?", i + 1)))
                        {
                            if (!marketFilter.BuyFilter[i])
                                show = false;
                        }
                    }
                    if (marketFilter.MaximumTime != 5)
                    {
                        // \d* takes only the digits at the start of the text; text that starts
                        // with anything else gives an empty match, TryParse fails and time stays
                        // 0. With MaximumTime 3, "2:40:00" gives 2, and 2 + 1 > 3 is false, so the
                        // row stays; "3:05:00" gives 3 and the row is hidden.
                        Match m = Regex.Match(td_for.InnerText, @"\d*");
                        int time;

                        int.TryParse(m.Value, out time);
                        if ((time + 1) > marketFilter.MaximumTime)
                            show = false;
                    }

                    if (marketFilter.Ratio != 5)
                    {
                        // The ratio is sell divided by buy, both taken from the cell text. Buy 100
                        // and sell 120 give 1.2: option 1 (above 1) and option 2 (1.1 or more)
                        // hide the row, while options 3 and 4 keep it.
                        int buy = int.Parse(td_buy.InnerText);
                        int sell = int.Parse(td_sell.InnerText);
                        double ratio = (double)sell / (double)buy;
                        if (marketFilter.Ratio == 1)
                        {
                            if (ratio > 1)
                                show = false;
                        }
                        else if (marketFilter.Ratio == 2)
                        {
                            if (ratio >= 1.1)
                                show = false;
                        }
                        else if (marketFilter.Ratio == 3)
                        {
                            if (ratio >= 1.25)
                                show = false;
                        }
                        else if (marketFilter.Ratio == 4)
                        {
                            if (ratio >= 1.50)
                                show = false;
                        }


                    }
                    // With Avaliable on, a row whose fifth original cell holds no child element is
                    // hidden.
                    if (marketFilter.Avaliable && td_where.Children.Count == 0)
                        show = false;


                    // Any background-color already on the row is carried over, while the font size
                    // is reset and display is toggled.
                    Match match = Regex.Match(tr.Style, @"background-color:[^;]*", RegexOptions.IgnoreCase);

                    tr.Style = show ? "font-size: 0.8em;" + match.Value : "font-size: 0.8em; display: none;" + match.Value;
                }
            }

        }
    }
}
