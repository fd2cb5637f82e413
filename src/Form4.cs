/*
 * Shows a list of HTTP downloads kept in dl.lib, runs each one on a background worker that appends
 * to a local file, and writes the list and the window position back when the window closes. Each
 * row's state lives in parallel arrays indexed like the list view's items, with map as the run
 * state shared by the UI and the workers. To start a row, callers set map to 1 and n to the row,
 * then call BeginInvoke on DownloadRow; setting map to 0 makes the worker leave its read loop.
 * timer1 turns the arrays into the visible columns every second and marks a row End once its file
 * reaches the full size, while timer2 restarts rows still marked Downloading whose worker has
 * stopped. The context menu acts on the row last hovered, and a new row is read back from dl.lib
 * after the col existing records once the Form41 dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Media;

namespace Victory_WP
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Seconds each row has spent downloading. timer1 adds one per tick, and the value is saved
        /// raw as the elapsed time.
        /// </summary>
        int[] mtic = new int[3000];
        /// <summary>
        /// Total size in bytes. It is 0 until a worker learns it from the response, and it is saved
        /// raw in dl.lib.
        /// </summary>
        int[] mraz = new int[3000];
        /// <summary>
        /// Bytes per second, measured over the worker's last window of 200 reads.
        /// </summary>
        double[] mspeed = new double[3000];
        /// <summary>
        /// Bytes read so far in the current speed window. The worker clears it each time it updates
        /// mspeed.
        /// </summary>
        double[] mvalue = new double[3000];
        /// <summary>
        /// Bytes now in the local file. The worker sets it after each write, and timer1 compares it
        /// with mraz to detect the end.
        /// </summary>
        int[] mf = new int[3000];
        /// <summary>
        /// Run state of each row: 0 stopped, 1 downloading, 2 finished. A worker keeps reading only
        /// while its entry is not 0.
        /// </summary>
        int[] map = new int[3000];
        /// <summary>
        /// Index of the row last hovered. Every context menu action uses it, so the row acted on
        /// need not be the selected one.
        /// </summary>
        int clm;
        /// <summary>
        /// Count of rows in the list view, and so of used entries in each per-row array.
        /// </summary>
        int col = 0;
        /// <summary>
        /// Passes the row index to DownloadRow, which copies it at start. Callers set it just
        /// before BeginInvoke.
        /// </summary>
        int n;

        /// <summary>
        /// Local path and source URL for each row, copied from columns 0 and 1 when the row is
        /// loaded.
        /// </summary>
        string[] fileName = new string[3000];
        string[] fileURL = new string[3000];

        /// <summary>
        /// Response, response stream and output file for each row. They stay open after a pause, so
        /// a restart reuses mfs and closes the old response itself.
        /// </summary>
        WebResponse[] wrp = new WebResponse[3000];
        Stream[] rStream = new Stream[3000];
        FileStream[] mfs = new FileStream[3000];
        /// <summary>
        /// 0 means DownloadRow has not opened the file and response for this row yet. 1 means it
        /// has tried to, and a restart closes the old response first if there is one.
        /// </summary>
        int[] mz = new int[3000];
        HttpWebRequest[] httpWRQ = new HttpWebRequest[3000];

        /// <summary>
        /// Filled from the owner form's downloadUrl each time this window is activated.
        /// </summary>
        public string urlstr="";

        public Form4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the rows from dl.lib, restores the window position from tf.lib, then starts every
        /// row whose status is Downloading.
        /// </summary>
        private void LoadRows()
        {
            FileStream fs = null;
            StreamReader sr;
            int i=0;
            string text;

            try{
                fs = new FileStream(Application.StartupPath + "\\dl.lib",FileMode.Open);
                sr = new StreamReader(fs);

                text="";
                text=sr.ReadLine();
               
                // Each pass reads nine lines. The last read fetches the next record's first line,
                // so a null there ends the list.
                while(text!=null)
                {
                   listView1.Items.Add(text);
                   listView1.Items[i].SubItems.Add(sr.ReadLine());
                   listView1.Items[i].SubItems.Add(sr.ReadLine());

                   text=sr.ReadLine();
                   listView1.Items[i].SubItems.Add(text);

                   text=sr.ReadLine();
                   // Progress and remaining are saved as display text such as "1.500 KB (25%)".
                   // FormatSize parses only "1.500", which is not over 1024, so the text comes
                   // back unchanged.
                   text=FormatSize(text);
                   listView1.Items[i].SubItems.Add(text);

                   text=sr.ReadLine();
                   text=FormatSize(text);
                   listView1.Items[i].SubItems.Add(text);

                   listView1.Items[i].SubItems.Add(sr.ReadLine());
                   listView1.Items[i].SubItems.Add(sr.ReadLine());
                   listView1.Items[i].SubItems.Add(sr.ReadLine());
              
                   text=sr.ReadLine();
                   i++;
                } 

                sr.Close();
                fs.Close();

                // Columns 3, 6 and 7 still hold the raw numbers SaveRows wrote, so each is parsed
                // into its array before it is replaced by formatted text.
                for(int j=0;j<i;j++)
                {

                    map[j] = 0;

                    mtic[j] = int.Parse(listView1.Items[j].SubItems[7].Text);

                    mraz[j] = int.Parse(listView1.Items[j].SubItems[3].Text);
                    listView1.Items[j].SubItems[3].Text = FormatSize(listView1.Items[j].SubItems[3].Text);

                    mspeed[j] = double.Parse(listView1.Items[j].SubItems[6].Text);
                    listView1.Items[j].SubItems[6].Text = FormatSize(listView1.Items[j].SubItems[6].Text);

                    mvalue[j] = 0;

                    // mf starts at zero, so any row with a nonzero size counts as unfinished until
                    // a worker measures its file.
                    mf[j] = 0;

                    listView1.Items[j].SubItems[7].Text = FormatTime(listView1.Items[j].SubItems[7].Text);

                    fileName[j] = listView1.Items[j].SubItems[0].Text;
                    fileURL[j] = listView1.Items[j].SubItems[1].Text;
                    mz[j] = 0;

                }
                col=i;
            }
            catch{
                // A missing dl.lib or a value that does not parse closes the window.
                this.Close();
            }

            try{
                fs = new FileStream(Application.StartupPath + "\\tf.lib",FileMode.Open);
                sr = new StreamReader(fs);
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                this.Top=int.Parse(sr.ReadLine());
                this.Left=int.Parse(sr.ReadLine());
                // Negative positions are clamped to 0 so the window cannot open above or left of
                // the screen origin.
                if(this.Top<0)
                    this.Top=0;
                if(this.Left<0)
                    this.Left=0;
                sr.Close();
                fs.Close();                
            }
            catch{
                // A position that does not parse would otherwise leave tf.lib open, and the
                // rewrite on close would fail.
                if(fs!=null)
                    fs.Close();
            }

            try
            {
                for (int j = 0; j < col;j++)
                {
                    if (listView1.Items[j].SubItems[2].Text == "Downloading")
                    {
                        if (mraz[j] != 0)
                        {
                            // mf was just reset to zero, so this holds for every row with a known
                            // size.
                            if (mraz[j] != mf[j])
                            {
                                n = j;

                                // map is set before the worker starts, so timer1 shows the row as
                                // running at once and the worker's read loop can begin.
                                map[n] = 1;

                                listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                                text = DateTime.Now.ToString();

                                System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text);
                                // The delegate's BeginInvoke runs DownloadRow off the UI thread.
                                // The operation only carries a timestamp, and DownloadRow does not
                                // read it.
                                new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                        else
                        {

                            // A size of 0 means the total is not known yet, so the row is started
                            // as well.
                            n = j;

                            map[n] = 1;

                            listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                            text= DateTime.Now.ToString();

                            System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text);
                            new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);
                            System.Threading.Thread.Sleep(100);
                        }
                    }

                    // map 2 keeps finished rows out of timer1's updates and out of timer2's
                    // restarts.
                    if (listView1.Items[j].SubItems[2].Text == "End")
                    {

                        listView1.Items[j].BackColor = Color.FromArgb(135,206,250);
                        map[j] = 2;

                    }
                }
            }
            catch{}
        }

        private void Form4_Load(object sender, EventArgs e)
        {
            LoadRows();
        }

        /// <summary>
        /// Writes every row back to dl.lib in the nine-line layout LoadRows reads. Size, speed and
        /// elapsed time come from the arrays as plain numbers so they parse again on load.
        /// </summary>
        private void SaveRows()
        {
            int i=0;
            FileStream fs;
            StreamWriter sw;
            try{
                fs=new FileStream(Application.StartupPath + "\\dl.lib",FileMode.Create);
                sw=new StreamWriter(fs);
                // The loop ends when Items[i] throws for an index past the last row, so exactly
                // one record is written per row.
                while(true)
                {
                    try{                       
                            sw.WriteLine(listView1.Items[i].SubItems[0].Text);

                            sw.WriteLine(listView1.Items[i].SubItems[1].Text);

                            sw.WriteLine(listView1.Items[i].SubItems[2].Text);

                            sw.WriteLine(mraz[i]);

                            sw.WriteLine(listView1.Items[i].SubItems[4].Text);

                            sw.WriteLine(listView1.Items[i].SubItems[5].Text);

                            sw.WriteLine(mspeed[i]);

                            sw.WriteLine(mtic[i]);

                            sw.WriteLine(listView1.Items[i].SubItems[8].Text);

                            i++;
                    }
                    catch{
                        break;
                    }

                }
                sw.Close();
                fs.Close();

            }
            catch{
                
            }
        }

        /// <summary>
        /// Saves the rows to dl.lib and the window's position to tf.lib.
        /// </summary>
        private void Form4_FormClosed(object sender, FormClosedEventArgs e)
        {
            int i=0;
            FileStream fs;
            StreamWriter sw;
            // dl.lib is written before tf.lib, so a failure with the position file does not lose
            // the rows.
            SaveRows();

            try{
                string[] mobj=new string[32];
                fs=new FileStream(Application.StartupPath + "\\tf.lib",FileMode.Open);
                StreamReader sr=new StreamReader(fs);
                for(i=0;i<32;i++)
                {
                    mobj[i]=sr.ReadLine();
                }
                sr.Close();
                fs.Close();

                mobj[13]=this.Top.ToString();
                mobj[14]=this.Left.ToString();

                fs=new FileStream(Application.StartupPath + "\\tf.lib",FileMode.Create);
                sw = new StreamWriter(fs);
                
                for(i=0;i<32;i++)
                    sw.WriteLine(mobj[i]);

                sw.Close();
                fs.Close();
            }
            catch{
                // When tf.lib is missing or unreadable, it is rebuilt as 32 lines of "0", so the
                // window opens at 0,0 next time.
                fs=new FileStream(Application.StartupPath + "\\tf.lib",FileMode.Create);
                sw = new StreamWriter(fs);

                for(i=0;i<32;i++)
                    sw.WriteLine("0");

                sw.Close();
                fs.Close();
            }          
        }


        /// <summary>
        /// Worker body for one row. It opens or reopens the HTTP response, resumes from the file's
        /// current length, and copies the body into the file 1024 bytes at a time until the body
        /// ends or map drops to 0.
        /// </summary>
        private void DownloadRow(System.ComponentModel.AsyncOperation operation)
        {
            // n is copied at once because the UI thread may overwrite it to start the next row.
            int n1 = n;

            string text="";

            try
            {
                // On a first start the file is opened here. On a restart the file is still open
                // from the earlier run and only the response is renewed.
                if (mz[n1] == 0)
                {
                    mz[n1] = 1;


                    httpWRQ[n1] = (HttpWebRequest)HttpWebRequest.Create(new Uri(fileURL[n1]));


                    mfs[n1] = new FileStream(fileName[n1], FileMode.Append);

                    // FileMode.Append leaves the stream at the end, so its length is the resume
                    // point. With 400 bytes on disk, the request asks for everything from byte 400
                    // onward.
                    if (new FileInfo(fileName[n1]).Length > 0)
                        httpWRQ[n1].AddRange((int)mfs[n1].Length);

                    wrp[n1] = httpWRQ[n1].GetResponse();
                    rStream[n1] = wrp[n1].GetResponseStream();
                }
                else
                {
                    // A first request that failed stored no response to close.
                    if (wrp[n1] != null)
                        wrp[n1].Close();
                    if (rStream[n1] != null)
                        rStream[n1].Close();

                    httpWRQ[n1] = (HttpWebRequest)HttpWebRequest.Create(new Uri(fileURL[n1]));

                    if (new FileInfo(fileName[n1]).Length > 0)
                        httpWRQ[n1].AddRange((int)mfs[n1].Length);

                    wrp[n1] = httpWRQ[n1].GetResponse();
                    rStream[n1] = wrp[n1].GetResponseStream();
                }


                // If the response is as long as the whole recorded size, the range was not
                // honoured, so the file is truncated and the body is written from the start.
                if (new FileInfo(fileName[n1]).Length > 0)
                {
                    if ((int)wrp[n1].ContentLength == mraz[n1])
                    {
                        mfs[n1].Close();
                        mfs[n1] = new FileStream(fileName[n1], FileMode.Create);
                    }
                }


                // The total is what the server still sends plus what is on disk. For example, 600
                // bytes sent plus 400 on disk gives 1000.
                mraz[n1] = (int)wrp[n1].ContentLength + (int)mfs[n1].Length;

                text = FormatSize(mraz[n1].ToString());

                byte[] mbytes=new byte[1024];

                // Starting at 1 lets the loop run at least once. Read returns 0 at the end of the
                // body, which ends the loop.
                int lsize=1;
                DateTime dtStart = DateTime.Now;
                
                int cc = 0;

                mvalue[n1] = 0;
                map[n1] = 1;

                try
                {                      

                    while (lsize > 0)
                    {
                        // A Stop, a delete or closing the window sets map to 0, which ends the
                        // loop without closing the file.
                        if (map[n1] != 0)
                        {
                            lsize = rStream[n1].Read(mbytes, 0, mbytes.Length);

                        }
                        else
                            break;


                        try
                        {
                            mfs[n1].Write(mbytes, 0, lsize);

                            // The file's length, not a running count, becomes the progress that
                            // timer1 compares with mraz.
                            mf[n1] = (int)mfs[n1].Length;
                        }
                        catch
                        {
                            break;
                        }                        
                        

                        //  the speed of download
                        if (cc == 200)
                        {
                            // The speed check runs before the current read is counted, so a window
                            // holds exactly 200 reads. For example, 204800 bytes in 2 s gives
                            // 102400 bytes per second.
                            TimeSpan ts = DateTime.Now - dtStart;
                            mspeed[n1] = mvalue[n1] / ts.TotalSeconds;


                            dtStart = DateTime.Now;
                            mvalue[n1] = 0;

                            cc = 0;
                        }

                        // Each read counts the bytes it returned.
                        mvalue[n1] += lsize;
                        cc++;


                    }
                }
                catch
                {
                    // A read error stops the worker with map 0. timer1 then whitens the unfinished
                    // row, and timer2 retries it.
                    map[n1] = 0;
                    
                    return;

                }

                // A normal end also leaves map at 0, which lets timer1 find mf equal to mraz and
                // mark the row End.
                map[n1] = 0;


            }
            catch
            {
                try
                {
                    map[n1] = 0;
                    return;
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Acts as Continue or Stop depending on the text that contextMenuStrip1_Opening gave the
        /// first menu item. Rows marked End are ignored.
        /// </summary>
        private void continueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (listView1.Items[clm].SubItems[2].Text != "End")
                {
                    if (contextMenuStrip1.Items[0].Text == "Continue")
                    {

                        if (mraz[clm] != 0)
                        {
                            // A row whose file already holds the full size is not restarted.
                            if (mraz[clm] != mf[clm])
                            {
                                // The status is set back to Downloading so that timer2 can retry
                                // the row if this worker fails.
                                listView1.Items[clm].SubItems[2].Text = "Downloading";
                                n = clm;

                                map[n] = 1;

                                listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                                string text= DateTime.Now.ToString();

                                System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text);
                                new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);

                            } 
                        }
                        else
                        {
                            listView1.Items[clm].SubItems[2].Text = "Downloading";
                            n = clm;

                            map[n] = 1;

                            listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                            string text = DateTime.Now.ToString();
                            System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text);
                            new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);


                        }
                    }
                    else
                    {
                        // Stop: the worker leaves its loop after its current read. The Pause
                        // status keeps timer2 from restarting the row, and the file stays open for
                        // Continue.
                        map[clm] = 0;
                        listView1.Items[clm].SubItems[2].Text = "Pause";
                    }
                    
                }
            }
            catch
            {
                this.Close();
            }
        }

        private void retrieveURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                // Copies the hovered row's URL to the clipboard. Any error is ignored.
                Clipboard.SetDataObject(listView1.Items[clm].SubItems[1].Text);
            }
            catch{}
        }

        private void openTheFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                // Explorer's /select switch opens the folder that holds the file, with the file
                // selected.
                Process.Start("explorer.exe", "/select,\"" + listView1.Items[clm].SubItems[0].Text + "\"");
            }
            catch{}
        }

        /// <summary>
        /// Removes the row under the mouse and shifts later entries in the per-row arrays up one
        /// index, so they stay aligned with the list view after Remove.
        /// </summary>
        private void deleteTheBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                int i = clm;
                map[i] = 0;

                // A worker keeps the row index it started with, so this row and the running rows
                // after it are stopped as closing the window does; timer2 restarts the running
                // ones at their new index.
                for (int j = i; j < col; j++)
                {
                    if (j > i && map[j] != 1)
                        continue;
                    map[j] = 0;
                    System.Threading.Thread.Sleep(100);
                    // Rows that never opened a file or response throw here, and the error is
                    // ignored.
                    try { mfs[j].Close(); rStream[j].Close(); wrp[j].Close(); }
                    catch { }
                    // With mz at 0, the next start opens a new file stream and request as on a
                    // first start.
                    mz[j] = 0;
                }

                // Later rows move up one index in every per-row array, so each keeps its own file,
                // URL and state. The arrays keep their full size for rows added afterwards.
                Array[] rows = { mtic, mraz, mspeed, mvalue, mf, map, fileName, fileURL, wrp, rStream, mfs, mz, httpWRQ };
                // Array.Copy handles the overlapping copy within one array. With col 5 and i 1,
                // entries 2 to 4 move to 1 to 3.
                foreach (Array row in rows)
                    Array.Copy(row, i + 1, row, i, col - i - 1);

                listView1.Items[i].Remove();
                col--;
                // dl.lib follows, so OnNewDownloadClosed finds a new record after the col remaining
                // ones.
                SaveRows();
            }
            catch{
                this.Close();
            }
        }

        private void addNewBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Form41 is shown modally, and the new row is added from the FormClosed handler.
                Form41 f41 = new Form41();

                // The handler is attached before ShowDialog, so it runs when the dialog closes,
                // before ShowDialog returns.
                f41.FormClosed += new FormClosedEventHandler(OnNewDownloadClosed);

                f41.ShowDialog();
            }
            catch{}

        }


        /// <summary>
        /// Adds the record that follows the col existing ones in dl.lib as a new row and starts it,
        /// unless the dialog reports yn 2.
        /// </summary>
        private void OnNewDownloadClosed(object sender, EventArgs e)
        {

            Form41 f41 = (Form41)sender;
            if (f41.yn == 2)
            {

            }
            else
            {
                FileStream fs;
                StreamReader sr;
                int i = 0;
                string text;

                try
                {
                    fs = new FileStream(Application.StartupPath + "\\dl.lib", FileMode.Open);
                    sr = new StreamReader(fs);

                    text = "";
                    text = sr.ReadLine();

                    while (i != col)
                    {
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();
                        text = sr.ReadLine();

                        i++;
                    }

                    // The row is filled and parsed the same way LoadRows does it.
                    listView1.Items.Add(text);

                    listView1.Items[i].SubItems.Add(sr.ReadLine());
                    listView1.Items[i].SubItems.Add(sr.ReadLine());

                    text = sr.ReadLine();
                    listView1.Items[i].SubItems.Add(text);

                    text = sr.ReadLine();
                    text = FormatSize(text);
                    listView1.Items[i].SubItems.Add(text);

                    text = sr.ReadLine();
                    text = FormatSize(text);
                    listView1.Items[i].SubItems.Add(text);

                    listView1.Items[i].SubItems.Add(sr.ReadLine());
                    listView1.Items[i].SubItems.Add(sr.ReadLine());
                    listView1.Items[i].SubItems.Add(sr.ReadLine());

                    text = sr.ReadLine();


                    sr.Close();
                    fs.Close();


                    map[i] = 0;

                    mtic[i] = int.Parse(listView1.Items[i].SubItems[7].Text);

                    mraz[i] = int.Parse(listView1.Items[i].SubItems[3].Text);
                    listView1.Items[i].SubItems[3].Text = FormatSize(listView1.Items[i].SubItems[3].Text);

                    mspeed[i] = double.Parse(listView1.Items[i].SubItems[6].Text);
                    listView1.Items[i].SubItems[6].Text = FormatSize(listView1.Items[i].SubItems[6].Text);

                    mvalue[i] = 0;

                    mf[i] = 0;

                    listView1.Items[i].SubItems[7].Text = FormatTime(listView1.Items[i].SubItems[7].Text);

                    fileName[i] = listView1.Items[i].SubItems[0].Text;
                    fileURL[i] = listView1.Items[i].SubItems[1].Text;
                    mz[i] = 0;

                    // col stays one short until the row has been started, and is raised below.
                    col = i;
                }
                catch
                {
                    this.Close();
                }

                try
                {

                    if (mraz[i] != 0)
                    {
                        if (mraz[i] != mf[i])
                        {
                            n = i;

                            map[n] = 1;

                            listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                            string text1 = DateTime.Now.ToString();

                            System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text1);
                            new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);
                            System.Threading.Thread.Sleep(100);

                        }
                    }
                    else
                    {
                        n = i;

                        map[n] = 1;

                        listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                        string text1 = DateTime.Now.ToString();


                        System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(text1);
                        new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);
                        System.Threading.Thread.Sleep(100);


                    }


                }
                catch
                {
                }
                // col now counts the new row, even if starting it failed.
                i++;
                col = i;
            }

        }



       
        /// <summary>
        /// Runs every second on the UI thread and turns each row's arrays into its visible columns.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // 显示进度
                string text="";

                int t = 0;
                // This local n hides the field n, so the tick never disturbs the index handed to
                // workers.
                for (int n = 0; n < col; n++)
                {
                    if (map[n] == 1)
                    {

                        //  已用时间
                        mtic[n]++;
               
                        //  文件大小
                        text = FormatSize(mraz[n].ToString());
                        listView1.Items[n].SubItems[3].Text = text;

                        //  已下载大小
                        text = FormatSize(mf[n].ToString());
                        // Integer percentage, worked out in long so that files over 21 MB do not
                        // overflow. Example: 250 of 1000 bytes shows 25%.
                        listView1.Items[n].SubItems[4].Text = text + " (" + ((long)mf[n] * 100 / mraz[n]) + "%)";

                        //  剩余大小
                        text = FormatSize((mraz[n] - mf[n]).ToString());
                        text = string.Format("{0:F3}", text);
                        listView1.Items[n].SubItems[5].Text = text + " (" + (100 - (long)mf[n] * 100 / mraz[n]) + "%)";

                        //  下载速度
                        text = FormatSize(mspeed[n].ToString());
                        listView1.Items[n].SubItems[6].Text = text;

                        text = FormatTime(mtic[n].ToString());
                        listView1.Items[n].SubItems[7].Text = text;

                        // Time left is skipped until a first speed sample exists. With 600000
                        // bytes left at 100000 bytes per second, it shows "6s".
                        if (mspeed[n] != 0)
                        {
                            t = mraz[n] - mf[n];
                            t /= (int)mspeed[n];
                            text = FormatTime(t.ToString());
                            listView1.Items[n].SubItems[8].Text = text;
                        }
          
                        // Green marks a running row.
                        listView1.Items[n].BackColor = Color.FromArgb(144,238,144);

                    }
                    else
                    {
                        if (map[n] == 0)
                        {
                            // map becomes 2 below, so the sound and the stream closing happen once
                            // per finished download.
                            if (mraz[n] == mf[n] && mraz[n] != 0 && map[n] == 0)
                            {
                                //  下载结束显示
                                listView1.Items[n].BackColor = Color.FromArgb(135,206,250);
                                SystemSounds.Asterisk.Play();
                                listView1.Items[n].SubItems[2].Text = "End";
                                listView1.Items[n].SubItems[4].Text = FormatSize(mraz[n].ToString()) + " (100%)";
                                listView1.Items[n].SubItems[5].Text = "0 (0%)";
                                map[n] = 2;

                                try {
                                    mfs[n].Close();
                                }
                                catch {
                                } 
                                try {
                                    rStream[n].Close();
                                }
                                catch {
                                } 
                                try {
                                    wrp[n].Close();
                                }
                                catch {
                                } 
                            }
                            else
                            {
                                if (map[n] == 0)
                                {
                                    // White marks a stopped, unfinished row, which is one of the
                                    // conditions timer2 checks before restarting it.
                                    listView1.Items[n].BackColor = Color.White;

                                }
                            }
                        }
                    }
                }
            }
            catch{}

        }

        /// <summary>
        /// Records the hovered row for the context menu handlers. If the item cannot be read, row 0
        /// is used.
        /// </summary>
        private void listView1_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            try {
                clm = e.Item.Index;
            }
            catch {
                clm = 0;
            }

        }

        /// <summary>
        /// Turns a byte count into KB, MB or GB with three decimals. Only the text before the first
        /// space is parsed, so "1536" becomes "1.500 KB" and "5000000" becomes "4.768 MB".
        /// </summary>
        private string FormatSize(string b)
        {
            try
            {
                double mb;

                string b1 = "";

                string madd = "";

                for (int i = 0; i < b.Length; i++)
                {
                    if (b[i] == ' ')
                        break;

                    b1 += b[i];
                }

                madd = b;
                b = b1;

                mb = double.Parse(b);

                // The tests are strict, so 1024 itself stays "1024".
                if (mb > 1024 * 1024 * 1024)
                {
                    mb = mb / (1024 * 1024 * 1024);

                    b = string.Format("{0:F3}", mb) ;

                    b += " GB";
                }
                else
                {
                    if (mb > 1024 * 1024)
                    {
                        mb = mb / (1024 * 1024);

                        b = string.Format("{0:F3}", mb);

                        b += " MB";
                    }
                    else
                    {
                        if (mb > 1024)
                        {
                            mb = mb / 1024;

                            b = string.Format("{0:F3}", mb);

                            b += " KB";
                        }
                        else
                        {

                            // Values up to 1024 return the whole input, suffix included. This is
                            // how texts like "0 (0%)" pass through unchanged.
                            return madd;
                        }
                    }
                }

                return b;
            }
            catch
            {
                // On a parse failure the part before the first space is returned, or null when the
                // input was null.
                return b;
            }

        }

        /// <summary>
        /// Turns whole seconds into a short duration: 3725 becomes "1h 2m 5s", 125 becomes "2m 5s",
        /// 45 becomes "45s".
        /// </summary>
        private string FormatTime(string b)
        {
            try
            {
                int ms = 0;
                int mh = 0;
                int mm = 0;
                string mt="";

                ms = int.Parse(b);

                // The tests are strict, so 3600 gives "60m 0s" and 60 gives "60s".
                if (ms > 3600)
                {
                    mh = ms / 3600;

                    ms = ms - mh * 3600;
                }

                if (ms > 60)
                {
                    mm = ms / 60;

                    ms = ms - mm * 60;
                }

                if (mh != 0)
                {
                    mt = mh.ToString() + "h " + mm.ToString() + "m " + ms.ToString() + "s";

                    return mt;
                }

                if (mm != 0)
                {
                    mt = mm.ToString() + "m " + ms.ToString() + "s";

                    return mt;
                }

                return b + "s";
            }
            catch
            {
                // Text that is not a whole number, such as an already formatted time, comes back
                // unchanged.
                return b;
            }

        }

        /// <summary>
        /// Names the first menu item Continue only for a row in Pause. Every other status gets
        /// Stop, which the click handler reads back.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

            try
            {
                if (listView1.Items[clm].SubItems[2].Text == "Pause")
                {
                    contextMenuStrip1.Items[0].Text = "Continue";
                }
                else
                {
                    contextMenuStrip1.Items[0].Text = "Stop";
                }
            }
            catch { }
        }

        /// <summary>
        /// Stops every worker before the window goes away. Each row waits 100 ms, so 20 rows delay
        /// closing by 2 s.
        /// </summary>
        private void Form4_FormClosing(object sender, FormClosingEventArgs e)
        {

            int i = 0;
            while (i < col)
            {
                try{
                    map[i] = 0;
                    System.Threading.Thread.Sleep(100);
                }
                catch{}
                try{
                    mfs[i].Close();
                }
                catch{}
                try{
                    rStream[i].Close();
                }
                catch{}
                try{
                    wrp[i].Close();
                }
                catch{}
                try{
                    // Resets the row so any later start opens a new file and response.
                    mz[i] = 0;
                }
                catch{}


                i++;
            }

        }

        /// <summary>
        /// Picks up a URL from the owner form, which must be a Form1, and opens the add dialog when
        /// the owner asks for one.
        /// </summary>
        private void Form4_Activated(object sender, EventArgs e)
        {
            urlstr = ((Form1)this.Owner).downloadUrl;

            if (((Form1)this.Owner).offerDownload == 1)
            {
                // The flag is cleared before the dialog opens because closing the modal dialog
                // reactivates this window and raises Activated again.
                try
                {
                    ((Form1)this.Owner).offerDownload = 0;
                    Form41 f41 = new Form41();

                    f41.FormClosed += new FormClosedEventHandler(OnNewDownloadClosed);
                    f41.ShowDialog(this);
                }
                catch { }
            }
        }

        /// <summary>
        /// Every 5 s, restarts rows whose worker stopped without finishing.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < col; i++)
            {
                // Rows in Pause, rows marked End and running rows all fail one of these tests, so
                // only rows whose worker ended early are restarted.
                if (map[i] == 0 && listView1.Items[i].BackColor == Color.White && listView1.Items[i].SubItems[2].Text == "Downloading")
                {
                    listView1.Items[i].SubItems[2].Text = "Downloading";
                    n = i;

                    map[n] = 1;

                    listView1.Items[n].SubItems[3].Text = FormatSize(mraz[n].ToString());

                    string mt = DateTime.Now.ToString();

                    System.ComponentModel.AsyncOperation operation = AsyncOperationManager.CreateOperation(mt);
                    new AsyncOperationInvoker(DownloadRow).BeginInvoke(operation, null, null);
                    // Gives the worker time to copy n before the next row overwrites it.
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
    }
}
