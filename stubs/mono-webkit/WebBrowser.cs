// Stand-in for a web renderer: Mono's WebBrowser has no engine on Debian, so its Document stays
// null. Mono loads this assembly (mono-webkit) when MONO_BROWSER_ENGINE=webkit. The document keeps
// the text written to it and hands it back as DocumentElement.OuterHTML (WebBrowser.DocumentText);
// navigating empties it and raises LoadFinished, reloading keeps it; the control shows the text
// of the document without its tags. Members nothing calls throw NotImplementedException.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        readonly TextBox view = new TextBox();
        readonly Document document;

        public WebBrowser()
        {
            document = new Document(view);
        }

        /// <summary>
        /// Nothing is fetched from url in this stub, unlike a real engine, which loads the page and
        /// raises LoadFinished only once it is done; here LoadFinished is raised before Go returns,
        /// so a subscriber runs inside the navigation call and sees an empty document.
        /// </summary>
        void Go(string url)
        {
            document.Text = string.Empty;
            if (LoadFinished != null)
                LoadFinished(this, new LoadFinishedEventArgs(url));
        }

        bool IWebBrowser.Initialized { get { return true; } }
        IWindow IWebBrowser.Window { get { throw new NotImplementedException(); } }
        IDocument IWebBrowser.Document { get { return document; } }
        bool IWebBrowser.Offline { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        INavigation IWebBrowser.Navigation { get { return this; } }
        /// <summary>
        /// Handlers added to this and the following events are dropped and never raised in this
        /// stub, unlike a real engine, which reports input, focus, alerts and load progress through
        /// them; only LoadFinished keeps its subscribers.
        /// </summary>
        event NodeEventHandler IWebBrowser.KeyDown { add { } remove { } }
        event NodeEventHandler IWebBrowser.KeyPress { add { } remove { } }
        event NodeEventHandler IWebBrowser.KeyUp { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseClick { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseDoubleClick { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseDown { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseEnter { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseLeave { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseMove { add { } remove { } }
        event NodeEventHandler IWebBrowser.MouseUp { add { } remove { } }
        event EventHandler IWebBrowser.Focus { add { } remove { } }
        event CreateNewWindowEventHandler IWebBrowser.CreateNewWindow { add { } remove { } }
        event AlertEventHandler IWebBrowser.Alert { add { } remove { } }
        event LoadStartedEventHandler IWebBrowser.LoadStarted { add { } remove { } }
        event LoadCommitedEventHandler IWebBrowser.LoadCommited { add { } remove { } }
        event ProgressChangedEventHandler IWebBrowser.ProgressChanged { add { } remove { } }
        public event LoadFinishedEventHandler LoadFinished;
        event StatusChangedEventHandler IWebBrowser.StatusChanged { add { } remove { } }
        event SecurityChangedEventHandler IWebBrowser.SecurityChanged { add { } remove { } }
        event ContextMenuEventHandler IWebBrowser.ContextMenuShown { add { } remove { } }
        event NavigationRequestedEventHandler IWebBrowser.NavigationRequested { add { } remove { } }
        bool IWebBrowser.Load(IntPtr handle, int width, int height)
        {
            Control host = Control.FromHandle(handle);
            if (host != null)
            {
                view.Dock = DockStyle.Fill;
                view.Multiline = true;
                view.ReadOnly = true;
                view.ScrollBars = ScrollBars.Both;
                host.Controls.Add(view);
            }
            return true;
        }
        void IWebBrowser.Shutdown() { view.Dispose(); }
        void IWebBrowser.FocusIn(FocusOption focus) { }
        void IWebBrowser.FocusOut() { }
        void IWebBrowser.Activate() { }
        void IWebBrowser.Deactivate() { }
        void IWebBrowser.Resize(int width, int height) { }
        void IWebBrowser.Render(byte[] data) { throw new NotImplementedException(); }
        void IWebBrowser.Render(string html) { document.Text = html; }
        void IWebBrowser.Render(string html, string uri, string contentType) { throw new NotImplementedException(); }
        void IWebBrowser.ExecuteScript(string script) { throw new NotImplementedException(); }
        bool INavigation.CanGoBack { get { throw new NotImplementedException(); } }
        bool INavigation.CanGoForward { get { throw new NotImplementedException(); } }
        int INavigation.HistoryCount { get { throw new NotImplementedException(); } }
        bool INavigation.Back() { throw new NotImplementedException(); }
        bool INavigation.Forward() { throw new NotImplementedException(); }
        void INavigation.Home() { throw new NotImplementedException(); }
        void INavigation.Reload() { }
        void INavigation.Reload(ReloadOption option) { }
        void INavigation.Stop() { }
        void INavigation.Go(int index) { throw new NotImplementedException(); }
        void INavigation.Go(int index, bool relative) { throw new NotImplementedException(); }
        void INavigation.Go(string url) { Go(url); }
        void INavigation.Go(string url, LoadFlags flags) { Go(url); }
    }

    /// <summary>
    /// DOM node members nothing calls.
    /// </summary>
    public class Node : INode
    {
        IAttributeCollection INode.Attributes { get { throw new NotImplementedException(); } }
        INodeList INode.ChildNodes { get { throw new NotImplementedException(); } }
        INode INode.FirstChild { get { throw new NotImplementedException(); } }
        INode INode.LastChild { get { throw new NotImplementedException(); } }
        string INode.LocalName { get { throw new NotImplementedException(); } }
        INode INode.Next { get { throw new NotImplementedException(); } }
        IDocument INode.Owner { get { throw new NotImplementedException(); } }
        INode INode.Parent { get { throw new NotImplementedException(); } }
        INode INode.Previous { get { throw new NotImplementedException(); } }
        NodeType INode.Type { get { throw new NotImplementedException(); } }
        string INode.Value { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IntPtr INode.AccessibleObject { get { throw new NotImplementedException(); } }
        event NodeEventHandler INode.Click { add { } remove { } }
        event NodeEventHandler INode.DoubleClick { add { } remove { } }
        event NodeEventHandler INode.KeyDown { add { } remove { } }
        event NodeEventHandler INode.KeyPress { add { } remove { } }
        event NodeEventHandler INode.KeyUp { add { } remove { } }
        event NodeEventHandler INode.MouseDown { add { } remove { } }
        event NodeEventHandler INode.MouseEnter { add { } remove { } }
        event NodeEventHandler INode.MouseLeave { add { } remove { } }
        event NodeEventHandler INode.MouseMove { add { } remove { } }
        event NodeEventHandler INode.MouseOver { add { } remove { } }
        event NodeEventHandler INode.MouseUp { add { } remove { } }
        event NodeEventHandler INode.OnFocus { add { } remove { } }
        event NodeEventHandler INode.OnBlur { add { } remove { } }
        INode INode.InsertBefore(INode newChild, INode refChild) { throw new NotImplementedException(); }
        INode INode.ReplaceChild(INode newChild, INode oldChild) { throw new NotImplementedException(); }
        INode INode.RemoveChild(INode child) { throw new NotImplementedException(); }
        INode INode.AppendChild(INode child) { throw new NotImplementedException(); }
        void INode.FireEvent(string eventName) { throw new NotImplementedException(); }
        int INode.GetHashCode() { throw new NotImplementedException(); }
        bool INode.Equals(object obj) { throw new NotImplementedException(); }
        void INode.AttachEventHandler(string eventName, EventHandler handler) { throw new NotImplementedException(); }
        void INode.DetachEventHandler(string eventName, EventHandler handler) { throw new NotImplementedException(); }
        void INode.AttachEventHandler(string eventName, System.Delegate handler) { throw new NotImplementedException(); }
        void INode.DetachEventHandler(string eventName, System.Delegate handler) { throw new NotImplementedException(); }
    }

    public class Document : Node, IDocument
    {
        readonly TextBox view;
        readonly Element element;
        string text = string.Empty;

        public Document(TextBox view)
        {
            this.view = view;
            element = new Element(this);
        }

        /// <summary>
        /// The document's markup; the control shows it with its tags taken out.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                // Unlike a real engine, which lays out the markup, this stub only rewrites text:
                // closing row, heading, paragraph, div and table tags and br become line breaks,
                // closing cells become tabs, every other tag is dropped and entities are decoded;
                // for example <tr><td>a&amp;b</td><td>c</td></tr> shows as a&b, tab, c, tab, line
                // break.
                string plain = Regex.Replace(value, @"</(tr|h\d|p|div|table)>|<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
                plain = Regex.Replace(plain, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
                view.Text = WebUtility.HtmlDecode(Regex.Replace(plain, "<[^>]*>", string.Empty));
            }
        }

        IElement IDocument.Active { get { throw new NotImplementedException(); } }
        string IDocument.ActiveLinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IElementCollection IDocument.Anchors { get { throw new NotImplementedException(); } }
        IElementCollection IDocument.Applets { get { throw new NotImplementedException(); } }
        string IDocument.Background { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IDocument.BackColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IElement IDocument.Body { get { throw new NotImplementedException(); } }
        string IDocument.Charset { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IDocument.Cookie { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IElement IDocument.DocumentElement { get { return element; } }
        IDocumentType IDocument.DocType { get { throw new NotImplementedException(); } }
        string IDocument.Domain { get { throw new NotImplementedException(); } }
        string IDocument.ForeColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IElementCollection IDocument.Forms { get { throw new NotImplementedException(); } }
        IElementCollection IDocument.Images { get { throw new NotImplementedException(); } }
        IDOMImplementation IDocument.Implementation { get { throw new NotImplementedException(); } }
        string IDocument.LinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IElementCollection IDocument.Links { get { throw new NotImplementedException(); } }
        IStylesheetList IDocument.Stylesheets { get { throw new NotImplementedException(); } }
        string IDocument.Title { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IDocument.Url { get { throw new NotImplementedException(); } }
        string IDocument.VisitedLinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        IWindow IDocument.Window { get { throw new NotImplementedException(); } }
        event EventHandler IDocument.LoadStopped { add { } remove { } }
        IAttribute IDocument.CreateAttribute(string name) { throw new NotImplementedException(); }
        IElement IDocument.CreateElement(string tagName) { throw new NotImplementedException(); }
        IElement IDocument.GetElementById(string id) { throw new NotImplementedException(); }
        IElement IDocument.GetElement(int x, int y) { throw new NotImplementedException(); }
        IElementCollection IDocument.GetElementsByTagName(string id) { throw new NotImplementedException(); }
        void IDocument.Write(string text) { Text += text; }
        string IDocument.InvokeScript(string script) { throw new NotImplementedException(); }
        int IDocument.GetHashCode() { throw new NotImplementedException(); }
    }

    public class Element : Node, IElement
    {
        readonly Document document;

        public Element(Document document)
        {
            this.document = document;
        }

        IElementCollection IElement.All { get { throw new NotImplementedException(); } }
        IElementCollection IElement.Children { get { throw new NotImplementedException(); } }
        int IElement.ClientWidth { get { throw new NotImplementedException(); } }
        int IElement.ClientHeight { get { throw new NotImplementedException(); } }
        int IElement.ScrollHeight { get { throw new NotImplementedException(); } }
        int IElement.ScrollWidth { get { throw new NotImplementedException(); } }
        int IElement.ScrollLeft { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        int IElement.ScrollTop { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        int IElement.OffsetHeight { get { throw new NotImplementedException(); } }
        int IElement.OffsetWidth { get { throw new NotImplementedException(); } }
        int IElement.OffsetLeft { get { throw new NotImplementedException(); } }
        int IElement.OffsetTop { get { throw new NotImplementedException(); } }
        IElement IElement.OffsetParent { get { throw new NotImplementedException(); } }
        string IElement.InnerText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IElement.InnerHTML { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IElement.OuterText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IElement.OuterHTML { get { return document.Text; } set { document.Text = value; } }
        string IElement.Style { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        int IElement.TabIndex { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string IElement.TagName { get { throw new NotImplementedException(); } }
        bool IElement.Disabled { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        System.IO.Stream IElement.ContentStream { get { throw new NotImplementedException(); } }
        IElement IElement.AppendChild(IElement child) { throw new NotImplementedException(); }
        void IElement.Blur() { throw new NotImplementedException(); }
        void IElement.Focus() { throw new NotImplementedException(); }
        bool IElement.HasAttribute(string name) { throw new NotImplementedException(); }
        string IElement.GetAttribute(string name) { throw new NotImplementedException(); }
        IElementCollection IElement.GetElementsByTagName(string id) { throw new NotImplementedException(); }
        int IElement.GetHashCode() { throw new NotImplementedException(); }
        void IElement.ScrollIntoView(bool alignWithTop) { throw new NotImplementedException(); }
        void IElement.SetAttribute(string name, string value) { throw new NotImplementedException(); }
    }
}
