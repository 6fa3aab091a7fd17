// A stand-in engine for the host browser (not a real browser), used only to let the program run
// under Mono on Linux. The DOM nodes handed to Mono: events, elements and element lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    internal abstract class Node : INode
    {
        readonly Dictionary<string, List<Delegate>> handlers;

        protected Node(Node sharedEvents)
        {
            handlers = sharedEvents?.handlers ?? new Dictionary<string, List<Delegate>>();
        }

        public event NodeEventHandler Click { add { Add("click", value); } remove { Remove("click", value); } }
        public event NodeEventHandler DoubleClick { add { Add("dblclick", value); } remove { Remove("dblclick", value); } }
        public event NodeEventHandler KeyDown { add { Add("keydown", value); } remove { Remove("keydown", value); } }
        public event NodeEventHandler KeyPress { add { Add("keypress", value); } remove { Remove("keypress", value); } }
        public event NodeEventHandler KeyUp { add { Add("keyup", value); } remove { Remove("keyup", value); } }
        public event NodeEventHandler MouseDown { add { Add("mousedown", value); } remove { Remove("mousedown", value); } }
        public event NodeEventHandler MouseEnter { add { Add("mouseenter", value); } remove { Remove("mouseenter", value); } }
        public event NodeEventHandler MouseLeave { add { Add("mouseleave", value); } remove { Remove("mouseleave", value); } }
        public event NodeEventHandler MouseMove { add { Add("mousemove", value); } remove { Remove("mousemove", value); } }
        public event NodeEventHandler MouseOver { add { Add("mouseover", value); } remove { Remove("mouseover", value); } }
        public event NodeEventHandler MouseUp { add { Add("mouseup", value); } remove { Remove("mouseup", value); } }
        public event NodeEventHandler OnBlur { add { Add("blur", value); } remove { Remove("blur", value); } }
        public event NodeEventHandler OnFocus { add { Add("focus", value); } remove { Remove("focus", value); } }

        public abstract NodeType Type { get; }
        public abstract string LocalName { get; }
        public abstract IDocument Owner { get; }
        public abstract INode Parent { get; }
        public abstract INode Next { get; }
        public abstract INode Previous { get; }
        public abstract INode FirstChild { get; }
        public abstract INode LastChild { get; }
        public abstract INodeList ChildNodes { get; }
        public IntPtr AccessibleObject => IntPtr.Zero;
        /// <summary>
        /// Reading Attributes throws here, whereas a DOM node gives its attribute collection.
        /// </summary>
        public IAttributeCollection Attributes => throw new NotSupportedException();

        public string Value
        {
            get => null;
            set => throw new NotSupportedException();
        }

        public virtual INode AppendChild(INode child) => throw new NotSupportedException();
        public virtual INode InsertBefore(INode newChild, INode refChild) => throw new NotSupportedException();
        public virtual INode RemoveChild(INode child) => throw new NotSupportedException();
        /// <summary>
        /// ReplaceChild throws on every node, whereas a DOM swaps the old child for the new one.
        /// </summary>
        public INode ReplaceChild(INode newChild, INode oldChild) => throw new NotSupportedException();

        public void AttachEventHandler(string eventName, Delegate handler) => Add(Normalize(eventName), handler);
        public void AttachEventHandler(string eventName, EventHandler handler) => Add(Normalize(eventName), handler);
        public void DetachEventHandler(string eventName, Delegate handler) => Remove(Normalize(eventName), handler);
        public void DetachEventHandler(string eventName, EventHandler handler) => Remove(Normalize(eventName), handler);

        // RaiseEvent("onclick"): the handlers of the element and of its parents, with no default action.
        public void FireEvent(string eventName)
        {
            Dispatch(Normalize(eventName));
        }

        internal virtual void Dispatch(string name)
        {
            Raise(name);
        }

        internal void Raise(string name)
        {
            List<Delegate> list;
            if (!handlers.TryGetValue(name, out list))
            {
                return;
            }
            foreach (Delegate handler in list.ToArray())
            {
                if (handler is NodeEventHandler)
                {
                    ((NodeEventHandler)handler)(this, new NodeEventArgs(this));
                }
                else if (handler is EventHandler)
                {
                    ((EventHandler)handler)(this, EventArgs.Empty);
                }
                else
                {
                    handler.DynamicInvoke(this, EventArgs.Empty);
                }
            }
        }

        static string Normalize(string eventName)
        {
            string name = (eventName ?? "").Trim().ToLowerInvariant();
            return name.StartsWith("on") ? name.Substring(2) : name;
        }

        void Add(string name, Delegate handler)
        {
            if (handler != null)
            {
                List<Delegate> list;
                if (!handlers.TryGetValue(name, out list))
                {
                    handlers[name] = list = new List<Delegate>();
                }
                list.Add(handler);
            }
        }

        void Remove(string name, Delegate handler)
        {
            List<Delegate> list;
            if (handler != null && handlers.TryGetValue(name, out list))
            {
                list.Remove(handler);
            }
        }
    }

    internal sealed class Element : Node, IElement
    {
        static readonly HashSet<string> Blocks = new HashSet<string>
        {
            "blockquote", "center", "dd", "div", "dl", "dt", "form", "h1", "h2", "h3", "h4", "h5", "h6",
            "hr", "li", "ol", "p", "pre", "table", "tr", "ul"
        };

        readonly Document document;
        readonly HtmlNode node;
        Document owner;

        internal Element(Document document, HtmlNode node)
            : base(null)
        {
            this.document = document;
            this.node = node;
        }

        public override NodeType Type => NodeType.Element;
        public override string LocalName => node.Name;
        public string TagName => node.Name.ToUpperInvariant();
        public override IDocument Owner => owner ?? (owner = new Document(document, this));
        public override INode Parent => document.Wrap(node.ParentNode);
        public override INode Next => Sibling(node.NextSibling, n => n.NextSibling);
        public override INode Previous => Sibling(node.PreviousSibling, n => n.PreviousSibling);
        public override INode FirstChild => Sibling(node.FirstChild, n => n.NextSibling);
        public override INode LastChild => Sibling(node.LastChild, n => n.PreviousSibling);
        public override INodeList ChildNodes => document.List(node.ChildNodes);
        public IElementCollection Children => document.List(node.ChildNodes);
        public IElementCollection All => document.List(node.Descendants());
        /// <summary>
        /// OffsetParent is always null and the size and offset values below are fixed at zero,
        /// since nothing is laid out; a rendering engine reports measured values.
        /// </summary>
        public IElement OffsetParent => null;
        public int ClientHeight => 0;
        public int ClientWidth => 0;
        public int OffsetHeight => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public int OffsetWidth => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        /// <summary>
        /// ScrollLeft, ScrollTop and TabIndex only keep what is set; no scrolling or change of
        /// focus order follows, as it would in a browser.
        /// </summary>
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int TabIndex { get; set; }
        public Stream ContentStream => throw new NotSupportedException();

        public string OuterHTML
        {
            get => node.OuterHtml;
            set => throw new NotSupportedException();
        }

        public string OuterText
        {
            // OuterText throws on read and on write, where a browser returns or replaces the
            // element's text.
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public string InnerHTML
        {
            get => node.InnerHtml;
            set
            {
                node.InnerHtml = value ?? "";
                Document.AddTableBodies(node);
            }
        }

        // Text as IE gives it: entities decoded, white space collapsed, script and style left out.
        public string InnerText
        {
            get
            {
                var text = new StringBuilder();
                foreach (HtmlNode child in node.ChildNodes)
                {
                    AppendText(child, text);
                }
                return string.Join("\r\n", text.ToString().Split('\n')
                    .Select(line => string.Join(" ", line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
                    .Where(line => line.Length > 0));
            }
            set
            {
                node.RemoveAllChildren();
                if (!string.IsNullOrEmpty(value))
                {
                    node.AppendChild(document.Html.CreateTextNode(Encode(value)));
                }
            }
        }

        public string Style
        {
            get => GetAttribute("style");
            set => SetAttribute("style", value);
        }

        public bool Disabled
        {
            get => HasAttribute("disabled");
            set
            {
                if (value)
                {
                    SetAttribute("disabled", "disabled");
                }
                else
                {
                    node.Attributes.Remove("disabled");
                }
            }
        }

        public string GetAttribute(string name) => Attribute(node, name) ?? "";
        public bool HasAttribute(string name) => Attribute(node, name) != null;
        public void SetAttribute(string name, string value) => node.SetAttributeValue(name.ToLowerInvariant(), Encode(value ?? ""));
        public IElementCollection GetElementsByTagName(string id) => ByTagName(document, node, id);
        /// <summary>
        /// Blur, Focus and ScrollIntoView do nothing here; a browser moves the focus, running blur
        /// and focus handlers, or scrolls the element into view.
        /// </summary>
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }

        public IElement AppendChild(IElement child)
        {
            return (IElement)InsertBefore(child, null);
        }

        public override INode AppendChild(INode child)
        {
            return InsertBefore(child, null);
        }

        public override INode InsertBefore(INode newChild, INode refChild)
        {
            // Only this engine's Element nodes can be inserted, since any other node fails the
            // cast, whereas a DOM also accepts text and other nodes.
            HtmlNode child = ((Element)newChild).node;
            HtmlNode before = (refChild as Element)?.node;
            child.ParentNode?.RemoveChild(child);
            // A reference node that is not a child of this element sends the new child to the end,
            // where a DOM throws.
            if (before != null && before.ParentNode == node)
            {
                node.InsertBefore(child, before);
            }
            else
            {
                node.AppendChild(child);
            }
            return newChild;
        }

        public override INode RemoveChild(INode child)
        {
            HtmlNode removed = ((Element)child).node;
            // Removing a node that is not a child of this element does nothing and returns it,
            // where a DOM throws.
            if (removed.ParentNode == node)
            {
                node.RemoveChild(removed);
            }
            return child;
        }

        // A click through HtmlElement.InvokeMember: handlers up to the document, then an <a href> is followed.
        internal void PerformClick()
        {
            Dispatch("click");
            for (HtmlNode n = node; n != null; n = n.ParentNode)
            {
                if (n.Name == "a" && n.Attributes["href"] != null)
                {
                    document.Browser.Follow(document.Location, Attribute(n, "href"));
                    return;
                }
            }
        }

        internal override void Dispatch(string name)
        {
            for (Element element = this; element != null; element = document.Wrap(element.node.ParentNode))
            {
                element.Raise(name);
            }
            document.Raise(name);
        }

        internal static string Decode(string text) => HtmlEntity.DeEntitize(text ?? "");
        static string Encode(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        internal static string Attribute(HtmlNode node, string name)
        {
            HtmlAttribute attribute = node.Attributes[(name ?? "").ToLowerInvariant()];
            return attribute == null ? null : Decode(attribute.Value);
        }

        internal static IElementCollection ByTagName(Document document, HtmlNode root, string name)
        {
            name = (name ?? "*").ToLowerInvariant();
            return document.List(root.Descendants().Where(n => name == "*" || n.Name == name));
        }

        INode Sibling(HtmlNode start, Func<HtmlNode, HtmlNode> step)
        {
            HtmlNode n = start;
            while (n != null && n.NodeType != HtmlNodeType.Element)
            {
                n = step(n);
            }
            return document.Wrap(n);
        }

        static void AppendText(HtmlNode node, StringBuilder text)
        {
            if (node.NodeType == HtmlNodeType.Text)
            {
                foreach (char c in Decode(((HtmlTextNode)node).Text))
                {
                    text.Append(c == '\t' || c == '\r' || c == '\n' || c == '\f' ? ' ' : c);
                }
            }
            else if (node.Name == "br")
            {
                text.Append('\n');
            }
            else if (node.NodeType == HtmlNodeType.Element && node.Name != "script" && node.Name != "style")
            {
                bool block = Blocks.Contains(node.Name);
                text.Append(block ? "\n" : "");
                foreach (HtmlNode child in node.ChildNodes)
                {
                    AppendText(child, text);
                }
                text.Append(block ? "\n" : node.Name == "td" || node.Name == "th" ? " " : "");
            }
        }
    }

    internal sealed class ElementList : ArrayList, IElementCollection
    {
        internal ElementList(IEnumerable<Element> elements)
            : base(elements.ToList())
        {
        }

        IElement IElementCollection.this[int index]
        {
            get => (IElement)this[index];
            set => this[index] = value;
        }

        INode INodeList.this[int index]
        {
            get => (INode)this[index];
            set => this[index] = value;
        }
    }
}
