/*
 * Keeps the application's saved options and reads or writes them as XML in settings.xml under
 * Core.AppPath using XmlSerializer. Load deserializes into a separate instance and copies its
 * fields over this one, so an existing object is refreshed in place. Save writes the current
 * fields back to the file.
 */
using System.Xml.Serialization;
using System.IO;

namespace SytaRix
{
    public class ServerSettings
    {
        public string Name;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to recreate entries.
        /// </summary>
        public ServerSettings()
        {
        }

        public ServerSettings(string name)
        {
            this.Name = name;
        }
    }

    public class Settings
    {
        [XmlArray]
        public ServerSettings[] Server;
        public string LastServer;
        [XmlArray]
        public string[] Notes;
        public bool Warning = true;

        public void CopyFrom(Settings s)
        {
            // The arrays are assigned by reference, so both objects share the same Server and
            // Notes arrays afterwards.
            this.Server = s.Server;
            this.LastServer = s.LastServer;
            this.Warning = s.Warning;
            this.Notes = s.Notes;
        }

        public bool Load()
        {
            FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(Core.AppPath + "settings.xml", FileMode.Open);
                XmlSerializer ser = new XmlSerializer(typeof(Settings));
                Settings s = (Settings)ser.Deserialize(fs);
                // This runs only after deserialization succeeds, so on any failure this object
                // keeps its current values and Load returns false.
                CopyFrom(s);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return true;
        }

        public bool Save()
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file or creates a new one.
                fs = new System.IO.FileStream(Core.AppPath + "settings.xml", FileMode.Create);
                XmlSerializer ser = new XmlSerializer(typeof(Settings));
                ser.Serialize(fs, this);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return true;
        }

        public ServerSettings GetServer(string servername)
        {
            if (this.Server == null)
                return null;
            // A linear search where the first entry whose Name equals servername wins; no match
            // returns null.
            foreach (ServerSettings i in this.Server)
            {
                if (i.Name == servername)
                {
                    return i;
                }
            }
            return null;
        }
    }
}
