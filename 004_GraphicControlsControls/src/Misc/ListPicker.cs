using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Small borderless list that pops up centred on a point: the entry clicked becomes
	/// Selection and Picked is raised; closing it without a click leaves Selection at -1.
	/// </summary>
	public class ListPicker : Form
	{
		private ListBox listBox = new ListBox();
		private int selection = -1;

		public event EventHandler Picked;

		public ListPicker()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			listBox.Dock = DockStyle.Fill;
			listBox.BorderStyle = BorderStyle.FixedSingle;
			listBox.IntegralHeight = false;
			listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
			Controls.Add(listBox);
		}

		/// <summary>Index of the entry picked, or -1.</summary>
		public int Selection
		{
			get { return selection; }
		}

		/// <summary>Screen point the list is centred on.</summary>
		public Point Center
		{
			get { return new Point(Left + Width / 2, Top + Height / 2); }
			set
			{
				Size = new Size(Width, listBox.ItemHeight * Math.Max(listBox.Items.Count, 1) + 4);
				Location = new Point(value.X - Width / 2, value.Y - Height / 2);
			}
		}

		public void Clear()
		{
			listBox.Items.Clear();
			selection = -1;
		}

		public void Add(string item)
		{
			listBox.Items.Add(item);
		}

		private void listBox_MouseUp(object sender, MouseEventArgs e)
		{
			selection = listBox.IndexFromPoint(e.X, e.Y);
			if (selection != -1 && Picked != null)
				Picked(this, EventArgs.Empty);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			Visible = false;
		}
	}
}
