/*
 * Exercises the download window against files a Site serves. Run creates a temp folder for the
 * saved files and removes it after each test. Helpers open the window with the Download button,
 * add a row by answering Form41 with an address and a target path, and wait for a row's status
 * column to read 'End'. Row menu items act on the row under the mouse, so Menu replays the hover
 * and the menu's Opening before the click. The tests check that files arrive byte for byte, that a
 * paused download resumes with a range request, and that rows keep their own data when others are
 * deleted or fail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Victory_WP.Tests
{
    public class DownloadTests
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "victory-wp-tests");

        static byte[] Data(int length, int seed)
        {
            byte[] data = new byte[length];
            // A fixed seed gives the same bytes on every run, so a file that arrives short or out
            // of order fails the byte comparison.
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>
        /// The download window as the Download button opens it.
        /// </summary>
        static Form4 Open(Form1 form)
        {
            Ui.Click(form, "pictureBox13_Click");
            Form4 window = Ui.Get<Form4>(form, "F4");
            Ui.Until(() => window.Visible);
            return window;
        }

        /// <summary>
        /// Adds a download through the row menu's "Add New Bookmark" and Form41.
        /// </summary>
        static string Add(Form4 window, string url, string name)
        {
            string path = Path.Combine(Folder, name);
            // Registered before the menu click so the dialog is answered when it opens; button2
            // confirms it.
            Ui.When<Form41>(dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox1").Text = url;
                Ui.Get<TextBox>(dialog, "textBox2").Text = path;
                Ui.Press(dialog, "button2");
            });
            Ui.Click(window, "addNewBookmarkToolStripMenuItem_Click");
            return path;
        }

        static ListViewItem Row(Form4 window, int index)
        {
            return Ui.Get<ListView>(window, "listView1").Items[index];
        }

        static void Ended(Form4 window, int index)
        {
            // The row count is checked first so a row not yet added is waited on instead of being
            // read out of range.
            Ui.Until(() => Ui.Get<ListView>(window, "listView1").Items.Count > index && Row(window, index).SubItems[2].Text == "End");
        }

        /// <summary>
        /// Runs a row menu item on the row under the mouse, after the menu has opened there.
        /// </summary>
        static void Menu(Form4 window, int index, string item)
        {
            ListView rows = Ui.Get<ListView>(window, "listView1");
            // The hover comes first so the row under the mouse is known when Opening runs.
            Ui.Call(window, "listView1_ItemMouseHover", rows, new ListViewItemMouseHoverEventArgs(rows.Items[index]));
            Ui.Call(window, "contextMenuStrip1_Opening", rows, new CancelEventArgs());
            Ui.Click(window, item);
        }

        static void Run(Action<Site, Form1> body)
        {
            Directory.CreateDirectory(Folder);
            try
            {
                using (Site site = new Site())
                    Ui.Run(() => body(site, Ui.Launch()));
            }
            finally
            {
                // Deleted recursively in finally, so downloaded files are removed even when the
                // test fails.
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void AddedDownloadArrivesWholeAndItsRowOutlivesTheWindow()
        {
            byte[] data = Data(300000, 1);
            Run((site, form) =>
            {
                string url = site.File("big.bin", "application/octet-stream", data);
                Form4 window = Open(form);
                string path = Add(window, url, "big.bin");
                Ended(window, 0);
                // 300000 bytes over 1024 is 292.96875, shown to three places as 292.969 KB.
                Assert.Equal("292.969 KB (100%)", Row(window, 0).SubItems[4].Text);
                Assert.Equal(data, File.ReadAllBytes(path));

                window.Close();
                // The reopened window rebuilds the row, which still shows path, address, End and
                // size after the first window closed.
                window = Open(form);
                Assert.Equal(new[] { path, url, "End", "292.969 KB" }, Row(window, 0).SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(cell => cell.Text));
            });
        }

        [Fact]
        public void PauseThenContinueResumesWithARangeRequest()
        {
            byte[] data = Data(200000, 2);
            Run((site, form) =>
            {
                site.Held = "held.bin";
                string url = site.File("held.bin", "application/octet-stream", data);
                Form4 window = Open(form);
                string path = Add(window, url, "held.bin");
                Ui.Until(() => Ui.Get<int[]>(window, "mf")[0] > 0);
                // The Continue item pauses a running row: after this first click the status reads
                // Pause, and the second click below resumes it.
                Menu(window, 0, "continueToolStripMenuItem_Click");
                Assert.Equal("Pause", Row(window, 0).SubItems[2].Text);
                site.Release();
                Ui.Wait(500);

                Menu(window, 0, "continueToolStripMenuItem_Click");
                Ended(window, 0);
                Assert.Equal(data, File.ReadAllBytes(path));
                // Exactly one Range header reached the site, and it isn't 'bytes=0-', so the
                // resume did not ask for the whole file again.
                Assert.Single(site.Ranges);
                Assert.NotEqual("bytes=0-", site.Ranges[0]);
            });
        }

        [Fact]
        public void AfterDeletingARowTheOthersKeepTheirOwnAndANewOneDownloads()
        {
            byte[] first = Data(3000, 3), second = Data(4000, 4), third = Data(5000, 5);
            Run((site, form) =>
            {
                Form4 window = Open(form);
                Add(window, site.File("1.bin", "application/octet-stream", first), "1.bin");
                Ended(window, 0);
                string url = site.File("2.bin", "application/octet-stream", second);
                string path = Add(window, url, "2.bin");
                Ended(window, 1);

                Menu(window, 0, "deleteTheBookmarkToolStripMenuItem_Click");
                // Deleting row 0 moves the second download up to index 0 with its path, address
                // and End status intact.
                Assert.Equal(new[] { path, url, "End" }, Row(window, 0).SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(cell => cell.Text));
                string added = Add(window, site.File("3.bin", "application/octet-stream", third), "3.bin");
                Ended(window, 1);
                Assert.Equal(added, Row(window, 1).SubItems[0].Text);
                Assert.Equal(third, File.ReadAllBytes(added));
                Assert.Equal(path, Row(window, 0).SubItems[0].Text);
                Assert.Equal(second, File.ReadAllBytes(path));
                // dl.lib holds nine lines per row with the path first, so every ninth line from
                // the start lists the rows in order: the moved row, then the new one.
                Assert.Equal(new[] { path, added }, File.ReadAllLines(Ui.Lib("dl.lib")).Where((line, index) => index % 9 == 0));
            });
        }

        [Fact]
        public void DeletingARowRestartsTheRunningRowAfterItAtItsNewIndex()
        {
            byte[] first = Data(3000, 6), held = Data(200000, 7);
            Run((site, form) =>
            {
                site.Held = "held.bin";
                Form4 window = Open(form);
                Add(window, site.File("1.bin", "application/octet-stream", first), "1.bin");
                Ended(window, 0);
                string path = Add(window, site.File("held.bin", "application/octet-stream", held), "held.bin");
                // The held download is row 1. The delete of row 0 below happens only after mf's
                // second entry passes zero.
                Ui.Until(() => Ui.Get<int[]>(window, "mf")[1] > 0);

                Menu(window, 0, "deleteTheBookmarkToolStripMenuItem_Click");
                site.Release();
                Ended(window, 0);
                Assert.Equal(path, Row(window, 0).SubItems[0].Text);
                Assert.Equal(held, File.ReadAllBytes(path));
                // A single ranged request shows the held download was picked up again once after
                // the delete, now at index 0.
                Assert.Single(site.Ranges);
            });
        }

        [Fact]
        public void RowsWhoseFirstRequestFailedAreRestartedTogetherAndArrive()
        {
            byte[] first = Data(3000, 8), second = Data(4000, 9);
            Run((site, form) =>
            {
                Form4 window = Open(form);
                // These addresses are not served yet, so both first requests fail.
                string one = Add(window, site.Url("late1.bin"), "late1.bin");
                string two = Add(window, site.Url("late2.bin"), "late2.bin");
                // Both requests failed (not found) once both rows show idle; timer2 then restarts
                // them in one tick.
                Ui.Until(() => Row(window, 0).BackColor == Color.White && Row(window, 1).BackColor == Color.White);
                // The files are served only after both rows show white, and the later restart must
                // then fetch both.
                site.File("late1.bin", "application/octet-stream", first);
                site.File("late2.bin", "application/octet-stream", second);
                Ended(window, 0);
                Ended(window, 1);
                Assert.Equal(first, File.ReadAllBytes(one));
                Assert.Equal(second, File.ReadAllBytes(two));
            });
        }

        [Fact]
        public void ADownloadOfOverTwentyOneMegabytesShowsItsPercentages()
        {
            Run((site, form) =>
            {
                site.Held = "big.bin";
                // At the halfway point, 22,000,000 bytes is above 21,474,836, the largest count
                // whose product with 100 still fits in an int.
                string url = site.File("big.bin", "application/octet-stream", new byte[44000000]);
                Form4 window = Open(form);
                Add(window, url, "big.bin");
                Ui.Until(() => Row(window, 0).SubItems[4].Text.EndsWith("(50%)"));
                // Column 5 must show the same percentage as column 4.
                Assert.EndsWith("(50%)", Row(window, 0).SubItems[5].Text);
            });
        }

        [Fact]
        public void ANonNumericSavedPositionStillLetsTheWindowSaveItsOwn()
        {
            Run((site, form) =>
            {
                string[] settings = File.ReadAllLines(Ui.Lib("tf.lib"));
                // Entry 13 of tf.lib is made non-numeric before the window opens and reads it.
                settings[13] = "x";
                File.WriteAllLines(Ui.Lib("tf.lib"), settings);
                Form4 window = Open(form);
                int top = window.Top;
                window.Close();
                // Closing must write the window's actual Top back over the 'x'.
                Assert.Equal(top.ToString(), File.ReadAllLines(Ui.Lib("tf.lib"))[13]);
            });
        }
    }
}
