/*
 * A dialog that queues a download. The URL box is filled from the owner Form4's urlstr, and the
 * target file is picked through a save dialog that suggests the URL's file name. OK appends a
 * nine-line record to dl.lib in the startup folder and sets yn to 1, and Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Victory_WP
{
    public class Form41 : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox textBox2;
        private Button button1;
        private Button button2;
        private Button button3;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// 1 once OK added a record to dl.lib, which Form4.OnNewDownloadClosed then loads; 2
        /// otherwise.
        /// </summary>
        public int yn = 2;
        private IContainer components = null;

        public Form41()
        {
            this.InitializeComponent();
        }

        private void Form41_Load(object sender, EventArgs e)
        {
            // Any other owner, or none, leaves the URL box empty for the user to fill.
            if (this.Owner is Form4)
                this.textBox1.Text = ((Form4)this.Owner).urlstr;
        }

        /// <summary>
        /// Asks where to save, suggesting the URL's file name.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                this.saveFileDialog1.FileName = Path.GetFileName(new Uri(this.textBox1.Text).LocalPath);
            }
            catch
            {
                this.saveFileDialog1.FileName = "";
            }
            // Only OK copies the path, so a cancelled dialog keeps any earlier text.
            if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                this.textBox2.Text = this.saveFileDialog1.FileName;
        }

        /// <summary>
        /// Appends the nine lines of a new record: path, URL, status, and "0" for size, progress,
        /// remaining, speed, elapsed seconds and time left.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Both fields are required. With either one empty, nothing is written and the window
            // stays open.
            if (this.textBox1.Text == "" || this.textBox2.Text == "")
                return;
            try
            {
                // Append creates dl.lib if it is missing and writes after the existing records, so
                // they are kept.
                FileStream fileStream = new FileStream(Application.StartupPath + "\\dl.lib", FileMode.Append);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(this.textBox2.Text);
                streamWriter.WriteLine(this.textBox1.Text);
                streamWriter.WriteLine("Downloading");
                for (int index = 0; index < 6; ++index)
                    streamWriter.WriteLine("0");
                streamWriter.Close();
                fileStream.Close();
                // yn changes only once both streams have closed without an exception. Any failure
                // leaves it at 2, and the window closes in either case.
                this.yn = 1;
            }
            catch
            {
            }
            this.Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "URL";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "File";
            this.textBox1.Location = new Point(12, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(360, 20);
            this.textBox1.TabIndex = 2;
            this.textBox2.Location = new Point(12, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(324, 20);
            this.textBox2.TabIndex = 3;
            this.button1.Location = new Point(342, 62);
            this.button1.Name = "button1";
            this.button1.Size = new Size(30, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "...";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(216, 92);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "OK";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new Point(297, 92);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 6;
            this.button3.Text = "Cancel";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(384, 127);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form41";
            this.Text = "New Download";
            this.Load += new EventHandler(this.Form41_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
