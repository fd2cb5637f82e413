using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Victory_WP
{
    public class Form3 : Form
    {
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        /// <summary>
        /// go_page is the mailbox's web page for Form1.timer1 to open. startName and startEmail are
        /// the name and e-mail that Form31 starts from.
        /// </summary>
        public string go_page = "";
        public string startName = "";
        public string startEmail = "";
        /// <summary>
        /// ml.lib as pairs of lines, a name then its e-mail address. Pair k is listBox1's item k.
        /// </summary>
        private List<string> mailboxes = new List<string>();
        private IContainer components = null;

        public Form3()
        {
            this.InitializeComponent();
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            this.mailboxes = LibFile.Read("ml.lib") ?? new List<string>();
            this.ShowMailboxes();
        }

        private void ShowMailboxes()
        {
            this.listBox1.Items.Clear();
            for (int index = 0; index + 1 < this.mailboxes.Count; index += 2)
                this.listBox1.Items.Add(this.mailboxes[index] + " <" + this.mailboxes[index + 1] + ">");
        }

        /// <summary>
        /// Opens Form31 on the pair at index, or on empty boxes for a new one when index is -1. A
        /// cancelled Form31 leaves newName "" and nothing changes.
        /// </summary>
        private void EditMailbox(int index)
        {
            this.startName = index < 0 ? "" : this.mailboxes[index * 2];
            this.startEmail = index < 0 ? "" : this.mailboxes[index * 2 + 1];
            Form31 form31 = new Form31();
            // ShowDialog blocks until Form31 closes, so its results are read only after the user
            // has finished.
            form31.ShowDialog(this);
            if (form31.newName == "")
                return;
            // -1 appends the new pair at the end as the last item. An existing index is
            // overwritten in place, so the item keeps its position.
            if (index < 0)
            {
                this.mailboxes.Add(form31.newName);
                this.mailboxes.Add(form31.newEmail);
            }
            else
            {
                this.mailboxes[index * 2] = form31.newName;
                this.mailboxes[index * 2 + 1] = form31.newEmail;
            }
            LibFile.Write("ml.lib", this.mailboxes);
            this.ShowMailboxes();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.EditMailbox(-1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Rename does nothing without a selection, so EditMailbox never gets -1 from here and
            // never adds a new pair by this path.
            if (this.listBox1.SelectedIndex >= 0)
                this.EditMailbox(this.listBox1.SelectedIndex);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex < 0)
                return;
            this.mailboxes.RemoveRange(this.listBox1.SelectedIndex * 2, 2);
            LibFile.Write("ml.lib", this.mailboxes);
            this.ShowMailboxes();
        }

        /// <summary>
        /// The web page of the mailbox's domain, for example "http://mail.example" for
        /// "me@mail.example". An address without '@' opens nothing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex < 0)
                return;
            string address = this.mailboxes[this.listBox1.SelectedIndex * 2 + 1];
            int at = address.IndexOf('@');
            if (at >= 0)
                this.go_page = "http://" + address.Substring(at + 1);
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
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.SuspendLayout();
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(300, 160);
            this.listBox1.TabIndex = 0;
            this.listBox1.DoubleClick += new EventHandler(this.button4_Click);
            this.button1.Location = new Point(322, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "New";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(322, 41);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Rename";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new Point(322, 70);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Delete";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button4.Location = new Point(322, 99);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "Open";
            this.button4.Click += new EventHandler(this.button4_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(409, 184);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.MaximizeBox = false;
            this.Name = "Form3";
            this.Text = "E-mail";
            this.Load += new EventHandler(this.Form3_Load);
            this.ResumeLayout(false);
        }
    }
}
