/*
 * Shows the home page read from the "Start Page" registry value under the current user's key and
 * lets the user save it or go to it. Save writes the value and sets saved to 1. Go copies the text
 * into page and closes, whether or not it was saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Victory_WP
{
    public class Form6 : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;
        /// <summary>
        /// saved is 1 once an option was saved, which applies at the next start. page is the page
        /// chosen with Go.
        /// </summary>
        public int saved = 0;
        public string page = "";
        private IContainer components = null;

        public Form6()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The home page is Internet Explorer's "Start Page", which GoHome and Form1.timer3_Tick
        /// read.
        /// </summary>
        private void Form6_Load(object sender, EventArgs e)
        {
            try
            {
                // The key is opened read-only. A missing key or a value that is not a string
                // throws, and the empty catch then leaves the box empty.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", false);
                this.textBox1.Text = (string)key.GetValue("Start Page");
                key.Close();
            }
            catch
            {
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // CreateSubKey opens the key for writing, creating it first if it is absent.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main");
                key.SetValue("Start Page", this.textBox1.Text);
                key.Close();
                // This is set only after SetValue succeeds, so a failed write leaves saved at 0.
                this.saved = 1;
            }
            catch
            {
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.page = this.textBox1.Text;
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
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Home page";
            this.textBox1.Location = new Point(12, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(300, 20);
            this.textBox1.TabIndex = 1;
            this.button1.Location = new Point(156, 51);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Save";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(237, 51);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Go";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(324, 86);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form6";
            this.Text = "Options";
            this.Load += new EventHandler(this.Form6_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
