/*
 * Splash form that picks the servers whose map data is due for a refresh, then handles them one at
 * a time: it downloads map.sql.gz, unpacks it and replays its lines into that server's database.
 * The Load handler starts a timer whose single tick either closes the form when nothing is due or
 * calls DownloadNext. Each download completion unpacks, imports and chains back to DownloadNext
 * until the list is empty. The progress bar gives each server 3000 units, 1000 each for download,
 * unpack and import, offset by serverIndex. Escape or closing sets cancelDownloading, which is
 * polled between steps and inside the unpack and import loops.
 */
using System;
using System.IO;
using System.Net;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections.Generic;
using static SytaRix.Core;
using ICSharpCode.SharpZipLib.GZip;

namespace SytaRix 
{	
	public partial class SplashScreenForm : Form 
	{
		/// <summary>
		/// Servers still waiting to be handled; DownloadNext takes and removes the first one.
		/// </summary>
		private List<Server> filteredServers = new List<Server>();
		/// <summary>
		/// Starts at -1 so the first DownloadNext raises it to 0 and the first server's progress
		/// starts at 0.
		/// </summary>
		private int serverIndex = -1;
		private Server activeServer;

		private bool cancelDownloading = false;
		/// <summary>
		/// True only when some server was selected; it decides whether Escape cancels or closes,
		/// and whether a click closes.
		/// </summary>
		private bool downloading = false;
		/// <summary>
		/// 3000 units per selected server, e.g. 2 servers give 6000.
		/// </summary>
		private double maximumProgress = 0;

		public SplashScreenForm(LorberixServers servers) 
		{
			InitializeComponent();
			
			lVersion.Text = string.Format("{0}.{1} revízia {2}", Core.AppVersion.Major, Core.AppVersion.Minor, Core.AppVersion.MinorRevision);
			
			// filter servers, that doesn't need update
			int updateInteval;
			DateTime lastSuccessful;
			DateTime lastUnsuccessful;
			foreach (Server srv in servers) {
				updateInteval = srv.sqlSettings.GetSetting<int>("map_sql_interval", 3);
				// An interval of 0 turns automatic refresh off for that server; an unset interval
				// counts as 3 days.
				if (updateInteval != 0) {
					lastSuccessful = srv.sqlSettings.GetSetting<DateTime>("map_sql_last_successful", DateTime.MinValue);
					lastUnsuccessful = srv.sqlSettings.GetSetting<DateTime>("map_sql_last_unsuccessful", DateTime.MinValue);
					// The day of the last success is truncated to midnight, so a success at any
					// hour on day D with interval 3 falls due at 08:00 on day D+3; a server that
					// never succeeded starts from MinValue and is due at once.
					DateTime nextAllowedDate = lastSuccessful.Date.AddHours(8).AddDays(updateInteval);
					if (nextAllowedDate < DateTime.Now) {
						// DownloadNext stamps this setting before each attempt and only a
						// successful import deletes it, so a failed or interrupted server waits 3
						// hours before it is retried.
						if (lastUnsuccessful < DateTime.Now.AddHours(-3)) {
							filteredServers.Add(srv);
						}
					}
				}
			}
			
			if (filteredServers.Count > 0) {
				lServer.Visible = true;
				lServerX.Visible = true;
				pProgressBack.Visible = true;
				downloading = true;
				maximumProgress = 3000 * filteredServers.Count;
			}
		}
		
		private void MapSQLForm_Load(object sender, EventArgs e)
		{
			// With work to do, downloading starts almost at once; otherwise the splash stays up
			// about one second before closing.
			startTimer.Interval = (filteredServers.Count > 0) ? 50 : 1000;
			startTimer.Start();
		}
		
		private void startTimer_Tick(object sender, EventArgs e)
		{
			// Stopped first so the tick runs only once.
			startTimer.Stop();
			if (filteredServers.Count > 0) {
				DownloadNext();
			} else {
				this.Close();
			}
		}
		
		/// <summary>
		/// While downloading, this only requests cancellation and the completion handler closes the
		/// form; otherwise it closes at once.
		/// </summary>
		private void Cancel() 
		{
			if (downloading) {
				cancelDownloading = true;
				if (webClient.IsBusy) {
					webClient.CancelAsync();
				}
			} else {
				this.Close();
			}
		}

		private void MapSQLForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;
			cancelDownloading = true;
			// A download still running is cancelled, so its completion finds nothing left to do.
			if (webClient.IsBusy) {
				webClient.CancelAsync();
			}
		}

		private void SetProgress(double value)
		{
			// Scales value to the 398-pixel inner width (400 minus 1-pixel padding on each side),
			// e.g. 3000 of 6000 gives 199 pixels.
			double x = value / maximumProgress;
			pProgress.Width = (int)Math.Round(x * 398);
			// Repaints at once, because the work runs on the UI thread.
			pProgress.Update();
		}
		
