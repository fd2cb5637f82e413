/*
 * Drives the browser window end to end inside Ui.Run, against pages a Site serves: typing
 * addresses, history, tabs, the open-file dialog, link and image menu actions, and downloads
 * offered for content that is not a page. WebBrowser.Load reads each page on a pool thread and
 * posts the result back, so every step after a load waits with Ui.Until instead of asserting at
 * once. Tab captions are expected to be fifteen characters: a short title padded with underscores
 * and ending in a number one more than the tab's index, or the first fifteen characters of a
 * longer title.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Victory_WP.Tests
{
    public class BrowserTests
    {
        /// <summary>
        /// Picks an action from the menu the browser opens on a link or image line.
        /// </summary>
        static void Act(WebBrowser browser, string line, WebBrowserAction action)
        {
            // MenuFor is private and is reached by reflection. A link line gets the three link
            // actions and an image line the three image actions, each titled with its enum name.
            ContextMenuStrip menu = (ContextMenuStrip)Ui.Call(browser, "MenuFor", line);
            // Single throws unless exactly one item has the action's name. PerformClick raises the
            // browser's Action event with that action and the line as the element, as a user's
            // menu click would.
            menu.Items.Cast<ToolStripItem>().Single(item => item.Text == action.ToString()).PerformClick();
        }

        /// <summary>
        /// Runs act, which brings up the download window, and returns the address that its Form41
        /// offers; the dialog is then cancelled.
        /// </summary>
        static string Offered(Action act)
        {
            // offered stays null until the dialog handler runs, and Ui.Until below waits on that.
            string offered = null;
            Ui.ActivateDownloads();
            // The handler is registered before act runs, so it is already in place whenever the
            // Form41 appears.
            Ui.When<Form41>(download =>
            {
                offered = Ui.Get<TextBox>(download, "textBox1").Text;
                Ui.Press(download, "button3");
            });
            act();
            Ui.Until(() => offered != null);
            return offered;
        }

        [Fact]
        public void EnterInTheAddressBarLoadsThePageAndKeepsTheHistory()
        {
            using (Site site = new Site())
            {
                string a = site.Page("a.html", "Page A");
                string b = site.Page("b.html", "A title longer than fifteen");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    // 'Page A' is six characters, so eight underscores and the 1 make up the
                    // fifteen-character caption.
                    Ui.Until(() => Ui.Caption(form, 0) == "Page A________1");
                    // Loading a again must not add a second a to the address bar list, as the
                    // assertion on its items below expects.
                    Ui.Go(form, a);
                    Ui.Go(form, b);
                    // This title is longer than fifteen characters, so it is cut to its first
                    // fifteen, ending in the space after 'longer', with no number.
                    Ui.Until(() => Ui.Caption(form, 0) == "A title longer ");

                    ComboBox bar = Ui.Get<ComboBox>(form, "comboBox1");
                    Assert.Equal(new[] { a, b }, bar.Items.Cast<string>());
                    Assert.Equal(b, bar.Text);
                });
            }
        }

        [Fact]
        public void OpenFileLoadsTheChosenPageInTheCurrentTab()
        {
            string path = Path.Combine(Path.GetTempPath(), "victory-wp-open.html");
            File.WriteAllText(path, "<html><head><title>Local Page</title></head><body>Here</body></html>");
            try
            {
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    OpenFileDialog open = Ui.Get<OpenFileDialog>(form, "openFileDialog1");
                    // Mono's open-file dialog is a form of its own, answered in its file name box.
                    Ui.When<Form>(dialog =>
                    {
                        // The dialog's file name box and open button are private fields of
                        // FileDialog, read from the dialog object the form owns.
                        Func<string, object> part = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open);
                        ((ComboBox)part("fileNameComboBox")).Text = path;
                        ((Button)part("openSaveButton")).PerformClick();
                    }, dialog => dialog.Text == "Open");
                    Ui.Click(form, "pictureBox10_Click");
                    // new Uri(path) gives the file: form of the local path, which is how the
                    // browser reports its Url.
                    Ui.Until(() => Ui.Current(form).Url.ToString() == new Uri(path).ToString());
                    // 'Local Page' is ten characters, so four underscores and the 1 make up the
                    // fifteen-character caption.
                    Ui.Until(() => Ui.Caption(form, 0) == "Local Page____1");
                });
            }
            finally
            {
                // Deleted in finally so that a failing run still removes the temp page.
                File.Delete(path);
            }
        }

        [Fact]
        public void BackAndForwardWalkTheHistory()
        {
            using (Site site = new Site())
            {
                string a = site.Page("a.html", "Page A");
                string b = site.Page("b.html", "Page B");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    Ui.Go(form, b);
                    // pictureBox5 is expected to step back to a and pictureBox6 forward to b.
                    // Walking the history loads an existing entry rather than adding one, so
                    // forward still finds b.
                    Ui.Click(form, "pictureBox5_Click");
                    Ui.Until(() => Ui.Current(form).Url.ToString() == a);
                    Ui.Until(() => Ui.Caption(form, 0).StartsWith("Page A"));
                    Ui.Click(form, "pictureBox6_Click");
                    Ui.Until(() => Ui.Current(form).Url.ToString() == b);
                    Assert.Equal(b, Ui.Get<ComboBox>(form, "comboBox1").Text);
                });
            }
        }

        [Fact]
        public void NewTabFollowsTheAddressBarAndCloseTabClosesTheFirst()
        {
            using (Site site = new Site())
            {
                string a = site.Page("a.html", "Page A");
                string b = site.Page("b.html", "Page B");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    Ui.Click(form, "pictureBox7_Click");
                    // The new tab becomes current, index 1, before any page loads, so the next Go
                    // loads b there and leaves a in tab 0.
                    Assert.Equal(1, Ui.Get<int>(form, "currentTab"));
                    Ui.Go(form, b);
                    TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                    ComboBox bar = Ui.Get<ComboBox>(form, "comboBox1");
                    // Selecting each tab in turn must bring that tab's own address back into the
                    // bar.
                    tabs.SelectedIndex = 0;
                    Assert.Equal(a, bar.Text);
                    tabs.SelectedIndex = 1;
                    Assert.Equal(b, bar.Text);

                    // Mono sends no WM_NOTIFY, so the tab under the mouse stays the first.
                    WebBrowser closed = Ui.Get<WebBrowser[]>(form, "wb")[0];
                    Ui.Click(form, "closeTabToolStripMenuItem_Click");
                    Assert.True(closed.IsDisposed);
                    Assert.Equal(1, tabs.TabCount);
                    // After the first tab closes, lastTab is 0 and the remaining browser, still
                    // showing b, is named '0'.
                    Assert.Equal(0, Ui.Get<int>(form, "lastTab"));
                    Assert.Equal(b, Ui.Current(form).Url.ToString());
                    Assert.Equal("0", Ui.Current(form).Name);
                });
            }
        }

        [Fact]
        public void APopUpAfterTheCurrentFirstTabClosedOpensInTheRemainingTab()
        {
            using (Site site = new Site())
            {
                string b = site.Page("b.html", "Page B");
                string a = site.Page("a.html", "Page A", "<a href=\"b.html\" target=\"_blank\">B</a>");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Click(form, "pictureBox7_Click");
                    Ui.Go(form, a);
                    Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
                    Ui.Click(form, "closeTabToolStripMenuItem_Click");
                    // With the current tab closed, currentTab is -1, and the pop-up below has to
                    // cope with that state.
                    Assert.Equal(-1, Ui.Get<int>(form, "currentTab"));

                    // The link is pointed at, then double-clicked, as the pop-up's address is then known.
                    WebBrowser page = Ui.Current(form);
                    // Show puts the opening link tag on a line of its own, so the item is found by
                    // its exact text.
                    Rectangle line = page.GetItemRectangle(page.Items.IndexOf("<a href=\"b.html\" target=\"_blank\">"));
                    MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 2, line.X + 1, line.Y + 1, 0);
                    // OnMouseMove sets StatusText to the resolved href. The double-click then sees
                    // target _blank and raises NewWindow, whose arguments carry no address.
                    Ui.Call(page, "OnMouseMove", at);
                    Ui.Call(page, "OnMouseDoubleClick", at);
                    Ui.Until(() => page.Url.ToString() == b);
                });
            }
        }

        [Fact]
        public void LinkActionsOpenTabsInTheBackgroundOrSelected()
        {
            using (Site site = new Site())
            {
                string b = site.Page("dir/b.html", "Page B");
                string a = site.Page("dir/a.html", "Page A", "<a href=\"b.html\">B</a>");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    WebBrowser first = Ui.Current(form);
                    // The only line starting with '<a ' is the link tag. Its relative href
                    // 'b.html' resolves against dir/a.html to dir/b.html.
                    string link = first.Items.Cast<string>().Single(line => line.StartsWith("<a "));

                    Act(first, link, WebBrowserAction.OpenInNew);
                    // OpenInNew loads b in a new tab, index 1, but tab 0 stays current.
                    Ui.Until(() => Ui.Caption(form, 1) == "Page B________2");
                    Assert.Equal(0, Ui.Get<int>(form, "currentTab"));

                    Act(first, link, WebBrowserAction.OpenGoInNew);
                    Ui.Until(() => Ui.Caption(form, 2) == "Page B________3");
                    // OpenGoInNew opens a third tab and also selects it.
                    Assert.Equal(2, Ui.Get<int>(form, "currentTab"));
                    Assert.Equal(b, Ui.Current(form).Url.ToString());
                });
            }
        }

        [Fact]
        public void SaveImageOpensTheDownloadWindowWithTheResolvedAddress()
        {
            using (Site site = new Site())
            {
                string a = site.Page("dir/a.html", "Page A", "<img src=\"pic.png\">");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    string offered = Offered(() => Act(Ui.Current(form), "<img src=\"pic.png\">", WebBrowserAction.SaveImage));
                    // Asked for href, an image answers with its src, so 'pic.png' resolved against
                    // dir/a.html gives dir/pic.png.
                    Assert.Equal(site.Url("dir/pic.png"), offered);
                });
            }
        }

        [Fact]
        public void SavingALinkWithAOneCharacterAddressKeepsTheBrowserOpen()
        {
            using (Site site = new Site())
            {
                string a = site.Page("a.html", "Page A", "<a href=\"/\">Home</a>");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    // '/' resolves against a.html to the site's root, which starts with
                    // site.Url(""). The main form must still be visible afterwards.
                    string offered = Offered(() => Act(Ui.Current(form), "<a href=\"/\">", WebBrowserAction.SaveToFavorites));
                    Assert.StartsWith(site.Url(""), offered);
                    Assert.True(form.Visible);
                });
            }
        }

        [Fact]
        public void NavigatingToNonTextContentOpensTheDownloadWindow()
        {
            using (Site site = new Site())
            {
                // 2000 zero bytes served as application/zip. Typing this address into the bar
                // should come back as a download offer for the same address.
                string file = site.File("file.zip", "application/zip", new byte[2000]);
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Assert.Equal(file, Offered(() => Ui.Go(form, file)));
                });
            }
        }
    }
}
