using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Victory_WP.Tests
{
    public class PagesTests
    {
        [Fact]
        public void SavedPagesOpenFromBestPagesAndChangesGoToLbpLibAtOnce()
        {
            using (Site site = new Site())
            {
                string a = site.Page("a.html", "Page A");
                string b = site.Page("b.html", "Page B");
                string c = site.Page("c.html", "Page C");
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Go(form, a);
                    Ui.Click(form, "saveURLToolStripMenuItem_Click");
                    Ui.Go(form, b);
                    Ui.Click(form, "saveURLToolStripMenuItem_Click");
                    Ui.Go(form, c);

                    Ui.When<Form2>(pages =>
                    {
                        ListBox titles = Ui.Get<ListBox>(pages, "listBox1");
                        Assert.Equal(new[] { "Page A", "Page B" }, titles.Items.Cast<string>());
                        titles.SelectedIndex = 1;
                        Ui.Press(pages, "button3");
                    });
                    Ui.Click(form, "pictureBox9_Click");
                    Ui.Until(() => Ui.Current(form).Url.ToString() == b);

                    Ui.When<Form2>(pages =>
                    {
                        Ui.Get<ListBox>(pages, "listBox1").SelectedIndex = 0;
                        Ui.Press(pages, "button2");
                        Assert.Equal(new[] { "Page B", b }, File.ReadAllLines(Ui.Lib("lbp.lib")));
                        Ui.Press(pages, "button1");
                        Assert.Equal(new[] { "Page B", b, "Page B", b }, File.ReadAllLines(Ui.Lib("lbp.lib")));
                        pages.Close();
                    });
                    Ui.Click(form, "pictureBox9_Click");
                    Assert.Equal(4, Ui.Get<int>(form, "cs"));
                });
            }
        }
    }
}