		private void AddLogMessage(string msg, bool error) 
		{
			// Prefixes the active server's name, so activeServer must already be set, and selects
			// the new entry so it is the one shown.
			int i = cbLog.Items.Add(activeServer.ServerName + ": " + msg);
			cbLog.SelectedIndex = i;
			this.Update();
		}
		
		private bool DeleteGZipArchive()
		{
			// Returns true when the archive is absent or deleted, and false after reporting a
			// failed delete.
			if (File.Exists(Utils.ApplicationPath + "map_sql/map.sql.gz")) {			
				try {
					File.Delete(Utils.ApplicationPath + "map_sql/map.sql.gz");
					return true;
				} catch(Exception ex) {
					Utils.RaiseException(ex);
					return false;
				}
			}
			return true;
		}
		
		private bool DeleteSqlFile()
		{
			// Same contract as DeleteGZipArchive, for the active server's unpacked .sql file.
			if (File.Exists(Utils.ApplicationPath + "map_sql/map_" + activeServer.ServerName + ".sql")) {
				try {
					File.Delete(Utils.ApplicationPath + "map_sql/map_" + activeServer.ServerName + ".sql");
					return true;
				} catch(Exception ex) {
					Utils.RaiseException(ex);
					return false;
				}
			}
			return true;
		}
		
		private void DownloadNext()
		{
			// Nothing left: fill the bar and close.
			if (filteredServers.Count == 0) {
				SetProgress(maximumProgress);
				this.Close();
				return;
			}

			// activeServer is null only on the first call, so proxy detection runs once.
			if (activeServer == null) {
				int i = cbLog.Items.Add("Detekcia nastavení proxy servera ...");
				cbLog.SelectedIndex = i;
				this.Update();
		
		        webClient.Proxy = WebRequest.DefaultWebProxy;
		        webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
			}
			
			activeServer = filteredServers[0];
			filteredServers.Remove(activeServer);
			serverIndex++;
			
			lServer.Text = activeServer.ServerName;
			AddLogMessage("sťahovanie archívu...", false);
			this.Update();
			
			// The stamp is set before starting, so any attempt that never reaches a successful
			// import counts as unsuccessful.
			activeServer.sqlSettings.SetSetting("map_sql_last_unsuccessful", DateTime.Now);
			// Completion is reported through wc_DownloadFileCompleted.
			webClient.DownloadFileAsync(new Uri("http://" + activeServer.ServerName + "/map.sql.gz"), Utils.ApplicationPath + "map_sql/map.sql.gz");
		}
		
		public void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {				
			// The partial archive is removed and no further servers are handled.
			if (e.Cancelled) {
				DeleteGZipArchive();
				this.Close();
				return;
			}

			if (e.Error != null) {
				if (e.Error.Message.Contains("404")) {
					AddLogMessage("CHYBA: súbor momentálne nie je dostupný na serveri!", true);
				} else {
					AddLogMessage("CHYBA: súbor sa nepodarilo stiahnúť zo servera!", true);
				}
				DeleteGZipArchive();
			} else {
				AddLogMessage("rozbaľovanie archívu...", false);
				// Import runs only after a successful unpack; a failure in either step still moves
				// on to the next server.
				if (UnpackMap()) {
					AddLogMessage("importovanie údajov...", false);
					ImportMap();
				} else {
					AddLogMessage("CHYBA: map.sql.gz sa nepodarilo rozbaliť!", true);
				}
			}			

			// Catches a cancellation requested during unpack or import.
			if (cancelDownloading) {
				this.Close();
				return;
			}

			DownloadNext();

		}
		
