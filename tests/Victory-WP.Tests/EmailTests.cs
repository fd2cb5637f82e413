using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Victory_WP.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// Presses a button of the e-mail window and answers the Form31 it opens.
        /// </summary>
        static void Edit(Form3 mail, string button, string name, string address)
        {
            Ui.When<Form31>(dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox1").Text = name;
                Ui.Get<TextBox>(dialog, "textBox2").Text = address;
                Ui.Click(dialog, name == null ? "pictureBox2_Click" : "pictureBox1_Click");
            });
            Ui.Press(mail, button);
        }

        [Fact]
        public void MailboxesOpenTheirDomainInANewTabAndRenameOnlyTheSelected()
        {
            using (Site site = new Site())
            {
                string domain = site.Page("", "Mail");
                string host = "127.0.0.1:" + site.Port;
                Ui.Run(delegate
                {
                    Form1 form = Ui.Launch();
                    Ui.Click(form, "pictureBox12_Click");
                    Form3 mail = Ui.Get<Form3>(form, "F3");
                    ListBox list = Ui.Get<ListBox>(mail, "listBox1");
                    Edit(mail, "button1", "Home", "me@home.invalid");
                    Edit(mail, "button1", "Work", "me@" + host);
                    Edit(mail, "button1", null, null);
                    Assert.Equal(2, list.Items.Count);

                    list.SelectedIndex = 1;
                    Ui.Press(mail, "button4");
                    Ui.Until(() => Ui.Get<int>(form, "lastTab") == 1 && Ui.Current(form).Url != null && Ui.Current(form).Url.ToString() == domain);
                    Assert.Equal(1, Ui.Get<int>(form, "currentTab"));

                    list.SelectedIndex = 0;
                    Ui.When<Form31>(dialog => Assert.Equal("Home", Ui.Get<TextBox>(dialog, "textBox1").Text));
                    Edit(mail, "button2", "Private", "me@home.invalid");
                    Assert.Equal(new[] { "Private", "me@home.invalid", "Work", "me@" + host }, File.ReadAllLines(Ui.Lib("ml.lib")));
                });
            }
        }

        [Fact]
        public void ANonNumericSavedSettingStillLetsTheNameDialogSaveItsPosition()
        {
            Ui.Run(delegate
            {
                // Line 8 is the dialog's saved top, line 19 the lists' switch that the browser reads.
                string[] settings = File.ReadAllLines(Ui.Lib("tf.lib"));
                settings[8] = "x";
                settings[19] = "x";
                File.WriteAllLines(Ui.Lib("tf.lib"), settings);
                Form1 form = Ui.Launch();
                Ui.Click(form, "pictureBox12_Click");
                int top = -1;
                Ui.When<Form31>(dialog =>
                {
                    top = dialog.Top;
                    Ui.Click(dialog, "pictureBox2_Click");
                });
                Ui.Press(Ui.Get<Form3>(form, "F3"), "button1");
                Assert.Equal(top.ToString(), File.ReadAllLines(Ui.Lib("tf.lib"))[8]);
            });
        }
    }
}
