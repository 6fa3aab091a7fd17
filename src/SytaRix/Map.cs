using System;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using Helpers;
using SytaRix.Lorberix.Races;

using SytaRix.Lorberix;

namespace SytaRix
{
    public partial class Map : UserControl
    {
        /// <summary>
        /// A square holds 7×7 fields of 39×29 px each: 7·39 = 273 and 7·29 = 203, so a square is
        /// one pixel wider and taller than its cells, and MapItemAtPos clamps the cell index that
        /// falls on that last pixel.
        /// </summary>
        const int SQUARE_WIDTH = 274;
        const int SQUARE_HEIGHT = 204;

        const int BORDER_X = 10;
        const int BORDER_Y = 10;

        private Server server;
        /// <summary>
        /// The connection is shared by the reads of x_world, x_world_cache, x_alliance and x_flags
        /// and by ParseMap's writes; the control never opens or closes it.
        /// </summary>
        private DbConnection DB;

        /// <summary>
        /// KID of the field at the centre of the view, -1 until the first ShowMap.
        /// ShowMapLastPosition, FullRedrawMap and ParseMap test for -1; the axis painters and the
        /// arrow buttons offset from this field.
        /// </summary>
        int mapPosition = -1;
        /// <summary>
        /// Odd-sized grid indexed [column, row] with row 0 at the top. CalculateSquares rebuilds it
        /// with new objects on every ShowMap, after which the old squares survive only in
        /// squareCache. It is null until the first ShowMap, which RedrawMap and SquareAtPos check.
        /// </summary>
        SquareItem[,] mapSquares;
        /// <summary>
        /// Maps a flag ID to its colour and is filled by ReloadFlagTypes. DrawSquareToMap reads it
        /// for every flagged field, so that call has to come before the first flagged field is
        /// drawn.
        /// </summary>
        Dictionary<int, Color> flagTypesColors;
        /// <summary>
        /// Ordered border-colour rules set by ReloadHighlights. GetVillageBorderColor walks them
        /// for every owned field, so they must be loaded before such a field is drawn.
        /// </summary>
        List<Highlight> highlights;
        Size mapSize = new Size();

        /// <summary>
        /// Reset by ShowMap and set by LoadFromSQL, so the database is read at most once per view,
        /// on the first square that misses the bitmap cache.
        /// </summary>
        bool loadedFromSql = false;

        /// <summary>
        /// Fields of the current window, keyed by KID. x_world rows are read first, then
        /// x_world_cache rows overwrite them or add to them.
        /// </summary>
        Dictionary<int, MapItem> sqlData = new Dictionary<int, MapItem>();
        /// <summary>
        /// Diplomacy type by exact alliance name, used by the ALLY, ENEMY and NAP border rules.
        /// </summary>
        Dictionary<string, DiplomacyType> sqlDiplomacy = new Dictionary<string, DiplomacyType>();
        /// <summary>
        /// Flag, cranny and note by KID for the whole x_flags table, not only for the window.
        /// KeepFlags writes menu changes here so that ApplyKeptFlags can reapply them to items that
        /// are loaded or downloaded later.
        /// </summary>
        Dictionary<int, Flags> sqlFlagsEx = new Dictionary<int, Flags>();
        /// <summary>
        /// Race by owner name. LoadFromSQL keeps the first race it sees for each owner, and
        /// ParseMap adds the races it looks up.
        /// </summary>
        Dictionary<string, RaceType> sqlRaces = new Dictionary<string, RaceType>();

        Dictionary<int, MapItem> cacheData = new Dictionary<int, MapItem>();
        /// <summary>
        /// Squares of earlier views by KID, each with the time it left the grid.
        /// LoadSquareFromBmpCache reuses their bitmaps and items, and SaveOldToCache trims the
        /// cache to the configured size.
        /// </summary>
        Dictionary<int, SquareItemEx> squareCache = new Dictionary<int, SquareItemEx>();
        MapTooltip frmMapTooltip;

        /// <summary>
        /// The user's own alliance and name, read from settings. DrawToSquare rewrites both when it
        /// meets the user's own village, and GetVillageBorderColor matches them for the MYALLIANCE
        /// and MYVILLAGE rules.
        /// </summary>
        string myAlliance = "";
        string myUsername = "";

        /// <summary>
        /// Holds at most one client. DownloadMap disposes the previous one and creates a new one
        /// for every request, and ShowMap cancels a busy one.
        /// </summary>
        WebClient webClient;
        Graphics graphics;
        /// <summary>
        /// Squares still to fetch, in the ring order in which LoadSquares added them, so the centre
        /// square is fetched first.
        /// </summary>
        List<DownloadItem> downloadList = new List<DownloadItem>();

        /// <summary>
        /// Dash pattern for owned-village frames. DrawToSquare and DrawSquareToMap draw the same
        /// rectangle with the same pattern, so the overlay frame falls exactly on the frame in the
        /// bitmap.
        /// </summary>
        float[] VILLAGE_BORDER_PATTERN = new float[]{
            5, 1, 5, 1, 4, 1, 5, 1, 9, 1, 5, 1, 4, 1,
            4, 1, 4, 1, 5, 1, 9, 1, 5, 1, 4, 1, 5, 1,
            9, 1, 5, 1, 4, 1, 4, 1, 4, 1, 5, 1, 4, 1
        };

        /// <summary>
        /// True between a left button press and its release on the navigation panel;
        /// pNavigate_MouseMove drags the panel only while it is set.
        /// </summary>
        bool panelMoving = false;

        /// <summary>
        /// Highlight mode. Each menu handler sets one of these and resets the rest, so at most one
        /// mode is active. HLPopulation is a band from 1 to 11 and HLFields a field-type code, with
        /// 0 meaning off for both. DrawSquareToMap reads them, and cmsMap_Opening enables the
        /// cancel item while any of them is set.
        /// </summary>
        bool HLRace = false;
        string HLAlly = null;
        string HLPlayer = null;
        int HLPopulation = 0;
        bool HLFreeOase = false;
        int HLFields = 0;

        /// <summary>
        /// Point inside the navigation panel where the drag started, in panel coordinates.
        /// </summary>
        Point navigationMovePoint;

        /// <summary>
        /// Konštruktor.
        /// </summary>
        /// <param name="server">Aktuálny server.</param>
        public Map(Server server, DbConnection db)
        {
            InitializeComponent();
            Utils.FixForMono(nudXPos, nudYPos);

            // No data is loaded here. The map stays empty until ShowMap, and highlights and flag
            // types stay empty until their Reload calls.
            this.server = server;
            this.DB = db;
  
        }

