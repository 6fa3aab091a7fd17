/*
 * Tests the program's server tab against a real local HTTP server. Site takes a free loopback
 * port, serves each request on a background thread through the test's route and logs it. Tab
 * registers that host in Core.Servers, finds the tab's only WebBrowser and counts its
 * DocumentCompleted events. Load and Until pump the test's UI thread until that count rises and
 * the browser is idle. The test navigates, goes back, simulates a mouse gesture and loads a slow
 * page, checking the page text and the toolbar buttons after each step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SytaRix.Tests
{
    /// <summary>
    /// A game server for one test on a free local port: each request goes to the test's route,
    /// which writes the page (or a redirect) and may set headers. The requests are logged.
    /// </summary>
    sealed class Site : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Func<HttpListenerRequest, HttpListenerResponse, string> route;
        public readonly string Host;
        public readonly List<HttpListenerRequest> Requests = new List<HttpListenerRequest>();

        public Site(Func<HttpListenerRequest, HttpListenerResponse, string> route)
        {
            this.route = route;
            // Binding to port 0 makes the system choose a free port; it is read and released so
            // HttpListener can claim it on the same host name.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Host = "localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add("http://" + Host + "/");
            listener.Start();
            // A background thread does not keep the test process alive if the listener never
            // stops.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, which ends this loop and the
                // thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // Serve adds requests on its own thread while Last reads them on the test thread,
                // so both take this lock.
                lock (Requests) Requests.Add(context.Request);
                // A route may return null, which is sent as an empty body; Redirect returns ""
                // after setting 302 and the location.
                string html = route(context.Request, context.Response) ?? "";
                byte[] body = Encoding.UTF8.GetBytes(html);
                context.Response.ContentType = "text/html; charset=utf-8";
                // The length and content type are set before any body bytes are written to the
                // output stream.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public string Url(string page) { return "http://" + Host + "/" + page; }

        public HttpListenerRequest Last(string path)
        {
            // Matches on AbsolutePath, so a query string is ignored; gives null if that path was
            // never requested.
            lock (Requests) return Requests.LastOrDefault(r => r.Url.AbsolutePath == path);
        }

        public static string Redirect(HttpListenerResponse response, string location)
        {
            response.StatusCode = 302;
            response.RedirectLocation = location;
            return "";
        }

        public void Dispose() { listener.Close(); }
    }

    /// <summary>
    /// A server tab for one test: the program's Server control on the site's host name, in
    /// Core.Servers as the program keeps it, pumped on the test's thread (its UI thread).
    /// </summary>
    sealed class Tab : IDisposable
    {
        public readonly Server Server;
        public readonly WebBrowser Browser;
        public int Completed;

        public Tab(string host)
        {
            Core.AppPath = Utils.ApplicationPath;
            // The host's database file is deleted first, so each test starts with no data from an
            // earlier run; Dispose deletes it again.
            Directory.CreateDirectory(Core.AppPath + "Data");
            File.Delete(Core.AppPath + "Data/" + host + ".db3");
            // Core.Popups is static, so it is created only by the first Tab in the process.
            if (Core.Popups == null)
                Core.Popups = new PopupSystem();
            Core.Servers.Add(host);
            Server = Core.Servers[host];
            // Single throws if the tab holds no WebBrowser or more than one.
            Browser = Controls(Server).OfType<WebBrowser>().Single();
            Browser.DocumentCompleted += (s, e) => Completed++;
        }

        public static IEnumerable<Control> Controls(Control control)
        {
            // Walks depth first: each child comes before its own descendants.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        public T Control<T>(string name) where T : Control
        {
            return Controls(Server).OfType<T>().Single(c => c.Name == name);
        }

        public ToolStripItem Item(string name)
        {
            return Control<ToolStrip>("tsToolbar").Items[name];
        }

        /// <summary>Pumps the UI thread until the condition holds; false after the timeout.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before each pump; with the default 10000 ms, a condition
            // still false after about ten seconds of 10 ms sleeps gives false.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                // DoEvents lets the browser's events reach this thread, which is the only thread
                // running its message loop.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Runs a navigation and waits for the page it brings.</summary>
        public void Load(Action navigate)
        {
            // The count is taken before navigating, so a completion raised during navigate() still
            // counts.
            int before = Completed;
            navigate();
            Assert.True(Until(() => Completed > before && !Browser.IsBusy), "the page did not load");
        }

        public HtmlElement Element(string id)
        {
            return Browser.Document.GetElementById(id);
        }

        /// <summary>Selects one item of a list; Mono's ListView keeps no selection before it has a
        /// window handle.</summary>
        public static void Select(ListViewItem item)
        {
            // Reading Handle creates the window handle; the value itself is not used.
            IntPtr handle = item.ListView.Handle;
            item.ListView.SelectedItems.Clear();
            item.Selected = true;
            Assert.Same(item, item.ListView.SelectedItems.Cast<ListViewItem>().Single());
        }

        public static object Call(object target, string method, params object[] args)
        {
            // NonPublic lets tests call private methods; an overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public void Dispose()
        {
            Server.Dispose();
            File.Delete(Core.AppPath + "Data/" + Server.ServerName + ".db3");
        }
    }

    public class BrowserTests
    {
        [Fact]
        public void AServerTabLoadsPagesAndGoesBack()
        {
            using (Site site = new Site((request, response) =>
            {
                // The delay keeps the page loading long enough to check the stop button during the
                // load.
                if (request.Url.AbsolutePath == "/slow.html")
                    Thread.Sleep(1500);
                // Each page echoes its own path in #which, so the test can tell which page is
                // showing.
                return "<html><head><title>T</title></head><body><p id=\"which\">" + request.Url.AbsolutePath + "</p></body></html>";
            }))
            using (Tab tab = new Tab(site.Host))
            {
                // Before any page the status bar gets an empty text.
                string status = null;
                tab.Server.StatusTextChanged += (server, text) => status = text;
                tab.Server.SetServerActive();
                Assert.Equal("", status);
                Assert.False(tab.Item("tsbBack").Enabled);

                // A bare page name is passed here, yet the URL box is expected to show the site's
                // full URL.
                tab.Load(() => tab.Server.NavigateURL("a.html"));
                Assert.False(tab.Browser.IsBusy);
                Assert.Equal("/a.html", tab.Element("which").InnerText);
                Assert.Equal(site.Url("a.html"), tab.Item("tstbUrl").Text);
                // The served HTML has no page_loaded element, so the test expects the tab to add
                // one once the page loads.
                Assert.NotNull(tab.Element("page_loaded"));

                tab.Load(() => tab.Server.NavigateURL(site.Url("b.html")));
                Assert.Equal("/b.html", tab.Element("which").InnerText);
                Assert.True(tab.Item("tsbBack").Enabled);

                tab.Load(() => tab.Item("tsbBack").PerformClick());
                Assert.Equal("/a.html", tab.Element("which").InnerText);
                Assert.Equal(site.Url("a.html"), tab.Browser.Url.ToString());
                Assert.True(tab.Item("tsbForward").Enabled);

                // The back and forward gestures are attached to the page, but Mono's event
                // arguments carry no mouse button, so a drag goes nowhere.
                tab.Element("which").RaiseEvent("onmousedown");
                tab.Element("which").RaiseEvent("onmouseup");
                // An idle browser shows the mouse events started no navigation.
                Assert.False(tab.Browser.IsBusy);

                // The stop button is enabled while a page loads.
                tab.Load(() =>
                {
                    // These checks run inside the navigation, while the server is still sleeping
                    // on slow.html.
                    tab.Server.NavigateURL("slow.html");
                    Assert.True(tab.Item("tsbStop").Enabled);
                    Assert.True(tab.Browser.IsBusy);
                });
                // Once the slow page has loaded, the stop button is expected to be disabled again.
                Assert.False(tab.Item("tsbStop").Enabled);
                Assert.Equal("/slow.html", tab.Element("which").InnerText);
            }
        }
    }
}
