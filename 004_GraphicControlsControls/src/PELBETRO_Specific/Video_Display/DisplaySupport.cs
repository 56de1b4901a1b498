using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Colour in the Win32 COLORREF layout (0x00BBGGRR), as DirectDraw takes its colour key.
	/// </summary>
	internal class ColorHelper
	{
		public static int RGB(int _r, int _g, int _b)
		{
			return (_r & 0xFF) | ((_g & 0xFF) << 8) | ((_b & 0xFF) << 16);
		}
	}

	/// <summary>
	/// Half-transparent borderless window laid over the screen a dragged channel would drop on.
	/// It never takes the focus from the drag.
	/// </summary>
	internal class DragDropTransparentForm : Form
	{
		public DragDropTransparentForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.BackColor = Color.RoyalBlue;
			this.Opacity = 0.35;
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		public void ShowWithoutActivate()
		{
			if (!this.Visible)
				this.Show();
		}

		/// <summary>
		/// The covered area, in screen coordinates.
		/// </summary>
		public Rectangle TransparentRect
		{
			get { return this.Bounds; }
			set { this.Bounds = value; }
		}
	}
}

namespace GraphicControls.Controls.Misc
{
	public delegate void ValueChangedEventHandler(object sender);

	/// <summary>
	/// Tree view with several selected nodes: a click selects one node, Ctrl+click adds it to or
	/// takes it from the selection. Selected nodes are drawn highlighted.
	/// </summary>
	public class TreeView : System.Windows.Forms.TreeView
	{
		private ArrayList selectedNodes = new ArrayList();

		public ArrayList SelectedNodes
		{
			get { return selectedNodes; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeNode node = this.GetNodeAt(e.X, e.Y);
			if (node != null && e.Button == MouseButtons.Left)
			{
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				{
					if (selectedNodes.Contains(node))
						Unmark(node);
					else
						Mark(node);
				}
				else if (!selectedNodes.Contains(node))
				{
					ClearSelection();
					Mark(node);
				}
			}
			base.OnMouseDown(e);
		}

		private void Mark(TreeNode _node)
		{
			selectedNodes.Add(_node);
			_node.BackColor = SystemColors.Highlight;
			_node.ForeColor = SystemColors.HighlightText;
		}

		private void Unmark(TreeNode _node)
		{
			selectedNodes.Remove(_node);
			_node.BackColor = this.BackColor;
			_node.ForeColor = this.ForeColor;
		}

		private void ClearSelection()
		{
			while (selectedNodes.Count > 0)
				Unmark((TreeNode)selectedNodes[0]);
		}
	}
}

namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
	/// <summary>
	/// A time of day of an analytics rule (active period, idle alarm condition).
	/// </summary>
	public class SOLBENEXDateTime
	{
		public int nHours;
		public int nMinutes;
		public int nSeconds;
	}
}
