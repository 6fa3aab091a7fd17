using System.Text.RegularExpressions;

namespace SytaRix
{
    /// <summary>
    /// Patterns that read the game's pages.
    /// </summary>
    public static class RegExpr
    {
        /// <summary>
        /// A unit's image on a page (group unit_id), read from the element's OuterHtml.
        /// </summary>
        public static readonly Regex UnitRegex = new Regex(@"img/un/u/(?<unit_id>\d+)\.gif", RegexOptions.IgnoreCase);

        /// <summary>
        /// The village's troops (groups troop_img, count).
        /// </summary>
        public static readonly Regex VillageTroopsInfoRegex = new Regex(@"(?!)(?<troop_img>)(?<count>)");

        /// <summary>
        /// Marker of new messages and reports (msg_id 1 both, 2 messages, 3 reports).
        /// </summary>
        public static readonly Regex MessageRegex = new Regex(@"(?!)(?<msg_id>)");

        /// <summary>
        /// Troop movements of the village (groups img, count).
        /// </summary>
        public static readonly Regex AttackRegex = new Regex(@"(?!)(?<img>)(?<count>)");

        /// <summary>
        /// Timed events of the village (groups img, html, h, m, s).
        /// </summary>
        public static readonly Regex EventsRegex = new Regex(@"(?!)(?<img>)(?<html>)(?<h>)(?<m>)(?<s>)");
    }
}
