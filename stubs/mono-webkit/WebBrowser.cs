// A stand-in engine for the host browser (not a real browser), used only to let the program run
// under Mono on Linux. Mono's System.Windows.Forms.WebBrowser loads it when
// MONO_BROWSER_ENGINE=webkit. It renders nothing: it fetches pages over HTTP, parses them into a
// DOM shaped as Internet Explorer's and raises the load events Mono expects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 67 // events Mono subscribes to but this engine never raises
    public class WebBrowser : IWebBrowser, INavigation
    {
        const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
        static readonly FieldInfo ReadyField = typeof(WebBrowserBase).GetField("documentReady", Hidden);
        static readonly FieldInfo StateField = typeof(System.Windows.Forms.WebBrowser).GetField("readyState", Hidden);
        static readonly Regex Scheme = new Regex(@"^[a-zA-Z][a-zA-Z0-9+.-]*:(?!\d)");

        readonly List<string> history = new List<string>();
        int index = -1;
        int loadId;
        bool loading;
        Control control;
        Document document;

        internal readonly CookieContainer Cookies = new CookieContainer();

        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event Mono.WebBrowser.ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;

        public bool Initialized => control != null;
        public IDocument Document => document;
        public INavigation Navigation => this;
        /// <summary>
        /// Window is always null here, where a browser engine exposes the page's window object.
        /// </summary>
        public IWindow Window => null;
        /// <summary>
        /// Offline is only stored; Fetch goes to the network whatever its value.
        /// </summary>
        public bool Offline { get; set; }
        public bool CanGoBack => index > 0;
        public bool CanGoForward => index < history.Count - 1;
        public int HistoryCount => history.Count;

        public bool Load(IntPtr handle, int width, int height)
        {
            control = Control.FromHandle(handle);
            return control != null;
        }

        /// <summary>
        /// These calls do nothing, since nothing is shown: activation, focus and size have no
        /// effect on a page here.
        /// </summary>
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Resize(int width, int height) { }
        /// <summary>
        /// Shutdown only advances loadId, so that Finish drops a load still in flight; nothing else
        /// is released.
        /// </summary>
        public void Shutdown() { loadId++; }
        /// <summary>
        /// Scripts never run: ExecuteScript throws, as do the Render overloads, where a browser
        /// engine runs the script or shows the given content.
        /// </summary>
        public void ExecuteScript(string script) => throw new NotSupportedException();
        public void Render(byte[] data) => throw new NotSupportedException();
        public void Render(string html) => throw new NotSupportedException();
        public void Render(string html, string uri, string contentType) => throw new NotSupportedException();

        public void Go(string url)
        {
            Start(url, -1);
        }

        /// <summary>
        /// The load flags are ignored, so this load is the same as Go(url).
        /// </summary>
        public void Go(string url, LoadFlags flags)
        {
            Start(url, -1);
        }

        /// <summary>
        /// Moving by history position throws; here only Back, Forward and Reload move through the
        /// history.
        /// </summary>
        public void Go(int index) => throw new NotSupportedException();
        public void Go(int index, bool relative) => throw new NotSupportedException();

        public bool Back()
        {
            return Move(index - 1);
        }

        public bool Forward()
        {
            return Move(index + 1);
        }

        /// <summary>
        /// Home loads no home page; it only marks the current document complete again, so the
        /// control does not stay busy.
        /// </summary>
        public void Home()
        {
            Settle();
        }

        public void Reload()
        {
            Reload(ReloadOption.None);
        }

        public void Reload(ReloadOption option)
        {
            if (!Move(index))
            {
                Settle();
            }
        }

        public void Stop()
        {
            if (loading)
            {
                loadId++;
                loading = false;
                Settle();
            }
        }

        bool Move(int to)
        {
            if (to < 0 || to >= history.Count)
            {
                Settle();
                return false;
            }
            Start(history[to], to);
            return true;
        }

        // Resolves a link's href against the page, as a click on it does.
        internal void Follow(Uri page, string href)
        {
            href = (href ?? "").Trim();
            if (href.Length == 0 || href.StartsWith("#") || href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Start(Scheme.IsMatch(href) ? href : new Uri(page, href).AbsoluteUri, -1);
        }

        // A load: LoadStarted now; the fetch off the UI thread; the rest back on the UI thread.
        void Start(string url, int historyIndex)
        {
            if (control != null && control.InvokeRequired)
            {
                control.Invoke(new Action(() => Start(url, historyIndex)));
                return;
            }
            url = (url ?? "").Trim();
            if (url.Length == 0)
            {
                url = "about:blank";
            }
            else if (!Scheme.IsMatch(url))
            {
                url = "http://" + url;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Settle();
                return;
            }
            url = uri.AbsoluteUri;
            if (RaiseStarted(url) || uri.Scheme == "javascript")
            {
                Settle();
                return;
            }
            int id = ++loadId;
            loading = true;
            StatusChanged?.Invoke(this, new StatusChangedEventArgs(url, 0));
            ThreadPool.QueueUserWorkItem(delegate
            {
                Document page = Fetch(uri);
                try
                {
                    control.BeginInvoke(new Action(() => Finish(id, page, historyIndex)));
                }
                catch (System.Exception)
                {
                    // the control is gone
                }
            });
        }

        // Raises LoadStarted (Navigating) and tells whether a handler cancelled it, which Mono drops.
        bool RaiseStarted(string url)
        {
            bool cancelled = false;
            WebBrowserNavigatingEventHandler last = (s, e) => cancelled = e.Cancel;
            var host = control as System.Windows.Forms.WebBrowser;
            if (host != null)
            {
                host.Navigating += last;
            }
            var args = new LoadStartedEventArgs(url, "");
            try
            {
                LoadStarted?.Invoke(this, args);
            }
            finally
            {
                if (host != null)
                {
                    host.Navigating -= last;
                }
            }
            return cancelled || args.Cancel;
        }

        void Finish(int id, Document page, int historyIndex)
        {
            if (id != loadId)
            {
                return;
            }
            loading = false;
            bool back = CanGoBack, forward = CanGoForward;
            if (historyIndex < 0)
            {
                history.RemoveRange(index + 1, history.Count - index - 1);
                history.Add(page.Url);
                index = history.Count - 1;
            }
            else
            {
                index = historyIndex;
                history[index] = page.Url;
            }
            document = page;
            string url = page.Url;
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            if (back != CanGoBack)
            {
                Notify("OnCanGoBackChanged");
            }
            if (forward != CanGoForward)
            {
                Notify("OnCanGoForwardChanged");
            }
            ProgressChanged?.Invoke(this, new Mono.WebBrowser.ProgressChangedEventArgs(100, 100));
            StatusChanged?.Invoke(this, new StatusChangedEventArgs("Done", 0));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
            Notify("OnDocumentTitleChanged");
        }

        // Mono leaves IsBusy true for good when no load follows (a cancelled navigation, Stop,
        // Back with no history): mark the current document complete again, unless a load runs.
        void Settle()
        {
            if (loading)
            {
                return;
            }
            if (document == null)
            {
                document = new Document(this, new Uri("about:blank"), "");
            }
            if (control != null)
            {
                ReadyField?.SetValue(control, true);
                StateField?.SetValue(control, WebBrowserReadyState.Complete);
            }
        }

        // Mono never raises CanGoBackChanged, CanGoForwardChanged or DocumentTitleChanged.
        void Notify(string method)
        {
            control?.GetType().GetMethod(method, Hidden, null, new[] { typeof(EventArgs) }, null)?.Invoke(control, new object[] { EventArgs.Empty });
        }

        // Runs off the UI thread: follows redirects by hand so that one cookie container keeps the
        // cookies of every response; an HTTP error or a failed connection still gives a page.
        Document Fetch(Uri uri)
        {
            string html = "";
            try
            {
                for (int hop = 0; hop < 20 && uri.Scheme != "about"; hop++)
                {
                    WebRequest request = WebRequest.Create(uri);
                    var http = request as HttpWebRequest;
                    if (http != null)
                    {
                        http.CookieContainer = Cookies;
                        http.AllowAutoRedirect = false;
                        http.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                        http.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0)";
                    }
                    WebResponse response;
                    try
                    {
                        response = request.GetResponse();
                    }
                    catch (WebException e) when (e.Response != null)
                    {
                        response = e.Response;
                    }
                    using (response)
                    {
                        var reply = response as HttpWebResponse;
                        string location = reply?.Headers["Location"];
                        int status = reply == null ? 200 : (int)reply.StatusCode;
                        if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                        {
                            uri = new Uri(uri, location);
                            continue;
                        }
                        html = Read(response);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                html = "<html><head><title>Cannot display the webpage</title></head><body>"
                    + WebUtility.HtmlEncode(e.Message) + "</body></html>";
            }
            return new Document(this, uri, html);
        }

        static string Read(WebResponse response)
        {
            byte[] data;
            using (var stream = response.GetResponseStream())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                data = buffer.ToArray();
            }
            string head = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 2048));
            Match charset = Regex.Match((response.ContentType ?? "") + " " + head, @"charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
            Encoding encoding = Encoding.UTF8;
            try
            {
                if (charset.Success)
                {
                    encoding = Encoding.GetEncoding(charset.Groups[1].Value);
                }
            }
            catch (ArgumentException)
            {
            }
            return encoding.GetString(data);
        }
    }
#pragma warning restore 67
}
