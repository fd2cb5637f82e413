/*
 * Edits the page filter. The mode (off, white list or black list) is stored in tf.lib, and entries
 * can be deleted from wl.lib and bl.lib. Load reads all three files. Each Delete rewrites only the
 * file of its own list. The mode is written when the window closes, by reading tf.lib again and
 * writing back exactly 32 lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Victory_WP
{
    public class Form5 : Form
    {
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private Label label1;
        private Label label2;
        private ListBox listBox1;
        private ListBox listBox2;
        private Button button1;
        private Button button2;
        /// <summary>
        /// wl.lib and bl.lib as pairs of lines, a page title then its host, as the tab menu of
        /// Form1 appends them. Pair k is item k of listBox1 or listBox2.
        /// </summary>
        private List<string> whiteList = new List<string>();
        private List<string> blackList = new List<string>();
        private IContainer components = null;

        public Form5()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// tf.lib line 19 = 1 turns the lists on, and line 20 then picks 1 = white or 2 = black,
        /// as Form1 reads them.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            List<string> settings = LibFile.Read("tf.lib");
            this.radioButton1.Checked = true;
            // Count > 20 makes index 20 readable, and a shorter file leaves the mode Off.
            if (settings != null && settings.Count > 20 && settings[19] == "1")
            {
                this.radioButton2.Checked = settings[20] == "1";
                this.radioButton3.Checked = settings[20] == "2";
            }
            this.whiteList = LibFile.Read("wl.lib") ?? new List<string>();
            this.blackList = LibFile.Read("bl.lib") ?? new List<string>();
            this.ShowHosts(this.listBox1, this.whiteList);
            this.ShowHosts(this.listBox2, this.blackList);
        }

        private void ShowHosts(ListBox listBox, List<string> lines)
        {
            listBox.Items.Clear();
            // Items show "host - title", for example "example.com - Example".
            for (int index = 0; index + 1 < lines.Count; index += 2)
                listBox.Items.Add(lines[index + 1] + " - " + lines[index]);
        }

        /// <summary>
        /// listBox, lines and name must belong to the same list. Otherwise the wrong pair is
        /// removed or the wrong file is written.
        /// </summary>
        private void DeleteHost(ListBox listBox, List<string> lines, string name)
        {
            if (listBox.SelectedIndex < 0)
                return;
            lines.RemoveRange(listBox.SelectedIndex * 2, 2);
            LibFile.Write(name, lines);
            this.ShowHosts(listBox, lines);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DeleteHost(this.listBox1, this.whiteList, "wl.lib");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DeleteHost(this.listBox2, this.blackList, "bl.lib");
        }

        /// <summary>
        /// Writes lines 19 and 20 and keeps the other lines of tf.lib's 32. An unreadable tf.lib
        /// starts as 32 lines of "0", and missing lines are written back empty.
        /// </summary>
        private void Form5_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reading the file again here takes the other lines as they stand when the window
            // closes.
            List<string> settings = LibFile.Read("tf.lib");
            if (settings == null)
            {
                settings = new List<string>();
                for (int index = 0; index < 32; ++index)
                    settings.Add("0");
            }
            // Padding to 32 lines keeps indices 19 and 20 valid, and GetRange drops any lines past
            // 32: a 40-line file is written back as 32 lines.
            while (settings.Count < 32)
                settings.Add("");
            // Off writes "0" to both lines.
            settings[19] = this.radioButton1.Checked ? "0" : "1";
            settings[20] = this.radioButton2.Checked ? "1" : (this.radioButton3.Checked ? "2" : "0");
            LibFile.Write("tf.lib", settings.GetRange(0, 32));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.listBox1 = new ListBox();
            this.listBox2 = new ListBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(12, 12);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(39, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "Off";
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(82, 12);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(69, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "White list";
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(182, 12);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(68, 17);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "Black list";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(51, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "White list";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(252, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Black list";
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(12, 56);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(230, 199);
            this.listBox1.TabIndex = 5;
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Location = new Point(252, 56);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(230, 199);
            this.listBox2.TabIndex = 6;
            this.button1.Location = new Point(12, 262);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Delete";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(252, 262);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Delete";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(494, 297);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form5";
            this.Text = "White and Black lists";
            this.Load += new EventHandler(this.Form5_Load);
            this.FormClosed += new FormClosedEventHandler(this.Form5_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
