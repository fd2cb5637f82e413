using Victory_WP.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Victory_WP
{
    public class Form31 : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox textBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        /// <summary>
        /// Both stay empty unless pictureBox1 is clicked. They are assigned before Close, so they
        /// already hold the entered text when FormClosed runs.
        /// </summary>
        public string newName = "";
        public string newEmail = "";
        private IContainer components;

        public Form31()
        {
            this.InitializeComponent();
        }

        private void Form31_Load(object sender, EventArgs e)
        {
            FileStream fileStream = null;
            try
            {
                // The owner must be a Form3. Any exception here or in the file read is swallowed,
                // so the form keeps its default position, and the file is closed.
                this.textBox1.Text = ((Form3)this.Owner).startName;
                this.textBox2.Text = ((Form3)this.Owner).startEmail;
                fileStream = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                for (int index = 0; index < 10; ++index)
                {
                    if (index == 8)
                        this.Top = int.Parse(streamReader.ReadLine());
                    else if (index == 9)
                        this.Left = int.Parse(streamReader.ReadLine());
                    else
                        streamReader.ReadLine();
                }
                streamReader.Close();
                fileStream.Close();
                // Negative coordinates are clamped to 0. For example, a stored Top of -20 puts the
                // form at the top edge of the screen. The early return only skips resetting Left
                // when Left is already non-negative.
                if (this.Top < 0)
                    this.Top = 0;
                if (this.Left >= 0)
                    return;
                this.Left = 0;
            }
            catch
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.newName = this.textBox1.Text;
            this.newEmail = this.textBox2.Text;
            this.Close();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form31_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The file is treated as exactly 32 lines. If it is shorter, ReadLine returns null
                // and that slot is written back as an empty line. Lines past the 32nd are dropped
                // by the rewrite.
                string[] value = new string[32];
                FileStream fileStream = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                for (int index = 0; index < 32; ++index)
                    value[index] = streamReader.ReadLine();
                streamReader.Close();
                fileStream.Close();
                // Only slots 8 and 9 change. The other 30 lines are written back as they were
                // read.
                value[8] = this.Top.ToString();
                value[9] = this.Left.ToString();
                FileStream fileStream2 = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fileStream2);
                for (int index = 0; index < 32; ++index)
                    streamWriter.WriteLine(value[index]);
                streamWriter.Close();
                fileStream2.Close();
            }
            catch
            {
                // Any failure above, such as a missing file, recreates tf.lib as 32 lines of "0".
                // The next Load then places the form at 0,0.
                FileStream fileStream = new FileStream(Application.StartupPath + "\\tf.lib", FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                for (int index = 0; index < 32; ++index)
                    streamWriter.WriteLine("0");
                streamWriter.Close();
                fileStream.Close();
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover and release both show 51.bmp, and a press shows 52.bmp. Any exception from
                // setting the path is ignored, so the button keeps its current image.
                this.pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\51.bmp");
            }
            catch
            {
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\51.bmp");
            }
            catch
            {
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictureBox1.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\52.bmp");
            }
            catch
            {
            }
        }

        private void pictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The cancel button follows the same pattern: 54.bmp on hover and release, 55.bmp
                // while pressed.
                this.pictureBox2.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\54.bmp");
            }
            catch
            {
            }
        }

        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictureBox2.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\54.bmp");
            }
            catch
            {
            }
        }

        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictureBox2.ImageLocation = Environment.ExpandEnvironmentVariables(Application.StartupPath + "\\Skin\\Tbp\\55.bmp");
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// MinimumSize equals MaximumSize, so the window cannot be resized. Both buttons start with
        /// the embedded _50 and _53 images until the first mouse event loads a skin file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form31));
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(111, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "New name";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(111, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "New e-mail";
            this.textBox1.Location = new Point(11, 21);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(243, 20);
            this.textBox1.TabIndex = 2;
            this.textBox2.Location = new Point(11, 62);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(243, 20);
            this.textBox2.TabIndex = 3;
            this.pictureBox2.Image = (Image)Resources._53;
            this.pictureBox2.Location = new Point(264, 57);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(74, 20);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseMove += new MouseEventHandler(this.pictureBox2_MouseMove);
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            this.pictureBox2.MouseDown += new MouseEventHandler(this.pictureBox2_MouseDown);
            this.pictureBox2.MouseUp += new MouseEventHandler(this.pictureBox2_MouseUp);
            this.pictureBox1.Image = (Image)Resources._50;
            this.pictureBox1.Location = new Point(264, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(74, 20);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(122, 150, 223);
            this.ClientSize = new Size(354, 94);
            this.Controls.Add((Control)this.pictureBox2);
            this.Controls.Add((Control)this.pictureBox1);
            this.Controls.Add((Control)this.textBox2);
            this.Controls.Add((Control)this.textBox1);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(362, 128);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(362, 128);
            this.Name = "Form31";
            this.Text = "New Name";
            this.Load += new EventHandler(this.Form31_Load);
            this.FormClosed += new FormClosedEventHandler(this.Form31_FormClosed);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
