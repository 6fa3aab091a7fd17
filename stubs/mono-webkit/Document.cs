// A stand-in engine for the host browser (not a real browser), used only to let the program run
// under Mono on Linux. The document: one parsed page, shaped as Internet Explorer shapes it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    internal sealed class Document : Node, IDocument
    {
        static readonly string[] HeadTags = { "title", "meta", "link", "style", "script", "base" };

        internal readonly WebBrowser Browser;
        internal readonly HtmlAgilityPack.HtmlDocument Html;
        internal readonly Uri Location;
        readonly Dictionary<HtmlNode, Element> elements;
        readonly Element target;

        // Parses a page (off the UI thread) and gives it html, head and body and a TBODY in every table.
        internal Document(WebBrowser browser, Uri location, string html)
            : base(null)
        {
            Browser = browser;
            Location = location;
            Html = new HtmlAgilityPack.HtmlDocument();
            Html.LoadHtml(html ?? "");
            elements = new Dictionary<HtmlNode, Element>();
            Shape(Html);
            AddTableBodies(Html.DocumentNode);
        }

        // The document as seen from one element (its Owner): a script run on it, such as the
        // "click()" of HtmlElement.InvokeMember, is run on that element.
        internal Document(Document main, Element target)
            : base(main)
        {
            Browser = main.Browser;
            Location = main.Location;
            Html = main.Html;
            elements = main.elements;
            this.target = target;
        }

        /// <summary>
        /// Handlers added to LoadStopped are dropped and never called in this stub, whereas a
        /// browser's document raises the event once a page has stopped loading.
        /// </summary>
        public event EventHandler LoadStopped { add { } remove { } }

        HtmlNode Root => Html.DocumentNode.Element("html");
        public IElement DocumentElement => Wrap(Root);
        public IElement Body => Wrap(Root.Element("body"));
        public string Url => Location.AbsoluteUri;
        public string Domain => Location.Host;
        public string Charset { get; set; } = "utf-8";
        public string ActiveLinkColor { get; set; }
        public string BackColor { get; set; }
        public string Background { get; set; }
        public string ForeColor { get; set; }
        public string LinkColor { get; set; }
        public string VisitedLinkColor { get; set; }
        public IElement Active => null;
        public IDocumentType DocType => null;
        /// <summary>
        /// Implementation, Stylesheets and Window are always null here, unlike a browser's
        /// document, which gives objects for them.
        /// </summary>
        public IDOMImplementation Implementation => null;
        public IStylesheetList Stylesheets => null;
        public IWindow Window => null;
        public IElementCollection Anchors => List(Html.DocumentNode.Descendants("a").Where(n => n.Attributes["name"] != null));
        public IElementCollection Applets => List(Html.DocumentNode.Descendants("applet"));
        public IElementCollection Forms => List(Html.DocumentNode.Descendants("form"));
        public IElementCollection Images => List(Html.DocumentNode.Descendants("img"));
        public IElementCollection Links => List(Html.DocumentNode.Descendants().Where(n => (n.Name == "a" || n.Name == "area") && n.Attributes["href"] != null));

        public string Title
        {
            get
            {
                HtmlNode title = Html.DocumentNode.Descendants("title").FirstOrDefault();
                return title == null ? "" : Element.Decode(title.InnerText).Trim();
            }
            // Setting the title throws in this stub, whereas a browser's document changes the
            // page's title.
            set => throw new NotSupportedException();
        }

        // Cookies of the session's container for this page, HttpOnly ones left out as IE does.
        public string Cookie
        {
            get
            {
                return string.Join("; ", Browser.Cookies.GetCookies(Location).Cast<Cookie>()
                    .Where(c => !c.HttpOnly).Select(c => c.Name + "=" + c.Value));
            }
            set
            {
                // Mono's container would give a cookie without a path the page's own path;
                // IE gives it the page's folder, so that the folder's other pages get it too.
                string cookie = value ?? "";
                if (!Regex.IsMatch(cookie, @";\s*path\s*=", RegexOptions.IgnoreCase))
                {
                    string path = Location.AbsolutePath;
                    cookie += "; path=" + (path.LastIndexOf('/') > 0 ? path.Substring(0, path.LastIndexOf('/')) : "/");
                }
                try
                {
                    Browser.Cookies.SetCookies(Location, cookie);
                }
                catch (CookieException)
                {
                }
            }
        }

        public override NodeType Type => NodeType.Document;
        public override string LocalName => "#document";
        public override IDocument Owner => this;
        public override INode Parent => null;
        public override INode Next => null;
        public override INode Previous => null;
        public override INode FirstChild => DocumentElement;
        public override INode LastChild => DocumentElement;
        public override INodeList ChildNodes => List(new[] { Root });

        public IElement CreateElement(string tagName)
        {
            return Wrap(Html.CreateElement((tagName ?? "div").Trim('<', '>', ' ').ToLowerInvariant()));
        }

        public IElement GetElementById(string id)
        {
            return Wrap(Html.DocumentNode.Descendants().FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && Element.Attribute(n, "id") == id));
        }

        public IElementCollection GetElementsByTagName(string id)
        {
            return Element.ByTagName(this, Html.DocumentNode, id);
        }

        /// <summary>
        /// Only a script that starts with an eval of a click call does anything here: it clicks the
        /// target element. The result is always null, whereas a browser runs any script and returns
        /// its result.
        /// </summary>
        public string InvokeScript(string script)
        {
            Match call = Regex.Match(script ?? "", @"^eval \('(\w+)\(");
            if (call.Success && call.Groups[1].Value == "click" && target != null)
            {
                target.PerformClick();
            }
            return null;
        }

        /// <summary>
        /// Creating an attribute, finding the element at a point and document.write all throw here,
        /// while a browser's document does each of them.
        /// </summary>
        public IAttribute CreateAttribute(string name) => throw new NotSupportedException();
        public IElement GetElement(int x, int y) => throw new NotSupportedException();
        public void Write(string text) => throw new NotSupportedException();

        public override bool Equals(object obj)
        {
            var other = obj as Document;
            return other != null && other.Html == Html;
        }

        public override int GetHashCode()
        {
            return Html.GetHashCode();
        }

        // One Element object for each node, so that handlers and == keep working.
        internal Element Wrap(HtmlNode node)
        {
            if (node == null || node.NodeType != HtmlNodeType.Element)
            {
                return null;
            }
            Element element;
            lock (elements)
            {
                if (!elements.TryGetValue(node, out element))
                {
                    elements[node] = element = new Element(this, node);
                }
            }
            return element;
        }

        internal ElementList List(IEnumerable<HtmlNode> nodes)
        {
            return new ElementList(nodes.Select(Wrap).Where(e => e != null));
        }

        internal static void AddTableBodies(HtmlNode root)
        {
            foreach (HtmlNode table in root.DescendantsAndSelf("table").ToList())
            {
                List<HtmlNode> rows = table.ChildNodes.Where(n => n.Name == "tr").ToList();
                if (rows.Count > 0)
                {
                    HtmlNode body = table.InsertBefore(table.OwnerDocument.CreateElement("tbody"), rows[0]);
                    foreach (HtmlNode row in rows)
                    {
                        row.Remove();
                        body.AppendChild(row);
                    }
                }
            }
        }

        // Everything outside head and body goes into them, in order, as IE's parser puts it.
        static void Shape(HtmlAgilityPack.HtmlDocument document)
        {
            HtmlNode top = document.DocumentNode;
            HtmlNode html = top.Element("html") ?? top.AppendChild(document.CreateElement("html"));
            HtmlNode head = html.Element("head") ?? html.PrependChild(document.CreateElement("head"));
            HtmlNode body = html.Element("body") ?? html.AppendChild(document.CreateElement("body"));
            HtmlNode start = body.FirstChild;
            bool content = false;
            List<HtmlNode> outside = top.ChildNodes.TakeWhile(n => n != html).Concat(html.ChildNodes)
                .Concat(top.ChildNodes.SkipWhile(n => n != html).Skip(1)).ToList();
            foreach (HtmlNode node in outside)
            {
                if (node == body)
                {
                    content = true;
                    start = null;
                }
                if (node == head || node == body || node.NodeType == HtmlNodeType.Comment)
                {
                    continue;
                }
                node.Remove();
                if (node.NodeType == HtmlNodeType.Text && string.IsNullOrWhiteSpace(node.InnerText))
                {
                    continue;
                }
                if (!content && HeadTags.Contains(node.Name))
                {
                    head.AppendChild(node);
                }
                else if (start != null)
                {
                    body.InsertBefore(node, start);
                    content = true;
                }
                else
                {
                    body.AppendChild(node);
                    content = true;
                }
            }
        }
    }
}
