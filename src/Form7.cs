/*
 * A start window that shows the remaining launches and takes a page address. OK stores the typed
 * text in strz and closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Victory_WP
{
    public class Form7 : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private Button button1;
        /// <summary>
        /// The page to open, set by OK. It stays "" when the window is closed otherwise.
        /// </summary>
        public string strz = "";
        private IContainer components = null;

        public Form7()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads the launch counter that Form1_Load keeps and only says what it holds: the
        /// launches left after this one, or, outside 0..50, that the trial period is over.
        /// </summary>
        private void Form7_Load(object sender, EventArgs e)
        {
            // -1 stands for an unread value. A missing key, a missing value or text that does not
            // parse all leave it at -1.
            int left = -1;
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
                left = int.Parse((string)key.GetValue("Body Application"));
                key.Close();
            }
            catch
            {
            }
            // "12" shows "Launches left: 12". "51" or "-3" shows that the trial period is over.
            if (left > -1 && left < 51)
                this.label1.Text = "Launches left: " + left;
            else
                this.label1.Text = "The trial period is over";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty box still closes the window and leaves strz as "".
            this.strz = this.textBox1.Text;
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
            this.button1 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 13);
            this.label1.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Open a page";
            this.textBox1.Location = new Point(12, 51);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(300, 20);
            this.textBox1.TabIndex = 2;
            this.button1.Location = new Point(237, 77);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(324, 112);
            this.Controls.Add((Control)this.button1);
            this.Controls.Add((Control)this.textBox1);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form7";
            this.Text = "Victory-WP";
            this.Load += new EventHandler(this.Form7_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
