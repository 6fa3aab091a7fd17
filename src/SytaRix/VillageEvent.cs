/*
 * A single timed village event: an absolute due time computed from a start time plus a number of
 * seconds, a popup type and an optional building name. It is built either from a Village object
 * directly or by looking the village up in Core.Servers. Server and village names are read through
 * that Village each time they are asked for. isDue, EstimateTimeStr and EstimateTime compare
 * against DateTime.Now, and ShowPopup raises the popup at most once for each instance.
 */
using System;
using SytaRix.Lorberix.Popups;

namespace SytaRix
{
    public class VillageEvent
    {
        private DateTime overTime;
        private PopupType popupType;
        private Village village;
        /// <summary>
        /// Set by ShowPopup after its first popup and never cleared.
        /// </summary>
        private bool fired;
        private string buildingName;

        public VillageEvent(Village village, DateTime startTime, int interval, PopupType popupType, string buildingName)
            : this(startTime, interval, popupType,buildingName)
        {
            this.village = village;
        }

        /// <summary>
        /// Resolves the village from Core.Servers and throws a plain Exception when the server name
        /// is unknown, the ID is not among that server's villages, or the found village's server
        /// name, ID or name differ from the arguments, for example when the village was renamed.
        /// </summary>
        public VillageEvent(string serverName, DateTime startTime, int interval, int villageID, string villageName, PopupType popupType, string buildingName)
            : this(startTime, interval, popupType, buildingName)
        {
            if (!Core.Servers.ContainsKey(serverName))
            {
                throw new Exception("VillageEvent constructor: Server does not exist.");
            }
            else
            {
                Server server = Core.Servers[serverName];
                if (!server.Villages.ContainsKey(villageID))
                {
                    throw new Exception("VillageEvent constructor: Village does not exist.");
                }
                else
                {
                    village = server.Villages[villageID];
                    if (village.Server.ServerName != serverName || village.VillageID != villageID || village.VillageName != villageName)
                    {
                        throw new Exception("Parameters of VillageEvent constructor are inconsistent.");
                    }
                }
            }
        }

        /// <summary>
        /// Both public constructors end up here. interval is in seconds: a start of 10:00:00 plus
        /// 3723 gives a due time of 11:02:03.
        /// </summary>
        private VillageEvent(DateTime startTime, int interval, PopupType popupType, string buildingName)
        {
            this.overTime = startTime.AddSeconds(interval);
            this.popupType = popupType;
            this.buildingName = buildingName;
        }

        /// <summary>
        /// Read through the Village on every call, so a later rename shows up here too.
        /// </summary>
        public string ServerName
        {
            get { return village.Server.ServerName; }
        }

        public PopupType PopupType
        {
            get { return popupType; }
        }

        public int VillageID
        {
            get { return village.VillageID; }
        }

        public string VillageName
        {
            get { return village.VillageName; }
        }

        public string BuildingName
        {
            get { return buildingName; }
        }

        public DateTime OverTime
        {
            get { return overTime; }
        }

        /// <summary>
        /// True from the due instant onward, the due instant included.
        /// </summary>
        public bool isDue
        {
            get { return (overTime <= DateTime.Now); }
        }

        public string EstimateTimeStr
        {
            get
            {
                // Once the event is due, the text is "0" rather than a time.
                if (overTime <= DateTime.Now)
                {
                    return "0";
                }
                else
                {
                    // The time left as hours and minutes; the hours go past 24, so an event 27 h
                    // and 5 min away shows 27:05.
                    TimeSpan span = overTime - DateTime.Now;
                    // Anything under one minute becomes "< 1 min." and not "0:00".
                    if (span.Ticks < TimeSpan.TicksPerMinute)
                    {
                        return "< 1 min.";
                    }
                    else
                    {
                        return string.Format("{0}:{1:00}", (int)span.TotalHours, span.Minutes);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the remaining time as a DateTime counted from DateTime's zero point: 90 minutes
        /// left gives 1:30 on day one of year 1. A due event returns the zero DateTime.
        /// </summary>
        public DateTime EstimateTime()
        {
            // Read once, so the due moment cannot pass between the test and the subtraction.
            DateTime now = DateTime.Now;
            if (overTime <= now)
            {
                return new DateTime();
            }
            else
            {
                return new DateTime(overTime.Ticks - now.Ticks);
            }
        }

        public void ShowPopup()
        {
            if (!fired)
            {
                // Only an exact empty string picks the overload without a building; a null name is
                // not equal to "" and goes to the five-argument call.
                if (buildingName != "")
                {
                    Core.Popups.AddPopup(popupType, village.Server.ServerName, village.VillageName, village.VillageID, buildingName);
                }
                else
                {
                    Core.Popups.AddPopup(popupType, village.Server.ServerName, village.VillageName, village.VillageID);
                }
                // Set after AddPopup returns, so if AddPopup throws, fired stays false and a later
                // call tries again.
                fired = true;
            }
        }

        public bool isFired
        {
            get { return fired; }
        }
    }
}
