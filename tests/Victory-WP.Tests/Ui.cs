using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Victory_WP.Tests
{
    /// <summary>
    /// Runs a test on the UI thread, with the data files beside the exe as shipped, and
    /// reaches the forms' private members as their own handlers do.
    /// </summary>
    static class Ui
    {
        public const string MainKey = "HKEY_CURRENT_USER\\Software\\Microsoft\\Internet Explorer\\Main";
        static readonly string[] Files = { "lbp.lib", "ml.lib", "wl.lib", "bl.lib", "dl.lib", "tf.lib" };
        static Exception failure;
        /// <summary>
        /// The timers of When that have not acted yet; a test's leftovers are dropped at its end.
        /// </summary>
        static readonly List<System.Windows.Forms.Timer> waiting = new List<System.Windows.Forms.Timer>();

        /// <summary>
        /// Under dotnet test the exe beside which the program keeps its files is the test host.
        /// </summary>
        public static string Lib(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        /// <summary>
        /// One UI thread serves every test, as the program has one: Mono's
        /// WindowsFormsSynchronizationContext posts through a control of the first thread that
        /// uses it.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // The program's downloads hold pool threads while they run, and the test host shares
            // the pool; enough threads at hand keep one test's workers from holding up the next.
            ThreadPool.SetMinThreads(32, 32);
            Thread thread = new Thread(delegate ()
            {
                // As Application.Run does for the program's own UI thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.ThreadException += (sender, e) => failure = failure ?? e.Exception;
                foreach (Action next in work.GetConsumingEnumerable())
                    next();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            string shipped = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
            foreach (string name in Files)
                File.Delete(Lib(name));
            File.Copy(Path.Combine(shipped, "dl.lib"), Lib("dl.lib"));
            File.Copy(Path.Combine(shipped, "tf.lib"), Lib("tf.lib"));
            failure = null;
            ManualResetEvent ended = new ManualResetEvent(false);
            work.Add(delegate
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                }
                foreach (System.Windows.Forms.Timer timer in waiting)
                    timer.Dispose();
                waiting.Clear();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                ended.Set();
            });
            bool done = ended.WaitOne(90000);
            foreach (string name in Files)
                File.Delete(Lib(name));
            Assert.True(done, "the test's UI work did not end");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Pumps this thread's messages until done holds; fails after 30 s.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                if (failure != null)
                    ExceptionDispatchInfo.Capture(failure).Throw();
                Assert.True(DateTime.Now < end, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Pumps messages for a while, for things that must not happen.
        /// </summary>
        public static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            Until(() => DateTime.Now > end);
        }

        /// <summary>
        /// Acts on the next shown form of type T from a timer on this thread, so that a modal
        /// dialog opened afterwards can be answered while its caller waits.
        /// </summary>
        public static System.Windows.Forms.Timer When<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            waiting.Add(timer);
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null)
                    return;
                timer.Dispose();
                waiting.Remove(timer);
                try
                {
                    act(form);
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Activates the next download window that opens, as a window manager does on showing it.
        /// Bare Xvfb has none, so Mono raises no Activated there.
        /// </summary>
        public static void ActivateDownloads()
        {
            When<Form4>(window => Call(window, "OnActivated", EventArgs.Empty));
        }

        /// <summary>
        /// Form1 created and shown as Program does, once its first tab is set up. The usage
        /// notice, which the launch count may bring up, is closed unless the test answers it.
        /// </summary>
        public static Form1 Launch(bool answerNotice = true)
        {
            System.Windows.Forms.Timer answer = answerNotice ? When<Form7>(notice => notice.Close()) : null;
            Form1 form = new Form1();
            form.Show();
            Until(() => Get<WebBrowser[]>(form, "wb")[0] != null);
            if (answer != null)
            {
                answer.Dispose();
                waiting.Remove(answer);
            }
            return form;
        }

        /// <summary>
        /// Puts a value of MainKey back as the test found it: one that was missing is deleted.
        /// </summary>
        public static void Restore(string name, string before)
        {
            if (before != null)
                Registry.SetValue(MainKey, name, before);
            else
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main"))
                    key.DeleteValue(name, false);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// A click on a handler that takes (sender, EventArgs).
        /// </summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static void Press(object target, string button)
        {
            Get<Button>(target, button).PerformClick();
        }

        /// <summary>
        /// The current tab's browser; currentTab is -1 after the current first tab closed, as Form1
        /// allows.
        /// </summary>
        public static WebBrowser Current(Form1 form)
        {
            return Get<WebBrowser[]>(form, "wb")[Math.Max(Get<int>(form, "currentTab"), 0)];
        }

        public static string Caption(Form1 form, int tab)
        {
            return Get<TabPage[]>(form, "tp")[tab].Text;
        }

        /// <summary>
        /// Types the address into the address bar and presses Enter, then waits for the page.
        /// </summary>
        public static void Go(Form1 form, string url)
        {
            Get<ComboBox>(form, "comboBox1").Text = url;
            Call(form, "comboBox1_KeyDown", form, new KeyEventArgs(Keys.Return));
            Until(() => Current(form).Url.ToString() == url);
        }
    }
}
