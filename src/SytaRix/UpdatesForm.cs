/*
 * Checks for a newer program version by downloading an XML file in the background and comparing
 * the version it contains with Core.AppVersion. The check starts from the Load event, or from a
 * direct call to CheckNewVersions while the form is hidden. In that second case, when a newer
 * version is found, the form shows itself modally over the parent and uses doCheck to stop Load
 * from starting a second download. Only the WebClient held in webClient counts: replacing or
 * closing disposes the old one, and its late completion is ignored. The link is opened only for
 * absolute http or https addresses.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Xml;
using System.Diagnostics;

namespace SytaRix
{
    public partial class UpdatesForm : Form
    {
        /// <summary>
        /// At most one download is current. CheckNewVersions and bClose_Click cancel, dispose and
        /// replace or clear it.
        /// </summary>
        private WebClient webClient;
        Form parentForm;
        /// <summary>
        /// Is false only between finding a new version while hidden and the Load raised by that
        /// ShowDialog.
        /// </summary>
        private bool doCheck = true;
        public UpdatesForm(Form parent)
        {
            parentForm = parent;
            InitializeComponent();
        }
        private void bClose_Click(object sender, EventArgs e)
        {
            // After clearing the field, any completion from the cancelled client fails the sender
            // check in the handler and does nothing.
            if (webClient != null)
            {
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                }
                webClient.Dispose();
                webClient = null;
            }
            Close();
        }

        private void UpdatesForm_Load(object sender, EventArgs e)
        {
            if (doCheck)
            {
                llUrl.Visible = false;
                progressBar.Visible = true;
                lInfo.Text = "Zisťuje sa dostupnosť novej verzie ...";
                CheckNewVersions();
            }
            // Restored so that the next time the form is opened it checks again.
            doCheck = true;
        }

        public void CheckNewVersions()
        {
            // A second check cancels the earlier one, so results from two downloads never mix.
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
            webClient.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; WOW64; SLCC1; .NET CLR 2.0.50727; .NET CLR 3.0.04506; .NET CLR 3.5.21022)");
            webClient.Headers.Add(HttpRequestHeader.Accept, "*/*");
            webClient.Headers.Add(HttpRequestHeader.AcceptLanguage, "sk");
            // Uses the system default proxy with the current user's credentials, so the check
            // works behind an authenticating proxy.
            webClient.Proxy = WebRequest.DefaultWebProxy;
            webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;

            webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(webClient_DownloadDataCompleted);
            // Returns at once; the result arrives in webClient_DownloadDataCompleted. WebClient
            // raises that event on the context that started the download, so the handler can
            // update the controls.
            webClient.DownloadDataAsync(new Uri("http://updates.example/update/sytarix.xml"));
        }

        public void webClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A client cancelled and replaced by a newer check, or by closing, leaves the form to
            // the newer request.
            if (sender != webClient)
                return;
            if (!e.Cancelled && e.Error == null)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                // A byte order mark at the start of the file is not part of the XML text.
                string result = encoding.GetString(e.Result).TrimStart('\uFEFF');

                XmlDocument doc = new XmlDocument();
                // Without a resolver, no DTD or external entity referenced by the downloaded text
                // is fetched.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(result);
                }
                catch (XmlException)
                {
                    // Not XML, such as an HTML error page: the check failed.
                    lInfo.Text = "Chyba: Nepodarilo sa zistiť dostupnosť novej verzie.";
                    progressBar.Visible = false;
                    return;
                }

                // The expected shape is
                // <update><version><major/><minor/><build/><revision/></version><url/></update>,
                // with each element holding one integer.
                XmlNode majorNode = doc.SelectSingleNode("/update/version/major");
                XmlNode minorNode = doc.SelectSingleNode("/update/version/minor");
                XmlNode buildNode = doc.SelectSingleNode("/update/version/build");
                XmlNode revisionNode = doc.SelectSingleNode("/update/version/revision");
                XmlNode urlNode = doc.SelectSingleNode("/update/url");

                bool isNewVersion = false;

                Int32 major = 0;
                Int32 minor = 0;
                Int32 build = 0;
                Int32 revision = 0;

                // All four parts must exist and parse as integers. Otherwise isNewVersion stays
                // false and the form reports that no new version was found, not an error.
                if (majorNode != null && minorNode != null && buildNode != null && revisionNode != null &&
                    Int32.TryParse(majorNode.InnerText, out major) && Int32.TryParse(minorNode.InnerText, out minor) &&
                    Int32.TryParse(buildNode.InnerText, out build) && Int32.TryParse(revisionNode.InnerText, out revision))
                {
                    Version newVersion = new Version(major, minor, build, revision);
                    if (Core.AppVersion < newVersion)
                    {
                        isNewVersion = true;
                    }
                }

                if (isNewVersion)
                {
                    if (build == 0)
                    {
                        lInfo.Text = String.Format("Bola nájdená nová verzia programu: {0}.{1} revízia {2}", major, minor, revision);
                    }
                    else
                    {
                        lInfo.Text = String.Format("Bola nájdená nová verzia programu: {0}.{1}.{2} revízia {3}", major, minor, build, revision);
                    }
                    if (urlNode != null)
                    {
                        llUrl.Text = urlNode.InnerText;
                        llUrl.Visible = true;
                    }
                    // ShowDialog blocks until the user closes the dialog, so the final line of
                    // this handler runs only afterwards.
                    if (!Visible)
                    {
                        doCheck = false;
                        ShowDialog(parentForm);
                    }
                }
                else
                {
                    lInfo.Text = "Nebola nájdená žiadna nová verzia.";
                }
            }
            else
            {
                // Reached when the download was cancelled or failed, for example with a network or
                // HTTP error.
                lInfo.Text = "Chyba: Nepodarilo sa zistiť dostupnosť novej verzie.";
            }
            progressBar.Visible = false;
        }

        private void llUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Uri uri;
            // The URL text comes from the downloaded file. Relative text and any scheme other than
            // http or https are ignored.
            if (Uri.TryCreate(llUrl.Text, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }

    }
}
