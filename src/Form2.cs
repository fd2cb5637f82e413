using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Victory_WP
{
    public class Form2 : Form
    {
        private ListBox listBox1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Set by Go or a double-click to the chosen address. It stays "" when the window is closed
        /// otherwise.
        /// </summary>
        public string chosenUrl = "";
        /// <summary>
        /// lbp.lib as pairs of lines, a title then its URL. Pair k is listBox1's item k.
        /// </summary>
        private List<string> pages = new List<string>();
        private IContainer components = null;

        public Form2()
        {
            this.InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // A null from LibFile.Read starts an empty list, so every later index step works on
            // zero pairs instead of failing.
            this.pages = LibFile.Read("lbp.lib") ?? new List<string>();
            this.ShowPages();
        }

        /// <summary>
        /// Shows the titles. A last line with no URL after it is not shown.
        /// </summary>
        private void ShowPages()
        {
            this.listBox1.Items.Clear();
            // With 5 lines, index 0 and 2 pass (1 < 5, 3 < 5), and index 4 stops because 5 < 5 is
            // false.
            for (int index = 0; index + 1 < this.pages.Count; index += 2)
                this.listBox1.Items.Add(this.pages[index]);
            // Clearing the items drops the selection, so the URL box is emptied to match.
            this.textBox1.Text = "";
        }

        /// <summary>
        /// Every change is written to lbp.lib at once, which Form1 reads back after closing.
        /// </summary>
        private void SavePages()
        {
            LibFile.Write("lbp.lib", this.pages);
            this.ShowPages();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex >= 0)
                this.textBox1.Text = this.pages[this.listBox1.SelectedIndex * 2 + 1];
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A null Owner or one that is not a Form1 throws before anything is added, and the
            // empty catch ignores it.
            try
            {
                // The owner's current page; an empty address adds nothing.
                Form1 owner = (Form1)this.Owner;
                if (owner.urlstr == "")
                    return;
                // Title first, then URL, keeps the pair order that ShowPages and the index math
                // rely on.
                this.pages.Add(owner.namestr);
                this.pages.Add(owner.urlstr);
                this.SavePages();
            }
            catch
            {
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex < 0)
                return;
            this.pages.RemoveRange(this.listBox1.SelectedIndex * 2, 2);
            this.SavePages();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex < 0)
                return;
            this.chosenUrl = this.pages[this.listBox1.SelectedIndex * 2 + 1];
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
            this.listBox1 = new ListBox();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.SuspendLayout();
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(300, 238);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new EventHandler(this.button3_Click);
            this.textBox1.Location = new Point(12, 258);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(300, 20);
            this.textBox1.TabIndex = 1;
            this.button1.Location = new Point(322, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Add";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(322, 41);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Delete";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new Point(322, 70);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "Go";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(409, 290);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.listBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "Best Pages";
            this.Load += new EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
