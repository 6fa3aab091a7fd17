/*
 * Key/value settings over a DbConnection. The constructor loads all of x_variables into the public
 * data cache, the typed GetSetting overloads read only that cache and fall back to a caller
 * default, and SetSetting inserts a row and updates the cache when one row is affected. Non-string
 * values are stored as text: colours as six hex digits, the rest through ToString. Flag types,
 * highlights and map bookmarks are read from their own tables on each call, and their setters
 * clear the table and reinsert the given list inside one transaction. Market filter and building
 * positions are built from individual key/value settings.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;

namespace SytaRix
{
    public class SQLSettings
    {
        /// <summary>
        /// Supplied by the caller and used by every command here; this class never disposes it.
        /// </summary>
        private DbConnection db;
        /// <summary>
        /// Non-null only between StartTransaction and EndTransaction, which is how both methods
        /// know whether a transaction is open.
        /// </summary>
        private DbTransaction transaction;
        /// <summary>
        /// In-memory copy of x_variables, keyed by column 0 with column 1 as the value. All getters
        /// read only from here, so rows changed in the table by other means after construction are
        /// not seen.
        /// </summary>
        public Dictionary<string, string> data = new Dictionary<string, string>();

        public SQLSettings(DbConnection db)
        {
            this.db = db;

            // Load runs once, so data is filled before any getter can be called.
            Load();
        }

        private void Load()
        {
            using (DbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM `x_variables`";

                using (DbDataReader dbReader = cmd.ExecuteReader())
                {
                    while (dbReader.Read())
                    {
                        // Dictionary.Add throws on a repeated name, so a duplicate key in the
                        // table makes Load, and with it the constructor, throw.
                        data.Add(dbReader.GetString(0), dbReader.GetString(1));
                    }
                }
            }
        }

        public void DeleteSetting(string name)
        {
            using (DbCommand cmd = db.CreateCommand())
            {
                // The single ? placeholder is filled from param1, the only parameter added to the
                // command.
                cmd.CommandText = "DELETE FROM `x_variables` WHERE variable_name = ?";
                DbParameter param1 = cmd.CreateParameter();
                cmd.Parameters.Add(param1);

                param1.Value = name;

                // The cached entry is dropped only when exactly one row was deleted; if no row
                // matched, the cache keeps whatever it had for name.
                if (cmd.ExecuteNonQuery() == 1)
                {
                    data.Remove(name);
                }
            }
        }

        /// <summary>
        /// Returns the raw cached string, or _default when name was never loaded or set.
        /// </summary>
        public string GetSetting(string name, string _default)
        {
            string setting;

            if (!data.TryGetValue(name, out setting))
                return _default;

            return setting;
        }

        public DateTime GetSetting(string name, DateTime _default)
        {
            string setting;

            if (!data.TryGetValue(name, out setting))
                return _default;

            DateTime time;

            // DateTime.TryParse uses the current culture, as does the ToString in
            // SetSetting(DateTime). Unparsable text yields _default rather than an error.
            if (DateTime.TryParse(setting, out time))
                return time;

            return _default;
        }

        public int GetSetting(string name, int _default)
        {
            string setting;

            if (!data.TryGetValue(name, out setting))
                return _default;

            int number;

            // For example, "12" gives 12, while "12.5" or "" fail TryParse and give _default.
            if (int.TryParse(setting, out number))
                return number;

            return _default;
        }

        public Color GetSetting(string name, Color _default)
        {
            string setting;

            // Only exactly six characters are accepted, the form SetSetting(Color) writes. For
            // example, "FDC601" splits into FD, C6 and 01, giving 253, 198 and 1.
            if (!data.TryGetValue(name, out setting) || setting.Length != 6)
                return _default;

            // A non-hex pair makes Convert.ToByte throw, and the catch below turns that into
            // _default.
            try
            {
                byte R = Convert.ToByte(setting.Substring(0, 2), 16);
                byte G = Convert.ToByte(setting.Substring(2, 2), 16);
                byte B = Convert.ToByte(setting.Substring(4, 2), 16);

                // FromArgb with three components gives a fully opaque colour (alpha 255).
                return Color.FromArgb(R, G, B);
            }
            catch
            {
                return _default;
            }
        }

        public bool GetSetting(string name, bool _default)
        {
            string setting;

            if (!data.TryGetValue(name, out setting))
                return _default;

            bool isTrue;

            // bool.TryParse accepts "True" or "false" in any letter case, matching bool.ToString
            // output; "1" or "yes" fall back to _default.
            if (bool.TryParse(setting, out isTrue))
                return isTrue;

            return _default;
        }

        public Lorberix.AttackType GetSetting(string name, Lorberix.AttackType _default)
        {
            string setting;

            if (!data.TryGetValue(name, out setting))
                return _default;

            try
            {
                // Enum.Parse accepts a member name as ToString writes it, and also a numeric
                // string. An unknown name throws, and the empty catch turns that into _default.
                return (Lorberix.AttackType)
                    Enum.Parse(typeof(Lorberix.AttackType), setting);
            }
            catch { }

            return _default;
        }

        /// <summary>
        /// Reads a setting through the typed getter for T's type.
        /// </summary>
        public T GetSetting<T>(string name, T _default)
        {
            // Boxing _default lets the type tests choose an overload at run time. For example,
            // GetSetting("x", 5) takes the int branch and unboxes back to T. A T with no branch
            // here, AttackType included, gets _default back without data being read.
            object value = _default;
            if (value is int)
                value = GetSetting(name, (int)value);
            else if (value is DateTime)
                value = GetSetting(name, (DateTime)value);
            else if (value is bool)
                value = GetSetting(name, (bool)value);
            else if (value is Color)
                value = GetSetting(name, (Color)value);
            else if (value is string)
                value = GetSetting(name, (string)value);
            // The cast back always succeeds because each branch stores a value of the same type it
            // tested.
            return (T)value;
        }


        /// <summary>
        /// A second call while one is open keeps the existing transaction and begins no new one.
        /// </summary>
        public void StartTransaction() {
            if (this.transaction == null) {
                this.transaction = db.BeginTransaction();
            }
        }

        /// <summary>
        /// Does nothing when none is open; otherwise it commits, disposes and clears the field so
        /// StartTransaction can begin another.
        /// </summary>
        public void EndTransaction() {
            if (this.transaction != null) {
                this.transaction.Commit();
                this.transaction.Dispose();
                this.transaction = null;
            }
        }

        public void SetSetting(string name, string value) {
            using (DbCommand cmd = db.CreateCommand()) {
                // Values are given positionally, name then value, matching the two columns Load
                // reads. The cache is touched only when the insert reports exactly one affected
                // row.
                cmd.CommandText = "INSERT INTO `x_variables` VALUES(?,?)";
                DbParameter param1 = cmd.CreateParameter();
                DbParameter param2 = cmd.CreateParameter();

                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);

                param1.Value = name;
                param2.Value = value;

                if (cmd.ExecuteNonQuery() == 1) {
                    // Updates or adds the cached value so later GetSetting calls see it without a
                    // reload.
                    if (data.ContainsKey(name))
                        data[name] = value;
                    else
                        data.Add(name, value);
                }
            }
        }

        public void SetSetting(string name, Color value) {
            // Writes each channel as two upper-case hex digits and drops alpha. For example,
            // R=253, G=198, B=1 becomes "FDC601", which GetSetting(Color) reads back.
            this.SetSetting(name, String.Format("{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B));
        }

        public void SetSetting(string name, DateTime value) {
            this.SetSetting(name, value.ToString());
        }

        public void SetSetting(string name, int value) {
            this.SetSetting(name, value.ToString());
        }

        public void SetSetting(string name, bool value) {
            this.SetSetting(name, value.ToString());
        }

        public void SetSetting(string name, Lorberix.AttackType value) {
            this.SetSetting(name, value.ToString());
        }

        /// <summary>
        /// There is no decimal GetSetting overload here, so this value is read back through the
        /// string overload.
        /// </summary>
        public void SetSetting(string name, decimal value) {
            this.SetSetting(name, value.ToString());
        }

        /// <summary>
        /// Reads x_flags_types fresh on each call, ordered by flag_order. The colour column holds a
        /// packed ARGB int, so Color.FromArgb(int) restores alpha as well.
        /// </summary>
        public List<FlagType> GetFlagTypes() {
            List<FlagType> list = new List<FlagType>();

            using (DbCommand cmd = db.CreateCommand()) {
                cmd.CommandText = "SELECT `flag_id`,`flag_text`,`flag_color` FROM `x_flags_types` ORDER BY `flag_order`";

                using (DbDataReader dbReader = cmd.ExecuteReader()) {
                    while (dbReader.Read()) {
                        FlagType type = new FlagType();
                        type.ID = dbReader.GetInt32(0);
                        type.Text = dbReader.GetString(1);
                        type.Color = Color.FromArgb(dbReader.GetInt32(2));

                        list.Add(type);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same query as GetFlagTypes without the text, keyed by flag_id; Add throws if two rows
        /// share an id.
        /// </summary>
        public Dictionary<int, Color> GetFlagTypesColors()
        {
            Dictionary<int, Color> list = new Dictionary<int, Color>();

            using (DbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT `flag_id`,`flag_color` FROM `x_flags_types` ORDER BY `flag_order`";

                using (DbDataReader dbReader = cmd.ExecuteReader())
                {
                    while (dbReader.Read())
                    {
                        Color color = Color.FromArgb(dbReader.GetInt32(1));

                        int id = dbReader.GetInt32(0);

                        list.Add(id, color);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Replaces all flag types with flagTypes in one transaction. Flags on removed types are
        /// reset to 0 first; then the table is cleared and the list reinserted, with entries whose
        /// ID is 0 given ids above the largest ID in the list.
        /// </summary>
        public void SetFlagTypes(List<FlagType> flagTypes) {
            List<FlagType> old = GetFlagTypes();

            using (DbTransaction transaction = db.BeginTransaction()) {
                try {
                    foreach (FlagType oldType in old) {
                        // An old type counts as deleted when no entry in flagTypes has its ID.
                        // Matching is by ID only, so changes to text or colour don't count.
                        bool deleted = true;

                        foreach (FlagType newType in flagTypes) {
                            if (oldType.ID == newType.ID) {
                                deleted = false;
                                break;
                            }
                        }

                        if (deleted) {
                            using (DbCommand deleteTagsCmd = db.CreateCommand()) {
                                // Every x_flags row marked with the removed type is set to 0, so
                                // no flag refers to an id that is about to vanish from
                                // x_flags_types.
                                deleteTagsCmd.CommandText = "UPDATE `x_flags` SET `map_flag` = 0 WHERE `map_flag` = " + oldType.ID;
                                deleteTagsCmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Starts from the largest ID in the new list. For example, IDs 3, 7, 0, 0 give
                    // 7, and the two new entries get 8 and 9.
                    int nextTagId = 0;

                    foreach (FlagType tag in flagTypes) {
                        nextTagId = Math.Max(tag.ID, nextTagId);
                    }

                    using (DbCommand cmd = db.CreateCommand()) {
                        cmd.CommandText = "DELETE FROM `x_flags_types`";
                        cmd.ExecuteNonQuery();

                        // The same command is reused: the DELETE has already run, so the new text
                        // and parameters apply only to the inserts.
                        cmd.CommandText = "INSERT INTO `x_flags_types` VALUES (?,?,?,?)";

                        DbParameter param1 = cmd.CreateParameter();
                        DbParameter param2 = cmd.CreateParameter();
                        DbParameter param3 = cmd.CreateParameter();
                        DbParameter param4 = cmd.CreateParameter();

                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);

                        foreach (FlagType tag in flagTypes) {
                            if (tag.ID == 0) {
                                nextTagId++;
                                // The new id is written into the caller's FlagType object, so
                                // after the call the caller's list holds the stored ids.
                                tag.ID = nextTagId;
                            }

                            param1.Value = tag.ID;
                            param2.Value = tag.Text;
                            // ToArgb packs alpha too, which is what GetFlagTypes unpacks with
                            // Color.FromArgb(int).
                            param3.Value = tag.Color.ToArgb();
                            param4.Value = tag.Order;

                            cmd.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception e) {
                    // A failure rolls back the flag resets, the delete and every insert together
                    // before the exception goes to Utils.RaiseException.
                    transaction.Rollback();
                    Utils.RaiseException(e);
                }
            }
        }

        /// <summary>
        /// Starts with five fixed entries for own villages, own alliance, allies, NAP and war,
        /// whose colours come from key/value settings with hard-coded defaults. It then appends the
        /// custom rows from x_highlights and sorts the whole list.
        /// </summary>
        public List<Highlight> GetHighlights()
        {
            List<Highlight> list = new List<Highlight>();

            Highlight highligh = new Highlight();
            highligh.ConditionText = "<vlastné dediny>";
            highligh.HighlightType = HighlightType.MYVILLAGE;
            highligh.Color = GetSetting("highlight_own", Color.FromArgb(253, 198, 1));
            highligh.WarnBeforeAttack = true;
            highligh.Priority = 2;
            list.Add(highligh);

            highligh = new Highlight();
            highligh.ConditionText = "<aliancia>";
            highligh.HighlightType = HighlightType.MYALLIANCE;
            highligh.Color = GetSetting("highlight_myally", Color.FromArgb(0, 36, 255));
            highligh.WarnBeforeAttack = true;
            highligh.Priority = 1;
            list.Add(highligh);

            highligh = new Highlight();
            highligh.ConditionText = "<spojenectvá>";
            highligh.HighlightType = HighlightType.ALLY;
            highligh.Color = GetSetting("highlight_ally", Color.FromArgb(0, 183, 0));
            highligh.Priority = 1;
            highligh.WarnBeforeAttack = true;
            list.Add(highligh);

            highligh = new Highlight();
            highligh.ConditionText = "<dohody o neútočení>";
            highligh.HighlightType = HighlightType.NAP;
            highligh.Color = GetSetting("highlight_nap", Color.FromArgb(1, 234, 230));
            highligh.Priority = 1;
            highligh.WarnBeforeAttack = true;
            list.Add(highligh);

            highligh = new Highlight();
            highligh.ConditionText = "<vo vojne>";
            highligh.HighlightType = HighlightType.ENEMY;
            highligh.Color = GetSetting("highlight_war", Color.FromArgb(255, 0, 0));
            highligh.Priority = 1;
            // The war entry is the only fixed one with WarnBeforeAttack set to false.
            highligh.WarnBeforeAttack = false;
            list.Add(highligh);
            
            using (DbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT `highlight_text`,`highlight_type`,`highlight_color`,`highlight_priority`,`highlight_condition_type`,`highlight_warn_before_attack` FROM `x_highlights` ORDER BY `highlight_priority`";

                using (DbDataReader dbReader = cmd.ExecuteReader())
                {
                    while (dbReader.Read())
                    {
                        Highlight type = new Highlight();
                        type.ConditionText = dbReader.GetString(0);
                        // Enum columns are stored as ints and rebuilt with Enum.ToObject, which
                        // also accepts values that have no named member.
                        type.HighlightType = (HighlightType)Enum.ToObject(typeof(HighlightType), dbReader.GetInt32(1));
                        type.Color = Color.FromArgb(dbReader.GetInt32(2));
                        type.Priority = dbReader.GetInt32(3);
                        type.ConditionType = (HighlightConditionType)Enum.ToObject(typeof(HighlightConditionType), dbReader.GetInt32(4));
                        type.WarnBeforeAttack = dbReader.GetBoolean(5);

                        list.Add(type);
                    }
                }
            }

            // List.Sort with no comparer relies on Highlight's own comparison, so fixed and custom
            // entries end up interleaved by that order rather than fixed ones first.
            list.Sort();

            return list;
        }

        /// <summary>
        /// Splits the list. The five fixed kinds only have their colour saved as a key/value
        /// setting, and every other entry is reinserted into the cleared x_highlights table inside
        /// one transaction.
        /// </summary>
        public void SetHighlights(List<Highlight> highlights)
        {
            List<Highlight> old = GetHighlights();

            using (DbTransaction transaction = db.BeginTransaction())
            {
                try
                {
                    using (DbCommand cmd = db.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM `x_highlights`";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO `x_highlights` VALUES (?,?,?,?,?,?)";

                        DbParameter param1 = cmd.CreateParameter();
                        DbParameter param2 = cmd.CreateParameter();
                        DbParameter param3 = cmd.CreateParameter();
                        DbParameter param4 = cmd.CreateParameter();
                        DbParameter param5 = cmd.CreateParameter();
                        DbParameter param6 = cmd.CreateParameter();

                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);
                        cmd.Parameters.Add(param6);

                        foreach (Highlight highliht in highlights)
                        {
                            // Matching is by HighlightType only, so any entry of one of these five
                            // types is saved as a colour setting, not a row, and its text,
                            // priority and warning flag are not stored.
                            if (highliht.HighlightType == HighlightType.MYVILLAGE)
                            {
                                SetSetting("highlight_own", highliht.Color);
                            }
                            else if (highliht.HighlightType == HighlightType.MYALLIANCE)
                            {
                                SetSetting("highlight_myally", highliht.Color);
                            }
                            else if (highliht.HighlightType == HighlightType.ALLY)
                            {
                                SetSetting("highlight_ally", highliht.Color);
                            }
                            else if (highliht.HighlightType == HighlightType.NAP)
                            {
                                SetSetting("highlight_nap", highliht.Color);
                            }
                            else if (highliht.HighlightType == HighlightType.ENEMY)
                            {
                                SetSetting("highlight_war", highliht.Color);
                            }
                            else
                            {
                                param1.Value = highliht.ConditionText;
                                // Both enum fields are bound as enum values; GetHighlights reads
                                // these columns back as Int32 and converts them with
                                // Enum.ToObject.
                                param2.Value = highliht.HighlightType;
                                param3.Value = highliht.Color.ToArgb();
                                param4.Value = highliht.Priority;
                                param5.Value = highliht.ConditionType;
                                param6.Value = highliht.WarnBeforeAttack;

                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    Utils.RaiseException(e);
                }
            }
        }

        /// <summary>
        /// Reads bookmarks fresh on each call, ordered by bookmark_order. The first column fills
        /// KID, and Order is not set from the row.
        /// </summary>
        public List<MapBookmark> GetMapBookmarks()
        {
            List<MapBookmark> list = new List<MapBookmark>();

            using (DbCommand cmd = db.CreateCommand()) {
                cmd.CommandText = "SELECT `bookmark_id`,`bookmark_x`,`bookmark_y`, `bookmark_describtion` FROM `x_map_bookmarks` ORDER BY `bookmark_order`";

                using (DbDataReader dbReader = cmd.ExecuteReader()) {
                    while (dbReader.Read()) {
                        MapBookmark item = new MapBookmark();
                        item.KID = dbReader.GetInt32(0);
                        item.X = dbReader.GetInt32(1);
                        item.Y = dbReader.GetInt32(2);
                        item.Describtion = dbReader.GetString(3);

                        list.Add(item);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Clears x_map_bookmarks and inserts each bookmark with five positional values, all in one
        /// transaction. On failure the table is left as it was and the exception goes to
        /// Utils.RaiseException.
        /// </summary>
        public void SetMapBookmarks(List<MapBookmark> mapBookmarks)
        {
            List<MapBookmark> old = GetMapBookmarks();

            using (DbTransaction transaction = db.BeginTransaction())
            {
                try
                {
                    using (DbCommand cmd = db.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM `x_map_bookmarks`";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO `x_map_bookmarks` VALUES (?,?,?,?,?)";

                        DbParameter param1 = cmd.CreateParameter();
                        DbParameter param2 = cmd.CreateParameter();
                        DbParameter param3 = cmd.CreateParameter();
                        DbParameter param4 = cmd.CreateParameter();
                        DbParameter param5 = cmd.CreateParameter();

                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);

                        foreach (MapBookmark mapBookmark in mapBookmarks)
                        {
                            param1.Value = mapBookmark.KID;
                            param2.Value = mapBookmark.X;
                            param3.Value = mapBookmark.Y;
                            param4.Value = mapBookmark.Describtion;
                            // Order is taken from the caller's object as given; the bookmark's
                            // position in the list is not used.
                            param5.Value = mapBookmark.Order;

                            cmd.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    Utils.RaiseException(e);
                }
            }
        }

        /// <summary>
        /// Each field falls back to its default when its key is missing or unparsable. For example,
        /// with an empty table the filter is unavailable, MaximumTime and Ratio are 5, and all
        /// eight buy and sell flags are true.
        /// </summary>
        public MarketFilter GetMarketFilter() {
            MarketFilter filter = new MarketFilter();
            filter.Avaliable = GetSetting("market_filter_avaliable", false);
            filter.MaximumTime = GetSetting("market_filter_maximum_time", 5);
            filter.Ratio = GetSetting("market_filter_ratio", 5);
            // Indexes 0 to 3 of BuyFilter and SellFilter map to the wood, clay, iron and crop
            // keys. SetMarketFilter uses the same mapping, so the two methods must change
            // together.
            filter.BuyFilter[0] = GetSetting("market_filter_buy_filter_wood", true);
            filter.BuyFilter[1] = GetSetting("market_filter_buy_filter_clay", true);
            filter.BuyFilter[2] = GetSetting("market_filter_buy_filter_iron", true);
            filter.BuyFilter[3] = GetSetting("market_filter_buy_filter_crop", true);
            filter.SellFilter[0] = GetSetting("market_filter_sell_filter_wood", true);
            filter.SellFilter[1] = GetSetting("market_filter_sell_filter_clay", true);
            filter.SellFilter[2] = GetSetting("market_filter_sell_filter_iron", true);
            filter.SellFilter[3] = GetSetting("market_filter_sell_filter_crop", true);
            return filter;
        }

        /// <summary>
        /// Each field is written by a separate SetSetting call, so a failure partway through leaves
        /// the earlier keys already written.
        /// </summary>
        public void SetMarketFilter(MarketFilter filter) {
            SetSetting("market_filter_avaliable", filter.Avaliable);
            SetSetting("market_filter_maximum_time", filter.MaximumTime);
            SetSetting("market_filter_ratio", filter.Ratio);
            SetSetting("market_filter_buy_filter_wood", filter.BuyFilter[0]);
            SetSetting("market_filter_buy_filter_clay", filter.BuyFilter[1]);
            SetSetting("market_filter_buy_filter_iron", filter.BuyFilter[2]);
            SetSetting("market_filter_buy_filter_crop", filter.BuyFilter[3]);
            SetSetting("market_filter_sell_filter_wood", filter.SellFilter[0]);
            SetSetting("market_filter_sell_filter_clay", filter.SellFilter[1]);
            SetSetting("market_filter_sell_filter_iron", filter.SellFilter[2]);
            SetSetting("market_filter_sell_filter_crop", filter.SellFilter[3]);
        }

        /// <summary>
        /// Reads key buildings_positions_&lt;villageID&gt; as exactly 20 integers separated by "|".
        /// A missing or empty value, a different count, or any non-integer part gives null instead
        /// of an array.
        /// </summary>
        public int[] GetBuildingsPositions(int villageID)
        {
            string data = GetSetting("buildings_positions_" + villageID, "");

            if(data == "")
                return null;

            // RemoveEmptyEntries drops empty parts, so "1||2" yields two entries and a trailing
            // "|" adds none.
            string[] bp = data.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if(bp.Length != 20)
                return null;

            int[] buildings = new int[20];
            int buildingID = 0;

            for (int i = 0; i < 20; i++)
            {
                if (int.TryParse(bp[i], out buildingID))
                    buildings[i] = buildingID;
                else
                    return null;
            }

            return buildings;
        }
    }
}
