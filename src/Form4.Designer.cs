using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Victory_WP
{
	public partial class Form4
	{
		/// <summary>
		/// Each row holds nine sub-items in the column order set in InitializeComponent. Form4
		/// reads and writes them by index.
		/// </summary>
		private ListView listView1;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private ColumnHeader columnHeader5;

		private ColumnHeader columnHeader6;

		private ColumnHeader columnHeader7;

		private ColumnHeader columnHeader8;

		private ColumnHeader columnHeader9;

		/// <summary>
		/// The 1000 ms interval makes mtic count seconds.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem continueToolStripMenuItem;

		private ToolStripMenuItem retrieveURLToolStripMenuItem;

		private ToolStripMenuItem openTheFolderToolStripMenuItem;

		private ToolStripMenuItem deleteTheBookmarkToolStripMenuItem;

		private ToolStripMenuItem addNewBookmarkToolStripMenuItem;

		/// <summary>
		/// The 5000 ms interval sets how often stopped downloads are retried.
		/// </summary>
		private System.Windows.Forms.Timer timer2;

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form4));
			this.listView1 = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.columnHeader7 = new ColumnHeader();
			this.columnHeader8 = new ColumnHeader();
			this.columnHeader9 = new ColumnHeader();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.continueToolStripMenuItem = new ToolStripMenuItem();
			this.retrieveURLToolStripMenuItem = new ToolStripMenuItem();
			this.openTheFolderToolStripMenuItem = new ToolStripMenuItem();
			this.deleteTheBookmarkToolStripMenuItem = new ToolStripMenuItem();
			this.addNewBookmarkToolStripMenuItem = new ToolStripMenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1.SuspendLayout();
			base.SuspendLayout();
			this.listView1.BackColor = Color.LightBlue;
			this.listView1.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8,
				this.columnHeader9});
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(904, 488);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			this.listView1.ItemMouseHover += new ListViewItemMouseHoverEventHandler(this.listView1_ItemMouseHover);
			this.columnHeader1.Text = "File Name";
			this.columnHeader1.Width = 115;
			this.columnHeader2.Text = "URL";
			this.columnHeader2.Width = 140;
			this.columnHeader3.Text = "Status";
			this.columnHeader3.Width = 83;
			this.columnHeader4.Text = "Size";
			this.columnHeader4.Width = 65;
			this.columnHeader5.Text = "Progress";
			this.columnHeader5.Width = 105;
			this.columnHeader6.Text = "Remaining";
			this.columnHeader6.Width = 105;
			this.columnHeader7.Text = "Speed";
			this.columnHeader7.Width = 85;
			this.columnHeader8.Text = "Time Left";
			this.columnHeader8.Width = 90;
			this.columnHeader9.Text = "Time Passed";
			this.columnHeader9.Width = 90;
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.continueToolStripMenuItem,
				this.retrieveURLToolStripMenuItem,
				this.openTheFolderToolStripMenuItem,
				this.deleteTheBookmarkToolStripMenuItem,
				this.addNewBookmarkToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(185, 114);
			this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
			this.continueToolStripMenuItem.Name = "continueToolStripMenuItem";
			this.continueToolStripMenuItem.Size = new Size(184, 22);
			this.continueToolStripMenuItem.Text = "Continue";
			this.continueToolStripMenuItem.Click += new System.EventHandler(this.continueToolStripMenuItem_Click);
			this.retrieveURLToolStripMenuItem.Name = "retrieveURLToolStripMenuItem";
			this.retrieveURLToolStripMenuItem.Size = new Size(184, 22);
			this.retrieveURLToolStripMenuItem.Text = "Retrieve URL";
			this.retrieveURLToolStripMenuItem.Click += new System.EventHandler(this.retrieveURLToolStripMenuItem_Click);
			this.openTheFolderToolStripMenuItem.Name = "openTheFolderToolStripMenuItem";
			this.openTheFolderToolStripMenuItem.Size = new Size(184, 22);
			this.openTheFolderToolStripMenuItem.Text = "Open the Folder";
			this.openTheFolderToolStripMenuItem.Click += new System.EventHandler(this.openTheFolderToolStripMenuItem_Click);
			this.deleteTheBookmarkToolStripMenuItem.Name = "deleteTheBookmarkToolStripMenuItem";
			this.deleteTheBookmarkToolStripMenuItem.Size = new Size(184, 22);
			this.deleteTheBookmarkToolStripMenuItem.Text = "Delete the Bookmark";
			this.deleteTheBookmarkToolStripMenuItem.Click += new System.EventHandler(this.deleteTheBookmarkToolStripMenuItem_Click);
			this.addNewBookmarkToolStripMenuItem.Name = "addNewBookmarkToolStripMenuItem";
			this.addNewBookmarkToolStripMenuItem.Size = new Size(184, 22);
			this.addNewBookmarkToolStripMenuItem.Text = "Add New Bookmark";
			this.addNewBookmarkToolStripMenuItem.Click += new System.EventHandler(this.addNewBookmarkToolStripMenuItem_Click);
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.timer2.Enabled = true;
			this.timer2.Interval = 5000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.InactiveCaption;
			base.ClientSize = new Size(896, 454);
			base.Controls.Add(this.listView1);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MaximumSize = new Size(904, 488);
			base.MinimumSize = new Size(904, 488);
			base.Name = "Form4";
			this.Text = "Download";
			this.Load += new System.EventHandler(this.Form4_Load);
			this.Activated += new System.EventHandler(this.Form4_Activated);
			this.FormClosed += new FormClosedEventHandler(this.Form4_FormClosed);
			this.FormClosing += new FormClosingEventHandler(this.Form4_FormClosing);
			this.contextMenuStrip1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
