using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Victory_WP
{
    /// <summary>
    /// Work run off the UI thread through BeginInvoke, as Form1.ProbeContentType and
    /// Form4.DownloadRow are.
    /// </summary>
    public delegate void AsyncOperationInvoker(AsyncOperation operation);

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
