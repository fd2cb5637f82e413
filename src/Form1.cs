/*
 * Runs a tabbed browser window in which each tab pairs a browser in wb with a page in tp, and the
 * toolbar's page actions work on wb[currentTab]. OpenNewTab, OpenLinkInNewTab and
 * closeTabToolStripMenuItem_Click grow and shrink those parallel arrays and keep each browser's
 * Name equal to its index. Navigation events update the address history, relabel tabs through
 * UpdateTabCaptions, apply the allow or block host list chosen in tf.lib, and queue a background
 * content-type probe whose result timer2_Tick turns into a download offer. Saved pages sit in str
 * and move between memory and lbp.lib at load, around the child dialogs and on close. Form1_Load
 * builds tab 0, reads the list settings and runs the registry launch counter before anything else
 * works.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Net.Cache;
using System.Drawing.Imaging;

namespace Victory_WP
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Win32 SendMessage, called only from WndProc to send TCM_GETITEMRECT to the tab control.
        /// The message parameter is typed as Messages, so enum members pass straight through
        /// without casts.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern Int32 SendMessage(IntPtr hWnd,
                                        Messages uMsg, Int32 wParam, IntPtr lParam);

        /// <summary>
        /// Single shared tooltip. The ToolTipText setter clears it and then attaches the new text
        /// to whichever child control is under the cursor, so this code gives a tip to at most one
        /// control at a time.
        /// </summary>
        readonly ToolTip ToolTip;

        #region Messages enum
        /// <summary>
        /// Win32 message and notification values used by WndProc. WM_NOTIFY is 0x4E, and
        /// TCN_SELCHANGING works out to -550 - 2 = -552.
        /// </summary>
        enum Messages
        {
            WM_NOTIFY = 0x4E,
            TCN_FIRST = -550,
            TCN_SELCHANGING = TCN_FIRST - 2,
            TCM_FIRST = 0x1300,
            /// <summary>
            /// Works out to 0x1300 + 10 = 0x130A. The tab control answers it by writing the header
            /// rectangle of the tab index passed in wParam into the RECT that lParam points to.
            /// </summary>
            TCM_GETITEMRECT = TCM_FIRST + 10
        }
        #endregion
        #region NMHDR structure
        /// <summary>
        /// Same layout as the Win32 NMHDR header at the start of every WM_NOTIFY payload. The field
        /// order and sizes must match it for Message.GetLParam to read it correctly.
        /// </summary>
        struct NMHDR
        {
            public IntPtr hwndFrom;
            public Int32 idFrom;
            public Messages code;
        }
        #endregion
        #region RECT structure
        /// <summary>
        /// Win32 RECT, in the order left, top, right, bottom. TCM_GETITEMRECT fills it in the tab
        /// control's client pixels, and WndProc turns it into a Rectangle with width = right - left
        /// and height = bottom - top.
        /// </summary>
        struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        #endregion

        /// <summary>
        /// downloadUrl holds a page URL going into OfferElementDownload and the resolved download
        /// URL coming out. elementHtml holds the element's outer HTML.
        /// </summary>
        public string downloadUrl = "";
        public string elementHtml = "";
        /// <summary>
        /// Set to 1 by OfferElementDownload and timer2_Tick just before OpenForm4 runs. Nothing in
        /// this class sets it back to 0.
        /// </summary>
        public int offerDownload = 0;

        /// <summary>
        /// Tooltip text for the control under the mouse. The setter does nothing when the text is
        /// unchanged. Otherwise it stores the text and moves the single tooltip onto the child
        /// under the cursor. When no child is found, the new text is still stored but never shown,
        /// and a later set with the same text then stops at the first check.
        /// </summary>
        protected string ToolTipText
        {
            get { return _ToolTipText; }
            set
            {
                if (_ToolTipText == value) return;

                _ToolTipText = value;

                // Control.MousePosition is in screen coordinates, so it is converted to client
                // coordinates first. GetChildAtPoint finds only direct children of the form.
                Control control = GetChildAtPoint(
                                    this.PointToClient(Control.MousePosition)
                                    );

                if (control == null) return;

                // RemoveAll comes first so that the control that had the previous tip loses it.
                ToolTip.RemoveAll();
                ToolTip.SetToolTip(control, _ToolTipText);
            }
        }

        /// <summary>
        /// wb and tp are parallel arrays. wb[k] sits on tp[k], and both hold lastTab + 1 entries,
        /// one per open tab in tab order.
        /// </summary>
        WebBrowser[] wb = new WebBrowser[1];
        /// <summary>
        /// lastTab is the index of the last tab (tab count minus one). currentTab is the index of
        /// the tab the toolbar acts on. selectedIndexOffset is added to the selected index in
        /// tabControl1_SelectedIndexChanged.
        /// </summary>
        private int lastTab = 0;
        private int currentTab = 0;
        private int selectedIndexOffset = 0;
        /// <summary>
        /// One-slot holder for tabControl1, filled in Form1_Load. Every tab operation goes through
        /// tc[0].
        /// </summary>
        TabControl[] tc = new TabControl[1];
        TabPage[] tp = new TabPage[1];
        /// <summary>
        /// Lines of lbp.lib in file order, with cs valid entries. SavePage appends a title line
        /// followed by a URL line.
        /// </summary>
        private string[] str;
        /// <summary>
        /// Host names read from wl.lib or bl.lib, taking every second line starting with the
        /// second. WebBrowser_Navigated compares Url.Host against each entry.
        /// </summary>
        private string[] mbw;
        /// <summary>
        /// Index into w. No code in this class changes it from 0.
        /// </summary>
        private int wi = 0;
        /// <summary>
        /// Normally 1. OpenLinkInNewTab and OpenNewTab set it to 0 while they build a tab, so
        /// tabControl1_SelectedIndexChanged leaves comboBox1 alone until the new browser is set up.
        /// </summary>
        private int mn = 1;
        /// <summary>
        /// Number of history entries WebBrowser_Navigated has added to comboBox1.Items, so ks - 1
        /// is the index of the newest entry.
        /// </summary>
        private int ks = 0;
        /// <summary>
        /// Number of valid entries in str. It is reset each time lbp.lib is reread and grows by 2
        /// in SavePage.
        /// </summary>
        private int cs = 0;
        /// <summary>
        /// List mode read from tf.lib: 0 means no host filtering, 1 means an allow list from
        /// wl.lib, and 2 means a block list from bl.lib.
        /// </summary>
        private int bw = 0;
        /// <summary>
        /// Set to 1 right after a tab is opened or closed. The next WebBrowser_Navigating clears it
        /// instead of relabelling a tab.
        /// </summary>
        private int flagOpen = 0;
        /// <summary>
        /// Form width and height, set only in Form1_Load. Tab control, browser and button sizes are
        /// all derived from these two values.
        /// </summary>
        private int FW=0, FH=0;
        /// <summary>
        /// w[wi] counts open tabs. It is 1 after load, goes up by one for each opened tab and down
        /// by one for each closed tab. There are 50 slots, and wi stays 0.
        /// </summary>
        private int[] w = new int[50];

        /// <summary>
        /// Title of the current tab and the address box text. pictureBox9_Click sets both just
        /// before Form2 opens.
        /// </summary>
        public string namestr = "";
        public string urlstr = "";

        /// <summary>
        /// navigatingUrl is the URL of the latest Navigating event. probedUrl becomes the probed
        /// URL when it answered with a non-text content type. openedImageUrl is an image link
        /// opened in a tab, and that URL is not probed.
        /// </summary>
        public string navigatingUrl = "";
        public string probedUrl = "";
        public string openedImageUrl = "";

        /// <summary>
        /// A Form4 instance shown without blocking by OpenForm4. F4Closed swaps in a fresh instance
        /// once this one closes.
        /// </summary>
        Form4 F4 = new Form4();
        
        /// <summary>
        /// InitializeComponent builds the designer controls before the ToolTip is created. If
        /// either step throws, the form closes itself.
        /// </summary>
        public Form1()
        {
            try
            {
                InitializeComponent();
                #region Tooltip Initialization
                ToolTip = new ToolTip();
                #endregion
            }
            catch
            {
                Close();
            }
        }
        #region WebBrowser_NewWindow
        /// <summary>
        /// Cancels every new window and loads its target in the current tab instead; the sender's
        /// own tab is not changed. A target equal to the current tab's URL is not loaded again.
        /// </summary>
        private void WebBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            if (currentTab < 0)
            {
                currentTab = 0;
            }
            // A status text starting with "http" is taken as the target address. Any other status
            // text makes the sender's own Url the target.
            if (((WebBrowser)sender).StatusText.StartsWith("http"))
            {
                if (((WebBrowser)sender).StatusText != wb[currentTab].Url.ToString())
                {
                    wb[currentTab].Navigate(((WebBrowser)sender).StatusText);
                }
            }
            else
            {
                if (((WebBrowser)sender).Url.ToString() != wb[currentTab].Url.ToString())
                {
                    wb[currentTab].Navigate(((WebBrowser)sender).Url);
                }
            }
        }
        #endregion
        #region WebBrowser_ProgressChanged
        /// <summary>
        /// Relabels the sender's tab, found through its Name, which holds its index in tp. Progress
        /// equal to a nonzero maximum counts as finished, and the tab then takes the document
        /// title. A progress of 0 out of 0 counts as a start, and then the title replaces a
        /// "Loading" caption. Any exception resets the caption to "New Page".
        /// </summary>
        private void WebBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            try
            {
                //Update Tab Text
                if (e.CurrentProgress == e.MaximumProgress && e.MaximumProgress!=0)//end
                {
                    WebBrowser wb1 = sender as WebBrowser;

                    // The raw title set here is rewritten by UpdateTabCaptions into the fixed
                    // 15-character caption.
                    tp[int.Parse(wb1.Name)].Text = wb1.DocumentTitle;
                    UpdateTabCaptions();
                }
                if (e.CurrentProgress == 0 && e.MaximumProgress == 0)//start
                {
                    WebBrowser wb1 = sender as WebBrowser;

                    if (tp[int.Parse(wb1.Name)].Text.StartsWith("Loadin") == true)
                    {
                        tp[int.Parse(wb1.Name)].Text = wb1.DocumentTitle;
                        UpdateTabCaptions();
                    }
                }
            }
            catch
            {
                WebBrowser wb1 = sender as WebBrowser;

                tp[int.Parse(wb1.Name)].Text = "New Page";
                UpdateTabCaptions();
            }
        }
        #endregion
        #region CreateWebBrowser
        /// <summary>
        /// Creates one browser with the Copy-only context menu and the action handler attached. The
        /// caller then sets the size, Dock, Name and navigation handlers. If creation fails, the
        /// form closes and null is returned, so the caller's next use of the slot throws.
        /// </summary>
        private WebBrowser CreateWebBrowser()
        {
            try
            {
                //Create WebBrowser
                WebBrowser wb = new WebBrowser();
                //add some events
                wb.Action += _WebBrowser_Action;
                wb.ContextMenuResolve += _WebBrowser_ContextMenuResolve;
     
                wb.Top = 100;
                wb.Dock = DockStyle.Fill;
                wb.DocumentCompleted += (sender, e) =>
                {
                };
                return wb;
            }
            catch
            {
                Close();
                return null;
            }
        }
        #endregion
        #region _WebBrowser_ContextMenuResolve
        /// <summary>
        /// Replaces the browser's context menu with a new strip holding one "Copy" item. Clicking
        /// it runs the Copy command on that browser's document. The lambda captures this browser,
        /// so the menu always copies from the browser it was built for.
        /// </summary>
        private void _WebBrowser_ContextMenuResolve(object sender, ContextMenuResolveEventArgs e)
        {
            try
            {
                //Copy item in the context menu
                var item = new ToolStripMenuItem("Copy");
                var wb = sender as WebBrowser;

                item.Click += (_sender, _e) =>
                {
                    wb.Document.ExecCommand("Copy", false, null);
                };

                e.ContextMenu = new ContextMenuStrip();
                e.ContextMenu.Items.Add(item);
            }
            catch { };
        }
        #endregion
        #region _WebBrowser_Action
        /// <summary>
        /// Dispatches the browser's menu actions. The open actions differ only in whether the new
        /// tab is selected (1) or stays in the background (0). The two image variants also record
        /// the link in openedImageUrl first. Both save actions send the page URL and the element's
        /// HTML to OfferElementDownload. An unknown action shows its text, and any exception closes
        /// the main form.
        /// </summary>
        private void _WebBrowser_Action(object sender, WebBrowserEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case WebBrowserAction.OpenInNew:
                        OpenLinkInNewTab(0, e);
                        break;
                    case WebBrowserAction.SaveImage:
                        // The page URL becomes the base against which OfferElementDownload
                        // resolves a relative src or href.
                        downloadUrl = e.HtmlElement.Document.Url.ToString();
                        elementHtml = e.HtmlElement.OuterHtml.ToString();
                        OfferElementDownload();
                        break;
                    case WebBrowserAction.SaveToFavorites:
                        downloadUrl = e.HtmlElement.Document.Url.ToString();
                        elementHtml = e.HtmlElement.OuterHtml.ToString();
                        OfferElementDownload();

                        break;
                    case WebBrowserAction.OpenGoInNew:
                        OpenLinkInNewTab(1, e);
                        break;
                    case WebBrowserAction.OpenImageInNew:
                        // The image's link is kept in openedImageUrl so ProbeContentType skips
                        // probing that URL.
                        openedImageUrl = e.GetDomAttribute<string>("href");                        
                        OpenLinkInNewTab(0, e);
                        break;

                    case WebBrowserAction.OpenImageGoInNew:
                        openedImageUrl = e.GetDomAttribute<string>("href"); 
                        OpenLinkInNewTab(1, e);
                        break;


                    default:
                        MessageBox.Show(e.ToString());
                        break;
                }
            }
            catch
            {
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Adds a tab for the link in e, and select == 1 also selects it. Example: lastTab = 2
        /// (three tabs) becomes lastTab = 3, with the new tab at index 3.
        /// </summary>
        private void OpenLinkInNewTab(int select,WebBrowserEventArgs e)
        {
            // This method sets the "Loading" caption itself, so the next Navigating event must not
            // relabel a tab again.
            flagOpen = 1;
            if (currentTab < 0)
            {
                currentTab = 0;
            }
            // Keeps tabControl1_SelectedIndexChanged from copying the unfinished browser's URL
            // into comboBox1. It is set back to 1 at the end of the method.
            mn = 0;
            lastTab++;
            w[wi] = w[wi] + 1;
            // Each array grows by copying into a temporary of the old length, lastTab, and then
            // into a new array of length lastTab + 1. The free slot at index lastTab receives the
            // new browser. Example: two tabs (old lastTab 1) become lastTab 2 with wb of length 3.
            WebBrowser[] wb1 = new WebBrowser[lastTab];
            for (int z = 0; z < lastTab; z++)
            {
                wb1[z] = wb[z];
            }

            wb = new WebBrowser[lastTab + 1];
            for (int z = 0; z < lastTab; z++)
            {
                wb[z] = wb1[z];
            }
            wb[lastTab] = CreateWebBrowser();

            TabPage[] tp1 = new TabPage[lastTab];
            for (int z = 0; z < lastTab; z++)
            {
                tp1[z] = tp[z];
            }
            tp = new TabPage[lastTab + 1];
            for (int z = 0; z < lastTab; z++)
            {
                tp[z] = tp1[z];
            }
            tp[lastTab] = new TabPage();
            tp[lastTab].Name = "NEW" + lastTab;
            // The page is added at the end of the tab control, so its position there matches index
            // lastTab in tp, which the rest of the class relies on.
            tc[0].TabPages.Add(tp[lastTab]);
            if (select == 1)
            {
                // Selecting the tab raises tabControl1_SelectedIndexChanged, which sets currentTab
                // to the new index.
                tc[0].SelectedTab = tp[lastTab];
            }
            tp[lastTab].Controls.Add(wb[lastTab]);
            tp[lastTab].Text = "Loading";
            UpdateTabCaptions();

            wb[lastTab].Dock = DockStyle.None;
            wb[lastTab].IsWebBrowserContextMenuEnabled = false;

            // Windows 2000 and XP report version strings that begin "Microsoft Windows NT 5". On
            // those, the browser is 12 px narrower than the form; on later versions it is 20 px
            // narrower. Example: FW = 1040 gives a width of 1028 or 1020, and FH = 740 gives a
            // height of 644.
            string sss = System.Environment.OSVersion.VersionString;
            if (sss.StartsWith("Microsoft Windows NT 5"))
            {
                wb[lastTab].Width = FW - 12;//для 2000/XP
                wb[lastTab].Height = FH - 96; //для 2000/XP
            }
            else
            {
                wb[lastTab].Width = FW - 20;//для Vista
                wb[lastTab].Height = FH - 96; //для Vista
            }
            wb[lastTab].Top = 0;
            wb[lastTab].Left = 0;

            // The document is cleared and script errors are suppressed before the link is loaded,
            // so both settings are in place for the first page.
            wb[lastTab].DocumentText = "";
            wb[lastTab].ScriptErrorsSuppressed = true;
            wb[lastTab].ScrollBarsEnabled = true;
            // The link target comes from the clicked element's href attribute.
            wb[lastTab].Navigate(e.GetDomAttribute<string>("href"));
           
            wb[lastTab].NewWindow += WebBrowser_NewWindow;
            wb[lastTab].Navigated += WebBrowser_Navigated;
            wb[lastTab].Navigating += WebBrowser_Navigating;
            wb[lastTab].ProgressChanged += WebBrowser_ProgressChanged;
            // Name holds the index as a string. WebBrowser_ProgressChanged and
            // WebBrowser_Navigating parse it to find the tab page, and
            // closeTabToolStripMenuItem_Click renumbers it after a tab closes.
            wb[lastTab].Name = Convert.ToString(lastTab);

            mn = 1;
        }

        /// <summary>
        /// Pulls the first src or href value out of elementHtml and resolves it against the page
        /// URL in downloadUrl. It leaves the result in downloadUrl and opens the download window.
        /// </summary>
        private void OfferElementDownload()
        {         
            // url collects the attribute value. _url and curl build the base from downloadUrl,
            // with curl holding the part since the last '/'.
            string url = "";
            string curl = "";
            string _url = "";
            int NAfterSRC = 0;
            // Scans elementHtml once. While NAfterSRC is 0, it looks for "src" or "href", matching
            // case-sensitively, and jumps past the name. From then on it copies characters into
            // url, skips '"', and stops at the first space or '>'. Reading past the end throws
            // IndexOutOfRangeException, and the outer catch turns that into the end of the scan.
            for (int b = 0; b < elementHtml.Length; b++)
            {
                try
                {
                    if (NAfterSRC == 0)
                    {
                        if (elementHtml[b] == 's' && elementHtml[b + 1] == 'r' && elementHtml[b + 2] == 'c')
                        {
                            NAfterSRC = 1;
                            // After this jump b points just past "src=", normally at the opening
                            // quote. The rest of this iteration still processes that character,
                            // and the quote is skipped.
                            b = b + 4;
                        }
                        if (elementHtml[b] == 'h' && elementHtml[b + 1] == 'r' && elementHtml[b + 2] == 'e' && elementHtml[b + 3] == 'f')
                        {
                            NAfterSRC = 1;
                            b = b + 5;
                        }
                    }

                    if (NAfterSRC == 1)
                    {
                        try
                        {
                            // A value that contains "http" restarts collection at that point and
                            // drops what came before it. The inner try covers reads near the end
                            // of the string.
                            if (elementHtml[b] == 'h' && elementHtml[b + 1] == 't' && elementHtml[b + 2] == 't' && elementHtml[b + 3] == 'p')
                            {
                                url = "";
                            }
                        }
                        catch { };
                        // Example: <img src="pics/a.gif"> yields url = "pics/a.gif". The quotes
                        // are dropped and the '>' ends the scan.
                        if (elementHtml[b] != ' ' && (elementHtml[b] != '>'))
                        {
                            if (elementHtml[b] != '"')
                            {
                                url += elementHtml[b];
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch { break; };
            }

            // A value whose first or second character is 'h' is taken as absolute. Anything else,
            // an empty or one-character value too, is relative and gets the page URL up to its
            // last '/' as a base.
            if (url.Length < 1 || url[0] != 'h')
            {
                if (url.Length < 2 || url[1] != 'h')
                {
                    for (int b = 0; b < downloadUrl.Length; b++)
                    {
                        if (downloadUrl[b] == '/')
                        {
                            _url += curl;
                            curl = "";
                        }
                        curl += downloadUrl[b];
                    }
                }
            }

            if (_url != "")
            {
                downloadUrl = _url + "/" + url;
            }
            else
            {
                downloadUrl = url;
            }

            // downloadUrl is left holding a URL and offerDownload is set, as timer2_Tick also does
            // before opening the download window.
            offerDownload = 1;
            OpenForm4();
        }

        /// <summary>
        /// Order matters here. The first browser must exist before the usage check, because Form7's
        /// close handler navigates wb[currentTab].
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The form size is read once here, and every tab and browser size below is derived
            // from it.
            FW = Width;
            FH = Height;

            #region WebBrowser
            try
            {
                //Add Web Browser
                wb[lastTab] = CreateWebBrowser();
                tp[0] = tabPage1;
                tp[0].Controls.Add(wb[lastTab]);
                tc[0] = tabControl1;
                tc[0].Top = 40;
                tc[0].Left = 0;
                // With Height = FH the tab control is as tall as the whole form, and its width
                // stays 9 px short of it.
                tc[0].Width = FW - 9;
                tc[0].Height = FH;
                
                wb[lastTab].Dock = DockStyle.None;
                wb[lastTab].IsWebBrowserContextMenuEnabled = false;
                wb[lastTab].DocumentText = "";
                wb[lastTab].ScrollBarsEnabled = true;
                // The tab counter starts at 1 for this first tab.
                w[wi] = 1;
                currentTab = 0;
                wb[lastTab].ScriptErrorsSuppressed = true;
                wb[lastTab].NewWindow += WebBrowser_NewWindow;
                wb[lastTab].Navigated += WebBrowser_Navigated;
                wb[lastTab].Navigating += WebBrowser_Navigating;
                wb[lastTab].ProgressChanged += WebBrowser_ProgressChanged;
                wb[lastTab].Name = Convert.ToString(lastTab);
                tp[0].Text = "New Page";
                UpdateTabCaptions();
                // Example: FW = 1040 makes the tab control 1031 wide, so the first browser is 1025
                // wide on Windows NT 5 and 1017 wide otherwise.
                string sss = System.Environment.OSVersion.ToString();
                if (sss.StartsWith("Microsoft Windows NT 5"))
                {
                    wb[lastTab].Width = tc[0].Width - 6;//для 2000/XP
                    wb[lastTab].Height = FH - 96; //для 2000/XP
                }
                else
                {
                    wb[lastTab].Width = tc[0].Width - 14;//для Vista
                    wb[lastTab].Height = FH - 96; //для Vista
                }

                wb[lastTab].Top = 0;
                wb[lastTab].Left = 0;
                // timer3 has a 1000 ms interval in the designer, so the home page starts loading
                // about one second after load, once this tab is in place.
                timer3.Enabled = true;//home page
            }
            catch
            {
            }
#endregion
            try
            {
                // The buttons are placed from the right edge in 42 px steps, 36 px wide plus a 6
                // px gap. Example: FW = 1040 puts pictureBox1 at 564 and pictureBox15 at 984.
                pictureBox1.Left = FW - 476;//2
                pictureBox4.Left = FW - 434;//11
                pictureBox7.Left = FW - 392;//20
                pictureBox8.Left = FW - 350;//23
                pictureBox9.Left = FW - 308;//26
                pictureBox10.Left = FW - 266;//56
                pictureBox12.Left = FW - 224;//62
                pictureBox13.Left = FW - 182;//122
                pictureBox14.Left = FW - 140;//134
                pictureBox11.Left = FW - 98;//59
                pictureBox15.Left = FW - 56;//137
                // comboBox1 starts at x = 94, so a width of Left - 100 makes it end 6 px before
                // pictureBox1.
                comboBox1.Width = (pictureBox1.Left) - 100;//comboBox1
            }
            catch
            {
            }

            #region lbp.lib Меню
            try
            {
                // lbp.lib is read twice. The first pass counts the lines into cs, and the second
                // fills str with exactly cs lines.
                FileStream fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
                StreamReader rrrb = new StreamReader(fffb);
                cs = 0;
                while (rrrb.ReadLine() != null)
                {
                    cs++;
                }
                rrrb.Close();
                fffb.Close();
                str = new string[cs];
                fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
                rrrb = new StreamReader(fffb);
                for (int z = 0; z < cs; z++)
                {
                    str[z] = rrrb.ReadLine();
                }
                rrrb.Close();
                fffb.Close();
            }
            catch
            {
                // FileMode.Create creates lbp.lib or truncates it, so the count comes out as 0 and
                // str ends up empty.
                FileStream fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                StreamReader rrrb = new StreamReader(fffb);
                cs = 0;
                while (rrrb.ReadLine() != null)
                {
                    cs++;
                }
                rrrb.Close();
                fffb.Close();
                str = new string[cs];
                fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                rrrb = new StreamReader(fffb);
                for (int z = 0; z < cs; z++)
                {
                    str[z] = rrrb.ReadLine();
                }
                rrrb.Close();
                fffb.Close();
            }
            #endregion
            #region blokbladka.lib read
            FileStream fff = null;
            try
            {
                fff = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Open);
                StreamReader sss = new StreamReader(fff);
                sss.ReadLine();                
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
                sss.ReadLine();
               

                // int.Parse throws on a missing or non-numeric line. That lands in the catch and
                // leaves bw at its starting value of 0.
                int xqz = int.Parse(sss.ReadLine());
                if (xqz == 1)
                {
                    xqz = int.Parse(sss.ReadLine());
                    if (xqz == 1)
                    {
                        bw = 1;
                    }
                    else
                    {
                        if (xqz == 2)
                        {
                            bw = 2;
                        }
                    }
                }
                sss.Close();
                fff.Close();
            }
            catch
            {
                // A line that does not parse would otherwise leave tf.lib open, and every later
                // rewrite of it would fail.
                if (fff != null)
                    fff.Close();
            }
            #endregion

            #region read bw blokbladka
            // ysf stays empty when bw is 0, and then no list file is read.
            string ysf="";
            if (bw == 1)
            {
                ysf = Application.StartupPath + "\\wl.lib";
            }
            else
            {
                if (bw == 2)
                {
                    ysf = Application.StartupPath + "\\bl.lib";
                }
            }
            // If the chosen list file is missing, the catch leaves mbw as it was, which is null on
            // first load. WebBrowser_Navigated then finds no hosts.
            try
            {
                if (ysf != "")
                {
                    FileStream ffffffs = new FileStream(ysf, FileMode.Open);
                    StreamReader rrrrrrrs = new StreamReader(ffffffs);
                    int csq = 0;
                    while (rrrrrrrs.ReadLine() != null)
                    {
                        csq++;
                    }
                    rrrrrrrs.Close();
                    ffffffs.Close();
                    mbw = new string[csq/2];
                    ffffffs = new FileStream(ysf, FileMode.Open);
                    rrrrrrrs = new StreamReader(ffffffs);
                    // The first line of each pair is a title and is skipped. After each stored
                    // host, the next title line is read and dropped.
                    rrrrrrrs.ReadLine();
                    ysf = rrrrrrrs.ReadLine();
                    int qww = 0;
                    while (ysf != null)
                    {
                        try
                        {
                            mbw[qww] = ysf;
                            rrrrrrrs.ReadLine();
                            ysf = rrrrrrrs.ReadLine();
                            qww++;
                        }
                        catch
                        { break; }
                    }
                    rrrrrrrs.Close();
                    ffffffs.Close();
                }
            }
            catch { };
            #endregion

            #region Registry
            //Close Body Victory-WP
            try
            {
                // Launch counter kept in the current user's Internet Explorer Main key. A missing
                // "Close Application" value is created as "yes", and the counter runs only while
                // that value is "yes".
                RegistryKey Ar = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
                string Ytr = (string)Ar.GetValue("Close Application");
                Ar.Close();
                if (Ytr == null)
                {
                    RegistryKey Wt4e = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                    Wt4e.SetValue("Close Application", "yes");
                    Wt4e.Close();
                    Ytr = "yes";
                }
                if (Ytr == "yes")
                {
                    Ar = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
                    // "Body Application" is created as "50" when it is missing.
                    Ytr = (string)Ar.GetValue("Body Application");
                    Ar.Close();
                    if (Ytr == null)
                    {
                        RegistryKey Wt4e = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                        Wt4e.SetValue("Body Application", "50");
                        Wt4e.Close();
                        Ytr = "50";
                    }
                    // Values from 0 to 50 are in range. At 50, or below 11, Form7 is shown, and
                    // then the stored value drops by one. Example: a first run stores 50, shows
                    // the dialog and saves 49. Runs at 49 down to 11 only count down. Runs at 10
                    // down to 0 show the dialog each time, and the run at 0 saves -1. A
                    // non-numeric value throws into the catch.
                    if (int.Parse(Ytr) > -1 && int.Parse(Ytr) < 51)
                    {
                        if (int.Parse(Ytr) == 50 || int.Parse(Ytr) < 11)
                        {
                            Form7 aaa = new Form7();
                            aaa.Closed += new EventHandler(OnFormBClosedR);
                            // ShowDialog blocks Form1_Load until Form7 closes, so the rest of
                            // loading waits for it.
                            aaa.ShowDialog();
                        }
                        RegistryKey Wt4e = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                        Ytr = Convert.ToString(int.Parse(Ytr) - 1);
                        Wt4e.SetValue("Body Application", Ytr);
                        Wt4e.Close();
                    }
                    else
                    {
                        // At -1, or any value outside 0..50, all thirteen toolbar pictures are
                        // disabled and Form7 is shown on every start. The stored value no longer
                        // changes.
                        pictureBox1.Enabled = false;
                        pictureBox4.Enabled = false;
                        pictureBox5.Enabled = false;
                        pictureBox6.Enabled = false;
                        pictureBox7.Enabled = false;
                        pictureBox8.Enabled = false;
                        pictureBox9.Enabled = false;
                        pictureBox10.Enabled = false;
                        pictureBox11.Enabled = false;
                        pictureBox12.Enabled = false;
                        pictureBox13.Enabled = false;
                        pictureBox14.Enabled = false;
                        pictureBox15.Enabled = false;
                        Form7 aaa = new Form7();
                        aaa.Closed += new EventHandler(OnFormBClosedR);
                        aaa.ShowDialog();
                    }
                }

                // These two subscriptions are in the same try as the registry steps, so they run
                // only if those steps finish. F4Closed and F3Closed subscribe the replacement
                // instances themselves.
                F4.FormClosed += new FormClosedEventHandler(F4Closed);
                F3.FormClosed += new FormClosedEventHandler(F3Closed);
            }
            catch
            {
            }
            //On Script Debedder
            try
            {
                // Only an explicit "no" for "Disable Script Debugger" is changed to "yes". A
                // missing value is left missing.
                RegistryKey Ar = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
                string Ytr = (string)Ar.GetValue("Disable Script Debugger");
                Ar.Close();
                if (Ytr == "no")
                {
                    RegistryKey Wt4e = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                    Ytr = "yes";
                    Wt4e.SetValue("Disable Script Debugger", Ytr);
                    Wt4e.Close();
                }
            }
            catch
            {
            }
            #endregion

            // Moves the window's top-left corner back onto the screen if it starts at negative
            // coordinates.
            if (Top < 0)
                Top = 0;
            if (Left < 0)
                Left = 0;
        }

        /// <summary>
        /// A form closed after Show cannot be shown again, so a fresh Form4 replaces it and
        /// receives this same handler. That keeps one ready instance for OpenForm4.
        /// </summary>
        private void F4Closed(Object sender, FormClosedEventArgs e)
        {
            F4 = new Form4();
            F4.FormClosed += new FormClosedEventHandler(F4Closed);
        }

        /// <summary>
        /// Moving over the form background resets every toolbar picture to its normal image from
        /// the Skin folder under the program directory. ExpandEnvironmentVariables expands any
        /// %NAME% tokens in that path. pictureBox12 reads from Skin\Email and the others from
        /// Skin\Main.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
                pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
                pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
                pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
                pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
                pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
                pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
                pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
                pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
                pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
                pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
                pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
                pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
                pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };
        }

        #region Main Manu
        /// <summary>
        /// Each button's MouseMove first resets all buttons to their normal images, so only the
        /// hovered one shows its hover image. It then sets that image and the tooltip.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
                //image
                try
                {
                    pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
                    pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
                    pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
                    pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
                    pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
                    pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
                    pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
                    pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
                    pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
                    pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
                    pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
                    pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
                    pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
                }
                catch { };
            //Reload
                try
                {
                    pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\3.bmp");
                    ToolTipText = "Reload";
                }
                catch { };
        }

        /// <summary>
        /// Shows the pressed image while the button is held down. MouseUp puts the hover image
        /// back.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\4.bmp");
            }
            catch { };
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\3.bmp");
            }
            catch { };
        }
        #endregion

        /// <summary>
        /// Closes tab clickedTab, the header under the mouse when the menu opened (set in WndProc),
        /// which is not necessarily the selected tab. With lastTab == 0 only one tab exists and
        /// nothing is closed.
        /// </summary>
        private void closeTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                flagOpen = 1;
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                if (lastTab == 0)
                {
                    return;
                }
                w[wi] = w[wi] - 1;
                int q = clickedTab;
                //close
                int n = 0;
                // wb and tp are rebuilt without index q, going from lastTab + 1 entries to lastTab.
                // Example: tabs 0..3 (lastTab = 3) and q = 1 give arrays holding old 0, 2 and 3.
                WebBrowser[] wb1 = new WebBrowser[lastTab];

                n = 0;
                for (int z = 0; z < lastTab + 1; z++)
                {
                    if (z != q)
                    {
                        wb1[n] = wb[z];
                        n++;
                    }
                }
                wb[q].DocumentText = "";
                wb = new WebBrowser[lastTab];
                for (int z = 0; z < lastTab; z++)
                {
                    wb[z] = wb1[z];
                }

                TabPage[] tp1 = new TabPage[lastTab];
                n = 0;
                for (int z = 0; z < lastTab + 1; z++)
                {
                    if (z != q)
                    {
                        tp1[n] = tp[z];
                        n++;
                    }
                }
                // The page is removed from the tab control before it is disposed. The remaining
                // pages keep their order, so tab position and array index still agree.
                tc[0].TabPages.Remove(tp[q]);
                // Disposing the page disposes its browser too, so the closed tab is freed and
                // raises no more events under its old index.
                tp[q].Dispose();
                tp = new TabPage[lastTab];
                for (int z = 0; z < lastTab; z++)
                {
                    tp[z] = tp1[z];
                }
                lastTab--;
                // currentTab follows the tab that stays current, so closing the current tab or one
                // before it shifts currentTab down by one. Example: currentTab = 2 and q = 1 give
                // currentTab = 1, which is the same browser. Closing tab 0 while it is current
                // leaves currentTab at -1.
                if (currentTab == q)
                {
                    currentTab--;
                }
                else
                {
                    if (currentTab > q)
                    {
                        currentTab--;
                    }
                }
                // Names are renumbered 0..lastTab so the int.Parse(Name) lookups in
                // WebBrowser_ProgressChanged and WebBrowser_Navigating hit the right page.
                // Example: after tab 1 of 0..3 closes, the browser named "3" becomes "2".
                for (int z = 0; z < lastTab + 1; z++)
                {
                    wb[z].Name = Convert.ToString(z);
                }
                // Captions are rebuilt because a short caption ends with its tab's position plus
                // one, and that position changed for every tab after q.
                UpdateTabCaptions();
            }
            catch
            {
                Close();
            }
        }

        private void saveURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SavePage();
        }

        /// <summary>
        /// Appends the current tab's title line and URL line to str. Example: cs = 4 gives a 6-slot
        /// array with the title at 4 and the URL at 5, and cs becomes 6. The file itself is
        /// rewritten later, by pictureBox9_Click or Form1_FormClosed. A failure leaves cs
        /// unchanged.
        /// </summary>
        private void SavePage()
        {
            try
            {
                string[] lll = new string[cs];
                for (int z = 0; z < cs; z++)
                {
                    lll[z] = str[z];
                }
                str = new string[cs + 2];
                for (int z = 0; z < cs; z++)
                {
                    str[z] = lll[z];
                }                
                str[cs] = wb[currentTab].DocumentTitle.ToString();
                str[cs+1] = wb[currentTab].Url.ToString();
                cs = cs + 2;
            }
            catch
            { };
        }

        /// <summary>
        /// Recomputes every tab caption. A title longer than 15 characters is cut to 15. A shorter
        /// one is padded with '_' up to position 13, and the tab number q + 1 goes at position 14.
        /// A caption starting with "Loadin" shows "Loading", and an empty title shows "New Page".
        /// Example: tab 0 titled "Google" becomes "Google________1". From tab 10 on, the two-digit
        /// number makes the caption 16 characters.
        /// </summary>
        private void UpdateTabCaptions()
        {
            try
            {
            string str1 = "";
            string str2="";
            int n = 0;
            for (int q = 0; q < lastTab + 1; q++)
            {
                str1 = wb[q].DocumentTitle.ToString();
                n = str1.Length;
                if (tp[q].Text.StartsWith("Loadin") == true)
                {
                    str1 = "Loading";
                    n = str1.Length;
                }
                if (n == 0)
                {
                    str1="New Page";
                    n=str1.Length;
                }
                if (n > 15)
                {
                    str2 = str1.Substring(0, 15);
                }
                else
                {
                    str2 = str1.Substring(0, n);
                    for (int b = str2.Length; b < 15; b++)
                    {
                        if (b != 14)
                        {
                            str2 += "_";
                        }
                        else
                        {
                            str2 += Convert.ToString(q+1);
                        }
                    }
                }
                if (n != 0 && tp[q].Text !=str2.ToString())
                {
                    tp[q].Text = str2.ToString();
                }
            }
            }
            catch { };
        }

        /// <summary>
        /// Applies host filtering to the tab that navigated. It then records the current tab's
        /// address in the comboBox1 history and shows it in the box.
        /// </summary>
        private void WebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
             try
            {
                    int q = 0;
                    int n = 0;
                  // In block-list mode, a matching host sends the tab back.
                  if (bw == 2)
                    {
                        // Every entry is compared. Running past the end of mbw, or mbw being null,
                        // throws, and the catch ends the loop. A host listed twice triggers Stop
                        // and GoBack twice.
                        while (true)
                        {
                            try
                            {
                                if (mbw[q] == e.Url.Host.ToString())//bad
                                {
                                    // Acts on the sender, the tab that went there, which may
                                    // be a background tab.
                                    ((WebBrowser)sender).Stop();
                                    ((WebBrowser)sender).GoBack();
                                }
                                q++;
                            }
                            catch { break; }
                        }
                    }
                    // In allow-list mode, a host not found in mbw sends the tab back, so an empty
                    // list turns every navigation back.
                    if (bw == 1)
                    {
                        while (true)
                        {
                            try
                            {
                                if (mbw[q] == e.Url.Host.ToString())
                                {
                                    n = 1;
                                    break;
                                }
                                q++;
                            }
                            catch { break; }
                        }
                        if (n == 0)
                        {
                            ((WebBrowser)sender).Stop();
                            ((WebBrowser)sender).GoBack();
                        }
                    }

                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                // History entries come from wb[currentTab], not from the sender, so a background
                // tab's navigation records the current tab's address. about:blank is never
                // recorded, and an address equal to the newest entry is not added again. Example:
                // with history [a, b] and current b, nothing is added; with current a, a third
                // entry a is added.
                if (wb[currentTab].Url.ToString() != "about:blank")//пустая - не заносим
                {
                    if (ks != 0)//ks=comboBox1.Items.Count
                    {
                        if (wb[currentTab].Url.ToString() != comboBox1.Items[ks - 1].ToString())//один и тот же - не заносим
                        {
                            comboBox1.Items.Add(wb[currentTab].Url.ToString());
                            ks++;
                        }
                    }
                    else
                    {
                        comboBox1.Items.Add(wb[currentTab].Url.ToString());
                        ks++;
                    }
                }
                // After any tab navigates, the address box shows the current tab's URL.
                comboBox1.Text = wb[currentTab].Url.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each navigation queues ProbeContentType on a worker thread to probe the target's content
        /// type. timer2_Tick picks up the result on the UI thread.
        /// </summary>
        private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                // ProbeContentType reads navigatingUrl when it runs, so a later Navigating may
                // replace the URL before that.
                navigatingUrl = e.Url.ToString();

                // The timestamp string is only the user state of the AsyncOperation. With a null
                // callback, nothing waits for the probe to finish.
                DateTime dt = DateTime.Now;
                AsyncOperation operation = AsyncOperationManager.CreateOperation(dt.ToString());
                AsyncOperationInvoker probe = new AsyncOperationInvoker(this.ProbeContentType);
                AsyncCallback callback = null;
                probe.BeginInvoke(operation, callback, null);

                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                // flagOpen skips exactly one "Loading" relabel after a tab is opened or closed.
                // The relabelled tab is the sender's, whose Name is its index into tp, as in
                // WebBrowser_ProgressChanged; a background tab may navigate too.
                if (flagOpen == 0)
                {
                    tp[int.Parse(((WebBrowser)sender).Name)].Text = "Loading";
                    UpdateTabCaptions();
                }
                else
                {
                    flagOpen = 0;
                }
            }
            catch
            {
            }
        }

        #region Main Manu
        
        //Go
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // currentTab can be -1 after tab 0 was closed while current, so every handler
                // clamps it to 0 before indexing wb.
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                wb[currentTab].Navigate(comboBox1.Text);
                // The caption is set to "Loading" directly. UpdateTabCaptions keeps it that way
                // until WebBrowser_ProgressChanged replaces it with the title.
                tp[currentTab].Text = "Loading";
                UpdateTabCaptions();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps currentTab equal to the selected tab's position, which is also its index in wb and
        /// tp. The address box follows the selected tab only while mn is 1. If reading the URL
        /// throws, the box is cleared.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentTab = tc[0].SelectedIndex + selectedIndexOffset;
            if (mn == 1)
            {
                try
                {
                    comboBox1.Text = wb[currentTab].Url.ToString();
                }
                catch
                {
                    comboBox1.Text = "";
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the address box runs the same steps as pictureBox1_Click: it loads the
        /// typed text in the current tab and marks that tab "Loading".
        /// </summary>
        private void comboBox1_KeyDown(object sender, KeyEventArgs e)//go
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (currentTab < 0)
                    {
                        currentTab = 0;
                    }
                    wb[currentTab].Navigate(comboBox1.Text);
                    tp[currentTab].Text = "Loading";
                    UpdateTabCaptions();
                }
            }
            catch
            {
            }
        }

        //Stop
        private void pictureBox4_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\13.bmp");
            }
            catch { };
        }

        private void pictureBox4_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Stop
            try
            {
                pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\12.bmp");
                ToolTipText = "Stop";
            }
            catch { };
        }

        private void pictureBox4_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\12.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Stops loading in the current tab only. Background tabs keep loading.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                wb[currentTab].Stop();
            }
            catch { };
        }

        /// <summary>
        /// Runs off the UI thread, so it only sets the probedUrl string and touches no controls. It
        /// makes a full request for navigatingUrl and reads the Content-Type. Anything not starting
        /// with "text", for example "application/zip", sets probedUrl to the probed URL. Errors
        /// leave probedUrl unchanged, and the URL in openedImageUrl is not probed.
        /// </summary>
        private void ProbeContentType(AsyncOperation operation)
        {
            try
            {
                // Skips the one URL last opened as an image link, so opening an image in a tab
                // does not also bring up a download offer.
                if (openedImageUrl != navigatingUrl)
                {
                    // A non-HTTP address such as a local file path makes the cast throw.
                    // GetResponse throws on error statuses and network failures. The empty catch
                    // absorbs all of these.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(navigatingUrl));
                    WebResponse rsp = req.GetResponse();
                    string contentType = rsp.ContentType;
                    rsp.Close();
                    if (contentType.StartsWith("text"))
                    {
                    }
                    else
                    {
                        // RequestUri is the address that was requested, not one reached through a
                        // redirect.
                        probedUrl = req.RequestUri.ToString();
                    }
                }
            }
            catch
            {
            }
        }

        //Back
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                // Moves back in the current tab's history. At the start of the history the catch
                // absorbs any exception.
                wb[currentTab].GoBack();
            }
            catch
            {
            }
        }
        //Next
        private void pictureBox6_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                wb[currentTab].GoForward();
            }
            catch
            { };
        }

        private void pictureBox5_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\17.bmp");
            }
            catch { };
        }

        private void pictureBox5_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\16.bmp");
            }
            catch { };
        }

        private void pictureBox5_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Back
            try
            {

                pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\16.bmp");
                ToolTipText = "Go back";
            }
            catch { };
        }

        private void pictureBox6_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Next
            try
            {

                pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\18.bmp");
                ToolTipText = "Go forward";
            }
            catch { };
        }

        private void pictureBox6_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\19.bmp");
            }
            catch { };
        }

        private void pictureBox6_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\18.bmp");
            }
            catch { };
        }
        #endregion

        /// <summary>
        /// Writes str to lbp.lib, replacing the file with exactly cs lines, so pages saved with
        /// SavePage persist. It then hides the tab control and empties every browser's document.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                FileStream bbb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                StreamWriter ttt = new StreamWriter(bbb);
                for (int z = 0; z < cs; z++)
                {
                    ttt.WriteLine(str[z]);
                }
                ttt.Close();
                bbb.Close();
                tc[0].Visible = false;
                for (int q = 0; q < lastTab + 1; q++)
                {
                    tc[0].TabPages.Add(tp[q]);
                }
                for (int q = 0; q < lastTab + 1; q++)
                {
                    wb[q].DocumentText = "";
                }
            }
            catch
            {
                Close();
            }
        }

        #region Main Manu
        private void pictureBox7_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\22.bmp");
            }
            catch { };
        }

        private void pictureBox7_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\21.bmp");
            }
            catch { };
        }

        private void pictureBox7_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //New
            try
            {
                pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\21.bmp");
                ToolTipText = "New Tab";
            }
            catch { };
        }

        /// <summary>
        /// Runs after Form2 closes. A non-empty chosenUrl that differs from the current address
        /// loads in the current tab, and then str and cs are reread from lbp.lib. If the file
        /// cannot be opened, the catch repeats the navigation step and recreates lbp.lib empty
        /// through FileMode.Create, leaving cs at 0.
        /// </summary>
        private void OnBestPagesClosed(object sender, EventArgs e)
        {
            Form2 pages;
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                pages = (Form2)sender;
                if (pages.chosenUrl != wb[currentTab].Url.ToString() && (pages.chosenUrl) !="")
                {
                    wb[currentTab].Navigate(pages.chosenUrl);
                }
                //
                FileStream fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
                StreamReader rrrb = new StreamReader(fffb);
                cs = 0;
                while (rrrb.ReadLine() != null)
                {
                    cs++;
                }
                rrrb.Close();
                fffb.Close();
                str = new string[cs];
                fffb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
                rrrb = new StreamReader(fffb);
                for (int z = 0; z < cs; z++)
                {
                    str[z] = rrrb.ReadLine();
                }
                rrrb.Close();
                fffb.Close();
            }
            catch
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                pages = (Form2)sender;
                if (pages.chosenUrl != wb[currentTab].Url.ToString() && (pages.chosenUrl) != "")
                {
                    wb[currentTab].Navigate(pages.chosenUrl);
                }
                //
                FileStream bbb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                StreamReader ttt = new StreamReader(bbb);
                cs = 0;
                while (ttt.ReadLine() != null)
                {
                    cs++;
                }
                ttt.Close();
                bbb.Close();
                str = new string[cs];
                bbb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                ttt = new StreamReader(bbb);
                for (int z = 0; z < cs; z++)
                {
                    str[z] = ttt.ReadLine();
                }
                ttt.Close();
                bbb.Close();
            }
        }

        /// <summary>
        /// Runs after the options window closes. saved == 1 asks for a restart, a page chosen there
        /// opens in the current tab, and the favourites are reloaded.
        /// </summary>
        private void OnOptionsClosed(object sender, EventArgs e)
        {
            Form6 options = (Form6)sender;
            if (options.saved == 1)
            {
                MessageBox.Show("To apply the cahnges reboot the application", "!");
            }
            if (currentTab < 0)
            {
                currentTab = 0;
            }
            if (options.page != "")
            {
                wb[currentTab].Navigate(options.page);
            }
            //lbp.lib refresh
            FileStream eee = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
            StreamReader ddd = new StreamReader(eee);
            cs = 0;
            while (ddd.ReadLine() != null)
            {
                cs++;
            }
            ddd.Close();
            eee.Close();
            str = new string[cs];
            eee = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Open);
            ddd = new StreamReader(eee);
            for (int z = 0; z < cs; z++)
            {
                str[z] = ddd.ReadLine();
            }
            ddd.Close();
            eee.Close();
        }

        /// <summary>
        /// Adds and selects a tab, navigating it to page unless page is empty. Unlike
        /// OpenLinkInNewTab, currentTab is set to the new index directly and flagOpen is not set.
        /// </summary>
        private void OpenNewTab(string page)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                // mn stays 0 until the browser is fully set up, so the selection change below does
                // not touch the address box.
                mn = 0;
                lastTab++;
                w[wi] = w[wi] + 1;
                WebBrowser[] wb1 = new WebBrowser[lastTab];
                for (int z = 0; z < lastTab; z++)
                {
                    wb1[z] = wb[z];
                }

                wb = new WebBrowser[lastTab + 1];
                for (int z = 0; z < lastTab; z++)
                {
                    wb[z] = wb1[z];
                }
                wb[lastTab] = CreateWebBrowser();
                TabPage[] tp1 = new TabPage[lastTab];
                for (int z = 0; z < lastTab; z++)
                {
                    tp1[z] = tp[z];
                }
                tp = new TabPage[lastTab + 1];
                for (int z = 0; z < lastTab; z++)
                {
                    tp[z] = tp1[z];
                }
                tp[lastTab] = new TabPage();
                tp[lastTab].Name = "NEW" + lastTab;
                tc[0].TabPages.Add(tp[lastTab]);
                // Selecting the tab before its browser is added raises
                // tabControl1_SelectedIndexChanged while mn is 0.
                tc[0].SelectedTab = tp[lastTab];
                tp[lastTab].Controls.Add(wb[lastTab]);
                tp[lastTab].Text = "New Page";
                UpdateTabCaptions();
                wb[lastTab].Dock = DockStyle.None;
                wb[lastTab].IsWebBrowserContextMenuEnabled = false;
                // These widths come from FW, while Form1_Load used the tab control width. With FW
                // = 1040, a new tab's browser is 1028 or 1020 wide, against 1025 or 1017 for the
                // first tab.
                string sss = System.Environment.OSVersion.VersionString;
                if (sss.StartsWith("Microsoft Windows NT 5"))
                {
                    wb[lastTab].Width = FW - 12;//для 2000/XP
                    wb[lastTab].Height = FH - 96; //для 2000/XP
                }
                else
                {
                    wb[lastTab].Width = FW - 20;//для Vista
                    wb[lastTab].Height = FH - 96; //для Vista
                }
                wb[lastTab].Top = 0;
                wb[lastTab].Left = 0;
                wb[lastTab].DocumentText = "";
                wb[lastTab].ScriptErrorsSuppressed = true;
                wb[lastTab].ScrollBarsEnabled = true;
                wb[lastTab].NewWindow += WebBrowser_NewWindow;
                wb[lastTab].Navigated += WebBrowser_Navigated;
                wb[lastTab].Navigating += WebBrowser_Navigating;
                wb[lastTab].ProgressChanged += WebBrowser_ProgressChanged;
                wb[lastTab].Name = Convert.ToString(lastTab);
                // An empty page leaves the tab blank with its "New Page" caption.
                if (page != "")
                {
                    wb[lastTab].Navigate(page);
                }
                currentTab = lastTab;
                mn = 1;
            }
            catch
            {
                Close();
            }
        }

        /// <summary>
        /// Opens and selects an empty tab. The empty string makes OpenNewTab skip navigation.
        /// </summary>
        private void pictureBox7_Click(object sender, EventArgs e)
        {
            OpenNewTab("");
        }
        //Home
        private void pictureBox8_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Home
            try
            {
                pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\24.bmp");
                ToolTipText = "Home Page";
            }
            catch { };
        }

        private void pictureBox8_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\24.bmp");
            }
            catch { };
        }

        private void pictureBox8_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\25.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Loads the home page in the current tab. At startup timer3_Tick does the same for the
        /// last tab.
        /// </summary>
        private void pictureBox8_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                wb[currentTab].GoHome();
            }
            catch
            { };
        }

        //Best Pages
        private void pictureBox9_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            // Best Pages
            try
            {

                pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\27.bmp");
                ToolTipText = "Best Pages";
            }
            catch { };
        }

        private void pictureBox9_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\27.bmp");
            }
            catch { };
        }

        private void pictureBox9_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\28.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Before the modal Form2 opens, str is written to lbp.lib in full, with FileMode.Create
        /// truncating it first, and namestr and urlstr take the current title and address text.
        /// ShowDialog(this) blocks here, and OnBestPagesClosed then rereads the file.
        /// </summary>
        private void pictureBox9_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                FileStream bbb = new FileStream(Application.StartupPath + "\\lbp.lib", FileMode.Create);
                StreamWriter ttt = new StreamWriter(bbb);
                for (int z = 0; z < cs; z++)
                {
                    ttt.WriteLine(str[z]);
                }
                ttt.Close();
                bbb.Close();
                namestr = wb[currentTab].DocumentTitle.ToString();
                urlstr = comboBox1.Text;
                Form2 aaa = new Form2();
                aaa.Closed += new EventHandler(OnBestPagesClosed);
                aaa.ShowDialog(this);
            }
            catch { };
        }

        private void comboBox1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ToolTipText = "URL";
            }
            catch { };
        }
        //Open in
        private void pictureBox10_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Open File
            try
            {
                pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\57.bmp");
                ToolTipText = "Open File Dialog";
            }
            catch { };
        }

        private void pictureBox10_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\57.bmp");
            }
            catch { };
        }

        private void pictureBox10_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\58.bmp");
            }
            catch { };
        }

        /// <summary>
        /// The chosen file path is passed to Navigate as it is and loads in the current tab.
        /// Cancelling the dialog does nothing.
        /// </summary>
        private void pictureBox10_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (currentTab < 0)
                    {
                        currentTab = 0;
                    }
                    wb[currentTab].Navigate(openFileDialog1.FileName);
                }
            }
            catch { };
        }
        //Print
        private void pictureBox11_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch
            { };
            //Print
            // Guarded as the other buttons are: Mono loads ImageLocation at once and throws while
            // the box's previous image is still loading.
            try
            {
                pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\60.bmp");
                ToolTipText = "Print";
            }
            catch { };
        }

        private void pictureBox11_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\60.bmp");
            }
            catch { };
        }

        private void pictureBox11_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\61.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Sends the current tab's page to print.
        /// </summary>
        private void pictureBox11_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTab < 0)
                {
                    currentTab = 0;
                }
                wb[currentTab].Print();
            }
            catch
            { };
        }

        private void pictureBox12_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch
            { };
            //Mail
            try
            {
                pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\63.bmp");
                ToolTipText = "E-mail";
            }
            catch { };
        }

        private void pictureBox12_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\63.bmp");
            }
            catch { };
        }

        private void pictureBox12_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\64.bmp");
            }
            catch { };
        }

        /// <summary>
        /// A Form3 instance shown without blocking by pictureBox12_Click. timer1_Tick reads its
        /// go_page, and F3Closed swaps in a fresh instance.
        /// </summary>
        Form3 F3 = new Form3();

        /// <summary>
        /// Shows F3, owned by this form, and starts timer1 polling it. If Show throws, the catch
        /// sets the window state to Normal and still starts the timer.
        /// </summary>
        private void pictureBox12_Click(object sender, EventArgs e)
        {            
            try
            {
                F3.Show(this);
                timer1.Enabled = true;
            }
            catch
            {
                F3.WindowState = FormWindowState.Normal;
                timer1.Enabled = true;
            }
        }
        //Download

        private void pictureBox13_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch
            { };
            //Download
            try
            {
                pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\123.bmp");
                ToolTipText = "Download";
            }
            catch { };
        }

        private void pictureBox13_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\123.bmp");
            }
            catch { };
        }

        private void pictureBox13_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\124.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Opens the download window with downloadUrl cleared. OfferElementDownload and timer2_Tick
        /// instead fill it with a URL and set offerDownload.
        /// </summary>
        private void pictureBox13_Click(object sender, EventArgs e)
        {
            try
            {
                downloadUrl = "";
                OpenForm4();
            }
            catch
            { };
        }

        private void pictureBox14_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch
            { };

            //Black White
            try
            {
                pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\135.bmp");
                ToolTipText = "White and Black lists";
            }
            catch { };
        }

        private void pictureBox14_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\135.bmp");
            }
            catch { };
        }

        private void pictureBox14_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\136.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Shows the Form5 dialog modally, then rereads the list mode and hosts exactly as
        /// Form1_Load does, so changes apply to the next navigation. bw is reset to 0 first, so an
        /// unreadable tf.lib turns filtering off. When bw stays 0, the old mbw is kept but not
        /// consulted.
        /// </summary>
        private void pictureBox14_Click(object sender, EventArgs e)
        {
                Form5 lists = new Form5();
                lists.ShowDialog();
                try
                {
                    bw = 0;
                    FileStream fff = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Open);
                    StreamReader sss = new StreamReader(fff);
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    sss.ReadLine();
                    int xqz = int.Parse(sss.ReadLine());
                    if (xqz == 1)
                    {
                        xqz = int.Parse(sss.ReadLine());
                        if (xqz == 1)
                        {
                            bw = 1;
                        }
                        else
                        {
                            if (xqz == 2)
                            {
                                bw = 2;
                            }
                        }
                    }
                    sss.Close();
                    fff.Close();
                }
                catch
                {
                }
                string ysf="";
                if (bw == 1)
                {
                    ysf = Application.StartupPath + "\\wl.lib";
                }
                else
                {
                    if (bw == 2)
                    {
                        ysf = Application.StartupPath + "\\bl.lib";
                    }
                }
                try
                {
                    if (ysf != "")
                    {
                        FileStream ffffffs = new FileStream(ysf, FileMode.Open);
                        StreamReader rrrrrrrs = new StreamReader(ffffffs);
                        int csq = 0;
                        while (rrrrrrrs.ReadLine() != null)
                        {
                            csq++;
                        }
                        rrrrrrrs.Close();
                        ffffffs.Close();
                        mbw = new string[csq / 2];
                        ffffffs = new FileStream(ysf, FileMode.Open);
                        rrrrrrrs = new StreamReader(ffffffs);
                        rrrrrrrs.ReadLine();
                        ysf = rrrrrrrs.ReadLine();
                        int qww = 0;
                        while (ysf != null)
                        {
                            try
                            {
                                mbw[qww] = ysf;
                                rrrrrrrs.ReadLine();
                                ysf = rrrrrrrs.ReadLine();
                                qww++;
                            }
                            catch
                            { break; }
                        }
                        rrrrrrrs.Close();
                        ffffffs.Close();
                    }
                }
                catch { };
        }

        private void whitelistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string ysf = "";
            string tyu;
            int qwe = 0;
            tyu = comboBox1.Text;
            if (tyu.StartsWith("http://"))
            {
                qwe = 7;
            }
            else if (tyu.StartsWith("https://"))
            {
                qwe = 8;
            }
            // The host ends at the first '/' or at a port's ':', as WebBrowser_Navigated compares
            // it with Url.Host.
            for (int i1 = qwe; i1 < tyu.Length; i1++)
            {
                if (tyu[i1] != '/' && tyu[i1] != ':')
                {
                    ysf += tyu[i1];
                }
                else
                {
                    break;
                }
            }

            // FileMode.Append creates wl.lib if it is missing and otherwise adds to its end.
            FileStream ffffffs = new FileStream(Application.StartupPath + "\\wl.lib", FileMode.Append);
            StreamWriter rrrrrrrs = new StreamWriter(ffffffs);
            rrrrrrrs.WriteLine(wb[currentTab].DocumentTitle.ToString());
            rrrrrrrs.WriteLine(ysf);
            rrrrrrrs.Close();
            ffffffs.Close();
        }

        /// <summary>
        /// Does the same as whitelistToolStripMenuItem_Click, but the title-host pair goes to
        /// bl.lib, the block list.
        /// </summary>
        private void blacklistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string ysf="";
            string tyu;
            int qwe=0;
            tyu = comboBox1.Text;
            if (tyu.StartsWith("http://"))
            {
                qwe = 7;
            }
            else if (tyu.StartsWith("https://"))
            {
                qwe = 8;
            }
            for (int i1=qwe;i1 < tyu.Length; i1++)
            {
                if (tyu[i1] != '/' && tyu[i1] != ':')
                {
                    ysf += tyu[i1];
                }
                else
                {
                    break;
                }
            }

            FileStream ffffffs = new FileStream(Application.StartupPath + "\\bl.lib", FileMode.Append);
            StreamWriter rrrrrrrs = new StreamWriter(ffffffs);
            rrrrrrrs.WriteLine(wb[currentTab].DocumentTitle.ToString());
            rrrrrrrs.WriteLine(ysf);
            rrrrrrrs.Close();
            ffffffs.Close();
        }
        //Options
        private void pictureBox15_MouseMove(object sender, MouseEventArgs e)
        {
            //image
            try
            {
            pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\2.bmp");
            pictureBox4.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\11.bmp");
            pictureBox5.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\14.bmp");
            pictureBox6.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\15.bmp");
            pictureBox7.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\20.bmp");
            pictureBox8.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\23.bmp");
            pictureBox9.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\26.bmp");
            pictureBox10.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\56.bmp");
            pictureBox11.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\59.bmp");
            pictureBox12.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Email\\62.bmp");
            pictureBox13.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\122.bmp");
            pictureBox14.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\134.bmp");
            pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\137.bmp");
            }
            catch { };

            //Options
            try
            {
                pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\138.bmp");
                ToolTipText = "Options";
            }
            catch { };
        }

        private void pictureBox15_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\138.bmp");
            }
            catch { };
        }

        private void pictureBox15_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pictureBox15.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Main\\139.bmp");
            }
            catch { };
        }

        /// <summary>
        /// Shows the options dialog modally. OnOptionsClosed runs when it closes.
        /// </summary>
        private void pictureBox15_Click(object sender, EventArgs e)
        {
            Form6 options = new Form6();
            options.Closed += new EventHandler(OnOptionsClosed);
            options.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Polls every second (enabled in the designer) for the URL set by ProbeContentType, then
        /// opens the download window for it, even if a later navigation has replaced navigatingUrl.
        /// Clearing probedUrl makes each URL fire once.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (probedUrl != "")
            {
                downloadUrl = probedUrl;
                probedUrl = "";
                offerDownload = 1;
                OpenForm4();
            }
        }

        /// <summary>
        /// Closed handler for each Form7 shown in Form1_Load. A non-empty strz loads in the current
        /// tab, which is 0 at that point of loading.
        /// </summary>
        private void OnFormBClosedR(object sender, EventArgs e)
        {
            Form7 aff = (Form7)sender;
            if (aff.strz != "")
            {
                wb[currentTab].Navigate(aff.strz);
            }
        }

        /// <summary>
        /// Shows F4, owned by this form, without blocking. If Show throws, the catch sets the
        /// window state to Normal instead.
        /// </summary>
        private void OpenForm4()
        {
            try
            {
                F4.Show(this);
            }
            catch
            {
                F4.WindowState = FormWindowState.Normal;
            }
        }

        private string _ToolTipText;
        /// <summary>
        /// Tab index found under the cursor at the latest WM_NOTIFY hit. It is 0 until WndProc
        /// finds one.
        /// </summary>
        private int clickedTab;
        /// <summary>
        /// Stops timer1 polling and replaces the closed F3 with a fresh Form3 that carries this
        /// handler, so the next E-mail click shows a new window.
        /// </summary>
        private void F3Closed(Object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            F3 = new Form3();
            F3.FormClosed += new FormClosedEventHandler(F3Closed);
        }
        /// <summary>
        /// Records in clickedTab which tab header is under the mouse, so the tab context menu
        /// closes the tab that was right-clicked rather than the selected one. The scan runs on
        /// every WM_NOTIFY the form receives, and the last hit stays in clickedTab until another
        /// notification finds a tab.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int myi=0;
            if (m.Msg == (int)Messages.WM_NOTIFY)
            {
                // Tab headers 0..lastTab are checked in order. ui and myi move together, so the
                // index sent with TCM_GETITEMRECT is the same index stored on a hit.
                for (int ui = 0; ui <= lastTab; ui++)
                {
                    NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
                    RECT rc = new RECT();
                    // A block of unmanaged memory the size of a RECT carries the result. It is
                    // freed right after being copied back, once per header checked on each
                    // notification.
                    IntPtr pLRect = Marshal.AllocHGlobal(
                        Marshal.SizeOf(typeof(RECT)));
                    Marshal.StructureToPtr(rc, pLRect, false);
                    SendMessage(tc[0].Handle,
                                Messages.TCM_GETITEMRECT, myi, pLRect);
                    rc = (RECT)Marshal.PtrToStructure(pLRect, typeof(RECT));
                    Marshal.FreeHGlobal(pLRect);
                    // The cursor position in the tab control's client coordinates, the same space
                    // as the header rectangle.
                    Point screenCoord = tc[0].PointToClient(Cursor.Position);
                    Rectangle winRect = new Rectangle(
                            rc.left,
                            rc.top,
                            rc.right - rc.left,
                            rc.bottom - rc.top);
                    if (winRect.Contains(screenCoord))
                    {
                        // If no header contains the cursor, clickedTab keeps its previous value.
                        clickedTab = ui;
                        break;
                    }
                    myi++;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Polls F3.go_page at timer1's default 100 ms interval while F3 is open. A non-empty value
        /// is cleared before use, so each page opens in exactly one new tab, and then the main form
        /// takes focus.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string page = "";
                if (F3.go_page != "")
                {
                    page = F3.go_page;
                    F3.go_page = "";
                    OpenNewTab(page);
                    this.Focus();
                }
        }

        /// <summary>
        /// Disabled first so it fires only once, one second after load. If Internet Explorer's
        /// "Start Page" is about:blank the tab stays blank; otherwise GoHome loads it in
        /// wb[lastTab], the last tab.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)//home page
        {
            timer3.Enabled = false;
            RegistryKey ccf = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
            string tcv = (string)ccf.GetValue("Start Page");
            ccf.Close();
            if (tcv != "about:blank")
            {
                wb[lastTab].GoHome();
            }
        }
    }
}