        /// <summary>
        /// Nacíta dáta z databázy.
        /// </summary>
        private void LoadFromSQL()
        {
            // The flag is set before the queries run, so a query that throws is not tried again
            // for the other squares of the same view.
            loadedFromSql = true;

            // The stored values can change later: DrawToSquare writes new ones when the user's own
            // village shows different values.
            myAlliance = server.sqlSettings.GetSetting("alliance", "");
            myUsername = server.sqlSettings.GetSetting("username", "");

            // The whole window is rebuilt, so no entry from the previous view survives.
            sqlData.Clear();
            sqlDiplomacy.Clear();
            sqlFlagsEx.Clear();
            sqlRaces.Clear();

            Point mapXY = Utils.KIDToXY(mapPosition);

            // The window spans columns × 7 by rows × 7 fields, split around the centre. Example: 3
            // columns around x = 10 give minX = 10 − 10 = 0 and maxX = 0 + 21 = 21.
            int minX = mapXY.X - (int)Math.Floor((double)mapSquares.GetLength(0) * 7 / 2);
            // maxY is the north edge of the window and minY = maxY − rows·7. With 3 rows around y
            // = 0, maxY = 10 and minY = −11.
            int maxY = mapXY.Y + (int)Math.Floor((double)mapSquares.GetLength(1) * 7 / 2);
            int maxX = minX + (mapSquares.GetLength(0) * 7);
            int minY = maxY - (mapSquares.GetLength(1) * 7);

            string whereCommandX;
            // The world runs from −400 to 400, which is 801 fields, so an edge that falls outside
            // is moved by 801. Example: centre x = 395 with 3 columns gives 385..406. maxX becomes
            // −395, and since minX > maxX the query takes 385..400 together with −400..−395. Only
            // one X edge is moved.
            if (minX < -400)
                minX += 801;
            else if (maxX > 400)
                maxX -= 801;

            if (minX > maxX)
                whereCommandX = "(? <= x.map_x AND x.map_x <= 400 OR -400 <= x.map_x AND x.map_x <= ?)";
            else
                whereCommandX = "? <= x.map_x AND x.map_x <= ?";

            string whereCommandY;
            // Unlike X, each Y edge is checked on its own; the wrapped range is built the same
            // way.
            if (minY < -400)
                minY += 801;
            if (maxY > 400)
                maxY -= 801;

            if (minY > maxY)
                whereCommandY = "(? <= x.map_y AND x.map_y <= 400 OR -400 <= x.map_y AND x.map_y <= ?)";
            else
                whereCommandY = "? <= x.map_y AND x.map_y <= ?";

            // Real data
            using (DbCommand cmd = DB.CreateCommand())
            {
                // The placeholders are positional. The parameters are added in the order minX,
                // maxX, minY, maxY, which matches both the plain and the wrapped WHERE form. The
                // LEFT JOIN keeps fields that have no x_world_cid row and leaves column 6 null for
                // them.
                cmd.CommandText = "SELECT x.map_id, x.map_tribe, x.map_village_name, x.map_owner_name, x.map_aliance_sign, x.map_population, c.map_resources " +
                    "FROM `x_world` x LEFT JOIN `x_world_cid` c ON (x.map_id = c.map_id) " +
                    "WHERE " + whereCommandX + " AND " + whereCommandY;

                DbParameter param1 = cmd.CreateParameter();
                DbParameter param2 = cmd.CreateParameter();
                DbParameter param3 = cmd.CreateParameter();
                DbParameter param4 = cmd.CreateParameter();

                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);
                cmd.Parameters.Add(param3);
                cmd.Parameters.Add(param4);

                param1.Value = minX;
                param2.Value = maxX;

                param3.Value = minY;
                param4.Value = maxY;

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        MapItem mi = new MapItem();
                        mi.kid = reader.GetInt32(0);
                        mi.race = (RaceType)reader.GetInt32(1);
                        mi.village = reader.GetString(2);
                        mi.username = reader.GetString(3);
                        mi.alliance = reader.GetString(4);
                        mi.cacheType = CacheType.SQL;
                        mi.population = reader.GetInt32(5);
                        // The icon follows the population: below 100 gives b0, below 250 b1, below
                        // 500 b2, anything else b3. A field of 300 gets b2. These two-letter names
                        // skip DrawToSquare's colour-digit branch.
                        if (mi.population < 100)
                            mi.image = "b0";
                        else if (mi.population < 250)
                            mi.image = "b1";
                        else if (mi.population < 500)
                            mi.image = "b2";
                        else
                            mi.image = "b3";

                        // A field with no x_world_cid row gets type 0, the value that means off
                        // for HLFields, so it is never highlighted by layout.
                        if (reader.GetValue(6) != null && reader.GetValue(6) != DBNull.Value)
                            mi.fieldType = reader.GetInt32(6);
                        else
                            mi.fieldType = 0;


                        // Dictionary.Add throws on a repeated key, so each map_id may appear only
                        // once among the rows of the window.
                        sqlData.Add(mi.kid, mi);

                        // The first race seen for an owner wins; ParseMap looks here before it
                        // queries x_world.
                        if (!sqlRaces.ContainsKey(mi.username))
                            sqlRaces.Add(mi.username, mi.race);

                    }

                }
            }

            // Diplomacy data
            using (DbCommand cmd = DB.CreateCommand())
            {
                // All alliances are read, not only those in view.
                cmd.CommandText = "SELECT alliance_name, alliance_type FROM `x_alliance`";

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DiplomacyType type = (DiplomacyType)reader.GetInt32(1);
                        sqlDiplomacy.Add(reader.GetString(0), type);
                    }

                }
            }

            // Flags Ex
            using (DbCommand cmd = DB.CreateCommand())
            {
                // All flag rows are read, whatever their position. A repeated map_id would make
                // Add throw.
                cmd.CommandText = "SELECT map_id, map_flag, map_cranny, map_note FROM `x_flags`";

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Flags f = new Flags();
                        f.flagID = reader.GetInt32(1);
                        f.cranny = reader.GetInt32(2);
                        f.note = reader.GetString(3);
                              
                        sqlFlagsEx.Add(reader.GetInt32(0), f);

                    }

                }
            }

            // Cache data
            using (DbCommand cmd = DB.CreateCommand())
            {
                // Reads the cached downloads for the same window, with the same four parameters in
                // the same order.
                cmd.CommandText = "SELECT x.map_id,x.map_village_name,x.map_owner_name,x.map_tribe,x.map_aliance_sign,x.map_population,x.map_image,x.map_datetime, c.map_resources " +
                    "FROM `x_world_cache` x LEFT JOIN `x_world_cid` c ON (x.map_id = c.map_id) " +
                    "WHERE " + whereCommandX + " AND " + whereCommandY;

                DbParameter param1 = cmd.CreateParameter();
                DbParameter param2 = cmd.CreateParameter();
                DbParameter param3 = cmd.CreateParameter();
                DbParameter param4 = cmd.CreateParameter();

                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);
                cmd.Parameters.Add(param3);
                cmd.Parameters.Add(param4);

                param1.Value = minX;
                param2.Value = maxX;

                param3.Value = minY;
                param4.Value = maxY;

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        MapItem mi;
                        int kid = reader.GetInt32(0);
                        bool doAdd = false;

                        // A KID already read from x_world is updated in place, so for every field
                        // it covers the downloaded data wins over x_world.
                        if (!sqlData.TryGetValue(kid, out mi))
                        {
                            doAdd = true;
                            mi = new MapItem();
                            mi.kid = kid;
                        }

                        // Unlike x_world rows, these carry a download time, written by ParseMap.
                        mi.cacheType = CacheType.CACHE;
                        mi.village = reader.GetString(1);
                        mi.username = reader.GetString(2);
                        mi.race = (RaceType)reader.GetInt32(3);
                        mi.alliance = reader.GetString(4);
                        mi.population = reader.GetInt32(5);
                        mi.image = reader.GetString(6);
                        mi.datetime = reader.GetDateTime(7);

                        if (reader.GetValue(8) != null && reader.GetValue(8) != DBNull.Value)
                            mi.fieldType = reader.GetInt32(8);
                        else
                            mi.fieldType = 0;

                        if (doAdd)
                            sqlData.Add(kid, mi);
                    }

                }
            }
        }

        /// <summary>
        /// Výpočet jednotlivích štvorcov.
        /// </summary>
        /// <returns>
        /// true      - ak prebehlo všetko v poriadku.
        /// false     - ak sa vyskytla chyba.
        /// </returns>
        private bool CalculateSquares()
        {
            Size clientSize = pbMap.Size;

            // Výpočet celkového množstva štvorcov
            int totalWidth = pbMap.Width - 2;
            int totalHeight = pbMap.Height - 2;

            // This is the number of squares needed to cover the width, rounded up. A 662 px
            // picture leaves 660 px, which is 2 squares with 112 px over, so 3.
            int squareX = (totalWidth % SQUARE_WIDTH == 0 ? totalWidth / SQUARE_WIDTH : (totalWidth / SQUARE_WIDTH) + 1);
            int squareY = (totalHeight % SQUARE_HEIGHT == 0 ? totalHeight / SQUARE_HEIGHT : (totalHeight / SQUARE_HEIGHT) + 1);

            // Korekcia počtu štvorcov
            if (squareX % 2 == 0)
                squareX++;

            // Both counts end odd, so that the centre index count / 2 has the same number of
            // squares on each side. An even count is raised, so 4 becomes 5 and the picture stays
            // covered.
            if (squareY % 2 == 0)
                squareY++;

            mapSize = clientSize;
            // New SquareItem objects are created every time; the objects of the previous grid now
            // live only in squareCache.
            mapSquares = new SquareItem[squareX, squareY];

            for (int sx = 0; sx < squareX; sx++)
                for (int sy = 0; sy < squareY; sy++)
                    mapSquares[sx, sy] = new SquareItem();

            // Get center square type and spread it
            int centerX = squareX / 2;
            int centerY = squareY / 2;

            // The centre square and its up to eight neighbours get their own types, which
            // LoadSquares uses for its download decisions and age limits. All other squares keep
            // the default type of SquareItem.
            mapSquares[centerX, centerY].squareType = SquareType.CenterSquare;

            for (int sx = centerX - 1; sx <= centerX + 1; sx++)
                for (int sy = centerY - 1; sy <= centerY + 1; sy++)
                {
                    // This keeps a grid that is one column or one row wide in range, where a
                    // neighbour index would be −1 or past the end.
                    if (sx >= 0 && sy >= 0 && sx < mapSquares.GetLength(0) && sy < mapSquares.GetLength(1))
                    {
                        if (sx != centerX || sy != centerY)
                            mapSquares[sx, sy].squareType = SquareType.MiddleSquare;
                    }
                }

            // Spočítanie startovacích bodu pre vykreslovanie
            int posX = (totalWidth - mapSquares.GetLength(0) * SQUARE_WIDTH) / 2;
            // These offsets centre the grid on the picture and are negative when it overhangs. For
            // example 660 − 3·274 = −162, so the first column starts 81 px left of the edge.
            int posY = (totalHeight - mapSquares.GetLength(1) * SQUARE_HEIGHT) / 2;

            // Vypočítanie pozície pre štvorce
            for (int sx = 0; sx < mapSquares.GetLength(0); sx++)
                for (int sy = 0; sy < mapSquares.GetLength(1); sy++)
                {
                    mapSquares[sx, sy].drawPosition = new Point(posX + sx * SQUARE_WIDTH, posY + sy * SQUARE_HEIGHT);
                    // A square's KID is the field at its centre, which LoadSquareFromCache and
                    // DownloadMap expand to the 7×7 block.
                    mapSquares[sx, sy].KID = SquareToKID(sx, sy);
                }

            return true;
        }

        /// <summary>
        /// Prevod na KID pre štvorec.
        /// </summary>
        /// <param name="x">X-ová pozícia.</param>
        /// <param name="y">Y-ová pozícia.</param>
        public int SquareToKID(int x, int y)
        {
            // Squares are 7 fields apart. The row offset is negated because rows grow downward
            // while Y grows toward the north. Example: with centre (0, 0) in a 3×3 grid, square
            // (0, 0) is (−7, 7).
            int centerX = mapSquares.GetLength(0) / 2;
            int centerY = mapSquares.GetLength(1) / 2;

            int offsetX = (x - centerX) * 7;
            int offsetY = (y - centerY) * -7;

            Point XY = Utils.KIDToXY(mapPosition);
            int absX = XY.X + offsetX;
            int absY = XY.Y + offsetY;

            // Each coordinate is wrapped into −400..400 by adding or subtracting 801 once. A
            // centre at x = 398 with the next column gives 405, which is stored as −396.
            if (absX > 400)
                absX -= 801;
            if (absY > 400)
                absY -= 801;

            if (absX < -400)
                absX += 801;
            if (absY < -400)
                absY += 801;

            return Utils.XYToKID(absX, absY);
        }

        /// <summary>
        /// Save old squares to cache.
        /// </summary>
        private void SaveOldToCache()
        {
            // The grid is null only before the first ShowMap; the trimming below runs either way.
            if (mapSquares != null)
            {
                for (int sx = 0; sx < mapSquares.GetLength(0); sx++)
                    for (int sy = 0; sy < mapSquares.GetLength(1); sy++)
                    {
                        SquareItem si = mapSquares[sx, sy];
                        // Pending and failed marks are dropped, so a square taken back from the
                        // cache starts clean and LoadSquares decides its download again.
                        si.doDownload = false;
                        si.downloadFailed = false;

                        // Ak je štvorec v cachi odstránime ho tam a pridáme ho znovu s aktuálnym časom.
                        if (squareCache.ContainsKey(si.KID))
                            squareCache.Remove(si.KID);

                        SquareItemEx sie = new SquareItemEx();
                        sie.cacheTime = DateTime.Now;
                        // The cache holds the grid's own SquareItem, so its bitmap and items are
                        // kept as they are, not copied.
                        sie.squareItem = si;
                        squareCache.Add(si.KID, sie);
                    }
            }

            // Vyslednú cachu zoradíme a nadbytočné štvorce z nej odstránime spolu s ich bmp.
            List<SquareItemEx> lsq = new List<SquareItemEx>(squareCache.Values);
            // SquareItemEx sorts oldest first, so the list is reversed to put the newest first.
            // Entries at index map_max_cached_items (default 50) and beyond are removed and their
            // bitmaps disposed.
            lsq.Sort();
            lsq.Reverse();

            // The limit comes from settings and defaults to 50 when it is not set.
            int maxSquares = server.sqlSettings.GetSetting("map_max_cached_items", 50);
            for (int i = lsq.Count - 1; i >= 0; i--)
            {
                SquareItemEx sqi;
                if (i >= maxSquares && squareCache.TryGetValue(lsq[i].squareItem.KID, out sqi))
                {
                    if (sqi.squareItem.bmp != null)
                        sqi.squareItem.bmp.Dispose();
                    sqi.squareItem.bmp = null;

                    squareCache.Remove(sqi.squareItem.KID);
                }
            }
            lsq.Clear();
        }

        /// <summary>
        /// Zobrazí alebo skryje tlačidla.
        /// </summary>
        /// <param name="value">Ak true zobrazí tlačidla.</param>
        private void ButtonsVisibility(bool value)
        {
            pNavigate.Visible = value;
            // Update paints the panel at once. ShowMap keeps the UI thread busy until every square
            // has been loaded, so without it the panel would appear late.
            if (pNavigate.Visible == true)
                pNavigate.Update();
        }

        /// <summary>
        /// Skryje mapu.
        /// </summary>
        public void HideMap()
        {
            this.SendToBack();
            // Its tooltip goes with it, and no pending one opens.
            pbMap_MouseLeave(this, EventArgs.Empty);
        }

        /// <summary>
        /// Zobrazí posledné umiestnenie mapy, ak nie je dostupné posledné umiestenie zobrazí sa a nastaví sa kidDefault.
        /// </summary>
        public void ShowMapLastPosition(int kidDefault)
        {
            // Coming back to the map keeps the last view; kidDefault applies only until the first
            // ShowMap.
            if (mapPosition != -1)
                ShowMap(mapPosition);
            else
                ShowMap(kidDefault);
        }

        /// <summary>
        /// Zobrazí mapu určenú súradnicami X a Y
        /// </summary>
        public void ShowMap(int X, int Y)
        {
            ShowMap(Utils.XYToKID(X, Y));  
        }

        /// <summary>
        /// Zobrazí mapu v jednotlivích kvadrantoch.
        /// </summary>
        /// <param name="kid">Strred mapy.</param>
        public void ShowMap(int kid)
        {
            // The main form finishes its pending paints before the long synchronous load below.
            Core.frmMain.Update();
            
            // Queued downloads of the previous view are dropped and a running one is cancelled.
            // Its completion then sees Cancelled and does not continue the chain.
            downloadList.Clear();

            if (webClient != null && webClient.IsBusy)
            {
                webClient.CancelAsync();
                webClient.Dispose();
                webClient = null;
            }

            // Zobrazenie/Skrytie tlačidiel.
            ButtonsVisibility(false);

            // A KID of -1 falls back to one fixed default field.
            if (kid == -1)
                kid = 320801;

            // The coordinate boxes follow the view. Their range is −400..400, and a value outside
            // it would make the assignment throw. Their ValueChanged event repaints the quadrant
            // picker.
            nudXPos.Value = Utils.KIDToXY(kid).X;
            nudYPos.Value = Utils.KIDToXY(kid).Y;

            // The database is read again for the new window, on the first square that misses the
            // bitmap cache.
            loadedFromSql = false;

            this.BringToFront();
            this.Update();

            // Nastavenie premennej mapPosition na začiatok
            mapPosition = kid;

            // Vykreslenie osi X a Y
            pXAxis.Invalidate();
            // Invalidate followed by Update paints the axis at once, from the mapPosition set just
            // above, instead of waiting for the next idle message.
            pXAxis.Update();

            pYAxis.Invalidate();
            pYAxis.Update();

            // A new backing bitmap is created only when the picture size has changed. Otherwise
            // the old one is cleared and shows the loading image until squares are drawn over it.
            if (pbMap.Image == null ||
                pbMap.Image.Width != pbMap.Width ||
                pbMap.Image.Height != pbMap.Height)
            {
                // The old Graphics and Image are disposed before they are replaced. This Graphics
                // serves only the loading screen; each square draw opens its own.
                if (graphics != null)
                    graphics.Dispose();
                graphics = null;

                if (pbMap.Image != null)
                    pbMap.Image.Dispose();
                pbMap.Image = null;
                
                pbMap.Image = new Bitmap(pbMap.Width, pbMap.Height);
                graphics = Graphics.FromImage(pbMap.Image);
                
                graphics.InterpolationMode = InterpolationMode.Low;
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                graphics.CompositingQuality = CompositingQuality.HighSpeed;
            }
            else
            {
                Brush br = new SolidBrush(pbMap.BackColor);
                graphics.FillRectangle(br, 0, 0, pbMap.Width, pbMap.Height);
                br.Dispose();
                // The loading image is placed 125 px left of and 25 px above the centre. Refresh
                // paints it at once because the work below blocks the message loop.
                graphics.DrawImageUnscaled(Properties.Resources.loading, pbMap.Width / 2 - 125, pbMap.Height / 2 - 25);
                pbMap.Refresh();
            }

            // Order matters. SaveOldToCache reads the old grid, so it must run before
            // CalculateSquares replaces it, and LoadSquares needs the new grid with its KIDs.
            mapPosition = kid;

            //
            // Pokúsime sa uložiť posledné squares do Cache.
            //
            SaveOldToCache();

            //
            // Vypočítanie nových squares.
            //
            CalculateSquares();

            //
            // Vykreslíme squares.
            //
            LoadSquares();
        }

        private void DebugLog(string text)
        {
        }

        /// <summary>
        /// Fills a square from the map data in the database; false when it found nothing.
        /// </summary>
        private bool LoadSquareFromCache(int sx, int sy)
        {
            // The database is read once per ShowMap, for the whole window.
            if (!loadedFromSql)
                LoadFromSQL();

            // The square's KID is its centre field, so offsets −3..3 cover its 7×7 block.
            SquareItem si = mapSquares[sx, sy];
            int kid = si.KID;
            bool found = false;

            // Cell (x, y) is the field at (cx + x − 3, cy + 3 − y), row 0 north, as ParseMap
            // places them.
            for (int y = 0; y < 7; y++)
                for (int x = 0; x < 7; x++)
                {
                    MapItem mi;
                    int itemKid = Utils.KIDOffset(kid, x - 3, 3 - y);

                    // A field missing from the data keeps the square's existing MapItem and only
                    // gets its KID, so the tooltip, the menus and the CID lookup still address the
                    // right field.
                    if (sqlData.TryGetValue(itemKid, out mi))
                    {
                        si.items[x, y] = mi;
                        found = true;
                    }
                    else
                        si.items[x, y].kid = itemKid;
                }

            return found;
        }

        private void LoadSquares()
        {
            int centerX = mapSquares.GetLength(0) / 2;
            int centerY = mapSquares.GetLength(1) / 2;

            // Walks rings outward from the centre square in odd sizes 1, 3, 5 and so on, until a
            // ring is at least as wide as the grid and as tall. Example: in a 3×5 grid the centre
            // is (1, 2); size 3 covers the eight squares around it, and size 5 adds only rows 0
            // and 4.
            for (int size = 1; size <= mapSquares.GetLength(0) || size <= mapSquares.GetLength(1); size += 2)
            {
                int x = centerX - size / 2;
                int y = centerY - size / 2;
                for (int sy = y; sy < y + size; sy++)
                {
                    if (sy < 0 || sy > mapSquares.GetLength(1) - 1)
                        continue;

                    for (int sx = x; sx < x + size; sx++)
                    {
                        if (sx < 0 || sx > mapSquares.GetLength(0) - 1)
                            continue;

                        // Interior cells of the block were handled by smaller rings, so only the
                        // border of the block is processed here.
                        if ((sx > x && sx < x + size - 1) && (sy > y && sy < y + size - 1))
                            continue;
                      
                        // Sources are tried in this order: the bitmap of an earlier view, then the
                        // database, then a download. Only a miss in the bitmap cache builds a new
                        // bitmap. A database miss on the centre square or a middle square queues
                        // that square; a normal square is drawn from whatever it has.
                        SquareItem si = mapSquares[sx, sy]; 

                        // Načítanie dát z bmp			
                        if (!LoadSquareFromBmpCache(sx, sy))
                        {
                            // Načítanie dát z cache (SQL)
                            if (!LoadSquareFromCache(sx, sy))
                                si.doDownload = (si.squareType != SquareType.NormalSquare);
                            
                            DrawToSquare(sx, sy);
                        }

                        if (!si.doDownload)
                        {
                            // Age limits in minutes come from settings, with defaults of 200 for
                            // normal squares, 60 for middle squares and 1 for the centre square. A
                            // centre square whose minDateTime is two minutes old is queued. A
                            // normal square never gets doDownload here, whatever its age, because
                            // of the type test.
                            int minutes = server.sqlSettings.GetSetting("map_max_minutes_normal_square", 200);

                            if (si.squareType == SquareType.CenterSquare)
                                minutes = server.sqlSettings.GetSetting("map_max_minutes_center_square", 1);
                            else if (si.squareType == SquareType.MiddleSquare)
                                minutes = server.sqlSettings.GetSetting("map_max_minutes_middle_square", 60);

                            if (si.minDateTime.AddMinutes(minutes) < DateTime.Now)
                                si.doDownload = (si.squareType != SquareType.NormalSquare);
                        }

                        // Vykreslenie squaru na mapu.
                        DrawSquareToMap(sx, sy);

                        // The square is already drawn and shows a pending-download text until its
                        // reply arrives.
                        if (si.doDownload)
                            downloadList.Add(new DownloadItem(si.KID, sx, sy));
                    }
                }
            }

            // Zobrazenie/Skrytie tlačidiel.
            ButtonsVisibility(true);
           
            // Downloads start only after every square has been drawn. This sends the first one,
            // and each completion sends the next, so only one request is ever running.
            DownloadSquares();
        }

        /// <summary>
        /// Stiahne mapu.
        /// </summary>
        private void DownloadSquares()
        {
            if (downloadList.Count == 0)
                return;

            // Takes the head of the queue, so squares are fetched in ring order, centre first.
            DownloadItem di = downloadList[0];
            downloadList.Remove(di);

            DownloadMap(di.kid, di.sx, di.sy);
        }

        /// <summary>
        /// Stiahne mapu pre jednotlivý štvorec.
        /// </summary>
        /// <param name="kid">Stred mapy.</param>
        /// <param name="sx">X-ová pozícia squaru.</param>
        /// <param name="sy">Y-ová pozícia squaru.</param>
        public void DownloadMap(int kid, int sx, int sy)
        {
            // With kid -1 the grid's flags are left alone and the request covers the block around
            // KID 0; ParseMap then uses that reply to set the first position.
            if (kid != -1)
                mapSquares[sx, sy].doDownload = false;

            kid = (kid == -1 ? 0 : kid);

            string urlString;
            Point XY = Utils.KIDToXY(kid);

            // The request covers the square's 7×7 block. For a centre at (10, −20) it asks for x
            // 7..13 and y −23..−17.
            urlString = string.Format("http://{0}/ajax.php?f=k7&x={1}&y={2}&xx={3}&yy={4}", server.ServerName, XY.X - 3, XY.Y - 3, XY.X + 3, XY.Y + 3);

            // A client still busy from an earlier request is cancelled and disposed. Its
            // completion then reports Cancelled and ends that chain.
            if (webClient != null)
            {
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                }
                webClient.Dispose();
                webClient = null;
            }

            webClient = new WebClient();

            // Nastavenie štandardných hlavičiek.
            webClient.Headers.Add(HttpRequestHeader.UserAgent, @"Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; WOW64; SLCC1; .NET CLR 2.0.50727; .NET CLR 3.0.04506; .NET CLR 3.5.21022)");
            webClient.Headers.Add(HttpRequestHeader.Accept, @"*/*");
            webClient.Headers.Add(HttpRequestHeader.AcceptLanguage, @"sk");
            webClient.Headers.Add(HttpRequestHeader.Referer, string.Format("http://{0}/karte.php", server.ServerName));
            webClient.Headers.Add("Cookie:" + Utils.GetUrlCookies(server.ServerName));

            webClient.Proxy = WebRequest.DefaultWebProxy;
            webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;

            webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(webClient_DownloadDataCompleted);
            // The grid position travels as UserState. WebClient raises the completion through the
            // synchronization context it captured at the call, which on the WinForms UI thread
            // lets the handler draw directly.
            webClient.DownloadDataAsync(new Uri(urlString), new Point(sx, sy));
        }

        /// <summary>
        /// Spracuje dáta po stiahnuti mapy pre squares[sx,sy].
        /// </summary>
        public void webClient_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            // The indices belong to the view that sent the request. A newer ShowMap cancels the
            // request, so a cancelled reply is dropped without touching the grid and without
            // sending the next one.
            Point sp = (Point)e.UserState;
            if (!e.Cancelled && e.Error == null)
            {
                UTF8Encoding enc = new UTF8Encoding();
                // The reply is decoded as UTF-8 whatever its headers say.
                string json = enc.GetString(e.Result);

                // Zparsujeme stiahnuté dáta.
                if (ParseMap(json, sp.X, sp.Y))
                {
                    // Ok
                    DrawToSquare(sp.X, sp.Y);
                    DrawSquareToMap(sp.X, sp.Y);
                }
                else
                {
                    // Chyba
                    mapSquares[sp.X, sp.Y].downloadFailed = true;
                    // A parse failure repaints the square with the error text; the items it had
                    // before remain.
                    DrawSquareToMap(sp.X, sp.Y);
                }

                // After a success or a parse failure, the chain goes on with the next queued
                // square.
                DownloadSquares();
            }
            else
            {
                // Zrušené alebo chyba

                if (!e.Cancelled)
                {
                    // A network error marks the square as failed and also moves on, so one bad
                    // square does not stop the rest.
                    mapSquares[sp.X, sp.Y].downloadFailed = true;
                    DrawSquareToMap(sp.X, sp.Y);

                    DownloadSquares();
                }

            }

        }

        /// <summary>
        /// Spracuje JSON dáta, ktoré sme dostali po stiahnutí mapy.
        /// </summary>
        /// <param name="json">JSON dáta.</param>
        /// <param name="sx">X-ová pozícia v mape squares[SX,SY].</param>
        /// <param name="sy">Y-ová pozícia v mape squares[SX,SY].</param>
        public bool ParseMap(string json, int sx, int sy)
        {
            bool result = false;

            int tryPos = -1;

            // All writes for one reply run inside one transaction, which is committed in every
            // branch below, including failure.
            using (DbTransaction transaction = DB.BeginTransaction())
            {
                using (DbCommand cmd = DB.CreateCommand())
                using (DbCommand cmd1 = DB.CreateCommand())
                {
                    // INSERT OR REPLACE overwrites the row a field had before. The ten values go
                    // in the table's column order: KID, x, y, village, owner, race, alliance,
                    // population, image, time.
                    cmd.CommandText = "INSERT OR REPLACE INTO `x_world_cache` VALUES(?,?,?,?,?,?,?,?,?,?)";
                    // This statement shares the first three parameter objects with cmd, so KID, x
                    // and y are set once per cell for both statements. Its own two parameters
                    // carry the CID and the field type.
                    cmd1.CommandText = "INSERT OR REPLACE INTO `x_world_cid` (map_id,map_x,map_y,map_cid,map_resources) VALUES(?,?,?,?,?)";

                    DbParameter cmd_param1 = cmd.CreateParameter();
                    DbParameter cmd_param2 = cmd.CreateParameter();
                    DbParameter cmd_param3 = cmd.CreateParameter();
                    DbParameter cmd_param4 = cmd.CreateParameter();
                    DbParameter cmd_param5 = cmd.CreateParameter();
                    DbParameter cmd_param6 = cmd.CreateParameter();
                    DbParameter cmd_param7 = cmd.CreateParameter();
                    DbParameter cmd_param8 = cmd.CreateParameter();
                    DbParameter cmd_param9 = cmd.CreateParameter();
                    DbParameter cmd_param10 = cmd.CreateParameter();

                    cmd.Parameters.Add(cmd_param1);
                    cmd.Parameters.Add(cmd_param2);
                    cmd.Parameters.Add(cmd_param3);
                    cmd.Parameters.Add(cmd_param4);
                    cmd.Parameters.Add(cmd_param5);
                    cmd.Parameters.Add(cmd_param6);
                    cmd.Parameters.Add(cmd_param7);
                    cmd.Parameters.Add(cmd_param8);
                    cmd.Parameters.Add(cmd_param9);
                    cmd.Parameters.Add(cmd_param10);

                    DbParameter cmd1_param4 = cmd1.CreateParameter();
                    DbParameter cmd1_param5 = cmd1.CreateParameter();

                    cmd1.Parameters.Add(cmd_param1);
                    cmd1.Parameters.Add(cmd_param2);
                    cmd1.Parameters.Add(cmd_param3);
                    cmd1.Parameters.Add(cmd1_param4);
                    cmd1.Parameters.Add(cmd1_param5);
                   
                    DateTime dt = DateTime.Now;
                    // Items are collected here and copied into the square only after all 49 cells
                    // have parsed, so a failing cell leaves the square's old items in place.
                    MapItem[] items = new MapItem[7 * 7];

                    // The reply is an array of arrays of cells. It is flattened into jsa and must
                    // total exactly 49 cells, otherwise the square is marked as failed.
                    // A reply that is no such array leaves jsa empty.
                    JsonArray jsa = new JsonArray();
                    try
                    {
                        JsonArray jsaFirst = (JsonArray)JsonConvert.Import(json);

                        for (int i = 0; i < jsaFirst.Length; i++)
                        {
                            JsonArray jsaSecond = jsaFirst.GetArray(i);
                            for (int j = 0; j < jsaSecond.Length; j++)
                                jsa.Add(jsaSecond.GetArray(j));
                        }
                    }
                    catch (Exception)
                    {
                        jsa = new JsonArray();
                    }

                    // Potvrdíme správnosť importovaných dát.
                    if (jsa.Count == 49)
                    {
                        try
                        {
                            // Parsovanie dat
                            for (int k = 0; k < 49; k++)
                            {
                                // Reply cell k lands at column k / 7 and row 6 − k % 7 of the
                                // row-major items array, so the reply is stored column by column
                                // from the west, each column from the south upward. Example: k = 9
                                // gives y = 15, then 49 − (7 − 1 + 14) = 29, which is row 4,
                                // column 1.
                                int y;

                                if (k < 7)
                                    y = k * 7;
                                else
                                    y = (k % 7) * 7 + k / 7;

                                y = 49 - ((7 - (y % 7) + y / 7 * 7));


                                JsonArray ja = jsa.GetArray(k);

                                MapItem mi = items[y] = new MapItem();
                                mi.cacheType = CacheType.NEW;
                                // Cell layout read here: 0 x, 1 y, 2 field type, 4 CID, 5 image,
                                // and for owned fields also 6 village, 7 owner, 8 population, 9
                                // alliance.
                                mi.image = ja.GetString(5);
                                cmd_param9.Value = mi.image;

                                // A field counts as owned when its cell has more than nine entries
                                // and a non-empty owner. A population that does not parse becomes
                                // −1.
                                if (ja.Count > 9 && ja.GetString(7) != "")
                                {
                                    mi.village = ja.GetString(6);
                                    cmd_param4.Value = mi.village;

                                    mi.username = ja.GetString(7);
                                    cmd_param5.Value = mi.username;

                                    if (!int.TryParse(ja.GetString(8), out mi.population))
                                        mi.population = -1;

                                    cmd_param8.Value = mi.population;

                                    mi.alliance = ja.GetString(9);
                                    cmd_param7.Value = mi.alliance;

                                    int sxi = int.Parse(ja.GetString(0));
                                    int syi = int.Parse(ja.GetString(1));

                                    mi.kid = Utils.XYToKID(sxi, syi);
                                    cmd_param1.Value = mi.kid;
                                    cmd_param2.Value = sxi;
                                    cmd_param3.Value = syi;

                                    // The reply carries no race, so an item whose race is Unknown
                                    // is looked up. The owner map is tried first, then x_world by
                                    // owner name, where the first row returned decides. A race
                                    // found there is remembered for the owner's next cells.
                                    if (mi.race == RaceType.Unknown)
                                    {
                                        // Sprava sa pokuse najskor z cache.
                                        sqlRaces.TryGetValue(mi.username, out mi.race);

                                        // Potom sa pokúsime z tabuľky x_world.
                                        if (mi.race == RaceType.Unknown)
                                        {
                                            using (DbCommand cmd2 = DB.CreateCommand())
                                            {
                                                cmd2.CommandText = "SELECT map_tribe FROM `x_world` WHERE map_owner_name = ?";

                                                DbParameter ownerParam = cmd2.CreateParameter();
                                                ownerParam.Value = mi.username;
                                                cmd2.Parameters.Add(ownerParam);

                                                object tribe = cmd2.ExecuteScalar();
                                                if (tribe != null)
                                                {
                                                    mi.race = (RaceType)Convert.ToInt32(tribe);
                                                    sqlRaces[mi.username] = mi.race;
                                                }
                                            }
                                        }
                                    }


                                    cmd_param6.Value = mi.race;

                                }
                                else
                                {
                                    // An unowned field stores empty texts, population −1 and race
                                    // Unknown. HLFreeOase and the −1 tests in both drawing methods
                                    // depend on exactly these values.
                                    int sxi = int.Parse(ja.GetString(0));
                                    int syi = int.Parse(ja.GetString(1));
                                    mi.kid = Utils.XYToKID(sxi, syi);
                                    cmd_param1.Value = mi.kid;
                                    cmd_param2.Value = sxi;
                                    cmd_param3.Value = syi;

                                    mi.village = "";
                                    cmd_param4.Value = "";

                                    mi.username = "";
                                    cmd_param5.Value = "";

                                    mi.population = -1;
                                    cmd_param8.Value = -1;

                                    mi.alliance = "";
                                    cmd_param7.Value = "";

                                    mi.race = RaceType.Unknown;
                                    cmd_param6.Value = RaceType.Unknown;
                                }

                                // The CID and the field type go to x_world_cid. A non-numeric
                                // field type makes int.Parse throw, which fails the whole square,
                                // while the rows already written stay because the transaction is
                                // still committed.
                                cmd1_param4.Value = ja.GetString(4);
                                mi.datetime = dt;
                                cmd_param10.Value = dt;

                                mi.fieldType = int.Parse(ja.GetString(2));
                                cmd1_param5.Value = mi.fieldType;
                          
                              

                                // Failed inserts are ignored cell by cell, so the grid can show
                                // data that the database did not keep.
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                }

                                try
                                {
                                    cmd1.ExecuteNonQuery();
                                }
                                catch
                                {
                                }

                                // Cell 24 is the centre of the block, column 3 and row 3. When no
                                // position is set yet, its KID becomes the view once the
                                // transaction is done.
                                if (k == 24 && mapPosition == -1)
                                    tryPos = (int)cmd_param1.Value;

                            }

                            // Uložíme získané dáta do pamäte.
                            for (int k = 0; k < 49; k++)
                            {
                                // items is row-major: index k is column k % 7 and row k / 7, the
                                // layout that LoadSquareFromCache and the drawing code read.
                                int y = k / 7;
                                int x = k % 7;

                                mapSquares[sx, sy].items[x, y] = items[k];
                            }
                            result = true;
                        }
                        catch (Exception)
                        {
                            mapSquares[sx, sy].downloadFailed = true;

                            result = false;
                        }

                    }
                    else
                    {
                        // Nezvyklý počet
                        mapSquares[sx, sy].downloadFailed = true;

                        result = false;
                    }

                }

                transaction.Commit();
            }

            // The map is re-centred only after the transaction has closed. ShowMap rebuilds the
            // grid and starts a new download chain.
            if (tryPos != -1)
                ShowMap(tryPos);

            return result;
        }

        /// <summary>
        /// Full redraw of squares.
        /// </summary>
        private void FullRedrawMap()
        {
            // Rebuilds the grid at the same centre, so a resize that changes the number of squares
            // takes effect. Unlike RedrawMap, this reloads the data and may download again.
            if (mapPosition != -1)
                ShowMap(mapPosition);
        }

        /// <summary>
        /// Prekreslí mapu. 
        /// </summary>
        private void RedrawMap()
        {
            if (mapSquares == null)
                return;

            int centerX = mapSquares.GetLength(0) / 2;
            int centerY = mapSquares.GetLength(1) / 2;

            // Sizes grow until the block covers both the columns and the rows, as in LoadSquares.
            // Each pass repaints the whole size × size block, not only its ring.
            for (int size = 1; size <= mapSquares.GetLength(0) || size <= mapSquares.GetLength(1); size += 2)
            {
                int x = centerX - size / 2;
                int y = centerY - size / 2;
                for (int sy = y; sy < y + size; sy++)
                {
                    if (sy < 0 || sy > mapSquares.GetLength(1) - 1)
                        continue;

                    for (int sx = x; sx < x + size; sx++)
                    {
                        if (sx < 0 || sx > mapSquares.GetLength(0) - 1)
                            continue;

                        // Only squares that already have a bitmap are composited. Overlays are
                        // redrawn from the current flags, highlights and settings, and nothing is
                        // reloaded or downloaded.
                        if (mapSquares[sx, sy].bmp != null)
                            DrawSquareToMap(sx, sy);

                    }
                }
            }
        }

        /// <summary>
        /// Nacíta dáta z bmp cache do squares.
        /// </summary>
        /// <param name="sx">X-ová pozícia v squares[X,Y]</param>
        /// <param name="sy">Y-ová pozícia v squares[X,Y]</param>
        /// <returns>
        /// true  - ak bolo načítanie úspešné.
        /// false - ak načítanie zlyhalo.
        /// </returns>
        private bool LoadSquareFromBmpCache(int sx, int sy)
        {
            SquareItem square = mapSquares[sx, sy];
            SquareItem si = null;

            SquareItemEx si_ex = null;
            squareCache.TryGetValue(square.KID, out si_ex);

            if (si_ex != null)
                si = si_ex.squareItem;

            if (si == null)
                return false;

            // The cached bitmap is taken over even when it is null. The square then counts as a
            // miss, and LoadSquares has DrawToSquare build it a new one.
            square.bmp = si.bmp;

            if (si.bmp == null)
                return false;

            // Items are copied by reference, so the grid square and the cached square share the
            // same MapItem objects and the same Bitmap. They get the flags kept since they were
            // cached.
            for (int i = 0; i < 7; i++)
                for (int j = 0; j < 7; j++)
                {
                    square.items[i, j] = si.items[i, j];
                    ApplyKeptFlags(square.items[i, j]);
                }

            return true;
        }

        /// <summary>
        /// Vykreslí aktuálny squarebmp do pbMap.Image.
        /// </summary>
        /// <param name="sx">X-ová pozícia v squares[SX,SY]</param>
        /// <param name="sy">Y-ová pozícia v squares[SX,SY]</param>
        private void DrawSquareToMap(int sx, int sy)
        {
            SquareItem square = mapSquares[sx, sy];

            // Each call opens a fresh Graphics on the picture's image. The square's bitmap is
            // opaque, so drawing it first wipes the overlays left by the previous pass over that
            // square.
            Graphics g = Graphics.FromImage(pbMap.Image);

            g.InterpolationMode = InterpolationMode.Low;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.CompositingQuality = CompositingQuality.HighSpeed;

            g.DrawImage(square.bmp, square.drawPosition);

            // Squares of type NORMAL or SQL get the same light silver layer at alpha 64.
            if (square.cacheType == CacheType.NORMAL)
            {
                Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(64, Color.Silver));
                g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
                hlbr.Dispose();
            }

            if (square.cacheType == CacheType.SQL)
            {
                Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(64, Color.Silver));
                g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
                hlbr.Dispose();
            }

            if (square.cacheType == CacheType.CACHE)
			{
				// Age bands for CACHE squares. Past 60 minutes an alpha-16 layer is drawn, and from 5
				// to 60 minutes an alpha-0 fill leaves the image as it is. Past 120 and past 180
				// minutes each adds another translucent layer (alpha 20, then 24), so a square
				// older than three hours carries all three.
				if (square.minDateTime.AddMinutes(60) < DateTime.Now)
				{
					Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(16, Color.Silver));
					g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
					hlbr.Dispose();
				}
				else if (square.minDateTime.AddMinutes(5) < DateTime.Now)
				{
					Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(0, Color.Silver));
					g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
					hlbr.Dispose();
				}

				if (square.minDateTime.AddMinutes(120) < DateTime.Now)
				{
					Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(20, Color.Silver));
					g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
					hlbr.Dispose();
				}

				if (square.minDateTime.AddMinutes(180) < DateTime.Now)
				{
					Brush hlbr = new System.Drawing.SolidBrush(Color.FromArgb(24, Color.Silver));
					g.FillRectangle(hlbr, square.drawPosition.X, square.drawPosition.Y, SQUARE_WIDTH, SQUARE_HEIGHT);
					hlbr.Dispose();
				}
		
			}

			// The setting is read on every call, so toggling the menu item takes effect at the
			// next RedrawMap.
			bool showFlags = server.sqlSettings.GetSetting("map_show_flags", true);

			StringFormat strf = new StringFormat();
			strf.Alignment = StringAlignment.Near;
			strf.LineAlignment = StringAlignment.Center;

			Font fnt = new Font("Tahoma", 5);
			Brush brBlack = new SolidBrush(Color.Black);
			Pen pen = null;

			for (int y = 0; y < 7; y++)
			for (int x = 0; x < 7; x++)
			{
                MapItem mi = square.items[x, y];
                // Cells are 39×29 px from the square's corner, so cell (6, 6) starts 234 px right
                // and 174 px down.
                int posX = square.drawPosition.X + x * 39;
				int posY = square.drawPosition.Y + y * 29;

                // Only one highlight applies per cell, in this order: race, alliance, player, free
                // oasis, population, field type. Population band n matches 100·n − 100 ≤
                // population < 100·n. Example: n = 3 matches 200..299, and n = 11 also matches
                // anything above 1000. A free oasis has no owner, population -1 and an image of
                // "o" plus its number 1..12.
                Brush hlbr = null;

                if (HLRace && mi.race != RaceType.Unknown)
                {
                    switch (mi.race)
                    {
                        case RaceType.Gaul: 
                            hlbr = new SolidBrush(Color.FromArgb(64, Color.Blue)); 
                            break;

                        case RaceType.Teuton: 
                            hlbr = new SolidBrush(Color.FromArgb(64, Color.Yellow)); 
                            break;

                        case RaceType.Roman:
                            hlbr = new SolidBrush(Color.FromArgb(64, Color.Green)); 
                            break;

                        case RaceType.Unknown:
                            hlbr = new SolidBrush(Color.FromArgb(0, Color.White)); 
                            break;

                        default:
                            break;
                    }
                }
                else if (HLAlly != null && mi.alliance == HLAlly)
                    hlbr = new SolidBrush(Color.FromArgb(64, Color.Blue));
                else if (HLPlayer != null && mi.username == HLPlayer)
                    hlbr = new SolidBrush(Color.FromArgb(64, Color.Blue));
                else if (HLFreeOase && mi.username == "" && mi.population == -1 && Regex.IsMatch(mi.image, @"^o\d+$"))
                    hlbr = new SolidBrush(Color.FromArgb(64, Color.Blue));
                else if (
                            (HLPopulation != 0 &&
                            mi.population < (HLPopulation * 100) &&
                            mi.population >= ((HLPopulation * 100) - 100)
                            )
                            || (HLPopulation == 11 && mi.population > 1000)
                        )
                    hlbr = new SolidBrush(Color.FromArgb(64, Color.Red));
                else if (HLFields != 0 && mi.fieldType == HLFields)
                    hlbr = new SolidBrush(Color.FromArgb(64, Color.Blue));

                if (hlbr != null)
                {
                    g.FillRectangle(hlbr, posX + 3, posY + 3, 34, 24);
                    hlbr.Dispose();
                    hlbr = null;
                }

                if (mi.username != "")
                {
                    // The border colour comes from the highlight rules. A village gets its dashed
                    // frame again over the one in the bitmap; an owned field without population
                    // gets a 5×5 dot near its top-right corner.
                    pen = new Pen(GetVillageBorderColor(mi.username, mi.alliance));

                    if (mi.population != -1)
                    {
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = VILLAGE_BORDER_PATTERN;
                        g.DrawRectangle(pen, posX + 1, posY + 1, 37, 27);
                    }
                    else
                        g.FillRectangle(pen.Brush, posX + 31, posY + 4, 5, 5);

                    pen.Dispose();
                    pen = null;
                }

				if (mi.flagID != 0)
				{
					if (showFlags)
					{
						Color clrFlag = Color.Black;
                        Color flagColor;
                        // A flag ID with no entry in flagTypesColors is drawn black. The triangle
                        // fills the bottom-left corner of the cell with 6 px legs.
                        if (flagTypesColors.TryGetValue(mi.flagID, out flagColor))
                            clrFlag = flagColor;

                        Point[] flagTrian = new Point [3];
                        flagTrian[0] = new Point(posX + 1, posY + 22);
                        flagTrian[1] = new Point(posX + 1, posY + 28);
                        flagTrian[2] = new Point(posX + 7, posY + 28);
                        flagTrian[2] = new Point(posX + 7, posY + 28);

                        // Anti-aliasing is switched on only for the triangle and reset afterwards,
                        // so the rectangles stay on the fast path.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        Brush brFlag = new SolidBrush(clrFlag);
                        pen = new Pen(Helpers.RGBHSL.ModifyBrightness(clrFlag, 0.8f));
                        g.FillPolygon(brFlag, flagTrian);
                        g.DrawPolygon(pen, flagTrian);
                        g.SmoothingMode = SmoothingMode.HighSpeed;

                        brFlag.Dispose();
                        brFlag = null;

                        pen.Dispose();
                        pen = null;
					}
				}

				// U marks a cranny value other than −1 and P a non-empty note, so a field with
				// both shows UP at its left. Nothing is written for a field without a village
				// name.
				string notes = "";

				if (mi.cranny != -1)
					notes = "U";

				if (mi.note != "")
					notes += "P";

				if (notes != "" && mi.village != "")
				{
					Rectangle rect = new Rectangle(posX + 3, posY + 10, 13, 10);
					g.DrawString(notes, fnt, brBlack, rect, strf);
				}
			}

            // A pending or failed square shows a large half-transparent status text across the
            // whole square; pending takes precedence.
            if (square.doDownload || square.downloadFailed)
			{
				Font fntR = new Font("Tahoma", 15);
				StringFormat strfR = new StringFormat();
				strfR.Alignment = StringAlignment.Center;
                strfR.LineAlignment = StringAlignment.Center;

                string text;

                if (square.doDownload)
                    text = "sťahovanie dát...";
                else
                    text = "chyba pri sťahovaní!";

				using (Brush brText = new SolidBrush(Color.FromArgb(128, Color.Black)))
					g.DrawString(text, fntR, brText, new Rectangle(square.drawPosition, new Size(SQUARE_WIDTH, SQUARE_HEIGHT)), strfR);

				strfR.Dispose();
				fntR.Dispose();
			}

            //
            // Vymazanie objektov z pamäte
            g.Dispose();
            strf.Dispose();
            fnt.Dispose();
            brBlack.Dispose();

            if (pen != null)
                pen.Dispose();

			// Invalidate
			Rectangle rect1 = new Rectangle(mapSquares[sx, sy].drawPosition, new Size(SQUARE_WIDTH, SQUARE_HEIGHT));
			// Only this square's rectangle is invalidated, so the picture repaints square by
			// square while data arrives.
			this.pbMap.Invalidate(rect1);
		}

		/// <summary>
		/// Vyplní squares[sx,sy].bmp dátami.
		/// </summary>
		/// <param name="sx">X-ová pozícia v squares[SX,SY]</param>
		/// <param name="sy">Y-ová pozícia v squares[SX,SY]</param>
		private void DrawToSquare(int sx, int sy)
		{
            // Any bitmap the square held is disposed before the new one is made.
            SquareItem square = mapSquares[sx, sy];

            if (square.bmp != null)
                square.bmp.Dispose();

			square.bmp = new Bitmap(SQUARE_WIDTH, SQUARE_HEIGHT);

			Graphics g = Graphics.FromImage(square.bmp);
            g.InterpolationMode = InterpolationMode.Low;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.CompositingQuality = CompositingQuality.HighSpeed;

            // The background is opaque, which lets DrawSquareToMap wipe old overlays just by
            // drawing this bitmap.
            g.FillRectangle(new SolidBrush(Color.FromArgb(205, 234, 171)), new Rectangle(0, 0, SQUARE_WIDTH, SQUARE_HEIGHT));

			Font fnt = new Font("Tahoma", 6);
            Font fnt5 = new Font("Tahoma", 5);
            Font fnt10 = new Font("Tahoma", 10);

			Brush brBlack = new SolidBrush(Color.Black);
            Brush brWhite50 = new SolidBrush(Color.FromArgb(92, Color.White));

            RectangleF rect1;

			StringFormat strf = new StringFormat();
			strf.Alignment = StringAlignment.Far;
			strf.LineAlignment = StringAlignment.Center;

            // strfNear
            StringFormat strfNear = new StringFormat();
            strfNear.Alignment = StringAlignment.Near;
            strfNear.LineAlignment = StringAlignment.Center;

            // strf1
            StringFormat strf1 = new StringFormat();
            strf1.Alignment = StringAlignment.Center;
            strf1.LineAlignment = StringAlignment.Center;
            
			string imgLast = null;

			Bitmap imgBitmap = null;

			// Vykreslí štvorčeky s dátami
            // a vyplní ich pozadie.
			for (int y = 0; y < 7; y++)
			for (int x = 0; x < 7; x++)
			{
				MapItem mi = square.items[x, y];

                // Update Cache to Flags ....
                ApplyKeptFlags(mi);

                // Same 39×29 cell grid as in DrawSquareToMap, here relative to the bitmap's own
                // origin.
                int posX = (x) * 39;
                int posY = (y) * 29;

                // obrázky
                string img = mi.image;

                // A new pen for each cell starts grey and is disposed at the end of the cell.
                Pen backPen = new Pen(Color.FromArgb(170, 170, 170));

                if (myAlliance != null && myAlliance != "" && myAlliance == mi.alliance)
                    backPen.Color = Color.FromArgb(00, 36, 255);

                // Vyplnenie pozadia okolo dedinky.
                if (img.Length > 2 && img[0] == 'b')
                {
                    // Image names with a third character are 'b' icons carrying a digit. The digit
                    // '0' marks the user's own village, whose alliance and owner are written to
                    // settings and to myAlliance and myUsername whenever they differ.
                    if (img[2] == '0')
                    {
                        backPen.Color = Color.FromArgb(253, 198, 1);

                        if(myAlliance != mi.alliance)
                        {
                            server.sqlSettings.SetSetting("alliance", mi.alliance);
                            myAlliance = mi.alliance;
                        }

                        if(myUsername != mi.username)
                        {
                            server.sqlSettings.SetSetting("username", mi.username);
                            myUsername = mi.username;
                        }

                    }
                    else if (img[2] == '1')
                        backPen.Color = Color.FromArgb(00, 183, 0);
                    else if (img[2] == '2')
                        backPen.Color = Color.FromArgb(255, 00, 00);
                    else if (img[2] == '3')
                        backPen.Color = Color.FromArgb(00, 36, 255);
                    else if (img[2] == '4')
                        backPen.Color = Color.FromArgb(170, 170, 170);
                    else if (img[2] == '5')
                        backPen.Color = Color.FromArgb(1, 234, 230);

                    // The digit is cut off, leaving the two-letter icon name, the same form
                    // LoadFromSQL produces.
                    img = img.Substring(0, 2);
                }

                // Consecutive cells with the same image reuse one bitmap; the previous one is
                // disposed when the name changes, and the last one at the end.
                if (imgLast != img)
                {
                    if (imgBitmap != null)
                        imgBitmap.Dispose();
                    // GetObject returns null for an unknown name, and then no image is drawn for
                    // that cell.
                    imgBitmap = (Bitmap)Properties.Resources.ResourceManager.GetObject(img);
                }

                if (imgBitmap != null)
                {
                    g.DrawImage(imgBitmap, posX + 1, posY + 1);
                }
                
                if (mi.username != "")
                {
                    // For owned fields this replaces whatever colour was picked above, so the
                    // highlight rules decide the frame and the dot.
                    backPen.Color = GetVillageBorderColor(mi.username, mi.alliance);

                    // Dedinka
                    if (mi.population != -1)
                    {
                        backPen.DashStyle = DashStyle.Custom;
                        backPen.DashPattern = VILLAGE_BORDER_PATTERN;
                        g.DrawRectangle(backPen, posX + 1, posY + 1, 37, 27);
                        rect1 = new RectangleF(posX + 3, posY + 2, 34, 10);

                        // A half-transparent strip at the top of the cell holds the population,
                        // right-aligned, and "A" or "-" on the left for member of an alliance or
                        // none.
                        g.FillRectangle(brWhite50, rect1);

                        // Populacia
                        g.DrawString(mi.population.ToString(), fnt, brBlack, rect1, strf);
                        // Allianca
                        string str = (mi.alliance != "" ? "A" : "-");
                        g.DrawString(str, fnt, brBlack, rect1, strfNear);
                        // Narod
                        string race = "";
                        // Race codes drawn bottom right: GE for Teuton, GA for Gaul, RI for Roman,
                        // NA for Natar, and "?" for anything else.
                        switch (mi.race)
                        {
                            case RaceType.Teuton: race = "GE"; break;
                            case RaceType.Gaul: race = "GA"; break;
                            case RaceType.Roman: race = "RI"; break;
                            case RaceType.Natar: race = "NA"; break;
                            default: race = "?";break;
                        }
                        rect1 = new RectangleF(posX + 3, posY + 18, 34, 10);
                        g.DrawString(race, fnt, brBlack, rect1, strf);
                    }
                    else
                    {
                        // Bodka
                        rect1 = new RectangleF(posX + 31, posY + 4, 5, 5);
                        g.FillRectangle(backPen.Brush, rect1);
                    }
                }

                // One pen a cell, its colour set by the rules above.
                backPen.Dispose();
                imgLast = img;
            }

            //
            // Vymazanie uvoľnenie objektov z pamäte
			strf.Dispose();
            strfNear.Dispose();
            strf1.Dispose();

			fnt.Dispose();
            fnt5.Dispose();
            fnt10.Dispose();

			brBlack.Dispose();
            brWhite50.Dispose();

			g.Dispose();

			if (imgBitmap != null)
				imgBitmap.Dispose();


		}

        private Color GetVillageBorderColor(string username, string alliance)
        {
            // Rules are tried in list order and the first match wins; with no match the border is
            // the default grey, 170, 170, 170.
            foreach (Highlight highlight in highlights)
            {
                switch (highlight.HighlightType)
                {
                    case HighlightType.MYVILLAGE:
                        if(myUsername != "" && myUsername == username)
                            return highlight.Color;
                        break;

                    case HighlightType.MYALLIANCE:

                        if (myAlliance != "" && myAlliance == alliance)
                            return highlight.Color;

                        break;

                    // An alliance with no diplomacy row matches none of ALLY, ENEMY or NAP.
                    case HighlightType.ALLY:
                        DiplomacyType type = DiplomacyType.None;
                        sqlDiplomacy.TryGetValue(alliance, out type);

                        if (type == DiplomacyType.Alliance)
                            return highlight.Color;
                        break;

                    case HighlightType.ENEMY:
                        type = DiplomacyType.None;
                        sqlDiplomacy.TryGetValue(alliance, out type);

                        if (type == DiplomacyType.Enemy)
                            return highlight.Color;
                        break;

                    case HighlightType.NAP:
                        type = DiplomacyType.None;
                        sqlDiplomacy.TryGetValue(alliance, out type);

                        if (type == DiplomacyType.NonAggressionPact)
                            return highlight.Color;
                        break;

                    case HighlightType.PLAYER:
                        switch (highlight.ConditionType)
                        {
                            // Comparison ignores case, through ToLower on both sides.
                            case HighlightConditionType.IS_EXACTLY:
                                if (username.ToLower() == highlight.ConditionText.ToLower())
                                    return highlight.Color;
                               break;

                           case HighlightConditionType.CONTAINS:
                                // An empty ConditionText matches every name, since Contains("") is
                                // always true.
                                if (username.ToLower().Contains(highlight.ConditionText.ToLower()))
                                    return highlight.Color;
                                break;

                           case HighlightConditionType.REGEX:
                               // An invalid pattern makes Regex.IsMatch throw ArgumentException
                               // here, during drawing.
                               if (Regex.IsMatch(username, highlight.ConditionText, RegexOptions.IgnoreCase))
                                    return highlight.Color;
                                break;
                        }
                        break;

                    case HighlightType.ALLIANCE:
                        switch (highlight.ConditionType)
                        {
                            case HighlightConditionType.IS_EXACTLY:
                                if (alliance.ToLower() == highlight.ConditionText.ToLower())
                                    return highlight.Color;
                                break;

                            case HighlightConditionType.CONTAINS:
                                if (alliance.ToLower().Contains(highlight.ConditionText.ToLower()))
                                    return highlight.Color;
                                break;

                            case HighlightConditionType.REGEX:
                                if (Regex.IsMatch(alliance, highlight.ConditionText, RegexOptions.IgnoreCase))
                                    return highlight.Color;
                                break;
                        }
                        break;


                }

            }

            return Color.FromArgb(170, 170, 170);
        }

        /// <summary>
        /// MouseMove nad Mapou.
        /// </summary>
		private void pbMap_MouseMove(object sender, MouseEventArgs e)
		{
			// The result is null when the pointer is over no square.
			MapItem mi = MapItemAtPos(e.Location);
            if (mi == null) return;

            // TimerPopup.Tag holds the field last under the pointer and is compared by reference.
            // The CID query behind the cursor choice runs once for each field the pointer crosses.
            if (TimerPopup.Tag != mi)
            {
                // Nastavenie Cursoru v mape.
                string cid = MapItemCID(mi);
                if (cid == "" || cmsMap.Visible == true)
                    pbMap.Cursor = Cursors.Default;
                else
                    pbMap.Cursor = Cursors.Hand;
            }

            //
			// Zatvorenie Tooltipu ak tooltip zmizne z mapy
            //
			if (frmMapTooltip != null && !frmMapTooltip.IsDisposed && TimerPopup.Tag != mi)
			{
				// Leaving a field while a tooltip is open closes the tooltip and returns without
				// restarting the timer. The Tag still holds the old field, so the next move starts
				// the 750 ms wait again.
				frmMapTooltip.Close();
				frmMapTooltip = null;

				return;
			}

            //
			// Ak je zmapItem iný, spustí sa
			// Timer na zobrazenie Tooltipu.
            //
			if (TimerPopup.Tag != mi)
			{
				// Stop followed by Start restarts the full interval, so the tooltip appears only
				// after the pointer has rested on one field.
				TimerPopup.Tag = mi;
				TimerPopup.Stop();
				TimerPopup.Start();
			}
		}

        /// <summary>
        /// MouseLeave pre pbMap.
        /// </summary>
        private void pbMap_MouseLeave(object sender, EventArgs e)
		{
			// Stopping the timer keeps a pending tooltip from opening after the pointer has left.
			TimerPopup.Stop();

			if (frmMapTooltip != null && !frmMapTooltip.IsDisposed)
				frmMapTooltip.Close();
			frmMapTooltip = null;
		}

        /// <summary>
        /// Timer na zobrazenie formu frmMapTooltip.
        /// </summary>
		private void TimerPopup_Tick(object sender, EventArgs e)
		{
			// The timer is used as a one-shot: each field the pointer rests on shows at most one
			// tooltip.
			TimerPopup.Stop();

			// Not for a field the mouse has already left.
			if (!this.Visible || !pbMap.ClientRectangle.Contains(pbMap.PointToClient(Cursor.Position)))
				return;

			if (TimerPopup.Tag is MapItem)
			{
				MapItem mapItem = (MapItem)TimerPopup.Tag;

                // form
				if (frmMapTooltip == null || frmMapTooltip.IsDisposed)
				{
					frmMapTooltip = null;
					// An open tooltip form is reused and only a closed one is replaced, so moving
					// between fields updates one window.
					frmMapTooltip = new MapTooltip(this.server);
				}
                // cid
                string cid = MapItemCID(mapItem);

                // show
				frmMapTooltip.ShowTooltip(mapItem, cid);
			}
		}

        /// <summary>
        /// Zmena veľkosti mapy.
        /// </summary>
        private void pbMap_Resize(object sender, EventArgs e)
        {
            // Keeps the navigation panel at the bottom-right corner of the map picture, offset by
            // the axis strips. Mono scales the control inside InitializeComponent, before it has
            // a parent.
            pNavigate.Left = pbMap.Width - pNavigate.Width + pYAxis.Width;
            pNavigate.Top = pMap.Top + pbMap.Height - pNavigate.Height + pXAxis.Height;

            // Redraws are delayed only while this control is first in its parent's controls, where
            // BringToFront puts it, and has siblings. Each resize restarts the 250 ms timer, so
            // the grid is rebuilt once resizing stops.
            if (Parent != null && Parent.Controls.Count > 1 && Parent.Controls[0] == this)
            {
                TimerResize.Stop();
                TimerResize.Start();
            }
        }

        /// <summary>
        /// Po zmene veľkosti mapy sa zavolá tento Timer.
        /// </summary>
        private void TimerResize_Tick(object sender, EventArgs e)
        {
            TimerResize.Stop();

            // A full rebuild is needed because the picture size, and with it the number of
            // squares, may have changed.
            FullRedrawMap();
        }

        /// <summary>
        /// Posun mapy na západ.
        /// </summary>
		private void bWest_Click(object sender, EventArgs e)
		{
			// A square is 7 fields, so each arrow moves the view by exactly one square. Here it
			// moves west; north and east are positive offsets.
			ShowMap(Utils.KIDOffset(mapPosition, -7, 0));
		}


        /// <summary>
        /// Posun mapy na východ.
        /// </summary>
		private void bEast_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, 7, 0));
		}

        /// <summary>
        /// Posun mapy na sever.
        /// </summary>
		private void bNord_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, 0, 7));
		}

        /// <summary>
        /// Posun mapy na severovýchod.
        /// </summary>
		private void bNordEast_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, 7, 7));
		}

        /// <summary>
        /// Posun mapy na severozápad.
        /// </summary>
		private void bNordWest_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, -7, 7));
		}

        /// <summary>
        /// Posun mapy na juh.
        /// </summary>
		private void bSouth_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, 0, -7));
		}

        /// <summary>
        /// Posun mapy na juhozápad.
        /// </summary>
		private void bSouthWest_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, -7, -7));
		}

        /// <summary>
        /// Posun mapy na juhovýchod.
        /// </summary>
		private void bSouthEast_Click(object sender, EventArgs e)
		{
			ShowMap(Utils.KIDOffset(mapPosition, 7, -7));
		}

        /// <summary>
        /// Zobrazí detaily pre dedinku.
        /// </summary>
		private void tsmiDetails_Click(object sender, EventArgs e)
		{
			// cmsMap.Tag is the field stored by cmsMap_Opening. The field page needs both KID and
			// CID, so nothing happens while no CID is stored.
			MapItem mi = (MapItem)cmsMap.Tag;
            string cid = MapItemCID(mi);

			if (cid != "")
                server.NavigateURL("karte.php?d=" + mi.kid + "&c=" + cid);
		}

		/// <summary>
		/// Vycentruje mapu na vybranu dedinku.
		/// </summary>
		private void tsmiCenterMap_Click(object sender, EventArgs e)
		{
			MapItem mi = (MapItem)cmsMap.Tag;
			this.ShowMap(mi.kid);
		}

        /// <summary>
        /// Pošle jednotky do dedinky.
        /// </summary>
		private void tsmiSendTroops_Click(object sender, EventArgs e)
		{
			MapItem mi = (MapItem)cmsMap.Tag;
            // The target is addressed by its KID alone, with no CID needed.
            server.NavigateURL("a2b.php?z=" + mi.kid);
		}

        /// <summary>
        /// Pošle  obchodníkov do dedinky.
        /// </summary>
		private void tsmiSendTraders_Click(object sender, EventArgs e)
		{
			MapItem mi = (MapItem)cmsMap.Tag;
            server.NavigateURL("build.php?gid=17&z=" + mi.kid);
		}
        
        /// <summary>
        /// Zobrazí poznámkový blok pre dedinku.
        /// </summary>
		private void tsmiFlagsEx_Click(object sender, EventArgs e)
		{
            Core.frmMain.Update();

			MapItem mi = (MapItem)cmsMap.Tag;

			frmNote fn = new frmNote();
			fn.ShowNote(server, mi);
			// Whatever the note form left on the item is kept in sqlFlagsEx, so a later reload or
			// download of the square shows it. RedrawMap then repaints flags and note marks.
			KeepFlags(mi);

			this.RedrawMap();
		}

        /// <summary>
        /// Zvolí typ značky zo zoznamu dostupných značiek.
        /// </summary>
		private void tsmiFlag_Click(object sender, EventArgs e)
		{
            Core.frmMain.Update();

			MapItem mi = (MapItem)cmsMap.Tag;
			// Tag holds an int: 0 for the "none" item, or a flag-type ID for the items that
			// ReloadFlagTypes adds.
			int flagTag = (int)((ToolStripItem)sender).Tag;

            // Choosing the current flag again changes nothing and writes nothing.
            if (flagTag == mi.flagID)
                return;

			mi.flagID = flagTag;
			// The new flag is kept before the database write, so redraws show it even for a field
			// that has no row yet.
			KeepFlags(mi);

            // Nastavenie značky v DB
            using (DbCommand cmd = DB.CreateCommand())
			{
				cmd.CommandText = "UPDATE `x_flags` SET map_flag = ? WHERE map_id = ?";

                DbParameter param1 = cmd.CreateParameter();
                DbParameter param2 = cmd.CreateParameter();
                
                // The parameters are added as param2, then param1, so the positional values are
                // the flag first and the KID second, matching SET map_flag = ? WHERE map_id = ?.
                cmd.Parameters.Add(param2);
			    cmd.Parameters.Add(param1);

				param1.Value = mi.kid;
				param2.Value = mi.flagID;

				// pokiaľ sa neupdateli nejaké riadky 
				// pokúsime sa prvo vložiť nový riadok.
				if (cmd.ExecuteNonQuery() == 0)
				{
                    // When no row exists, the same two parameters, still in the order flag then
                    // KID, are followed by cranny −1 and an empty note, matching the column list
                    // of the INSERT.
                    DbParameter param3 = cmd.CreateParameter();
                    DbParameter param4 = cmd.CreateParameter();

                    cmd.Parameters.Add(param3);
                    cmd.Parameters.Add(param4);

                    param3.Value = -1;
                    param4.Value = "";

					cmd.CommandText = "INSERT INTO `x_flags` (map_flag, map_id, map_cranny, map_note) VALUES (?,?,?,?)";
					cmd.ExecuteNonQuery();
				}
			}

			// Prekreslime mapu.
			this.RedrawMap();

            // Vymažeme cache príslušného serveru
            server.ReloadVillages();
		}

        /// <summary>
        /// Flags, crannies and notes from x_flags, and those set on the map since, are copied into
        /// the item. DrawSquareToMap later draws them from the items.
        /// </summary>
        private void ApplyKeptFlags(MapItem mi)
        {
            Flags fl;
            // Without an entry, the item keeps its own flag, cranny and note.
            if (sqlFlagsEx.TryGetValue(mi.kid, out fl))
            {
                mi.cranny = fl.cranny;
                mi.note = fl.note;
                mi.flagID = fl.flagID;
            }
        }

        /// <summary>
        /// Keeps the field's flag, cranny and note for the squares drawn again after a download.
        /// </summary>
        private void KeepFlags(MapItem mi)
        {
            Flags f = new Flags();
            f.flagID = mi.flagID;
            f.cranny = mi.cranny;
            f.note = mi.note;
            // The indexer replaces any earlier entry, so repeated edits of one field never throw.
            sqlFlagsEx[mi.kid] = f;
        }

        /// <summary>
        /// Pokus o otvorenie Context Menu.
        /// </summary>
		private void cmsMap_Opening(object sender, CancelEventArgs e)
		{
            pbMap.Cursor = Cursor.Current;

			// The menu is cancelled when the pointer is over no square, so it never opens without
			// a field in its Tag.
			MapItem mi = MapItemAtPos(pbMap.PointToClient(Cursor.Position));
			if (mi == null)
            {
				e.Cancel = true;
                return;
            }

            cmsMap.Tag = mi;

            string cid = MapItemCID(mi);

            tsmiDetails.Tag = SquareAtPos(pbMap.PointToClient(Cursor.Position));
            tsmiDetails.Enabled = (cid != "");

            // The cancel item is enabled exactly when one of the highlight modes is active.
            tsmiCancelHighlight.Enabled = (HLRace || HLAlly != null || HLPlayer != null || HLPopulation > 0 || HLFreeOase || HLFields > 0);
		}

        /// <summary>
        /// Vymaže cache mapy.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            server.tsmiClearCache_Click(sender, e);
        }

        /// <summary>
        /// Zobrazí alebo skryje značky na mape.
        /// </summary>
        private void tsmiFlagsShow_Click(object sender, EventArgs e)
		{
            Core.frmMain.Update();

            // CheckOnClick has already toggled Checked before Click, so the stored value, "True"
            // or "False", is the new state.
            server.sqlSettings.SetSetting("map_show_flags", tsmiFlagsShow.Checked.ToString());
			this.RedrawMap();
		}

        /// <summary>
        /// Vráti SquareItem na aktuálnej pozícii
        /// </summary>
        /// <param name="pos">Pozícia.</param>
        /// <returns>SquareItem.</returns>
        private SquareItem SquareAtPos(Point pos)
        {
            if (mapSquares == null)
                return null;
          
            // A linear scan. The squares tile without overlap, so at most one rectangle contains
            // the point.
            for (int sx = 0; sx < mapSquares.GetLength(0); sx++)
                for (int sy = 0; sy < mapSquares.GetLength(1); sy++)
                {
                    Rectangle rect = new Rectangle(mapSquares[sx, sy].drawPosition, new Size(SQUARE_WIDTH, SQUARE_HEIGHT));
                    if (rect.Contains(pos))
                        return mapSquares[sx, sy];
                }

            return null;
        }

        /// <summary>
        /// Vráti MapItem na aktuálnej pozícii
        /// </summary>
        /// <param name="pos">Pozícia.</param>
        /// <returns>MapItem.</returns>
        private MapItem MapItemAtPos(Point pos)
		{
			SquareItem square = SquareAtPos(pos);

			if (square == null)
				return null;

			// Integer division by the cell size gives the cell. A point on the square's last pixel
			// column gives 273 / 39 = 7, which the clamp below turns into 6.
			int i = (pos.X - square.drawPosition.X) / 39;
			int j = (pos.Y - square.drawPosition.Y) / 29;

			if (i > 6)
				i = 6;

			if (j > 6)
				j = 6;

			return square.items[i, j];
		}

        /// <summary>
        /// Vráti CID pre kid z databázy.
        /// </summary>
        /// <param name="kid">KID políčka.</param>
        public string CIDForKID(int kid)
        {
            string cid = "";
            using (DbCommand cmd = DB.CreateCommand())
            {
                // Only a string result counts. No row, a null or any non-string value leaves the
                // CID empty, and callers then offer no link to the field.
                cmd.CommandText = "SELECT map_cid FROM `x_world_cid` WHERE map_id = " + kid;
                try
                {
                    object obj = cmd.ExecuteScalar();
                    if (obj is string)
                        cid = obj.ToString();
                }
                catch (Exception ex)
                {
                    // Errors are passed to Utils.RaiseException and the CID stays empty.
                    Utils.RaiseException(ex);
                }
            }

            return cid;
        }

        /// <summary>
        /// Vráti CID pre mapItem z databázy.
        /// </summary>
        private string MapItemCID(MapItem mi)
        {
            return CIDForKID(mi.kid);
        }

        /// <summary>
        /// MouseUp nad Mapou.
        /// </summary>
        private void pbMap_MouseUp(object sender, MouseEventArgs e)
		{
			MapItem mi = MapItemAtPos(e.Location);
			if (mi == null) return;

			// A left click opens the field page only while the menu is closed and the field has a
			// CID.
			if (e.Button == MouseButtons.Left)
			{
				// Otvorenie obsadenej dedinky.
				if (cmsMap.Visible == false)
                {
                    string cid = MapItemCID(mi);
					if (cid != "")
                        server.NavigateURL("karte.php?d=" + mi.kid + "&c=" + cid);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				TimerPopup.Stop();

				if (frmMapTooltip != null && !frmMapTooltip.IsDisposed)
                    frmMapTooltip.Close();
				
				frmMapTooltip = null;

				// Right click prepares the menu for this field: highlight by alliance or by player
				// only when the field has one, and notes only for fields with a village name.
				tsmiHighlightAlliance.Enabled = (mi.alliance != "");
                tsmiHighlightPlayer.Enabled = (mi.username != "");

                // A field with population −1 is titled with the UDOLIE resource text, the others
                // with their village name, both followed by coordinates.
                if (mi.population == -1)
                    tsmiDetails.Text = Properties.Resources.UDOLIE + " (" + mi.X + "," + mi.Y + ")";
                else
				    tsmiDetails.Text = mi.village + " (" + mi.X + "," + mi.Y + ")";

				tsmiFlagsEx.Enabled = (mi.village != "");
			}
		}

        /// <summary>
        /// Načíta ponuku značiek.
        /// </summary>
		public void ReloadFlagTypes(List<FlagType> flagTypes)
		{
            flagTypesColors = server.sqlSettings.GetFlagTypesColors();

            // Items from index 2 on are removed, keeping the "none" item and its separator.
            for (int i = tsmiFlag.DropDownItems.Count - 1; i > 1; i--) 
				tsmiFlag.DropDownItems.RemoveAt(i);

			foreach (FlagType ft in flagTypes)
			{
				ToolStripItem tsmi = new ToolStripMenuItem();
				tsmi.Text = ft.Text;
				// The ID goes into Tag and must be an int, because tsmiFlag_Click unboxes it as
				// one.
				tsmi.Tag = ft.ID;
				tsmi.ForeColor = ft.Color;
				
				tsmi.Click += new EventHandler(tsmiFlag_Click);

				tsmiFlag.DropDownItems.Insert(tsmiFlag.DropDownItems.Count, tsmi);
			}
		}

        /// <summary>
        /// Načíta zvýraznenia a prekreslí mapu.
        /// </summary>
        public void ReloadHighlights(List<Highlight> highlight)
        {
            // The rules are read from server.sqlSettings; the argument is not used. The map is
            // then repainted with the new border colours.
            this.highlights = server.sqlSettings.GetHighlights();
            RedrawMap();
		}

        /// <summary>
        /// Načíta záložky.
        /// </summary>
        /// <param name="mapBookmarks">Zoznam záložiek.</param>
        public void ReloadMapBookmarks(List<MapBookmark> mapBookmarks)
        {
            tsBookmarks.Items.Clear();
            
            // The bar is hidden when there are no bookmarks.
            tsBookmarks.Visible = (mapBookmarks.Count > 0);

            foreach (MapBookmark mb in mapBookmarks)
            {
                ToolStripButton tsb;
                // A description made only of spaces counts as empty and gives a label of the
                // coordinates alone.
                if (mb.Describtion.Trim(" ".ToCharArray()) == "")
                    tsb = new ToolStripButton(string.Format("({0}, {1})", mb.X, mb.Y));
                else
                    tsb = new ToolStripButton(string.Format("{2} ({0}, {1})", mb.X, mb.Y, mb.Describtion));

                tsb.Tag = mb.KID;

                tsb.Click +=new EventHandler(Bookmark_Click);

                tsBookmarks.Items.Add(tsb);
            }

        }

        /// <summary>
        /// Kliknutie na záložku.
        /// </summary>
        public void Bookmark_Click(object sender, EventArgs e)
        {
            // Tag holds the bookmark's KID as an int.
            int KID = (int)((ToolStripButton)sender).Tag;
            this.ShowMap(KID);
        }

        /// <summary>
        /// Vykreslenie pomocnej osi X.
        /// </summary>
        private void pXAxis_Paint(object sender, PaintEventArgs e)
        {
            int center = pbMap.Width / 2;
                      
            int pos = 0;
            Point xy = Utils.KIDToXY(mapPosition);
            int x = xy.X;

            // Background
            Brush backBrush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(backBrush, pXAxis.Bounds);
            backBrush.Dispose();

            Pen backPen = new Pen(Color.FromArgb(170, 170, 170));
            e.Graphics.DrawLine(backPen, 0, pXAxis.Height - 1, pXAxis.Width, pXAxis.Height - 1);
            backPen.Dispose();

            // AXIS
            Font axisFont = new Font("Tahoma", 6); 
            Brush axisBrush = new SolidBrush(Color.Gray); 

            // Vypočítame pozícu od středu ľavým a pravým smerom.
            StringFormat axisFormat = new StringFormat();
            axisFormat.Alignment = StringAlignment.Center;
            axisFormat.LineAlignment = StringAlignment.Center;

            // Labels go out from the centre one field (39 px) at a time, to both sides. With a 662
            // px picture the centre is 331, the loop stops at pos 9 because 9·274/7 = 352, and 17
            // labels are drawn.
            while (center > pos * SQUARE_WIDTH/7)
            {
                // Desiatky vpravo od stredu.
                e.Graphics.DrawString(Utils.KIDToXY(Utils.KIDOffset(mapPosition, pos, 0)).X.ToString(), axisFont, axisBrush, new RectangleF(center - 20 + 39 * pos, 0, 39, pXAxis.Height), axisFormat);

                if (pos != 0)
                {
                    // Desiatky vľavo od stredu.
                    Point next = Utils.KIDToXY(Utils.KIDOffset(mapPosition, pos * -1, 0));
                    e.Graphics.DrawString(next.X.ToString(), axisFont, axisBrush, new RectangleF(center - 20 + 39 * pos * -1, 0, 39, pXAxis.Height), axisFormat);
                }

                pos++;
            }

            axisFormat.Dispose();
            axisBrush.Dispose();
            axisFont.Dispose();
        }

        /// <summary>
        /// Vykreslenie pomocnej osi Y.
        /// </summary>
        private void pYAxis_Paint(object sender, PaintEventArgs e)
        {
            int center = pbMap.Height / 2 + pXAxis.Height;

            int pos = 0;
            
            Point xy = Utils.KIDToXY(mapPosition);
            int y = xy.Y;

            // Background
            Brush backBrush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(backBrush, pXAxis.Bounds);
            backBrush.Dispose();

            Pen backPen = new Pen(Color.FromArgb(170, 170, 170));
            e.Graphics.DrawLine(backPen, pYAxis.Width - 1, pXAxis.Height - 1, pYAxis.Width - 1, pYAxis.Height);
            backPen.Dispose();

            // AXIS
            Font axisFont = new Font("Tahoma", 6); 
            Brush axisBrush = new SolidBrush(Color.Gray);

            // Vypočítame pozícu od středu ľavým a pravým smerom.
            StringFormat axisFormat = new StringFormat();
            axisFormat.Alignment = StringAlignment.Center;
            axisFormat.LineAlignment = StringAlignment.Center;

            // After rotating by 270°, text runs upward. The label for offset pos sits 29·pos px
            // above the centre line, so positive Y, which is north, is at the top.
            e.Graphics.RotateTransform(270.0F);
            
            // With a 480 px picture, center − 12 is 240, and the loop stops at pos 9 because
            // 9·204/7 = 262, giving 17 labels.
            while (center - pXAxis.Height > pos * SQUARE_HEIGHT/7)
            {
                e.Graphics.DrawString(Utils.KIDToXY(Utils.KIDOffset(mapPosition, 0, pos)).Y.ToString(), axisFont, axisBrush, new RectangleF((-center - 15 + 29 * pos), 0, 29, pYAxis.Width - 1), axisFormat );

                if (pos != 0)
                {
                    Point next = Utils.KIDToXY(Utils.KIDOffset(mapPosition, 0, pos * -1));
                    e.Graphics.DrawString(next.Y.ToString(), axisFont, axisBrush, new RectangleF((-center - 15 + 29 * pos * -1), 0, 29, pYAxis.Width - 1), axisFormat);
                }

                pos++;
            }

            axisFormat.Dispose();
            axisBrush.Dispose();
            axisFont.Dispose();
        }

        /// <summary>
        /// Vykreslenie pomocného navigacného panelu.
        /// </summary>
        private void pNavigate_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush backBrush = new SolidBrush(Color.FromArgb(128, Color.FromArgb(232, 255, 217))))
                e.Graphics.FillRectangle(backBrush, ClientRectangle);
            base.OnPaint(e);
        }

        /// <summary>
        /// Stlačenie tlaidla myši nad pomocným navigacným panelom.
        /// </summary>
        private void pNavigate_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                // The grab point is kept in panel coordinates, so it stays under the cursor while
                // the panel moves.
                navigationMovePoint = e.Location;
                panelMoving = true;
            }
        }

        /// <summary>
        /// Uvoľnenie tlaidla myši nad pomocným navigacným panelom.
        /// </summary>
        private void pNavigate_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                panelMoving = false;
            }
        }

        /// <summary>
        /// Pohnutie myši nad pomocným navigacným panelom.
        /// </summary>
        private void pNavigate_MouseMove(object sender, MouseEventArgs e)
        {
            if (panelMoving)
            {
                // The panel moves by the pointer's offset from the grab point. A grab at (10, 10)
                // and a pointer at (15, 8) move it 5 px right and 2 px up, clamped to the map
                // picture.
                if (navigationMovePoint.X - e.X != 0)
                {
                    int left = pNavigate.Left - (navigationMovePoint.X - e.X);

                    if (left < pbMap.Left)
                        pNavigate.Left = pbMap.Left;
                    else if (left + pNavigate.Width > pbMap.Right)
                        pNavigate.Left = pbMap.Right - pNavigate.Width;
                    else
                        pNavigate.Left = left;
                }

                if (navigationMovePoint.Y - e.Y != 0)
                {
                    int top = pNavigate.Top - (navigationMovePoint.Y - e.Y);

                    // Vertical limits add pMap.Top, because the picture lies inside pMap while the
                    // panel does not.
                    if (top < pbMap.Top + pMap.Top)
                        pNavigate.Top = pbMap.Top + pMap.Top;
                    else if (top + pNavigate.Height > pbMap.Bottom + pMap.Top)
                        pNavigate.Top = pbMap.Bottom - pNavigate.Height + pMap.Top;
                    else
                        pNavigate.Top = top;
                }


            }
        }

        /// <summary>
        /// Zvýraznenie národnosti.
        /// </summary>
        private void tsmiHightligtRace_Click(object sender, EventArgs e)
        {
            // Each highlight handler sets its own mode and clears the others, then repaints from
            // the existing bitmaps.
            HLRace = true;
            HLPopulation = 0;
            HLAlly = null;
            HLPlayer = null;
            HLFreeOase = false;
            HLFields = 0;
            RedrawMap();
        }

        /// <summary>
        /// Zvýraznenie hráča na mape.
        /// </summary>
        private void tsmiHighlightPlayer_Click(object sender, EventArgs e)
        {
            // The player and alliance highlights take the name from the field under the menu, and
            // match it exactly.
            MapItem mi = (MapItem)cmsMap.Tag;

            HLRace = false;
            HLPopulation = 0;
            HLAlly = null;
            HLPlayer = mi.username;
            HLFreeOase = false;
            HLFields = 0;

            RedrawMap();
        }

        /// <summary>
        /// Zvýraznenie neobsadených oáz na mape.
        /// </summary>
        private void tsmiHLFreeOase_Click(object sender, EventArgs e)
        {
            MapItem mi = (MapItem)cmsMap.Tag;

            HLFreeOase = true;
            HLRace = false;
            HLPopulation = 0;
            HLAlly = null;
            HLPlayer = null;
            HLFields = 0;

            RedrawMap();
        }

        /// <summary>
        /// Zrušenie zvýraznenia.
        /// </summary>
        private void tsmiCancelHighlight_Click(object sender, EventArgs e)
        {
            HLRace = false;
            HLPopulation = 0;
            HLAlly = null;
            HLPlayer = null;
            HLFreeOase = false;
            HLFields = 0;

            RedrawMap();
        }

        /// <summary>
        /// Zvýraznenie aliance na mape.
        /// </summary>
        private void tsmiHighlight_Click(object sender, EventArgs e)
        {
            MapItem mi = (MapItem)cmsMap.Tag; 
            HLAlly = mi.alliance;

            HLRace = false;
            HLPopulation = 0;
            HLPlayer = null;
            HLFreeOase = false;
            HLFields = 0;

            RedrawMap();
        }

        /// <summary>
        /// Zvýraznenie podľa populácie na mape.
        /// </summary>
        private void tsmiHLPopulation100_Click(object sender, EventArgs e)
        {
            // Tags 1 to 11 from the designer select a population band; tag 3 marks populations 200
            // to 299.
            HLPopulation = Convert.ToInt32(((ToolStripItem)sender).Tag);
            HLRace = false;
            HLAlly = null;
            HLPlayer = null;
            HLFreeOase = false;
            HLFields = 0;

            RedrawMap();
        }

        /// <summary>
        /// Zvýraznenie polí na mape.
        /// </summary>
        private void tsmiHLFields1_Click(object sender, EventArgs e)
        {
            HLPopulation = 0;
            HLRace = false;
            HLAlly = null;
            HLPlayer = null;
            HLFreeOase = false;
            // The designer stores these tags as strings; Convert.ToInt32 parses them into the
            // field-type code that is compared with each field's fieldType.
            HLFields = Convert.ToInt32(((ToolStripItem)sender).Tag);

            RedrawMap();
        }

        /// <summary>
        /// Vycentrovanie na súradnice.
        /// </summary>
        private void bCenterMap_Click(object sender, EventArgs e)
        {
            // The boxes hold whole numbers within −400..400, so the casts lose nothing.
            int x = (int)nudXPos.Value;
            int y = (int)nudYPos.Value;

            this.ShowMap(x, y);
        }

        /// <summary>
        /// The whole number is selected, so typing replaces it instead of adding to it.
        /// </summary>
        private void nudXYpos_Click(object sender, EventArgs e)
        {
            (sender as NumericUpDown).Select(0, ((sender as NumericUpDown).Value.ToString()).Length);
        }

        /// <summary>
        /// Panel s výberom kvadrantu v bode 0;0.
        /// </summary>
        private void pMapQuadrants_Paint(object sender, PaintEventArgs e)
        {
            int pw = pMapQuadrants.Width;
            int ph = pMapQuadrants.Height;

            float w = pw / 2;
            float h = ph / 2;

            Brush whiteBrush = new SolidBrush(Color.White);

            e.Graphics.FillEllipse(whiteBrush, e.ClipRectangle);
            whiteBrush.Dispose();

            Brush colorBrush = new SolidBrush(Color.LightGreen);

            // Every quadrant that matches the signs is lit, so a 0 lights two quadrants and (0, 0)
            // lights all four.
            if (nudXPos.Value <= 0 && nudYPos.Value <= 0)
                e.Graphics.FillRectangle(colorBrush, new RectangleF(0, h, w, ph));

            if (nudXPos.Value <= 0 && nudYPos.Value >= 0)
                e.Graphics.FillRectangle(colorBrush, new RectangleF(0, 0, w, h));

            if (nudXPos.Value >= 0 && nudYPos.Value >= 0)
                e.Graphics.FillRectangle(colorBrush, new RectangleF(w, 0, pw, h));

            if (nudXPos.Value >= 0 && nudYPos.Value <= 0)
                e.Graphics.FillRectangle(colorBrush, new RectangleF(w, h, pw, ph));

            colorBrush.Dispose();


            Pen pen = new Pen(Color.Silver);
            e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, pw - 1, ph - 1));
            e.Graphics.DrawLine(pen, 0, h, pw, h);
            e.Graphics.DrawLine(pen, w, 0, w, ph);
            pen.Dispose();
        }

        /// <summary>
        /// Zmena hodnoty v nudXYPos.
        /// </summary>
        private void nudXYpos_ValueChanged(object sender, EventArgs e)
        {
            pMapQuadrants.Invalidate();
        }

        /// <summary>
        /// Stlačenie myši nad výberovým panelom kvadrantov.
        /// </summary>
        private void pMapQuadrants_MouseDown(object sender, MouseEventArgs e)
        {
            int pw = pMapQuadrants.Width;
            int ph = pMapQuadrants.Height;

            int w = pw / 2;
            int h = ph / 2;

            // A click only flips signs to match the quadrant and leaves the map where it is. Top
            // left turns (15, −20) into (−15, 20). A click exactly on a midline does nothing.
            if (e.X < w && e.Y < h)
            {
                if (nudXPos.Value > 0)
                    nudXPos.Value *= -1;

                if (nudYPos.Value < 0)
                    nudYPos.Value *= -1;
            }
            else if (e.X > w && e.Y < h)
            {
                if (nudXPos.Value < 0)
                    nudXPos.Value *= -1;

                if (nudYPos.Value < 0)
                    nudYPos.Value *= -1;
            }
            else if (e.X > w && e.Y > h)
            {
                if (nudXPos.Value < 0)
                    nudXPos.Value *= -1;

                if (nudYPos.Value > 0)
                    nudYPos.Value *= -1;
            }
            else if (e.X < w && e.Y > h)
            {
                if (nudXPos.Value > 0)
                    nudXPos.Value *= -1;

                if (nudYPos.Value > 0)
                    nudYPos.Value *= -1;
            }
        }

        private void nudXYPos_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in either box centres the map on the typed coordinates, like the button.
            if (e.KeyCode == Keys.Return)
                bCenterMap_Click(sender, e);
        }

        /// <summary>
        /// Tabbing into a box selects its whole number, like a click.
        /// </summary>
        private void nudXYPos_Enter(object sender, EventArgs e)
        {
            (sender as NumericUpDown).Select(0, ((sender as NumericUpDown).Value.ToString()).Length);
        }
    }
}
