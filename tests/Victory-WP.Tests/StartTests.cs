using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Victory_WP.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstLaunchOpensNewPageAndShowsTheNoticeOnce()
        {
            Ui.Run(delegate
            {
                // A new user: the counter is not there yet.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                key.DeleteValue("Body Application", false);
                key.Close();
                int notices = 0;
                Ui.When<Form7>(notice =>
                {
                    notices++;
                    Ui.Press(notice, "button1");
                });
                Form1 form = Ui.Launch(false);
                Ui.Wait(300);

                Assert.Equal(1, notices);
                Assert.StartsWith("New Page", Ui.Caption(form, 0));
                Assert.True(File.Exists(Ui.Lib("lbp.lib")));
                Assert.Equal("49", Registry.GetValue(Ui.MainKey, "Body Application", null));
            });
        }
    }
}
