/*
 * Starts the Windows Forms application and holds its shared static state. Main runs in a fixed
 * order: it sets up rendering, derives the application and gp paths, creates the map_sql and Data
 * folders if they are absent, loads Settings, may show a warning dialog, registers each configured
 * server name in Servers, shows the splash screen modally, and then runs MainForm as the message
 * loop. Settings, Popups, Servers and frmMain are filled in that order, so code that reads them
 * must run after the matching step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SytaRix;
using SytaRix.Windows.Popups;

namespace SytaRix
{
    public static class Core
    {
        #region Fields
        public static Settings Settings;
        public static MainForm frmMain;
        public static NotesForm frmNotes;
        public static SplashScreenForm frmMapSql;
        public static string GPPath;
        public static string AppPath;
        public static PopupSystem Popups;

        #endregion
        
        #region Events

        [STAThread]
        static void Main()
        {
            // Both calls must come before any form is created, which is why they open Main.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppPath = Utils.ApplicationPath;
            GPPath = "file://" + AppPath.Replace("\\", "/") + "gp/";

            if (!Directory.Exists(AppPath + "map_sql"))
            {
                Directory.CreateDirectory(AppPath + "map_sql");
            }
            if (!Directory.Exists(AppPath + "Data"))
            {
                Directory.CreateDirectory(AppPath + "Data");
            }

            Settings = new Settings();
            // The || short-circuits, so Server is read only after a successful load; either
            // failure ends startup before any main form exists.
            if (Settings.Load() == false || Settings.Server == null)
            {
                MessageBox.Show("Nepodarilo sa nájsť alebo načítať súbor 'settings.xml' alebo nie je definovaný žiadný server!\nAplikácia bude ukončená!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            if (Settings.Warning == true)
            {
                SytaRix.Windows.Popups.frmWarning fw = new SytaRix.Windows.Popups.frmWarning();
                DialogResult res = fw.ShowDialog();
                // Only Cancel stops startup; any other dialog result disposes the form and
                // continues.
                if (res == DialogResult.Cancel)
                {
                    Application.Exit();
                    return;
                }
                else
                {
                    if (!fw.IsDisposed) fw.Dispose();
                    fw = null;
                }
            }

            Popups = new PopupSystem();

            // Dictionary.Add throws ArgumentException if two configured servers share a name.
            foreach (ServerSettings server in Settings.Server)
            {
                Servers.Add(server.Name);
            }

            // ShowDialog blocks, so MainForm is built only after the splash closes.
            SplashScreenForm splash = new SplashScreenForm(Servers);
            splash.ShowDialog();

            frmMain = new MainForm();
            Application.Run(frmMain);
        }
        #endregion

        #region Public Variables
        public static LorberixServers Servers = new LorberixServers();

        public static bool sillentMode = false;
        public static Version AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        #endregion

        #region Functions
        /// <summary>
        /// Gives a useful answer only once Main has assigned frmMain.
        /// </summary>
        public static System.Windows.Forms.Screen GetCurrentScreen()
        {
            return System.Windows.Forms.Screen.FromControl(frmMain);
        }
        #endregion

        #region Public Classes
        public class LorberixServers
        {
            private Dictionary<string, Server> servers = new Dictionary<string, Server>();

            public Server this[string serverName]
            {
                get
                {
                    return servers[serverName];
                }
            }

            /// <summary>
            /// Copies the values on every call and indexes that copy, whose order is the
            /// dictionary's enumeration order; an out-of-range index returns null, while the string
            /// indexer throws KeyNotFoundException for an unknown name.
            /// </summary>
            public Server this[int index]
            {
                get
                {
                    Server[] arServers = new Server[servers.Count];
                    servers.Values.CopyTo(arServers, 0);

                    if (index < 0 || index >= arServers.Length)
                        return null;

                    return arServers[index];
                }
            }

            internal void Add(string serverName)
            {
                servers.Add(serverName, new Server(serverName));
            }

            public bool ContainsKey(string key)
            {
                return servers.ContainsKey(key);
            }

            /// <summary>
            /// A public GetEnumerator is enough for foreach, though the class implements no
            /// collection interface.
            /// </summary>
            public IEnumerator<Server> GetEnumerator()
            {
                return servers.Values.GetEnumerator();
            }
        }
        #endregion
    }
}