        public void wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
			// The download takes the first 1000 units of the server's slot, e.g. half received for
			// the second server gives 500 + 3000 = 3500.
			SetProgress((e.BytesReceived / (double)e.TotalBytesToReceive) * 1000 + serverIndex * 3000);
        }
		
		public bool UnpackMap()
		{
			byte[] dataBuffer = new byte[8192];
			long size;
			bool outcome = false;

			FileStream fs = null;
			Stream gzipStream = null;
			FileStream streamWriter = null;
       
			try {
				fs = File.OpenRead(Utils.ApplicationPath + "map_sql/map.sql.gz");
				// An empty archive yields false and no .sql file is created.
				if (fs.Length == 0) {
					outcome = false;
				} else {
					// By the gzip format, the last four bytes hold the uncompressed size
					// (little-endian); it is used only to scale progress.
					fs.Seek(-4, System.IO.SeekOrigin.End);
					byte[] bytearr = new byte[ 4 ];
					fs.Read(bytearr, 0, bytearr.Length);
                                                 size = (bytearr[ 0 ] | (((uint)(bytearr[ 1 ])) << 8) | (((uint)(bytearr[ 2 ])) << 16) | (((uint)(bytearr[ 3 ])) << 24));
					fs.Seek(0, System.IO.SeekOrigin.Begin);
						
					gzipStream = new GZipInputStream(fs);
					streamWriter = File.Create(Utils.ApplicationPath + "map_sql/map_" + activeServer.ServerName + ".sql");
						
					long sum = 0;
					int bytesread;
					while ((bytesread = gzipStream.Read(dataBuffer, 0, dataBuffer.Length)) > 0) {
						streamWriter.Write(dataBuffer, 0, bytesread);
						sum += bytesread;
						// Unpacking fills units 1000 to 2000 of the server's slot.
						SetProgress((sum / (double)size) * 1000 + serverIndex * 3000 + 1000);
						// Lets Escape and closing be processed in the middle of the loop.
						Application.DoEvents();
						if (cancelDownloading) break;
					}
					streamWriter.Close();
					outcome = true;
				}
			} catch(Exception ex) {
                Utils.RaiseException(ex);
				DeleteSqlFile();
				outcome = false;
			} finally {
		        if (gzipStream != null) {
					gzipStream.Close();
		        }
				if (fs != null) {
					fs.Close();
				}
				if (streamWriter != null) {
					streamWriter.Close();
				}
			}

			// The archive is moved into archive/ with a timestamped name whether or not unpacking
			// succeeded.
			if (!Directory.Exists(Utils.ApplicationPath + "map_sql/archive")) {
				Directory.CreateDirectory(Utils.ApplicationPath + "map_sql/archive");
			}
			
			File.Move(Utils.ApplicationPath + "map_sql/map.sql.gz", Utils.ApplicationPath + "map_sql/archive/map_" + activeServer.ServerName + "_" + DateTime.Now.ToString("yyyy_MM_dd_-_HH_mm_ss") + ".sql.gz");
			
			// A cancellation overrides a successful outcome.
			if (cancelDownloading)
				return false;

			return outcome;
		}
		
		private bool ImportMap()
		{
			if (!File.Exists(Utils.ApplicationPath + "map_sql/map_" + activeServer.ServerName + ".sql")) {
				AddLogMessage(string.Format("CHYBA: súbor map_{0}.sql sa nenašiel!", activeServer.ServerName), true);
				return false;
			}

			FileInfo sf = new FileInfo(Utils.ApplicationPath + "map_sql/map_" + activeServer.ServerName + ".sql");
			// An empty file is deleted and the import is abandoned.
			if (sf.Length == 0) {
				DeleteSqlFile();
				AddLogMessage(string.Format("CHYBA: súbor map_{0}.sql má nulovú veľkosť, import zrušený!", activeServer.ServerName), true);
				return false;
			}
			
			FileStream fs = null;
			StreamReader reader = null;
			bool outcome = false;
			DbTransaction tr;

			// Committed only when the loop ends without cancellation; rolled back on cancellation
			// or on an exception outside the per-line handler.
			tr = activeServer.DB.BeginTransaction();
			try {
				fs = new FileStream(Utils.ApplicationPath + "map_sql\\map_" + activeServer.ServerName + ".sql", FileMode.Open, FileAccess.Read, FileShare.Read);
				reader = new StreamReader(fs);
				long pos = 0;
				using (DbCommand cmdx = activeServer.DB.CreateCommand()) {
					// Clears x_world before the file's statements are replayed.
					cmdx.CommandText = "DELETE FROM `x_world`";
					cmdx.ExecuteNonQuery();
					

					string line;
					// One statement per line; reading stops at end of file or at the first empty
					// line.
					while((line = reader.ReadLine()) != null && line != "") {
						cmdx.CommandText = line;
						// A failing statement is reported and skipped, and the loop goes on.
						try {
							cmdx.ExecuteNonQuery();
						} catch(Exception ex) {
							Utils.RaiseException(ex);
						}

						// StreamReader reads in buffered blocks, so the position moves in jumps
						// and progress is redrawn only when it changes; import fills units 2000 to
						// 3000.
						if (fs.Position != pos) {
							SetProgress((fs.Position / (double)fs.Length) * 1000 + serverIndex * 3000 + 2000);
							Application.DoEvents();
						}

						pos = fs.Position;
						
						if (cancelDownloading) break;						
					}
				}

				if (!cancelDownloading) {
					tr.Commit();
					outcome = true;
				} else {
					tr.Rollback();
				}
			} catch(Exception ex) {
				tr.Rollback();
				Utils.RaiseException(ex);
				AddLogMessage("CHYBA: zlyhala SQL transakcia!", true);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (fs != null) {
					fs.Close();
				}
			}

			// Only a successful import records the success, clears the retry throttle and removes
			// the unpacked file.
			if (outcome) {
				activeServer.sqlSettings.SetSetting("map_sql_last_successful", DateTime.Now);
				activeServer.sqlSettings.DeleteSetting("map_sql_last_unsuccessful");
				DeleteSqlFile();
			}
			
			return outcome;
		}

		private void SplashScreenForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				Cancel();
			}
		}

		private void pBackground_MouseClick(object sender, MouseEventArgs e)
		{
			// During downloads a click does nothing; otherwise it dismisses the splash.
			if (!downloading) {
				this.Close();
			}
		}
	}
}
