using System.Text.RegularExpressions;

namespace SytaRix
{
    /// <summary>
    /// Patterns that read the game's pages, as the server sends them (the village polling reads
    /// the HTML text of dorf1.php; TroopMouseMove reads an image's OuterHtml).
    /// </summary>
    public static class RegExpr
    {
        /// <summary>
        /// A unit's image on a page (group unit_id), read from the element's OuterHtml.
        /// </summary>
        public static readonly Regex UnitRegex = new Regex(@"img/un/u/(?<unit_id>\d+)\.gif", RegexOptions.IgnoreCase);

        /// <summary>
        /// The village's troops (groups troop_img, count): a row of the troops table, the unit's
        /// image file and the number at home. For example
        /// <c>&lt;img class="unit u1" src="img/un/u/1.gif" ...&gt;&lt;/a&gt;&lt;/td&gt;&lt;td class="num"&gt;250&lt;/td&gt;</c>
        /// gives 1.gif and 250.
        /// </summary>
        public static readonly Regex VillageTroopsInfoRegex = new Regex(
            @"<img class=""unit u\d+"" src=""img/un/u/(?<troop_img>\d+\.gif)""[^>]*></a></td><td class=""num"">(?<count>\d+)</td>");

        /// <summary>
        /// Marker of new messages and reports (msg_id 1 both, 2 messages, 3 reports): the image
        /// m1, m2 or m3 inside the msg_marker block, which is empty when nothing is new.
        /// </summary>
        public static readonly Regex MessageRegex = new Regex(
            @"<div id=""msg_marker""><a href=""[^""]*""><img src=""img/un/l/m(?<msg_id>[123])\.gif""");

        /// <summary>
        /// Troop movements of the village (groups img, count): one row of the movements table a
        /// movement type, with the number of movements in bold.
        /// </summary>
        public static readonly Regex AttackRegex = new Regex(
            @"<img src=""img/un/a/(?<img>att[123]|def[123])\.gif""[^>]*></a></td><td class=""mov""><b>(?<count>\d+)</b>");

        /// <summary>
        /// Timed events of the village (groups img, html, h, m, s): a row of the constructions
        /// (img del, html holding <c>&lt;td&gt;BuildingName&lt;/td&gt;</c>) or of the movements
        /// (att1..def3), up to its timer. Hours are not capped at 24, so 27:05:00 is 27 hours.
        /// A row is one line, so a match never runs into the next row.
        /// </summary>
        public static readonly Regex EventsRegex = new Regex(
            @"<img src=""img/un/a/(?<img>del|att[123]|def[123])\.gif""[^>]*></a></td>(?<html>.*?)<span id=""timer\d+"">(?<h>\d+):(?<m>\d\d):(?<s>\d\d)</span>");
    }
}
