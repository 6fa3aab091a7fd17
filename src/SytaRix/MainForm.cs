/*
 * Main window that hosts one tab per server from Core.Servers, shows the selected server's
 * progress and status in the status strip, and lives in the tray: a user close hides the form
 * unless exit came from the tray menu. A delay timer checks for updates and starts each server's
 * login once after load. The tray icon blinks between two icons while the blink timer runs, and
 * silent mode picks the steady icon. fwState remembers the last non-minimized window state so
 * ShowForm can restore it.
 */
using System;
using System.Windows.Forms;
using SytaRix;
using SytaRix.Properties;

namespace SytaRix
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// The window state that ShowForm restores; it starts as Maximized and is never assigned
		/// Minimized.
		/// </summary>
		private FormWindowState fwState = FormWindowState.Maximized;
		/// <summary>
		/// Set only by ApplicationExit, so that FormClosing lets a user close go through instead of
		/// hiding to the tray.
		/// </summary>
		private bool closeApp;
		/// <summary>
		/// Which icon the blink timer last showed: 1 for MainIcon1, 2 for MainIcon2; from 0, the
		/// first tick shows MainIcon1.
		/// </summary>
		private int TrayIndex;

		public MainForm()
		{
			InitializeComponent();
			// Mono's NotifyIcon(IContainer) does not add itself to the container, so the form's
			// Dispose would leave the tray icon to a finalizer that fails after Windows Forms ends.
			components.Add(niTray);

			Core.Popups.SetTrayIcon(niTray);
			niTray.Icon = Resources.MainIcon1;

			foreach( Server server in Core.Servers ) {
				tcServers.Controls.Add(server.Tab);
				// Mono sizes a tab page only once the tab control has a handle, after the page's
				// controls have loaded, so the page gets its size here.
				server.Tab.Bounds = tcServers.DisplayRectangle;
				server.ProgressChanged += BrowserProgressChanged;
				server.StatusTextChanged += StatusTextChanged;
			}

			Text = String.Format("SytaRix {0}.{1} revízia {2} (http://dorvato.sk)", Core.AppVersion.Major, Core.AppVersion.Minor, Core.AppVersion.MinorRevision);
		}

		private void MinimizeToTray()
		{
			// The state is saved before minimizing so that ShowForm brings back Maximized or
			// Normal rather than Minimized.
			if( WindowState != FormWindowState.Minimized ) {
				fwState = WindowState;
			}

			WindowState = FormWindowState.Minimized;
			Hide();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			DelayTimer.Start();
		}

		private void DelayTimer_Tick(object sender, EventArgs e)
		{
			UpdatesForm uf = new UpdatesForm(this);
			uf.CheckNewVersions();

			// Runs once: the timer is stopped, disposed and nulled, so the update check and the
			// logins are not repeated.
			DelayTimer.Stop();
			DelayTimer.Dispose();
			DelayTimer = null;

			foreach( Server srv in Core.Servers ) {
				srv.NavigateLogin();
			}
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close reason other than the user's, or the tray Exit item, really closes and
			// saves settings; a plain user close is cancelled and the form hides to the tray.
			if( e.CloseReason != CloseReason.UserClosing || closeApp ) {
				e.Cancel = false;

				foreach( Server srv in Core.Servers ) {
					srv.SaveSettings();
				}

				Core.Settings.Save();
			} else {
				e.Cancel = true;
				MinimizeToTray();
			}
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			if( WindowState != FormWindowState.Minimized ) {
				fwState = WindowState;
			}
		}

		private void ShowForm()
		{
			Activate();
			Show();
			Activate();

			WindowState = fwState;

			Activate();
			BringToFront();
		}

		public bool NavigateOnServer(string serverName, string link)
		{
			// Stays false when no server has that name; the form is shown either way.
			bool result = false;

			foreach( Server server in Core.Servers ) {
				if( server.ServerName == serverName ) {
					SelectServer(server.Tab);
					result = server.NavigateURL(link);
					break;
				}
			}

			ShowForm();

			return result;
		}

		private void GraphicPackDetect_Click(object sender, EventArgs e)
		{
			MessageBox.Show("The GraphicPack will improve the performance of Lorberix.\rPlease download the GraphicPack from this page and extract it to a folder on your computer", "Download & Install GraphicPack",
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void niTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// While the icon is blinking, a double-click shows the last popup instead of restoring
			// the window.
			if( TrayTimer.Enabled ) {
				Core.Popups.ShowLastPopup();
			} else {
				ShowForm();
			}
		}

		public void ApplicationExit(object sender, System.EventArgs e)
		{
			closeApp = true;
			Close();
		}

		private void BrowserProgressChanged(Server server, int current, int maximum)
		{
			// Events from servers whose tab is not selected are ignored, so the shared status
			// strip reflects only the visible server.
			if( tcServers.SelectedTab != server.Tab ) {
				return;
			}

			if( tsProgress.Maximum != maximum ) {
				tsProgress.Maximum = maximum;
			}

			// Values outside 0..maximum are not assigned, since the progress bar's Value rejects
			// them; the bar hides when the server is idle or current exceeds maximum.
			if( current >= 0 && current <= maximum ) {
				tsProgress.Value = current;
			}

			tsProgress.Visible = ( server.isBusy && current <= maximum );
		}

		private void StatusTextChanged(Server server, string text)
		{
			if( tcServers.SelectedTab != server.Tab ) {
				return;
			}

			tsslStatusText.Text = text;
		}
		
		public void SelectServer(TabPage server)
		{
			tcServers.SelectedTab = server;
		}

		private void tcServers_SelectedIndexChanged(object sender, EventArgs e)
		{
			foreach( Server server in Core.Servers ) {
				if( server.Tab == tcServers.SelectedTab ) {
					server.SetServerActive();
				} else {
					server.SetServerInactive();
				}
			}
		}

		public Server ActiveServer
		{
			// Requires a selected tab whose Tag holds its Server.
			get { return (Server)tcServers.SelectedTab.Tag; }
		}

		private void tsmiSillentMode_Click(object sender, EventArgs e)
		{
			Core.sillentMode = !Core.sillentMode;
			tsmiSillentMode.Checked = Core.sillentMode;

			// Stopping the blink resets the icon to MainIcon2; the branch below then sets the icon
			// for the new mode.
			TrayIconBlinking(false);
			Core.Popups.Reposition();
			// The tray's tooltip again tells what is still held back, if anything.
			Core.Popups.UpdateTrayPopup();

			if( Core.sillentMode ) {
				niTray.Icon = Resources.MainIcon2;
			} else {
				niTray.Icon = Resources.MainIcon1;
			}
		}

		public void TrayIconBlinking(bool val)
		{
			// Passing true only starts the timer; the icons then alternate from the next tick on.
			TrayTimer.Enabled = val;
			if( !val ) {
				niTray.Icon = Resources.MainIcon2;
				TrayIndex = 2;
			}
		}

		private void TrayTimer_Tick(object sender, EventArgs e)
		{
			if( TrayIndex == 1 ) {
				niTray.Icon = Resources.MainIcon2;
				TrayIndex = 2;
			} else {
				niTray.Icon = Resources.MainIcon1;
				TrayIndex = 1;
			}
		}
	}
}
