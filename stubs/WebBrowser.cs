// Plain stand-in for the Internet Explorer browser control that Form1 is written against. It has no
// page engine: it loads an address with WebRequest and shows the page as lines, its text runs and
// each <a ...> and <img ...> tag on a line of its own. Links and images act through a small menu
// and double-clicks, raising the same events as the control it stands in for.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Victory_WP
{
    public enum WebBrowserAction
    {
        OpenInNew,
        OpenGoInNew,
        SaveToFavorites,
        OpenImageInNew,
        OpenImageGoInNew,
        SaveImage
    }

    public class HtmlDocument
    {
        readonly WebBrowser browser;

        public HtmlDocument(WebBrowser browser, Uri url)
        {
            this.browser = browser;
            Url = url;
        }

        public Uri Url { get; private set; }

        /// <summary>
        /// "Copy" puts the selected line on the clipboard; other commands do nothing.
        /// </summary>
        public void ExecCommand(string command, bool showUI, object value)
        {
            if (command == "Copy" && browser.SelectedItem != null)
                Clipboard.SetText(browser.SelectedItem.ToString());
        }
    }

    public class HtmlElement
    {
        public HtmlElement(string outerHtml, HtmlDocument document)
        {
            OuterHtml = outerHtml;
            Document = document;
        }

        public string OuterHtml { get; private set; }
        public HtmlDocument Document { get; private set; }
    }

    public class WebBrowserEventArgs : EventArgs
    {
        public WebBrowserEventArgs(WebBrowserAction action, HtmlElement element)
        {
            Action = action;
            HtmlElement = element;
        }

        public WebBrowserAction Action { get; private set; }
        public HtmlElement HtmlElement { get; private set; }

        /// <summary>
        /// The attribute resolved against the page address; an image answers "href" with its src.
        /// </summary>
        public T GetDomAttribute<T>(string name)
        {
            return (T)(object)WebBrowser.Resolve(HtmlElement.Document.Url, HtmlElement.OuterHtml, name);
        }
    }

    public class ContextMenuResolveEventArgs : EventArgs
    {
        public ContextMenuStrip ContextMenu { get; set; }
    }

    public class WebBrowser : ListBox
    {
        const string MainKey = "Software\\Microsoft\\Internet Explorer\\Main";
        static readonly Regex Tags = new Regex("<(a|img)\\b[^>]*>|<[^>]*>", RegexOptions.IgnoreCase);

        readonly List<Uri> history = new List<Uri>();
        int place = -1;
        /// <summary>
        /// Numbers each load; a load that finishes after a newer one began, or after Stop, is dropped.
        /// </summary>
        int load = 0;
        WebRequest request;

        public event WebBrowserNavigatingEventHandler Navigating;
        public event WebBrowserNavigatedEventHandler Navigated;
        public event WebBrowserProgressChangedEventHandler ProgressChanged;
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public event CancelEventHandler NewWindow;
        public event EventHandler<WebBrowserEventArgs> Action;
        public event EventHandler<ContextMenuResolveEventArgs> ContextMenuResolve;

        /// <summary>
        /// As an Internet Explorer install does, once: the key exists with a home page.
        /// </summary>
        static WebBrowser()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(MainKey);
            if (key.GetValue("Start Page") == null)
                key.SetValue("Start Page", "about:blank");
            key.Close();
        }

        public WebBrowser()
        {
            IntegralHeight = false;
            HorizontalScrollbar = true;
            DocumentTitle = "";
            StatusText = "";
        }

        public Uri Url { get; private set; }
        public string DocumentTitle { get; private set; }
        public string StatusText { get; private set; }
        public bool IsWebBrowserContextMenuEnabled { get; set; }
        public bool ScriptErrorsSuppressed { get; set; }
        public bool ScrollBarsEnabled { get; set; }

        public HtmlDocument Document
        {
            get { return new HtmlDocument(this, Url); }
        }

        /// <summary>
        /// Shows the text as a page at about:blank, without events.
        /// </summary>
        public string DocumentText
        {
            set
            {
                Stop();
                Show(new Uri("about:blank"), value, null);
            }
        }

        public void Navigate(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !Regex.IsMatch(uri.Scheme, "^(https?|file|ftp|about)$"))
                uri = new Uri("http://" + url);
            Load(uri, -1);
        }

        public void Navigate(Uri url)
        {
            Load(url, -1);
        }

        public void GoBack()
        {
            if (place > 0)
                Load(history[place - 1], place - 1);
        }

        public void GoForward()
        {
            if (place < history.Count - 1)
                Load(history[place + 1], place + 1);
        }

        public void GoHome()
        {
            Navigate((string)Registry.GetValue("HKEY_CURRENT_USER\\" + MainKey, "Start Page", "about:blank"));
        }

        public void Stop()
        {
            load++;
            WebRequest running = request;
            if (running != null)
                running.Abort();
        }

        /// <summary>
        /// Raises Navigating on the UI thread, reads the page on a worker, then shows it on the UI
        /// thread. index is the history entry walked to, or -1 for a new entry.
        /// </summary>
        void Load(Uri url, int index)
        {
            int number = ++load;
            SynchronizationContext ui = SynchronizationContext.Current;
            ui.Post(delegate
            {
                WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(url, "");
                if (Navigating != null)
                    Navigating(this, e);
                if (e.Cancel || number != load)
                    return;
                ThreadPool.QueueUserWorkItem(delegate
                {
                    string html = "";
                    string error = null;
                    WebRequest mine = null;
                    try
                    {
                        if (url.Scheme != "about")
                        {
                            mine = request = WebRequest.Create(url);
                            using (WebResponse response = mine.GetResponse())
                            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                                html = reader.ReadToEnd();
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                    Interlocked.CompareExchange(ref request, null, mine);
                    ui.Post(delegate
                    {
                        if (number != load)
                            return;
                        Show(url, error == null ? html : "", error);
                        if (index < 0)
                        {
                            history.RemoveRange(place + 1, history.Count - place - 1);
                            history.Add(url);
                            place = history.Count - 1;
                        }
                        else
                            place = index;
                        if (Navigated != null)
                            Navigated(this, new WebBrowserNavigatedEventArgs(url));
                        if (ProgressChanged != null)
                            ProgressChanged(this, new WebBrowserProgressChangedEventArgs(100, 100));
                        if (DocumentCompleted != null)
                            DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(url));
                    }, null);
                });
            }, null);
        }

        /// <summary>
        /// Puts the page's lines in the list: text runs, and each link and image tag on its own.
        /// An error shows as its text alone.
        /// </summary>
        void Show(Uri url, string html, string error)
        {
            Url = url;
            Match title = Regex.Match(html, "<title[^>]*>(.*?)</title", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            DocumentTitle = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : "";
            BeginUpdate();
            Items.Clear();
            if (error != null)
                Items.Add(error);
            string body = Regex.Replace(html, "<(script|style|title)\\b.*?</\\1\\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            int at = 0;
            // The closing "<>" ends the last text run.
            body += "<>";
            foreach (Match m in Tags.Matches(body))
            {
                string text = WebUtility.HtmlDecode(Regex.Replace(body.Substring(at, m.Index - at), "\\s+", " ")).Trim();
                if (text != "")
                    Items.Add(text);
                if (m.Groups[1].Success)
                    Items.Add(m.Value);
                at = m.Index + m.Length;
            }
            EndUpdate();
        }

        static bool IsImage(string line)
        {
            return Regex.IsMatch(line, "^<img\\b", RegexOptions.IgnoreCase);
        }

        static bool IsLink(string line)
        {
            return Regex.IsMatch(line, "^<a\\b", RegexOptions.IgnoreCase);
        }

        static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            return m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value;
        }

        internal static string Resolve(Uri page, string tag, string name)
        {
            if (name == "href" && IsImage(tag))
                name = "src";
            return new Uri(page, Attribute(tag, name)).ToString();
        }

        string LineAt(Point point)
        {
            int index = IndexFromPoint(point);
            return index >= 0 && index < Items.Count ? Items[index].ToString() : null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            string line = LineAt(e.Location);
            StatusText = line != null && IsLink(line) ? Resolve(Url, line, "href") : "";
            base.OnMouseMove(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            string line = LineAt(e.Location);
            if (line == null || !IsLink(line))
                return;
            if (Attribute(line, "target") == "_blank")
            {
                if (NewWindow != null)
                    NewWindow(this, new CancelEventArgs());
            }
            else
                Navigate(Resolve(Url, line, "href"));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
                return;
            int index = IndexFromPoint(e.Location);
            if (index < 0 || index >= Items.Count)
                return;
            SelectedIndex = index;
            ContextMenuStrip menu = MenuFor(Items[index].ToString());
            if (menu != null)
                menu.Show(this, e.Location);
        }

        /// <summary>
        /// As the browser control does, the page keeps the right-click's WM_CONTEXTMENU to itself:
        /// Mono would pass it on to the tab control, whose own menu then shows over the page's.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg != 0x007B)
                base.WndProc(ref m);
        }

        /// <summary>
        /// The actions that fit a link or an image line; any other line gets the menu that
        /// ContextMenuResolve's handler sets.
        /// </summary>
        ContextMenuStrip MenuFor(string line)
        {
            WebBrowserAction[] actions;
            if (IsLink(line))
                actions = new[] { WebBrowserAction.OpenInNew, WebBrowserAction.OpenGoInNew, WebBrowserAction.SaveToFavorites };
            else if (IsImage(line))
                actions = new[] { WebBrowserAction.OpenImageInNew, WebBrowserAction.OpenImageGoInNew, WebBrowserAction.SaveImage };
            else
            {
                ContextMenuResolveEventArgs resolve = new ContextMenuResolveEventArgs();
                if (ContextMenuResolve != null)
                    ContextMenuResolve(this, resolve);
                return resolve.ContextMenu;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            HtmlElement element = new HtmlElement(line, Document);
            foreach (WebBrowserAction action in actions)
            {
                WebBrowserAction chosen = action;
                menu.Items.Add(action.ToString(), null, delegate
                {
                    if (Action != null)
                        Action(this, new WebBrowserEventArgs(chosen, element));
                });
            }
            return menu;
        }

        /// <summary>
        /// Prints the page's lines to the default printer.
        /// </summary>
        public void Print()
        {
            int line = 0;
            PrintDocument document = new PrintDocument();
            document.DocumentName = DocumentTitle;
            document.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                float y = e.MarginBounds.Top;
                while (line < Items.Count && y + Font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(Items[line].ToString(), Font, Brushes.Black, e.MarginBounds.Left, y);
                    y += Font.GetHeight(e.Graphics);
                    line++;
                }
                e.HasMorePages = line < Items.Count;
            };
            document.Print();
        }
    }
}
