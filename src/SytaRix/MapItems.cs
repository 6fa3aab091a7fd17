/*
 * Holds map data as 7×7 squares of MapItem cells, each cell keyed by an id that Utils converts to
 * and from X/Y coordinates. A SquareItem owns its 49 cells and up to two bitmaps, which Dispose
 * releases. Its position and sort order come from the centre cell at [3,3], so that cell's kid
 * must be set before KID, KIDXY or CompareTo give meaningful results. SquareItemEx pairs a square
 * with a cache time so squares can be ordered by that time, and DownloadItem carries an id with
 * the integers sx and sy.
 */
using System;
using System.Drawing;

using HtmlAgilityPack;

using ICSharpCode.SharpZipLib.Zip;

using System.Xml.Serialization;

namespace SytaRix
{
    public class MapItem
    {
        //id of map from game
        public int kid;

        //icon name

        public string image;

        public SytaRix.Lorberix.Races.RaceType race;

        public string village = "";
        public string username = "";
        public int population = -1;
        public string alliance = "";
        public string link = "";

        public int flagID;

        public CacheType cacheType;

        public int fieldType;

        /// <summary>
        /// Starting at DateTime.MinValue means any cell never given a time makes
        /// SquareItem.minDateTime return MinValue.
        /// </summary>
        public DateTime datetime = DateTime.MinValue;

        //user's cranny
        public int cranny = -1;

        //note add by user
        public string note = "";

        public MapItem()
        {
            image = "t0";
        }

        /// <summary>
        /// X and Y are recomputed from kid on every read, so they change only through kid or
        /// SetKID.
        /// </summary>
        public int X
        {
            get
            {
                return Utils.KIDToXY(kid).X;
            }
        }

        public int Y
        {
            get
            {
                return Utils.KIDToXY(kid).Y;
            }
        }

        public void SetKID(int X, int Y)
        {
            kid = Utils.XYToKID(X, Y);
        }

        public void SetKID(Point p)
        {
            kid = Utils.XYToKID(p);
        }
    }

    class SquareItemEx : IComparable
    {
        public SquareItem squareItem;

        public DateTime cacheTime;

        /// <summary>
        /// Orders by cacheTime, earliest first; comparing with null or any other type reports equal
        /// rather than throwing.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SquareItemEx)
            {
                return cacheTime.CompareTo(((SquareItemEx)obj).cacheTime);
            }
            return 0;
        }
    }

    class SquareItem : IComparable
    {
        public SquareType squareType;

        public bool loaded;
        public bool doDownload;
        public bool downloadFailed;

        public System.Drawing.Bitmap bmp, bmp_flag;

        public MapItem[, ] items;
        public Point drawPosition = new Point();

        public SquareItem()
        {
            // Every cell gets its own MapItem up front, so the loops below and callers can read
            // fields of any cell without null checks.
            items = new MapItem[7, 7];
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    items[i, j] = new MapItem();
                }
            }
        }

        public void Dispose()
        {
            if (bmp != null)
            {
                bmp.Dispose();
            }

            if (bmp_flag != null)
            {
                bmp_flag.Dispose();
            }
            // Clearing the fields after disposing makes a second Dispose call skip both bitmaps.
            bmp = null;
            bmp_flag = null;
        }

        /// <summary>
        /// Scans all 49 cells for the earliest datetime, so a single cell still at MinValue pulls
        /// the whole square down to MinValue.
        /// </summary>
        public DateTime minDateTime
        {
            get
            {
                DateTime ret = DateTime.MaxValue;

                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (items[i, j].datetime < ret)
                        {
                            ret = items[i, j].datetime;
                        }
                    }
                }

                return ret;
            }
        }

        public int KID
        {
            get
            {
                // Converts the centre cell's kid to X/Y and back through Utils rather than
                // returning kid directly, while the setter stores the raw value.
                return Utils.XYToKID(items[3, 3].X, items[3, 3].Y);
            }
            set
            {
                items[3, 3].kid = value;
            }
        }

        public Point KIDXY
        {
            get
            {
                return new Point(items[3, 3].X, items[3, 3].Y);
            }
            set
            {
                items[3, 3].SetKID(value);
            }
        }

        /// <summary>
        /// Checks run in priority order: one UNKNOWN cell makes the whole square UNKNOWN; otherwise
        /// any SQL cell wins over CACHE. For example, 48 CACHE cells and 1 SQL cell give SQL, and
        /// NEW is returned only when no cell is UNKNOWN, SQL or CACHE.
        /// </summary>
        public CacheType cacheType
        {
            get
            {
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (items[i, j].cacheType == CacheType.UNKNOWN)
                        {
                            return CacheType.UNKNOWN;
                        }
                    }
                }
                //at least 1 sqlite cache
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (items[i, j].cacheType == CacheType.SQL)
                        {
                            return CacheType.SQL;
                        }
                    }
                }
                //at least 1 file cache
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (items[i, j].cacheType == CacheType.CACHE)
                        {
                            return CacheType.CACHE;
                        }
                    }
                }
                //can't find any cache
                return CacheType.NEW;
            }
        }

        public int CompareTo(object obj)
        {
            if (obj is SquareItem)
            {
                // Sorts squares by their centre ids; a non-SquareItem argument compares as equal.
                return KID - ((SquareItem)obj).KID;
            }
            return 0;
        }

    }

    public class DownloadItem
    {
        public int kid;
        public int sx;
        public int sy;
        public DownloadItem(int kid, int sx, int sy)
        {
            this.kid = kid;
            this.sx = sx;
            this.sy = sy;
        }
    }
}
