using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Victory_WP.Tests
{
    public class ListsTests
    {
        /// <summary>
        /// Picks a choice in the lists window (radioButton1 Off, 2 White, 3 Black) and closes it.
        /// </summary>
        static void Choose(Form1 form, string choice)
        {
            Ui.When<Form5>(lists =>
            {
                Ui.Get<RadioButton>(lists, choice).Checked = true;
                lists.Close();
            });
            Ui.Click(form, "pictureBox14_Click");
        }

        /// <summary>
        /// Types the address and presses Enter, then waits until the address bar's history has
        /// grown by one entry for the page and one for the page it went back to.
        /// </summary>
        static void GoBackFrom(Form1 form, string url, string back)
        {
            ComboBox bar = Ui.Get<ComboBox>(form, "comboBox1");
            int count = bar.Items.Count;
            bar.Text = url;
            Ui.Call(form, "comboBox1_KeyDown", form, new KeyEventArgs(Keys.Return));
            Ui.Until(() => bar.Items.Count == count + 2 && Ui.Current(form).Url.ToString() == back);
            Assert.Equal(url, bar.Items[count]);
        }

        [Fact]
        public void BlackListSendsTheTabBackFromItsHostOnly()
        {
            using (Site site = new Site())
            {
                site.Page("a.html", "Page A");
                string a = site.Url("a.html");
                string local = site.Url("a.html", "localhost");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, local);
                    Ui.Click(form, "blacklistToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Page A", "localhost" }, File.ReadAllLines(Ui.Lib("bl.lib")));
                    Choose(form, "radioButton3");
                    Ui.Go(form, a);
                    Ui.Wait(300);
                    Assert.Equal(a, Ui.Current(form).Url.ToString());
                    GoBackFrom(form, local, a);
                });
            }
        }

        [Fact]
        public void WhiteListSendsTheTabBackFromOtherHostsAndDeletesKeepOtherSettings()
        {
            using (Site site = new Site())
            {
                site.Page("a.html", "Page A");
                string a = site.Url("a.html");
                string b = site.Page("b.html", "Page B");
                Ui.Run(delegate
                {
                    string[] settings = File.ReadAllLines(Ui.Lib("tf.lib"));
                    settings[0] = "7";
                    File.WriteAllLines(Ui.Lib("tf.lib"), settings);
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    Ui.Click(form, "whitelistToolStripMenuItem_Click");
                    Choose(form, "radioButton2");
                    Ui.Go(form, b);
                    GoBackFrom(form, site.Url("a.html", "localhost"), b);

                    Ui.When<Form5>(lists =>
                    {
                        Assert.True(Ui.Get<RadioButton>(lists, "radioButton2").Checked);
                        ListBox white = Ui.Get<ListBox>(lists, "listBox1");
                        Assert.Equal(new[] { "127.0.0.1 - Page A" }, white.Items.Cast<string>());
                        white.SelectedIndex = 0;
                        Ui.Press(lists, "button1");
                        lists.Close();
                    });
                    Ui.Click(form, "pictureBox14_Click");
                    Assert.Empty(File.ReadAllLines(Ui.Lib("wl.lib")));
                    settings = File.ReadAllLines(Ui.Lib("tf.lib"));
                    Assert.Equal(32, settings.Length);
                    Assert.Equal(new[] { "7", "1", "1" }, new[] { settings[0], settings[19], settings[20] });
                });
            }
        }

        [Fact]
        public void BlackListSendsBackTheBackgroundTabNotTheCurrentOne()
        {
            using (Site site = new Site())
            {
                string c = site.Page("c.html", "Page C");
                string a = site.Page("a.html", "Page A");
                string b = site.Page("b.html", "Page B", "<a href=\"c.html\">C</a>");
                string local = site.Url("a.html", "localhost");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, local);
                    Ui.Click(form, "blacklistToolStripMenuItem_Click");
                    Choose(form, "radioButton3");
                    Ui.Go(form, a);
                    Ui.Go(form, b);
                    Ui.Until(() => Ui.Caption(form, 0) == "Page B________1");
                    WebBrowser first = Ui.Current(form);
                    ContextMenuStrip menu = (ContextMenuStrip)Ui.Call(first, "MenuFor", "<a href=\"c.html\">");
                    menu.Items[0].PerformClick();
                    Ui.Until(() => Ui.Caption(form, 1) == "Page C________2");

                    // The page in the background tab goes on to the blocked host by itself.
                    WebBrowser background = Ui.Get<WebBrowser[]>(form, "wb")[1];
                    int navigated = 0;
                    background.Navigated += delegate { navigated++; };
                    background.Navigate(local);
                    Ui.Until(() => navigated == 2);
                    Assert.Equal(c, background.Url.ToString());
                    Assert.Equal(b, first.Url.ToString());
                    Assert.Equal("Page B________1", Ui.Caption(form, 0));
                });
            }
        }
    }
}
