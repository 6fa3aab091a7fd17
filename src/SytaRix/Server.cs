/*
 * Runs one game server in its own tab. The control holds a WebBrowser limited to that server's
 * host, a per-server SQLite database created in the constructor, a map control, and a side panel
 * with flagged villages and timed village events. Browser_Navigating sends map URLs to the Map
 * control and blocks other hosts. Browser_DocumentCompleted marks each page with a hidden div and
 * passes it once to DocumentParser, whose events update login state, the active village, the plus
 * flag and the villages dictionary. After login, Timer rechecks finished pages each second;
 * EventsTimer ticks countdowns, pops due events and refreshes idle villages one at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Xml.XPath;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Security.Permissions;

namespace SytaRix
{
    /// <summary>
    /// UserControl for one server tab. The constructor must run to completion before Load, because
    /// Load, the reload methods and every handler read DB, sqlSettings and ucMap.
    /// </summary>
    public class Server : UserControl
    {
        /// <summary>
        /// Created on demand by tsbSimulator_Click and reused while it is not disposed, so each
        /// Server keeps at most one live simulator window.
        /// </summary>
        public SimulatorForm frmSimulator;
        /// <summary>
        /// Created on demand by TroopMouseMove, then closed and set to null by TroopMouseLeave and
        /// by every on-server navigation.
        /// </summary>
        ArmyTooltip frmArmyTooltip;

        public Map ucMap;
        /// <summary>
        /// TabPage built in the constructor with this control docked inside it; its Tag points back
        /// to this Server.
        /// </summary>
        public TabPage Tab;

        /// <summary>
        /// Receives each finished document; its events feed OnLoggedIn, OnLoggedOut,
        /// OnVillagesChanged, OnActiveVillageChange and OnPlusAccountChanged.
        /// </summary>
        DocumentParser docParser;
        string serverName;
        int userID;

        /// <summary>
        /// Set to true on the DetectProxy worker thread, and only after GetProxy has returned.
        /// </summary>
        bool proxyDetected;
        /// <summary>
        /// Null until DetectProxy assigns WebRequest.DefaultWebProxy on the worker thread.
        /// </summary>
        IWebProxy proxy;

        /// <summary>
        /// Opened in the constructor and shared with Map and SQLSettings; Destroy closes it during
        /// Dispose.
        /// </summary>
        public DbConnection DB;
        public SQLSettings sqlSettings;

        /// <summary>
        /// Counts EventsTimer ticks from 1 to 9 and then wraps to 0; the countdown texts refresh
        /// only on 0. EventsChange resets it.
        /// </summary>
        int eventsRefresh = 0;

        public delegate void ProgressChangedEvent(Server server, int currentPosition, int maxPosition);
        public event ProgressChangedEvent ProgressChanged;
        /// <summary>
        /// Last progress values from Browser_ProgressChanged, replayed by SetServerActive while the
        /// browser is still busy. NavigatingCompleted resets both to zero.
        /// </summary>
        int maxProgress = 0;
        int currentProgress = 0;

        public delegate void StatusTextChangedEvent(Server server, string text);
        public event StatusTextChangedEvent StatusTextChanged;

        /// <summary>
        /// Where the right mouse button went down in the page; Gestures_MouseUp measures the
        /// release point against it.
        /// </summary>
        Point gesturePoint;

        bool logged = false;
        bool isTabActive = true;
        /// <summary>
        /// True between ShowMap and HideMap. It decides whether the map button shows or hides the
        /// map, and whether LoginStateChange may reveal the side panel.
        /// </summary>
        bool isMapVisible = false;

        bool plusAccount = false;

        /// <summary>
        /// Village id that NavigateURL and the Navigate helpers append as newdid, but only while
        /// more than one village is known.
        /// </summary>
        int activeVillageID = 0;
        string cookie = "";
        /// <summary>
        /// Replaced as a whole by OnVillagesChanged, keyed by village id. Callers that hold the old
        /// reference keep the old set.
        /// </summary>
        Dictionary<int, Village> villages = new Dictionary<int, Village>();

        /// <summary>
        /// Running totals over the listed villages. OnVillagesChanged adds each new village's
        /// objects and calls RemoveAllOperations for villages that are gone.
        /// </summary>
        DynamicWoodClayIronCrop hourProductionSum = new DynamicWoodClayIronCrop();
        DynamicWoodClayIronCrop resourcesSum = new DynamicWoodClayIronCrop();
        DynamicWoodClayIronCrop capacitySum = new DynamicWoodClayIronCrop();
        /// <summary>
        /// Built once in the constructor from resourcesSum and capacitySum.
        /// </summary>
        DynamicWoodClayIronCrop percentageSum;


        bool[] n_market = { true, true, true, true };
        bool[] p_market = { true, true, true, true };



        /// <summary>
        /// Builds the tab, opens or creates the SQLite file Data\&lt;name&gt;.db3 under the
        /// application path, creates the tables, then builds the map, the proxy probe and the
        /// parser. The order matters: sqlSettings must exist before the Map line reads a setting,
        /// and the tables must exist before SQLSettings is created.
        /// </summary>
        public Server(string name)
        {
            InitializeComponent();

            // Mono lays a ToolStripTextBox out at the width of its text (0 when empty): the URL
            // box keeps the designer's width, 350.
            tstbUrl.TextBox.MinimumSize = tstbUrl.TextBox.MaximumSize = new Size(350, 0);

            // The side panel starts collapsed. LoginStateChange opens it after login when
            // tools_show allows.
            scMain.Panel2Collapsed = true;

            serverName = name;
            logged = false;

            this.Tab = new TabPage(serverName);
            Tab.Controls.Add(this);
            Tab.UseVisualStyleBackColor = true;
            Tab.Padding = new System.Windows.Forms.Padding(3);
            // Tag refers back to this Server so code holding only the TabPage can reach it.
            Tab.Tag = this;
            this.Dock = DockStyle.Fill;

            DbProviderFactory f = new System.Data.SQLite.SQLiteFactory();
            DB = f.CreateConnection(); 
            DB.ConnectionString = "Data Source=" + Utils.ApplicationPath + "Data\\" + serverName + ".db3";
            DB.Open();
            // Registers the STRING_COMPARE collation on this connection. The ORDER BY in
            // ReloadVillages uses it and fails without it.
            StringCompareCollation.Register(DB);

            using (DbCommand myCommand = DB.CreateCommand())
            {
                // Every CREATE uses IF NOT EXISTS, so reopening an existing file keeps its data
                // and adds only the missing tables.
                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_world` (" +
                    "`map_id` int(10) NOT NULL default '0'," +
	                "`map_x` mediumint(8) NOT NULL default '0'," +
	                "`map_y` mediumint(8) NOT NULL default '0'," +
	                "`map_tribe` smallint(5) NOT NULL default '0'," +
	                "`map_village` mediumint(8) NOT NULL default '0'," +
	                "`map_village_name` varchar(45) NOT NULL default ''," +
	                "`map_owner` mediumint(8) NOT NULL default '0'," +
	                "`map_owner_name` varchar(45) NOT NULL default ''," +
	                "`map_aliance` mediumint(8) NOT NULL default '0'," +
	                "`map_aliance_sign` varchar(20) NOT NULL default ''," +
	                "`map_population` mediumint(8) NOT NULL default '0'," +
                    "PRIMARY KEY (`map_id`)) ";
                myCommand.ExecuteNonQuery();

                // map_cranny defaults to -1, which is the value the cleanup DELETE further down
                // treats as empty.
                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_flags` (" +
                    "`map_id` int(10) NOT NULL default '0'," +
	                "`map_flag` mediumint(8) NOT NULL default '0'," +
                    "`map_cranny` mediumint(8) NOT NULL default '-1'," +
                    "`map_note` varchar(255) NOT NULL default ''," +
                    "PRIMARY KEY (`map_id`)) ";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_flags_types` (" +
	                "`flag_id` INTEGER PRIMARY KEY," +
	                "`flag_text` varchar(100) NOT NULL default ''," +
	                "`flag_color` int(10) NOT NULL default '0'," +
	                "`flag_order` mediumint(8) NOT NULL default '0') ";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "SELECT COUNT(*) FROM `x_flags_types`";
                // Seeds one flag type (id 1, fuchsia as an ARGB int, order 0) only when the table
                // is empty, so the villages list has at least one group to file flagged villages
                // under.
                if (Convert.ToInt32(myCommand.ExecuteScalar()) == 0)
                {
                    // The "?" placeholders are bound in the order the parameters are added: id,
                    // text, color, order.
                    myCommand.CommandText = "INSERT INTO `x_flags_types` VALUES(?,?,?,?)";

                    DbParameter parameter1 = myCommand.CreateParameter();
                    DbParameter parameter2 = myCommand.CreateParameter();
                    DbParameter parameter3 = myCommand.CreateParameter();
                    DbParameter parameter4 = myCommand.CreateParameter();

                    myCommand.Parameters.Add(parameter1);
                    myCommand.Parameters.Add(parameter2);
                    myCommand.Parameters.Add(parameter3);
                    myCommand.Parameters.Add(parameter4);

                    parameter1.Value = 1;
                    parameter2.Value = "Značka";
                    parameter3.Value = Color.Fuchsia.ToArgb();
                    parameter4.Value = 0;

                    myCommand.ExecuteNonQuery();
                }

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_alliance` (" +
                    "`alliance_id` mediumint(8) NOT NULL default '0'," +
	                "`alliance_name` varchar(20) NOT NULL default ''," +
	                "`alliance_type` smallint(5) NOT NULL default '0'," +
                    "PRIMARY KEY (`alliance_id`)) ";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_world_cache` (" +
                    "`map_id` int(10) NOT NULL default '0'," +
                    "`map_x` mediumint(8) NOT NULL default '0'," +
                    "`map_y` mediumint(8) NOT NULL default '0'," +
                    "`map_village_name` varchar(45) NOT NULL default ''," +
                    "`map_owner_name` varchar(45) NOT NULL default ''," +
                    "`map_tribe` smallint(5) NOT NULL default '0'," +
                    "`map_aliance_sign` varchar(20) NOT NULL default ''," +
                    "`map_population` mediumint(8) NOT NULL default '0'," +
                    "`map_image` varchar(15) NOT NULL default ''," +
                    "`map_datetime` DateTime NOT NULL default '0'," +
                    "PRIMARY KEY (`map_id`));";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_world_cid` (" +
                    "`map_id` int(10) NOT NULL default '0'," +
                    "`map_x` mediumint(8) NOT NULL default '0'," +
                    "`map_y` mediumint(8) NOT NULL default '0'," +
                    "`map_cid` varchar(2) NOT NULL default '0'," +
                    "`map_resources` mediumint(2) NOT NULL default '0'," +
                    "PRIMARY KEY (`map_id`)) ";
                myCommand.ExecuteNonQuery();


                // UNIQUE ON CONFLICT REPLACE means inserting a name that already exists replaces
                // its row, so each variable name holds one value.
                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_variables` (" +
                    "`variable_name` varchar(50) NOT NULL UNIQUE ON CONFLICT REPLACE default ''," +
	                "`variable_value` varchar(255) NOT NULL default ''," +
                    "PRIMARY KEY (`variable_name`)) ";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_map_bookmarks` (" +
                    "`bookmark_id` int(10) NOT NULL default '0'," +
                    "`bookmark_x` mediumint(8) NOT NULL default '0'," +
                    "`bookmark_y` mediumint(8) NOT NULL default '0'," +
                    "`bookmark_describtion` varchar(100) NOT NULL default ''," +
                    "`bookmark_order` mediumint(8) NOT NULL default '0'," +
                    "PRIMARY KEY (`bookmark_id`)) ";
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = "CREATE TABLE IF NOT EXISTS `x_highlights` (" +
                    "`highlight_text` varchar(100) NOT NULL default ''," +
                    "`highlight_type` mediumint(8) NOT NULL default '0'," +
                    "`highlight_color` int(10) NOT NULL default '0'," +
                    "`highlight_priority` mediumint(8) NOT NULL default '0'," +
                    "`highlight_condition_type` mediumint(8) NOT NULL default '0'," +
                    "`highlight_warn_before_attack` mediumint(1) NOT NULL default '0') ";
                myCommand.ExecuteNonQuery();


                // Created only after every table exists, since SQLSettings reads these tables.
                sqlSettings = new SQLSettings(DB);


                //Upgrade, delete all empty village flags
                myCommand.CommandText = "DELETE FROM `x_flags` WHERE map_flag = 0 AND map_cranny = -1 AND map_note = ''";
                myCommand.ExecuteNonQuery();
            }



            // Map shares this open connection, so it must not be closed while the map is in use.
            ucMap = new Map(this, DB);
            ucMap.Parent = scMain.Panel1;
            ucMap.Dock = DockStyle.Fill;
            ucMap.SendToBack();
            // The flags menu check is restored from map_show_flags, which defaults to shown.
            ucMap.tsmiFlagsShow.Checked = sqlSettings.GetSetting("map_show_flags", true);


            // The proxy probe runs at lowest priority so the constructor does not wait on it.
            // Until it finishes, Proxy is null and ProxyDetected is false.
            Thread t = new Thread(DetectProxy);
            t.Priority = System.Threading.ThreadPriority.Lowest;
            t.Start();



            docParser = new DocumentParser(this);
            // Subscriptions are added after ucMap and sqlSettings exist, because the handlers use
            // both.
            docParser.VillagesChanged += OnVillagesChanged;
            docParser.ActiveVillageChanged += OnActiveVillageChange;
            docParser.PlusAccountChanged += OnPlusAccountChanged;
            docParser.LoggedIn += OnLoggedIn;
            docParser.LoggedOut += OnLoggedOut;



            // A copy of resourcesSum times 100, divided by capacitySum. Multiplying first makes
            // the result a percentage: 600 stored of 800 capacity gives 60000 / 800 = 75.
            percentageSum = new DynamicWoodClayIronCrop(resourcesSum);
            percentageSum.Multiply(100);
            percentageSum.Divide(capacitySum);

        }



        /// <summary>
        /// Called only from Dispose, when disposing is true and components is not null.
        /// </summary>
        private void Destroy()
        {
            DB.Close();
        }




        /// <summary>
        /// Runs on the worker thread started by the constructor. The address GetProxy returns is
        /// discarded; proxyDetected turns true only after the call returns.
        /// </summary>
        private void DetectProxy()
        {
            proxy = WebRequest.DefaultWebProxy;
            proxy.GetProxy(new Uri("http://" + serverName));
            proxyDetected = true;
        }



        /// <summary>
        /// Called when this tab becomes the visible one. It replays this server's status text and
        /// progress to listeners, sending 0,0 when the browser is idle so any shown progress is
        /// cleared.
        /// </summary>
        public void SetServerActive()
        {
            isTabActive = true;

            // Mono's StatusText is null until the first status change.
            if (StatusTextChanged != null)
                StatusTextChanged(this, (Browser.StatusText ?? "").Replace("&", "&&"));

            if (ProgressChanged != null)
                if (Browser.IsBusy)
                {
                    ProgressChanged(this, currentProgress, maxProgress);
                }
                else
                {
                    ProgressChanged(this, 0, 0);
                }
        }




        public void SetServerInactive()
        {
            isTabActive = false;
        }



        /// <summary>
        /// Restores the splitter positions and panel states saved in sqlSettings. The SplitterMoved
        /// handlers are detached while positions are set, so restoring does not write the same
        /// values straight back.
        /// </summary>
        void ServerData_Load(object sender, EventArgs e)
        {
            scMain.SplitterMoved -= scMain_SplitterMoved;
            // Mono keeps no distance set while the side panel is collapsed, so it is shown for
            // the moment. The saved width is the panel's, without the splitter.
            bool collapsed = scMain.Panel2Collapsed;
            scMain.Panel2Collapsed = false;
            // SplitterDistance is measured from the left, but tools_spliter1 stores the right
            // panel's width. With Width 1009, SplitterWidth 4 and 300 saved, the distance becomes
            // 1009 - 4 - 300 = 705.
            scMain.SplitterDistance = scMain.Width - scMain.SplitterWidth - sqlSettings.GetSetting("tools_spliter1", 300); ;
            scMain.Panel2Collapsed = collapsed;
            scMain.SplitterMoved += scMain_SplitterMoved;

            scTools2.SplitterMoved -= scTools2_SplitterMoved;
            // tools_spliter2 is the events list height. scTools2_SplitterMoved keeps it in step
            // across all servers.
            scTools2.SplitterDistance = sqlSettings.GetSetting("tools_spliter2", 150); ;
            scTools2.SplitterMoved += scTools2_SplitterMoved;




            // The events panel stays collapsed when tools_show_events was saved as false.
            scTools2.Panel1Collapsed = !sqlSettings.GetSetting("tools_show_events", true);

            tsmiGroupByFlag.Checked = sqlSettings.GetSetting("villages_group_by_flag", true);
            lvVillages.ShowGroups = tsmiGroupByFlag.Checked;


            SettingsReload();
            ReloadMapBookmarks();


        }



        /// <summary>
        /// Returns serverName, so anything that shows this control as text shows the server name.
        /// </summary>
        public override string ToString()
        {
            return serverName;
        }



        public void SaveSettings()
        {
        }



        /// <summary>
        /// FlagTypesReload clears the village items and rebuilds the groups first. ReloadVillages
        /// then refills items into those groups, so swapping the two calls would drop every village
        /// whose group does not exist yet.
        /// </summary>
        public void SettingsReload()
        {
            FlagTypesReload();
            ReloadVillages();

            ReloadMapBookmarks();
            ReloadHighlights();
        }


        void ReloadHighlights()
        {
            ucMap.ReloadHighlights(sqlSettings.GetHighlights());
        }

        /// <summary>
        /// The map dropdown has three parts: village entries above tsSeparator1, bookmarks between
        /// tsSeparator1 and tsSeparator2, then the edit item. This rebuilds only the middle part.
        /// Old entries are found by their Point tag and removed from the end backwards, so each
        /// removal leaves the indices still to visit unchanged.
        /// </summary>
        void ReloadMapBookmarks()
        {
            List<MapBookmark> bookmarks = sqlSettings.GetMapBookmarks();
            int index1 = tsbMap.DropDownItems.IndexOf(tsSeparator1);
            int index2 = tsbMap.DropDownItems.IndexOf(tsSeparator2);
            for (int i = (index2 - 1); i > index1; i--)
            {
                ToolStripItem item = tsbMap.DropDownItems[i];
                if (item.Tag is Point)
                {
                    tsbMap.DropDownItems.Remove(item);
                    item.Dispose();
                }
            }
            // New bookmarks go directly after tsSeparator1, in the order GetMapBookmarks returned
            // them.
            int index = index1 + 1;
            foreach (MapBookmark bookmark in bookmarks)
            {
                ToolStripMenuItem menuItem;
                // A blank or all-space description gives just the coordinates, e.g. "(12,-40)".
                // Otherwise the text is "Camp (12,-40)".
                if (bookmark.Describtion.Trim(" ".ToCharArray()) == "")
                {
                    menuItem = new ToolStripMenuItem(string.Format("({0},{1})", bookmark.X, bookmark.Y));
                }
                else
                {
                    menuItem = new ToolStripMenuItem(string.Format("{0} ({1},{2})", bookmark.Describtion, bookmark.X, bookmark.Y));
                }
                // The Point tag marks the item as removable here, and tsmiMapBookmark_Click
                // converts it to a map id.
                menuItem.Tag = new Point(bookmark.X, bookmark.Y);
                menuItem.Click += tsmiMapBookmark_Click;
                tsbMap.DropDownItems.Insert(index, menuItem);
                index++;
            }

            // The same list is passed to the map control so both views match.
            ucMap.ReloadMapBookmarks(bookmarks);
        }



        /// <summary>
        /// Each group's Name is the flag id as a string, which is how ReloadVillages finds a row's
        /// group. Its Tag holds the flag color that ReloadVillages uses for item text.
        /// </summary>
        void FlagTypesReload()
        {
            // The items go before their groups (Mono's ListView fails otherwise); ReloadVillages
            // brings them back.
            lvVillages.Items.Clear();
            lvVillages.Groups.Clear();
            List<FlagType> types = sqlSettings.GetFlagTypes();
            foreach (FlagType type in types)
            {
                ListViewGroup lvGroup = new ListViewGroup(type.ID.ToString(), type.Text);
                lvGroup.Tag = type.Color;
                lvVillages.Groups.Add(lvGroup);
            }
            // The map control gets the same flag type list so its flag colors match the groups.
            ucMap.ReloadFlagTypes(types);
        }




        /// <summary>
        /// Lists every village with a non-zero flag that also has a row in x_world, sorted by
        /// village name. The Tag of each item is map_id, which the context menu handlers use.
        /// </summary>
        public void ReloadVillages()
        {
            lvVillages.BeginUpdate();
            lvVillages.Items.Clear();
            using (DbCommand command = DB.CreateCommand())
            {
                command.CommandText = "SELECT map_id, map_flag, map_cranny, map_note, map_x, map_y, map_tribe, map_village, map_village_name, map_owner, map_owner_name, map_aliance, map_aliance_sign, map_population " +
                    " FROM `x_flags` JOIN `x_world` USING (map_id)" +
                    " WHERE map_flag != 0" +
                    " ORDER BY map_village_name COLLATE STRING_COMPARE";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int map_id = reader.GetInt32(0);
                        int map_flag = reader.GetInt32(1);

                        // Rows whose flag id has no group, such as a flag type no longer listed,
                        // are skipped instead of being shown ungrouped.
                        ListViewGroup group = lvVillages.Groups[map_flag.ToString()];
                        if (group != null)
                        {
                            // The columns are village name (column 8), owner name (10), x (4) and
                            // y (5), in the order of the four headers.
                            ListViewItem lvi = new ListViewItem(reader.GetString(8), group);
                            lvi.Tag = map_id;
                            lvi.ForeColor = (Color)group.Tag;
                            lvVillages.Items.Add(lvi);
                            lvi.SubItems.Add(reader.GetString(10));
                            lvi.SubItems.Add(reader.GetInt32(4).ToString());
                            lvi.SubItems.Add(reader.GetInt32(5).ToString());
                        }

                    }
                }
            }
            // Column widths are fitted to the new content once all rows are in.
            for (int i = 0; i < lvVillages.Columns.Count; i++)
            {
                lvVillages.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }


            lvVillages.EndUpdate();
        }


        /// <summary>
        /// Imports map_sql\map_&lt;server&gt;.sql, one SQL statement per line, into x_world. It
        /// returns false when the file is missing or the import fails.
        /// </summary>
        public bool ParseMap()
        {
            string file = Utils.ApplicationPath + "map_sql\\map_" + serverName + ".sql";

            if (!File.Exists(file)) return false;

            FileStream f = null;
            StreamReader r = null;
            bool mapOK = false;

            // One transaction covers the DELETE and all inserts. An error outside a single
            // statement rolls back to the previous x_world contents.
            DbTransaction transaction = DB.BeginTransaction();
            
            try
            {
                f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                r = new StreamReader(f);

                using (DbCommand myCommand = DB.CreateCommand())
                {
                    myCommand.CommandText = "DELETE FROM `x_world`";
                    myCommand.ExecuteNonQuery();

                    string text;
                    // Reading stops at end of file or at the first empty line; any lines after a
                    // blank line are not executed.
                    while (((text = r.ReadLine()) != null) && (text != ""))
                    {
                        myCommand.CommandText = text;
                        // A statement that fails is reported through Utils.RaiseException and
                        // skipped. The remaining lines still run, and the transaction still
                        // commits.
                        try
                        {
                            myCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Utils.RaiseException(ex);
                        }
                    }
                }
                transaction.Commit();
                mapOK = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Utils.RaiseException(ex);
            }
            finally
            {
                if (r != null)
                    r.Close();
                if (f != null)
                    f.Close();
            }


            // After a successful import the file becomes .bak, replacing any older backup, so
            // later calls return false until a new file is placed there.
            if (mapOK)
            {
                string newFileName = Utils.ApplicationPath + "map_sql\\map_" + serverName + ".sql";
                string backupFile = newFileName + ".bak";

                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }
                File.Move(newFileName, backupFile);
            }

            return mapOK;
        }





        /// <summary>
        /// Right-button swipe gestures. The release must be within 20 px vertically of the press
        /// and more than 30 px to one side. Pressed at (200,100) and released at (160,110), it goes
        /// back; released at (240,95), it goes forward.
        /// </summary>
        public void Gestures_MouseUp(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Right)
            {
                Point p = e.ClientMousePosition;

                if (p.Y > gesturePoint.Y - 20 && p.Y < gesturePoint.Y + 20 && p.X < gesturePoint.X - 30)
                    Browser.GoBack();

                if (p.Y > gesturePoint.Y - 20 && p.Y < gesturePoint.Y + 20 && p.X > gesturePoint.X + 30)
                    Browser.GoForward();
            }
        }


        public void Gestures_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Right)
                gesturePoint = e.ClientMousePosition;
        }


        private void ButtonNavigateBack_Click(object sender, EventArgs e)
        {
            Browser.GoBack();
        }

        private void ButtonNavigateForward_Click(object sender, EventArgs e)
        {
            Browser.GoForward();
        }


        private void tsbStop_Click(object sender, EventArgs e)
        {
            Browser.Stop();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Browser.Refresh();
        }

        /// <summary>
        /// Home goes to dorf1.php through NavigateLogin, which uses NavigateURL.
        /// </summary>
        void tsbHome_Click(object sender, EventArgs e)
        {
            NavigateLogin();
        }



        public bool NavigateURL(String url)
        {
            try
            {
                if (villages.Count > 1 && !url.Contains("newdid"))
                {
                    if (url.Contains("?"))
                        url += "&newdid=" + activeVillageID;
                    else
                        url += "?newdid=" + activeVillageID;
                }

                // Hidden first: a karte.php link without c= shows the map from Browser_Navigating,
                // inside Navigate.
                HideMap();

                if (url.StartsWith("http"))
                    Browser.Navigate(url);
                else
                    Browser.Navigate("http://" + serverName + "/" + url);

                return true;
            }
            catch
            {
            }

            return false;
        }


        public void NavigateLogin()
        {
            NavigateURL("dorf1.php");
        }


        /// <summary>
        /// These helpers add newdid themselves when there are several villages. NavigateURL then
        /// finds "newdid" already present and does not add it a second time.
        /// </summary>
        public void NavigateSimulator()
        {
            if (villages.Count > 1)
            {
                NavigateURL("warsim.php?newdid=" + activeVillageID);
            }
            else
            {
                NavigateURL("warsim.php");
            }
        }


        public void NavigateAlliance()
        {
            if (villages.Count > 1)
            {
                NavigateURL("allianz.php?newdid=" + activeVillageID);
            }
            else
            {
                NavigateURL("allianz.php");
            }
        }
        /// <summary>
        /// s is placed into the query string as given, without escaping.
        /// </summary>
        public void NavigateAlliance(string s)
        {
            if (villages.Count > 1)
            {
                NavigateURL("allianz.php?s=" + s + "&newdid=" + activeVillageID);
            }
            else
            {
                NavigateURL("allianz.php?s=" + s);
            }
        }

        public void NavigateMarket(string s)
        {
            if (villages.Count > 1)
            {
                NavigateURL("build.php?gid=17&t=" + s + "&newdid=" + activeVillageID);
            }
            else
            {
                NavigateURL("build.php?gid=17&t=" + s);
            }
        }

        public void NavigateBuilding(string gid)
        {
            if (villages.Count > 1)
            {
                NavigateURL("build.php?gid=" + gid + "&newdid=" + activeVillageID);
            }
            else
            {
                NavigateURL("build.php?gid=" + gid);
            }
        }

        /// <summary>
        /// The sum properties return the same live instances that OnVillagesChanged updates, not
        /// copies.
        /// </summary>
        public DynamicWoodClayIronCrop HourProductionSum
        {
            get
            {
                return hourProductionSum;
            }
        }

        public DynamicWoodClayIronCrop ResourcesSum
        {
            get
            {
                return resourcesSum;
            }
        }

        public DynamicWoodClayIronCrop CapacitySum
        {
            get
            {
                return capacitySum;
            }
        }

        public DynamicWoodClayIronCrop PercentageSum
        {
            get
            {
                return percentageSum;
            }
        }

        public Dictionary<int, Village> Villages
        {
            get
            {
                return villages;
            }
        }

        public string ServerName
        {
            get
            {
                return serverName;
            }
        }

        /// <summary>
        /// True when the server name starts with "speed". The simulator and the troop tooltip
        /// receive this flag.
        /// </summary>
        public bool SpeedServer
        {
            get
            {
                return serverName.StartsWith("speed");
            }
        }

        /// <summary>
        /// Finds the tribe from the x_world row whose owner name matches the stored 'username'
        /// variable. ExecuteScalar takes the first matching row, and the result is Unknown when
        /// nothing matches.
        /// </summary>
        public SytaRix.Lorberix.Races.RaceType UserTribe
        {
            get
            {
                SytaRix.Lorberix.Races.RaceType tribe = SytaRix.Lorberix.Races.RaceType.Unknown;
                using (DbCommand command = DB.CreateCommand())
                {
                    command.CommandText = "SELECT x.map_tribe FROM `x_world` x,`x_variables` v WHERE x.map_owner_name = v.variable_value AND v.variable_name = 'username'";
                    object result = command.ExecuteScalar();
                    if (result != null)
                        tribe = (SytaRix.Lorberix.Races.RaceType)Convert.ToInt32(result);
                }
                return tribe;
            }
        }

        /// <summary>
        /// Null until the background DetectProxy has run; ProxyDetected shows when it has.
        /// </summary>
        public IWebProxy Proxy
        {
            get
            {
                return proxy;
            }
        }

        public bool ProxyDetected
        {
            get
            {
                return proxyDetected;
            }
        }

        public bool PlusAccount
        {
            get
            {
                return plusAccount;
            }
        }

        public bool Logged
        {
            get
            {
                return logged;
            }
        }

        public string Cookie
        {
            get
            {
                return cookie;
            }
        }

        /// <summary>
        /// Reports the browser's own IsBusy state. TroopMouseMove and EventsTimer_Tick skip their
        /// work while it is true.
        /// </summary>
        public bool isBusy
        {
            get
            {
                return Browser.IsBusy;
            }
        }

        public int ActiveVillageID
        {
            get
            {
                return activeVillageID;
            }
        }

        /// <summary>
        /// Unlike SetServerActive, this passes StatusText with no null fallback.
        /// </summary>
        void Browser_StatusTextChanged(object sender, EventArgs e)
        {
            if (StatusTextChanged != null)
                StatusTextChanged(this, Browser.StatusText.Replace("&", "&&"));
        }


        void Browser_CanGoBackChanged(object sender, EventArgs e)
        {
            tsbBack.Enabled = Browser.CanGoBack;
        }


        void Browser_CanGoForwardChanged(object sender, EventArgs e)
        {
            tsbForward.Enabled = Browser.CanGoForward;
        }


        /// <summary>
        /// When current progress equals maximum, the page has finished loading and Stop is
        /// disabled. The values are kept so SetServerActive can replay them.
        /// </summary>
        void Browser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            if (e.MaximumProgress == e.CurrentProgress)
            {
                tsbStop.Enabled = false;
            }

            maxProgress = (int)e.MaximumProgress;
            currentProgress = (int)e.CurrentProgress;

            if (ProgressChanged != null)
                ProgressChanged(this, currentProgress, maxProgress);
        }



        /// <summary>
        /// Every browser navigation passes here. A karte.php URL without c= is cancelled and shown
        /// in the Map control instead: z= gives the village id, and a missing or unparsable value
        /// shows the map with -1. A link carrying c= loads in the browser.
        /// </summary>
        void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();

            if (url.Contains("karte.php") && !url.Contains("c="))
            {
                e.Cancel = true;

                Match match = Regex.Match(url, @"z=(\d*)");
                int villageID;
                if (match.Success && Int32.TryParse(match.Groups[1].Value, out villageID))
                    ShowMap(villageID);
                else
                    ShowMap(-1);
            }


            // URLs ending in '#' are in-page anchors that bring no new document, so progress is
            // not reset for them.
            if (!url.EndsWith("#"))
            {
                NavigatingCompleted();
            }

            if (!url.StartsWith("http://" + serverName) && !url.StartsWith("res://") && !url.StartsWith("javascript"))
            {
                if (!url.StartsWith("http://analytics.lorberixgames.com"))
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Navigácia mimo servera '" + serverName + "' nie je možná!", "Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            else
            {
                tstbUrl.Text = url;
                // A map URL already cancelled above leaves Stop disabled.
                tsbStop.Enabled = !e.Cancel;
            }

            // Any open troop tooltip is closed, because it belongs to the page being left.
            if (frmArmyTooltip != null && !frmArmyTooltip.IsDisposed)
                frmArmyTooltip.Close();

            frmArmyTooltip = null;
        }




        /// <summary>
        /// Hands each loaded document to the parser exactly once. The hidden page_loaded div marks
        /// a document as parsed, so repeat DocumentCompleted events for the same page and later
        /// Timer_Tick checks do not parse it again.
        /// </summary>
        void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            NavigatingCompleted();
            // Documents without a body are not marked, so Timer_Tick will try them again on a
            // later tick.
            if (Browser.Document.Body == null)
                return;

            if (Browser.Document.GetElementById("page_loaded") != null)
                return;

            HtmlElement e_pageLoaded = Browser.Document.CreateElement("div");
            e_pageLoaded.Id = "page_loaded";
            e_pageLoaded.Style = "display: none;";
            Browser.Document.Body.AppendChild(e_pageLoaded);


            docParser.ParseDocument(Browser.Document);
        }



        void NavigatingCompleted()
        {
            tsbStop.Enabled = false;
            maxProgress = 0;
            currentProgress = 0;

            if (ProgressChanged != null)
                ProgressChanged(this, 0, 0);
        }


        /// <summary>
        /// Runs every 1000 ms, only between OnLoggedIn and OnLoggedOut. It catches complete
        /// documents that never got the marker. It passes null event args, which
        /// Browser_DocumentCompleted does not read.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            if (Browser.ReadyState != WebBrowserReadyState.Complete)
                return;

            if (Browser.Document.GetElementById("page_loaded") == null)
                Browser_DocumentCompleted(sender, null);
        }



        /// <summary>
        /// Shows unit info for a hovered troop element. Its outer HTML is matched with
        /// RegExpr.UnitRegex and the unit_id group is parsed. A new tooltip is created only when
        /// none exists or the old one was disposed. Nothing happens while the browser is busy.
        /// </summary>
        public void TroopMouseMove(object sender, HtmlElementEventArgs e)
        {
            if (isBusy)
                return;

            HtmlElement element = (HtmlElement)sender;

            Match match = RegExpr.UnitRegex.Match(element.OuterHtml);
            if (match.Success)
            {
                if (frmArmyTooltip == null || frmArmyTooltip.IsDisposed)
                {
                    frmArmyTooltip = null;
                    frmArmyTooltip = new ArmyTooltip();
                }

                int unitID;
                if (Int32.TryParse(match.Groups["unit_id"].Value, out unitID))
                    frmArmyTooltip.ShowTooltip(unitID, SpeedServer);
            }
        }



        /// <summary>
        /// Hides the tooltip; setting the field to null makes the next hover create a new one.
        /// </summary>
        public void TroopMouseLeave(object sender, HtmlElementEventArgs e)
        {
            if (frmArmyTooltip != null && !frmArmyTooltip.IsDisposed)
                frmArmyTooltip.Close();

            frmArmyTooltip = null;
        }






        private void tsbSettings_Click(object sender, EventArgs e)
        {
            using (SettingsForm settingsForm = new SettingsForm())
            {
                settingsForm.ShowDialog(this);
            }
        }




        /// <summary>
        /// Opens one simulator per server, or brings the existing one to the front.
        /// </summary>
        void tsbSimulator_Click(object sender, EventArgs e)
        {
            if (frmSimulator == null || frmSimulator.IsDisposed)
            {
                frmSimulator = new SimulatorForm(this.SpeedServer);
                frmSimulator.Text = "Simulátor - " + serverName;
                frmSimulator.Show();
            }
            else
            {
                frmSimulator.BringToFront();
            }
        }



        /// <summary>
        /// The Tag strings set in InitializeComponent on these toolbar and menu items are inserted
        /// into the query string as they are.
        /// </summary>
        void tsbRallyPoint_Click(object sender, EventArgs e)
        {
            NavigateBuilding(((ToolStripItem)sender).Tag.ToString());
        }



        void tsbAliancia_ButtonClick(object sender, EventArgs e)
        {
            NavigateAlliance();
        }

        void tsmiAliance_Click(object sender, EventArgs e)
        {
            NavigateAlliance(((ToolStripItem)sender).Tag.ToString());
        }

        void BuildingNavigate_ButtonClick(object sender, EventArgs e)
        {
            NavigateBuilding(((ToolStripItem)sender).Tag.ToString());
        }



        void tsmiMarket_Click(object sender, EventArgs e)
        {
            NavigateMarket(((ToolStripItem)sender).Tag.ToString());
        }


        /// <summary>
        /// Toggles the side panel, swaps the icon to match, and stores tools_show for HideMap and
        /// LoginStateChange.
        /// </summary>
        void tsbTools_Click(object sender, EventArgs e)
        {
            scMain.Panel2Collapsed = !scMain.Panel2Collapsed;
            tsbTools.Image = scMain.Panel2Collapsed ? Properties.Resources.tsbTools : Properties.Resources.tsbTools2;
            sqlSettings.SetSetting("tools_show", !scMain.Panel2Collapsed);
        }


        void tsbInfo_Click(object sender, EventArgs e)
        {

            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog(this);
            }
        }


        /// <summary>
        /// Empties x_world_cache only; x_world and the flags are untouched.
        /// </summary>
        internal void tsmiClearCache_Click(object sender, EventArgs e)
        {
            using (DbCommand myCommand = DB.CreateCommand())
            {
                myCommand.CommandText = "DELETE FROM `x_world_cache`";
                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Enter sends the typed text through NavigateURL, so relative paths get the server host
        /// and newdid is appended as usual.
        /// </summary>
        void tstbUrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                NavigateURL(tstbUrl.Text);
        }



        /// <summary>
        /// The menu opens only when a village is selected and the map control has a non-empty CID
        /// for it, since the details link needs that value.
        /// </summary>
        void cmsVillages_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (lvVillages.SelectedItems.Count > 0)
            {
                ListViewItem lvi = lvVillages.SelectedItems[0];
                string cid = ucMap.CIDForKID((int)lvi.Tag);
                if (cid != "")
                {
                    return;
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Also wired to the villages list's DoubleClick. Because the link carries c=,
        /// Browser_Navigating lets it load in the browser instead of opening the map.
        /// </summary>
        void tsmiVDetails_Click(object sender, EventArgs e)
        {
            if (lvVillages.SelectedItems.Count == 0) return;
            ListViewItem lvi = lvVillages.SelectedItems[0];
            int kid = (int)lvi.Tag;
            string cid = ucMap.CIDForKID(kid);
            if (cid != "")
                NavigateURL("karte.php?d=" + kid + "&c=" + cid);
        }
        /// <summary>
        /// This karte.php link has no c=, so Browser_Navigating cancels it and centres the Map
        /// control on the village id from z=. Any &amp;newdid added by NavigateURL does not stop
        /// the z= match.
        /// </summary>
        void tsmiVCenterMap_Click(object sender, EventArgs e)
        {
            if (lvVillages.SelectedItems.Count == 0) return;
            ListViewItem lvi = lvVillages.SelectedItems[0];
            NavigateURL("http://" + serverName + "/karte.php?z=" + (int)lvi.Tag);
        }

        void tsmiVSendTroops_Click(object sender, EventArgs e)
        {
            if (lvVillages.SelectedItems.Count == 0) return;
            ListViewItem lvi = lvVillages.SelectedItems[0];
            NavigateURL("http://" + serverName + "/a2b.php?z=" + (int)lvi.Tag);
        }
        void tsmiVSendTraders_Click(object sender, EventArgs e)
        {
            if (lvVillages.SelectedItems.Count == 0) return;
            ListViewItem lvi = lvVillages.SelectedItems[0];
            NavigateURL("http://" + serverName + "/build.php?z=" + (int)lvi.Tag + "&gid=17");
        }



        /// <summary>
        /// Clicking the events caption toggles the events list and saves tools_show_events.
        /// </summary>
        void panel3_Click(object sender, EventArgs e)
        {
            scTools2.Panel1Collapsed = !scTools2.Panel1Collapsed;
            sqlSettings.SetSetting("tools_show_events", !scTools2.Panel1Collapsed);
        }

        /// <summary>
        /// Flips grouping of the villages list and saves villages_group_by_flag.
        /// </summary>
        void tsmiGroupByFlag_Click(object sender, EventArgs e)
        {
            tsmiGroupByFlag.Checked = !tsmiGroupByFlag.Checked;
            lvVillages.ShowGroups = tsmiGroupByFlag.Checked;
            sqlSettings.SetSetting("villages_group_by_flag", tsmiGroupByFlag.Checked);
        }

        /// <summary>
        /// Saves the right panel's width, which ServerData_Load converts back into a splitter
        /// distance.
        /// </summary>
        void scMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            sqlSettings.SetSetting("tools_spliter1", scMain.Panel2.Width);
        }

        void tsbExit_Click(object sender, EventArgs e)
        {
            Core.frmMain.ApplicationExit(null, null);
        }




        /// <summary>
        /// Collapses the side panel and disables its button while the map is shown. A kid other
        /// than -1 centres directly. For -1, map_center_style decides: 0 uses the active village's
        /// coordinates, or -1 when that village is unknown; 2 restores the last position with the
        /// active village as fallback; 1 and any other value use the stored map_center_to_xy_kid.
        /// </summary>
        public void ShowMap(int kid)
        {
            scMain.Panel2Collapsed = true;
            tsbTools.Enabled = false;

            if (kid != -1)
            {
                ucMap.ShowMap(kid);
            }
            else
            {
                int centerStyle = sqlSettings.GetSetting("map_center_style", 0);

                switch (centerStyle)
                {
                    case 0:
                        {
                            Village vil;
                            if (villages.TryGetValue(activeVillageID, out vil))
                                ucMap.ShowMap(vil.X, vil.Y);
                            else
                                ucMap.ShowMap(-1);
                        }
                        break;

                    case 1:
                    default:
                        {
                            int centerXYKID = sqlSettings.GetSetting("map_center_to_xy_kid", 320801);
                            ucMap.ShowMap(centerXYKID);
                        }
                        break;

                    case 2:
                        {
                            int centerMapKID = -1;

                            Village vill;
                            if (villages.TryGetValue(activeVillageID, out vill))
                                centerMapKID = Utils.XYToKID(vill.X, vill.Y);

                            ucMap.ShowMapLastPosition(centerMapKID);
                        }
                        break;
                }
            }

            isMapVisible = true;
        }


        /// <summary>
        /// Does nothing unless the map is showing. It then restores the side panel according to
        /// tools_show and re-enables its button.
        /// </summary>
        public void HideMap()
        {
            if (isMapVisible)
            {
                ucMap.HideMap();
                isMapVisible = false;
                scMain.Panel2Collapsed = !sqlSettings.GetSetting("tools_show", true);
                tsbTools.Enabled = true;
            }
        }



        /// <summary>
        /// Starting Timer here means pages are rechecked once a second only while logged in.
        /// </summary>
        public void OnLoggedIn(int userID, string cookie)
        {
            LoginStateChange(true);
            this.cookie = cookie;
            this.userID = userID;
            Timer.Start();
        }



        public void OnLoggedOut()
        {
            LoginStateChange(false);
            plusAccount = false;
            Timer.Stop();
        }


        /// <summary>
        /// Enables or disables the game buttons. When logged in with the map hidden, the side panel
        /// follows tools_show; otherwise it is collapsed and the default icon is set.
        /// </summary>
        public void LoginStateChange(bool logged)
        {
            this.logged = logged;
            tsbMap.Enabled = logged;
            tsbAlliance.Enabled = logged;
            tsbMarket.Enabled = logged;
            tsbRallyPoint.Enabled = logged;
            tsbBarracks.Enabled = logged;
            tsbStable.Enabled = logged;
            tsbWorkhouse.Enabled = logged;
            tsbTools.Enabled = logged;

            if (sqlSettings != null && logged == true && isMapVisible == false)
            {
                // The value is true when tools_show is false; it sets both the icon and
                // Panel2Collapsed.
                bool show = !sqlSettings.GetSetting("tools_show", true);

                tsbTools.Image = (show ? Properties.Resources.tsbTools : Properties.Resources.tsbTools2);
                tsToolbar.Refresh();
                scMain.Panel2Collapsed = show;
            }
            else
            {
                tsbTools.Image = Properties.Resources.tsbTools;
                scMain.Panel2Collapsed = true;
            }
        }



        public void OnPlusAccountChanged(bool isPlusAccount)
        {
            plusAccount = isPlusAccount;
        }


        public void OnActiveVillageChange(int villageID)
        {
            activeVillageID = villageID;
        }


        /// <summary>
        /// Diffs the sums by village id. With old ids {1,2} and new ids {2,3}, village 1's objects
        /// are removed, village 3's are added, and id 2 leaves the sums unchanged. Then the village
        /// entries of the map dropdown are rebuilt.
        /// </summary>
        public void OnVillagesChanged(Dictionary<int, Village> newVillages)
        {
            // The sums hold the villages listed now: those that left go, the new ones come in.
            foreach (Village village in villages.Values)
                if (!newVillages.ContainsKey(village.VillageID))
                {
                    resourcesSum.RemoveAllOperations(village.Resources);
                    capacitySum.RemoveAllOperations(village.Capacity);
                    hourProductionSum.RemoveAllOperations(village.HourProduction);
                }
            foreach (Village village in newVillages.Values)
                if (!villages.ContainsKey(village.VillageID))
                {
                    resourcesSum.Add(village.Resources);
                    capacitySum.Add(village.Capacity);
                    hourProductionSum.Add(village.HourProduction);
                }
            villages = newVillages;

            // Village entries sit above tsSeparator1. Items with a Point tag are removed from the
            // end backwards, and the new ones are inserted from index 0 in dictionary order.
            int index = tsbMap.DropDownItems.IndexOf(tsSeparator1);
            for (int i = index - 1; i >= 0; i--)
            {
                ToolStripItem item = tsbMap.DropDownItems[i];
                if (item.Tag is Point)
                {
                    tsbMap.DropDownItems.Remove(item);
                    item.Dispose();
                }
            }

            int insertIndex = 0;
            foreach (Village village in villages.Values)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(string.Format("{0} ({1},{2})", village.VillageName, village.X, village.Y));
                menuItem.Tag = new Point(village.X, village.Y);
                menuItem.Click += tsmiMapBookmark_Click;
                tsbMap.DropDownItems.Insert(insertIndex, menuItem);
                insertIndex++;
            }

            // Events of villages no longer listed leave the events list.
            EventsChange();
        }



        /// <summary>
        /// Copies the events panel height to every other open Server, which is why scTools2 is
        /// public, and stores it as tools_spliter2.
        /// </summary>
        void scTools2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            foreach (Server s in Core.Servers)
                if (s != this)
                    s.scTools2.SplitterDistance = scTools2.SplitterDistance;

            sqlSettings.SetSetting("tools_spliter2", scTools2.SplitterDistance);
        }

        void tssbMap_ButtonClick(object sender, EventArgs e)
        {
            if (!isMapVisible)
                ShowMap(-1);
            else
                HideMap();
        }

        /// <summary>
        /// Items with a Point tag are villages or bookmarks and open the map at that position. The
        /// edit item has no tag and opens the settings dialog on tab index 2.
        /// </summary>
        void tsmiMapBookmark_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Tag is Point)
            {
                Point pt = (Point)item.Tag;
                ShowMap(Utils.XYToKID(pt.X, pt.Y));
            }
            else
            {
                using (SettingsForm settingsForm = new SettingsForm())
                {
                    settingsForm.SetActiveTab(2);
                    settingsForm.ShowDialog(this);
                }
            }
        }


        /// <summary>
        /// Rebuilds the events list from every village's events, sorted by estimated time
        /// ascending. EventsTimer is stopped during the rebuild and restarted in finally, so a tick
        /// never sees a half-built list.
        /// </summary>
        public void EventsChange()
        {
            eventsRefresh = 0;

            lvEvents.BeginUpdate();
            try
            {
                EventsTimer.Stop();
                lvEvents.Items.Clear();
                foreach (Village v in villages.Values)
                {
                    foreach (VillageEvent evi in v.events)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.ImageIndex = Utils.PopupTypeToImageIndex(evi.PopupType);
                        lvi.Text = Utils.PopupTypeToString(evi.PopupType);
                        // A building name, when present, replaces the popup type text.
                        if (evi.BuildingName != "")
                            lvi.Text = evi.BuildingName;
                        lvi.Tag = evi;
                        lvi.SubItems.Add(evi.EstimateTimeStr);
                        lvi.SubItems.Add(evi.VillageName);
                        lvEvents.Items.Add(lvi);
                    }
                }
                lvEvents.ListViewItemSorter = new CompareListViewItems(0, false);
                lvEvents.Sort();
            }
            finally
            {

                // Each column ends at the wider of its content width and its header width.
                for (int i = 0; i < lvEvents.Columns.Count; i++)
                {
                    lvEvents.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    int width = lvEvents.Columns[i].Width;
                    lvEvents.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                    if (lvEvents.Columns[i].Width < width)
                        lvEvents.Columns[i].Width = width;
                }
                lvEvents.EndUpdate();
                EventsTimer.Start();
            }
        }

        /// <summary>
        /// Runs each second. The countdown texts refresh on every tenth tick: after EventsChange
        /// the counter runs 1 to 9 and then 0. Due events show their popup and leave both the list
        /// and their village. Then, if no village and not the browser is busy, the first village
        /// whose NextTick has passed refreshes, at most one per tick.
        /// </summary>
        void EventsTimer_Tick(object sender, EventArgs e)
        {
            eventsRefresh++;

            if (eventsRefresh == 10)
            {
                eventsRefresh = 0;
            }

            if (eventsRefresh == 0)
            {
                lvEvents.BeginUpdate();
                foreach (ListViewItem lvi in lvEvents.Items)
                {
                    VillageEvent evi = (VillageEvent)lvi.Tag;
                    lvi.SubItems[1].Text = evi.EstimateTimeStr;
                }
                lvEvents.EndUpdate();
            }



            foreach (Village v in villages.Values)
            {
                // Both loops run backwards because items are removed while iterating.
                for (int i = v.events.Count - 1; i >= 0; i--)
                {
                    VillageEvent event1 = v.events[i];
                    if (event1.isDue)
                    {
                        event1.ShowPopup();
                        for (int j = lvEvents.Items.Count - 1; j >= 0; j--)
                        {
                            ListViewItem item = lvEvents.Items[j];
                            VillageEvent event2 = (VillageEvent)item.Tag;
                            if (event1 == event2)
                            {
                                item.Remove();
                                break;
                            }
                        }
                        v.events.Remove(event1);
                    }
                }
            }


            bool villsNotBusy = true;
            foreach (Village village in villages.Values)
                if (village.IsBusy == true)
                {
                    villsNotBusy = false;
                    break;
                }

            if (villsNotBusy && this.isBusy == false)
            {
                foreach (Village village in villages.Values)
                {
                    if (village.NextTick <= Environment.TickCount && !village.IsBusy)
                    {
                        village.GetVillageInfo();
                        break;
                    }
                }
            }

        }




        /// <summary>
        /// Sorts event rows. Column 0 compares each row's VillageEvent by estimated time; any other
        /// column compares sub-item text as strings. Reverse negates the result.
        /// </summary>
        public class CompareListViewItems : IComparer
        {
            public readonly int Column;
            public readonly bool Reverse;

            public CompareListViewItems(int columnIndex, bool reverse)
            {
                this.Column = columnIndex;
                this.Reverse = reverse;
            }

            public int Compare(object x, object y)
            {
                if (this.Column != 0)
                {
                    string s1 = ((ListViewItem)x).SubItems[this.Column].Text;
                    string s2 = ((ListViewItem)y).SubItems[this.Column].Text;
                    if (this.Reverse)
                    {
                        return s1.CompareTo(s2) * -1;
                    }
                    return s1.CompareTo(s2);
                }
                else
                {
                    VillageEvent e1 = (VillageEvent)((ListViewItem)x).Tag;
                    VillageEvent e2 = (VillageEvent)((ListViewItem)y).Tag;
                    if (this.Reverse)
                    {
                        return DateTime.Compare(e1.EstimateTime(), e2.EstimateTime()) * -1;
                    }
                    return DateTime.Compare(e1.EstimateTime(), e2.EstimateTime());
                }
            }
        }

        /// <summary>
        /// Opens the village of the double-clicked event. With VillageID 0, the plain dorf1.php
        /// still gets the active village's newdid from NavigateURL when there are several villages.
        /// </summary>
        void lvEvents_DoubleClick(object sender, EventArgs e)
        {
            if (lvEvents.SelectedItems.Count == 0) return;
            VillageEvent villageEvent = (VillageEvent)lvEvents.SelectedItems[0].Tag;
            if (villageEvent == null)
                return;

            if (villageEvent.VillageID == 0)
            {
                NavigateURL("dorf1.php");
            }
            else
            {
                NavigateURL("dorf1.php?newdid=" + villageEvent.VillageID);
            }
        }

        void tbsUpdates_Click(object sender, EventArgs e)
        {
            UpdatesForm v = new UpdatesForm(ParentForm);
            v.ShowDialog();            
        }

        /// <summary>
        /// The notes window is one shared instance in Core, recreated only after it has been
        /// disposed.
        /// </summary>
        void tsbNotes_Click(object sender, EventArgs e)
        {
            if (Core.frmNotes == null || Core.frmNotes.IsDisposed)
            {
                Core.frmNotes = new NotesForm();
            }
            Core.frmNotes.Show();
        }


        /// <summary>
        /// The database is closed here through Destroy, but only on the disposing path with
        /// components set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Destroy();
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout. Timer ticks every 1000 ms and starts only at login; EventsTimer is
        /// enabled from the start at 1000 ms. The map dropdown starts with just two separators and
        /// the edit item, which the reload methods fill in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Server));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.TimerPopup = new System.Windows.Forms.Timer(this.components);
            this.tsToolbar = new System.Windows.Forms.ToolStrip();
            this.tsbBack = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbHome = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbMap = new System.Windows.Forms.ToolStripSplitButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSimulator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAlliance = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiAlliance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAForum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAChat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAAttacks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiANews = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tsbInfo = new System.Windows.Forms.ToolStripButton();
            this.tbsUpdate = new System.Windows.Forms.ToolStripButton();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.tsbNotes = new System.Windows.Forms.ToolStripButton();
            this.tsbMarket = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiMarket = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSell = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMarketNPC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRallyPoint = new System.Windows.Forms.ToolStripButton();
            this.tsbBarracks = new System.Windows.Forms.ToolStripButton();
            this.tsbStable = new System.Windows.Forms.ToolStripButton();
            this.tsbWorkhouse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tstbUrl = new System.Windows.Forms.ToolStripTextBox();
            this.tsbTools = new System.Windows.Forms.ToolStripButton();
            this.cmsVillages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiVDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiVCenterMap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVSendTroops = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVSendTraders = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVFlagEx = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVillageFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGroupByFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.Browser = new System.Windows.Forms.WebBrowser();
            this.scTools2 = new System.Windows.Forms.SplitContainer();
            this.lvEvents = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ilEvents = new System.Windows.Forms.ImageList(this.components);
            this.lvVillages = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pEventsCaption = new System.Windows.Forms.Panel();
            this.lEventsCaption = new System.Windows.Forms.Label();
            this.EventsTimer = new System.Windows.Forms.Timer(this.components);
            this.tsToolbar.SuspendLayout();
            this.cmsVillages.SuspendLayout();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.scTools2.Panel1.SuspendLayout();
            this.scTools2.Panel2.SuspendLayout();
            this.scTools2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pEventsCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // Timer
            // 
            this.Timer.Interval = 1000;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // TimerPopup
            // 
            this.TimerPopup.Interval = 250;
            // 
            // tsToolbar
            // 
            this.tsToolbar.BackColor = System.Drawing.Color.White;
            this.tsToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsToolbar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBack,
            this.tsbForward,
            this.tsbStop,
            this.tsbRefresh,
            this.tsbHome,
            this.toolStripSeparator5,
            this.tsbMap,
            this.tsbSimulator,
            this.toolStripSeparator14,
            this.tsbAlliance,
            this.tsbExit,
            this.tsbInfo,
            this.tbsUpdate,
            this.tsbSettings,
            this.tsbNotes,
            this.tsbMarket,
            this.toolStripSeparator2,
            this.tsbRallyPoint,
            this.tsbBarracks,
            this.tsbStable,
            this.tsbWorkhouse,
            this.toolStripSeparator10,
            this.tstbUrl,
            this.tsbTools});
            this.tsToolbar.Location = new System.Drawing.Point(0, 0);
            this.tsToolbar.Name = "tsToolbar";
            this.tsToolbar.Padding = new System.Windows.Forms.Padding(0);
            this.tsToolbar.Size = new System.Drawing.Size(1009, 31);
            this.tsToolbar.TabIndex = 3;
            this.tsToolbar.Tag = "";
            this.tsToolbar.Text = "ToolStrip1";
            // 
            // tsbBack
            // 
            this.tsbBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBack.Enabled = false;
            this.tsbBack.Image = global::SytaRix.Properties.Resources.tsbBack;
            this.tsbBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Size = new System.Drawing.Size(28, 28);
            this.tsbBack.Text = "Dozadu";
            this.tsbBack.Click += new System.EventHandler(this.ButtonNavigateBack_Click);
            // 
            // tsbForward
            // 
            this.tsbForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbForward.Enabled = false;
            this.tsbForward.Image = global::SytaRix.Properties.Resources.tsbForward;
            this.tsbForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Size = new System.Drawing.Size(28, 28);
            this.tsbForward.Text = "Dopredu";
            this.tsbForward.Click += new System.EventHandler(this.ButtonNavigateForward_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Enabled = false;
            this.tsbStop.Image = global::SytaRix.Properties.Resources.tsbStop;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(28, 28);
            this.tsbStop.Text = "Zastaviť";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefresh.Image = global::SytaRix.Properties.Resources.tsbRefresh;
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(28, 28);
            this.tsbRefresh.Text = "Obnoviť";
            this.tsbRefresh.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // tsbHome
            // 
            this.tsbHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHome.Image = global::SytaRix.Properties.Resources.tsbHome;
            this.tsbHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHome.Name = "tsbHome";
            this.tsbHome.Size = new System.Drawing.Size(28, 28);
            this.tsbHome.Text = "Domov";
            this.tsbHome.Click += new System.EventHandler(this.tsbHome_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbMap
            // 
            this.tsbMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSeparator1,
            this.tsSeparator2,
            this.tsmiBookmarks});
            this.tsbMap.Image = global::SytaRix.Properties.Resources.tsbMap;
            this.tsbMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMap.Name = "tsbMap";
            this.tsbMap.Size = new System.Drawing.Size(40, 28);
            this.tsbMap.Text = "Mapa";
            this.tsbMap.ButtonClick += new System.EventHandler(this.tssbMap_ButtonClick);
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // tsmiBookmarks
            // 
            this.tsmiBookmarks.Name = "tsmiBookmarks";
            this.tsmiBookmarks.Size = new System.Drawing.Size(154, 22);
            this.tsmiBookmarks.Text = "Upraviť záložky";
            this.tsmiBookmarks.Click += new System.EventHandler(this.tsmiMapBookmark_Click);
            // 
            // tsbSimulator
            // 
            this.tsbSimulator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSimulator.Image = global::SytaRix.Properties.Resources.att_all;
            this.tsbSimulator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSimulator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSimulator.Name = "tsbSimulator";
            this.tsbSimulator.Size = new System.Drawing.Size(23, 28);
            this.tsbSimulator.Text = "Simulátor";
            this.tsbSimulator.Click += new System.EventHandler(this.tsbSimulator_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbAlliance
            // 
            this.tsbAlliance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlliance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAlliance,
            this.toolStripSeparator4,
            this.tsmiAForum,
            this.tsmiAChat,
            this.tsmiAAttacks,
            this.tsmiANews,
            this.tsmiAOptions});
            this.tsbAlliance.Enabled = false;
            this.tsbAlliance.Image = global::SytaRix.Properties.Resources.tsbAlliance;
            this.tsbAlliance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlliance.Name = "tsbAlliance";
            this.tsbAlliance.Size = new System.Drawing.Size(40, 28);
            this.tsbAlliance.Text = "Aliancia";
            this.tsbAlliance.ButtonClick += new System.EventHandler(this.tsbAliancia_ButtonClick);
            // 
            // tsmiAlliance
            // 
            this.tsmiAlliance.Name = "tsmiAlliance";
            this.tsmiAlliance.Size = new System.Drawing.Size(123, 22);
            this.tsmiAlliance.Text = "Aliancia";
            this.tsmiAlliance.Click += new System.EventHandler(this.tsbAliancia_ButtonClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(120, 6);
            // 
            // tsmiAForum
            // 
            this.tsmiAForum.Name = "tsmiAForum";
            this.tsmiAForum.Size = new System.Drawing.Size(123, 22);
            this.tsmiAForum.Tag = "2";
            this.tsmiAForum.Text = "Fórum";
            this.tsmiAForum.Click += new System.EventHandler(this.tsmiAliance_Click);
            // 
            // tsmiAChat
            // 
            this.tsmiAChat.Name = "tsmiAChat";
            this.tsmiAChat.Size = new System.Drawing.Size(123, 22);
            this.tsmiAChat.Tag = "6";
            this.tsmiAChat.Text = "Chat";
            this.tsmiAChat.Click += new System.EventHandler(this.tsmiAliance_Click);
            // 
            // tsmiAAttacks
            // 
            this.tsmiAAttacks.Name = "tsmiAAttacks";
            this.tsmiAAttacks.Size = new System.Drawing.Size(123, 22);
            this.tsmiAAttacks.Tag = "3";
            this.tsmiAAttacks.Text = "Útoky";
            this.tsmiAAttacks.Click += new System.EventHandler(this.tsmiAliance_Click);
            // 
            // tsmiANews
            // 
            this.tsmiANews.Name = "tsmiANews";
            this.tsmiANews.Size = new System.Drawing.Size(123, 22);
            this.tsmiANews.Tag = "4";
            this.tsmiANews.Text = "Novinky";
            this.tsmiANews.Click += new System.EventHandler(this.tsmiAliance_Click);
            // 
            // tsmiAOptions
            // 
            this.tsmiAOptions.Name = "tsmiAOptions";
            this.tsmiAOptions.Size = new System.Drawing.Size(123, 22);
            this.tsmiAOptions.Tag = "5";
            this.tsmiAOptions.Text = "Možnosti";
            this.tsmiAOptions.Click += new System.EventHandler(this.tsmiAliance_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExit.Image = global::SytaRix.Properties.Resources.tsbExit;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(28, 28);
            this.tsbExit.Text = "Koniec";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tsbInfo
            // 
            this.tsbInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInfo.Image = global::SytaRix.Properties.Resources.tsbInfo;
            this.tsbInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInfo.Name = "tsbInfo";
            this.tsbInfo.Size = new System.Drawing.Size(28, 28);
            this.tsbInfo.Text = "O programe";
            this.tsbInfo.Click += new System.EventHandler(this.tsbInfo_Click);
            // 
            // tbsUpdate
            // 
            this.tbsUpdate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbsUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbsUpdate.Image = global::SytaRix.Properties.Resources.tsbUpdate;
            this.tbsUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbsUpdate.Name = "tbsUpdate";
            this.tbsUpdate.Size = new System.Drawing.Size(28, 28);
            this.tbsUpdate.Text = "Skontrolovať aktualizácie";
            this.tbsUpdate.Click += new System.EventHandler(this.tbsUpdates_Click);
            // 
            // tsbSettings
            // 
            this.tsbSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSettings.Image = global::SytaRix.Properties.Resources.tsbSettings;
            this.tsbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Size = new System.Drawing.Size(28, 28);
            this.tsbSettings.Text = "Nastavenia";
            this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
            // 
            // tsbNotes
            // 
            this.tsbNotes.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbNotes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNotes.Image = global::SytaRix.Properties.Resources.tsbNotes;
            this.tsbNotes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNotes.Name = "tsbNotes";
            this.tsbNotes.Size = new System.Drawing.Size(28, 28);
            this.tsbNotes.Text = "Poznámky";
            this.tsbNotes.Click += new System.EventHandler(this.tsbNotes_Click);
            // 
            // tsbMarket
            // 
            this.tsbMarket.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMarket.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMarket,
            this.toolStripSeparator1,
            this.tsmiBuy,
            this.tsmiSell,
            this.tsmiMarketNPC});
            this.tsbMarket.Enabled = false;
            this.tsbMarket.Image = global::SytaRix.Properties.Resources.tsbMarket;
            this.tsbMarket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMarket.Name = "tsbMarket";
            this.tsbMarket.Size = new System.Drawing.Size(40, 28);
            this.tsbMarket.Tag = "17";
            this.tsbMarket.Text = "Trhovisko";
            this.tsbMarket.ButtonClick += new System.EventHandler(this.BuildingNavigate_ButtonClick);
            // 
            // tsmiMarket
            // 
            this.tsmiMarket.Name = "tsmiMarket";
            this.tsmiMarket.Size = new System.Drawing.Size(158, 22);
            this.tsmiMarket.Tag = "17";
            this.tsmiMarket.Text = "Trhovisko";
            this.tsmiMarket.Click += new System.EventHandler(this.BuildingNavigate_ButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiBuy
            // 
            this.tsmiBuy.Name = "tsmiBuy";
            this.tsmiBuy.Size = new System.Drawing.Size(158, 22);
            this.tsmiBuy.Tag = "1";
            this.tsmiBuy.Text = "Kúpiť";
            this.tsmiBuy.Click += new System.EventHandler(this.tsmiMarket_Click);
            // 
            // tsmiSell
            // 
            this.tsmiSell.Name = "tsmiSell";
            this.tsmiSell.Size = new System.Drawing.Size(158, 22);
            this.tsmiSell.Tag = "2";
            this.tsmiSell.Text = "Predať";
            this.tsmiSell.Click += new System.EventHandler(this.tsmiMarket_Click);
            // 
            // tsmiMarketNPC
            // 
            this.tsmiMarketNPC.Name = "tsmiMarketNPC";
            this.tsmiMarketNPC.Size = new System.Drawing.Size(158, 22);
            this.tsmiMarketNPC.Tag = "3";
            this.tsmiMarketNPC.Text = "NPC obchodník";
            this.tsmiMarketNPC.Click += new System.EventHandler(this.tsmiMarket_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbRallyPoint
            // 
            this.tsbRallyPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRallyPoint.Enabled = false;
            this.tsbRallyPoint.Image = global::SytaRix.Properties.Resources.tsbRallyPoint;
            this.tsbRallyPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRallyPoint.Name = "tsbRallyPoint";
            this.tsbRallyPoint.Size = new System.Drawing.Size(28, 28);
            this.tsbRallyPoint.Tag = "16";
            this.tsbRallyPoint.Text = "Zhromaždisko";
            this.tsbRallyPoint.Click += new System.EventHandler(this.tsbRallyPoint_Click);
            // 
            // tsbBarracks
            // 
            this.tsbBarracks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBarracks.Enabled = false;
            this.tsbBarracks.Image = global::SytaRix.Properties.Resources.tsbBarracks;
            this.tsbBarracks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBarracks.Name = "tsbBarracks";
            this.tsbBarracks.Size = new System.Drawing.Size(28, 28);
            this.tsbBarracks.Tag = "19";
            this.tsbBarracks.Text = "Kasárne";
            this.tsbBarracks.Click += new System.EventHandler(this.BuildingNavigate_ButtonClick);
            // 
            // tsbStable
            // 
            this.tsbStable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStable.Enabled = false;
            this.tsbStable.Image = global::SytaRix.Properties.Resources.tsbStable;
            this.tsbStable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStable.Name = "tsbStable";
            this.tsbStable.Size = new System.Drawing.Size(28, 28);
            this.tsbStable.Tag = "20";
            this.tsbStable.Text = "Stajne";
            this.tsbStable.Click += new System.EventHandler(this.BuildingNavigate_ButtonClick);
            // 
            // tsbWorkhouse
            // 
            this.tsbWorkhouse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWorkhouse.Enabled = false;
            this.tsbWorkhouse.Image = global::SytaRix.Properties.Resources.tsbWorkhouse;
            this.tsbWorkhouse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWorkhouse.Name = "tsbWorkhouse";
            this.tsbWorkhouse.Size = new System.Drawing.Size(28, 28);
            this.tsbWorkhouse.Tag = "21";
            this.tsbWorkhouse.Text = "Dielňa";
            this.tsbWorkhouse.Click += new System.EventHandler(this.BuildingNavigate_ButtonClick);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 31);
            // 
            // tstbUrl
            // 
            this.tstbUrl.Name = "tstbUrl";
            this.tstbUrl.Size = new System.Drawing.Size(350, 31);
            this.tstbUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbUrl_KeyDown);
            // 
            // tsbTools
            // 
            this.tsbTools.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTools.Enabled = false;
            this.tsbTools.Image = global::SytaRix.Properties.Resources.tsbTools;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(28, 28);
            this.tsbTools.Text = "Skryť/Zobraziť bočný panel";
            this.tsbTools.Click += new System.EventHandler(this.tsbTools_Click);
            // 
            // cmsVillages
            // 
            this.cmsVillages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVDetails,
            this.toolStripSeparator11,
            this.tsmiVCenterMap,
            this.tsmiVSendTroops,
            this.tsmiVSendTraders,
            this.tsmiVFlagEx,
            this.tsmiVillageFlag,
            this.toolStripSeparator13,
            this.tsmiGroupByFlag});
            this.cmsVillages.Name = "cmsVillages";
            this.cmsVillages.Size = new System.Drawing.Size(222, 170);
            this.cmsVillages.Opening += new System.ComponentModel.CancelEventHandler(this.cmsVillages_Opening);
            // 
            // tsmiVDetails
            // 
            this.tsmiVDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsmiVDetails.Name = "tsmiVDetails";
            this.tsmiVDetails.Size = new System.Drawing.Size(221, 22);
            this.tsmiVDetails.Text = "Detaily";
            this.tsmiVDetails.Click += new System.EventHandler(this.tsmiVDetails_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(218, 6);
            // 
            // tsmiVCenterMap
            // 
            this.tsmiVCenterMap.Name = "tsmiVCenterMap";
            this.tsmiVCenterMap.Size = new System.Drawing.Size(221, 22);
            this.tsmiVCenterMap.Text = "Vycentrovať mapu";
            this.tsmiVCenterMap.Click += new System.EventHandler(this.tsmiVCenterMap_Click);
            // 
            // tsmiVSendTroops
            // 
            this.tsmiVSendTroops.Name = "tsmiVSendTroops";
            this.tsmiVSendTroops.Size = new System.Drawing.Size(221, 22);
            this.tsmiVSendTroops.Text = "Poslať jednotky";
            this.tsmiVSendTroops.Click += new System.EventHandler(this.tsmiVSendTroops_Click);
            // 
            // tsmiVSendTraders
            // 
            this.tsmiVSendTraders.Name = "tsmiVSendTraders";
            this.tsmiVSendTraders.Size = new System.Drawing.Size(221, 22);
            this.tsmiVSendTraders.Text = "Poslať obchodníkov";
            this.tsmiVSendTraders.Click += new System.EventHandler(this.tsmiVSendTraders_Click);
            // 
            // tsmiVFlagEx
            // 
            this.tsmiVFlagEx.Name = "tsmiVFlagEx";
            this.tsmiVFlagEx.Size = new System.Drawing.Size(221, 22);
            this.tsmiVFlagEx.Text = "Poznámka a úkryt";
            this.tsmiVFlagEx.Visible = false;
            // 
            // tsmiVillageFlag
            // 
            this.tsmiVillageFlag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsmiVillageFlag.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripSeparator12});
            this.tsmiVillageFlag.Name = "tsmiVillageFlag";
            this.tsmiVillageFlag.Size = new System.Drawing.Size(221, 22);
            this.tsmiVillageFlag.Text = "Značka";
            this.tsmiVillageFlag.Visible = false;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem7.Tag = 0;
            this.toolStripMenuItem7.Text = "Žiadna";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(109, 6);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(218, 6);
            // 
            // tsmiGroupByFlag
            // 
            this.tsmiGroupByFlag.Name = "tsmiGroupByFlag";
            this.tsmiGroupByFlag.Size = new System.Drawing.Size(221, 22);
            this.tsmiGroupByFlag.Text = "Zoskupiť podľa typu značky";
            this.tsmiGroupByFlag.Click += new System.EventHandler(this.tsmiGroupByFlag_Click);
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scMain.Location = new System.Drawing.Point(0, 31);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.numericUpDown2);
            this.scMain.Panel1.Controls.Add(this.numericUpDown1);
            this.scMain.Panel1.Controls.Add(this.Browser);
            this.scMain.Panel1MinSize = 150;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.scTools2);
            this.scMain.Panel2.Controls.Add(this.pEventsCaption);
            this.scMain.Panel2MinSize = 50;
            this.scMain.Size = new System.Drawing.Size(1009, 523);
            this.scMain.SplitterDistance = 714;
            this.scMain.TabIndex = 0;
            this.scMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scMain_SplitterMoved);
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(524, 92);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(51, 20);
            this.numericUpDown2.TabIndex = 15;
            this.numericUpDown2.Visible = false;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(467, 92);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(51, 20);
            this.numericUpDown1.TabIndex = 14;
            this.numericUpDown1.Visible = false;
            // 
            // Browser
            // 
            this.Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browser.IsWebBrowserContextMenuEnabled = false;
            this.Browser.Location = new System.Drawing.Point(0, 0);
            this.Browser.Name = "Browser";
            this.Browser.ScriptErrorsSuppressed = true;
            this.Browser.Size = new System.Drawing.Size(714, 523);
            this.Browser.TabIndex = 0;
            this.Browser.CanGoForwardChanged += new System.EventHandler(this.Browser_CanGoForwardChanged);
            this.Browser.CanGoBackChanged += new System.EventHandler(this.Browser_CanGoBackChanged);
            this.Browser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.Browser_ProgressChanged);
            this.Browser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Browser_Navigating);
            this.Browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Browser_DocumentCompleted);
            this.Browser.StatusTextChanged += new System.EventHandler(this.Browser_StatusTextChanged);
            // 
            // scTools2
            // 
            this.scTools2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTools2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scTools2.Location = new System.Drawing.Point(0, 19);
            this.scTools2.Name = "scTools2";
            this.scTools2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scTools2.Panel1
            // 
            this.scTools2.Panel1.Controls.Add(this.lvEvents);
            // 
            // scTools2.Panel2
            // 
            this.scTools2.Panel2.Controls.Add(this.lvVillages);
            this.scTools2.Panel2.Controls.Add(this.panel4);
            this.scTools2.Size = new System.Drawing.Size(291, 504);
            this.scTools2.SplitterDistance = 200;
            this.scTools2.TabIndex = 13;
            // 
            // lvEvents
            // 
            this.lvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6});
            this.lvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEvents.FullRowSelect = true;
            this.lvEvents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvEvents.Location = new System.Drawing.Point(0, 0);
            this.lvEvents.MultiSelect = false;
            this.lvEvents.Name = "lvEvents";
            this.lvEvents.Size = new System.Drawing.Size(291, 200);
            this.lvEvents.SmallImageList = this.ilEvents;
            this.lvEvents.TabIndex = 34;
            this.lvEvents.UseCompatibleStateImageBehavior = false;
            this.lvEvents.View = System.Windows.Forms.View.Details;
            this.lvEvents.DoubleClick += new System.EventHandler(this.lvEvents_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Typ udalosti";
            this.columnHeader3.Width = 124;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "h:m";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 59;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Dedina";
            this.columnHeader6.Width = 119;
            // 
            // ilEvents
            // 
            this.ilEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilEvents.ImageStream")));
            this.ilEvents.TransparentColor = System.Drawing.Color.Transparent;
            this.ilEvents.Images.SetKeyName(0, "att1.png");
            this.ilEvents.Images.SetKeyName(1, "att2.png");
            this.ilEvents.Images.SetKeyName(2, "att3.png");
            this.ilEvents.Images.SetKeyName(3, "bau.png");
            this.ilEvents.Images.SetKeyName(4, "def1.png");
            this.ilEvents.Images.SetKeyName(5, "def2.png");
            this.ilEvents.Images.SetKeyName(6, "def3.png");
            this.ilEvents.Images.SetKeyName(7, "def_c.gif");
            this.ilEvents.Images.SetKeyName(8, "def_i.gif");
            // 
            // lvVillages
            // 
            this.lvVillages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader16,
            this.columnHeader17});
            this.lvVillages.ContextMenuStrip = this.cmsVillages;
            this.lvVillages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvVillages.FullRowSelect = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "lvgFlag1";
            listViewGroup2.Header = "ListViewGroup";
            listViewGroup2.Name = "lvgFlag2";
            listViewGroup3.Header = "ListViewGroup";
            listViewGroup3.Name = "lvgFlag3";
            listViewGroup4.Header = "ListViewGroup";
            listViewGroup4.Name = "lvgFlag4";
            listViewGroup5.Header = "ListViewGroup";
            listViewGroup5.Name = "lvgFlag5";
            this.lvVillages.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5});
            this.lvVillages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvVillages.Location = new System.Drawing.Point(0, 19);
            this.lvVillages.Name = "lvVillages";
            this.lvVillages.Size = new System.Drawing.Size(291, 281);
            this.lvVillages.TabIndex = 5;
            this.lvVillages.UseCompatibleStateImageBehavior = false;
            this.lvVillages.View = System.Windows.Forms.View.Details;
            this.lvVillages.DoubleClick += new System.EventHandler(this.tsmiVDetails_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Dedina";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Hráč";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "X";
            this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader16.Width = 35;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Y";
            this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader17.Width = 35;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1);
            this.panel4.Size = new System.Drawing.Size(291, 19);
            this.panel4.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(1, 2);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Zoznam dedín (značky)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pEventsCaption
            // 
            this.pEventsCaption.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pEventsCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pEventsCaption.Controls.Add(this.lEventsCaption);
            this.pEventsCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pEventsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pEventsCaption.Location = new System.Drawing.Point(0, 0);
            this.pEventsCaption.Name = "pEventsCaption";
            this.pEventsCaption.Padding = new System.Windows.Forms.Padding(1);
            this.pEventsCaption.Size = new System.Drawing.Size(291, 19);
            this.pEventsCaption.TabIndex = 12;
            this.pEventsCaption.Click += new System.EventHandler(this.panel3_Click);
            // 
            // lEventsCaption
            // 
            this.lEventsCaption.AutoSize = true;
            this.lEventsCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lEventsCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lEventsCaption.Location = new System.Drawing.Point(1, 2);
            this.lEventsCaption.Name = "lEventsCaption";
            this.lEventsCaption.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lEventsCaption.Size = new System.Drawing.Size(107, 13);
            this.lEventsCaption.TabIndex = 0;
            this.lEventsCaption.Text = "Prehľad udalostí";
            this.lEventsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lEventsCaption.Click += new System.EventHandler(this.panel3_Click);
            // 
            // EventsTimer
            // 
            this.EventsTimer.Enabled = true;
            this.EventsTimer.Interval = 1000;
            this.EventsTimer.Tick += new System.EventHandler(this.EventsTimer_Tick);
            // 
            // Server
            // 
            this.AutoSize = true;
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.tsToolbar);
            this.Name = "Server";
            this.Size = new System.Drawing.Size(1009, 554);
            this.Load += new System.EventHandler(this.ServerData_Load);
            this.tsToolbar.ResumeLayout(false);
            this.tsToolbar.PerformLayout();
            this.cmsVillages.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.scTools2.Panel1.ResumeLayout(false);
            this.scTools2.Panel2.ResumeLayout(false);
            this.scTools2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pEventsCaption.ResumeLayout(false);
            this.pEventsCaption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.WebBrowser Browser;
        /// <summary>
        /// Recheck timer for unparsed pages, started by OnLoggedIn and stopped by OnLoggedOut.
        /// </summary>
        private System.Windows.Forms.Timer Timer;
        private System.Windows.Forms.Timer TimerPopup;
        private System.Windows.Forms.ToolStrip tsToolbar;
        private System.Windows.Forms.ToolStripButton tsbBack;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbForward;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton tsbAlliance;
        private System.Windows.Forms.ToolStripMenuItem tsmiAlliance;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmiAForum;
        private System.Windows.Forms.ToolStripMenuItem tsmiAChat;
        private System.Windows.Forms.ToolStripMenuItem tsmiAAttacks;
        private System.Windows.Forms.ToolStripMenuItem tsmiANews;
        private System.Windows.Forms.ToolStripMenuItem tsmiAOptions;
        private System.Windows.Forms.ToolStripButton tsbSimulator;
        private System.Windows.Forms.ToolStripButton tsbSettings;
        private System.Windows.Forms.ToolStripButton tsbBarracks;
        private System.Windows.Forms.ToolStripButton tsbStable;
        private System.Windows.Forms.ToolStripButton tsbHome;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.ToolStripSplitButton tsbMarket;
        private System.Windows.Forms.ToolStripMenuItem tsmiMarket;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiBuy;
        private System.Windows.Forms.ToolStripMenuItem tsmiSell;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripTextBox tstbUrl;
        private System.Windows.Forms.ToolStripButton tsbRallyPoint;
        private System.Windows.Forms.ToolStripButton tsbTools;
        private System.Windows.Forms.ContextMenuStrip cmsVillages;
        private System.Windows.Forms.ToolStripMenuItem tsmiVDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsmiVCenterMap;
        private System.Windows.Forms.ToolStripMenuItem tsmiVSendTroops;
        private System.Windows.Forms.ToolStripMenuItem tsmiVSendTraders;
        private System.Windows.Forms.ToolStripMenuItem tsmiVFlagEx;
        private System.Windows.Forms.ToolStripMenuItem tsmiVillageFlag;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton tsbWorkhouse;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsmiGroupByFlag;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        /// <summary>
        /// Its dropdown order (villages, tsSeparator1, bookmarks, tsSeparator2, edit item) is what
        /// OnVillagesChanged and ReloadMapBookmarks rely on.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton tsbMap;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        private System.Windows.Forms.ToolStripSeparator tsSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiBookmarks;
        /// <summary>
        /// Public so scTools2_SplitterMoved on another Server can set this splitter.
        /// </summary>
        public System.Windows.Forms.SplitContainer scTools2;
        private System.Windows.Forms.ListView lvVillages;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pEventsCaption;
        private System.Windows.Forms.Label lEventsCaption;
        private System.Windows.Forms.ListView lvEvents;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Drives EventsTimer_Tick; EventsChange pauses it while rebuilding the list.
        /// </summary>
        private System.Windows.Forms.Timer EventsTimer;
        private System.Windows.Forms.ImageList ilEvents;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.ToolStripMenuItem tsmiMarketNPC;
        private System.Windows.Forms.ToolStripButton tsbInfo;
        private System.Windows.Forms.ToolStripButton tbsUpdate;
        private System.Windows.Forms.ToolStripButton tsbNotes;

    }
}
