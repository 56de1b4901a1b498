/*
 * Tree view of servers and channels that supports two mouse gestures. A single right click
 * followed by mouse moves drags the control itself across its parent. A single left click on a
 * selected node collects the selected channels into a DragNDropNodes form, which appears on the
 * first mouse move and follows the cursor. When that form reports a drop, the view hides it and
 * raises DroppedChannels with the collected channel data. OnMouseDown must fill and centre the
 * form before OnMouseMove shows it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GraphicControls.Win32;
using GraphicControls.Controls.Misc;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	[ToolboxItem(false)]
	internal class ChannelTreeView : GraphicControls.Controls.Misc.TreeView
	{
		#region private data
		/// <summary>
		/// True from a right click until mouse up or leave; while set, mouse moves reposition the
		/// control.
		/// </summary>
		private bool draggingWindow;
		internal bool draggingChannels;
		/// <summary>
		/// Offset from the control's top-left corner to the cursor, so the control keeps its grip
		/// point while it moves.
		/// </summary>
		private Point dragPoint = new Point(0, 0);
		/// <summary>
		/// A single floating form reused for every drag; its list is cleared at the start of each
		/// gesture.
		/// </summary>
		internal DragNDropNodes dndNodes = new DragNDropNodes();
		/// <summary>
		/// Collection stops once the count passes this value, so at most maxNumberOfChannels + 1
		/// channels are gathered.
		/// </summary>
		internal int maxNumberOfChannels;
		#endregion
		#region Events
		internal event ChannelNodeEventHandler DroppedChannels;
		internal event ValueChangedEventHandler DraggingChannels;
		#endregion
		#region construction
		internal ChannelTreeView()
			: base()
		{
			dndNodes.Dropped += new EventHandler(OnDroppedNodes);
			dndNodes.Dragging += new ValueChangedEventHandler(OnDraggingNodes);
		}
		#endregion
		#region event handlers
		/// <summary>
		/// Raised by the form on mouse up: hides it, ends the drag and copies the form's list into
		/// an array for the DroppedChannels handlers.
		/// </summary>
		private void OnDroppedNodes(object Sender, EventArgs e)
		{
			dndNodes.Visible = false;
			draggingChannels = false;
			if (DroppedChannels != null)
			{
				ChannelNodeEventArgs[] cnea = new ChannelNodeEventArgs[dndNodes.list.Count];
				for (int i = 0; i < dndNodes.list.Count; i++)
				{
					cnea[i] = (ChannelNodeEventArgs)dndNodes.list[i];
				}
				DroppedChannels(this,cnea);
			}
		}
		private void OnDraggingNodes(object Sender)
		{
			if (DraggingChannels != null) DraggingChannels(this);
		}
		#endregion
		#region mouse

		/// <summary>
		/// A left click only starts a drag when it lands inside the bounds of a node that is
		/// already selected.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Clicks == 1 && e.Button == MouseButtons.Right)
			{
				draggingWindow = true;
				dragPoint.X = Control.MousePosition.X - this.Left;
				dragPoint.Y = Control.MousePosition.Y - this.Top;
			}
			if (e.Clicks == 1 && e.Button == MouseButtons.Left && SelectedNodesBoundsContains(this.PointToClient(MousePosition))
				&& SelectedNode != null)
			{
				dndNodes.Clear();
				int channelsCounter = 0;
				foreach (TreeNode srvOrChn in SelectedNodes)
				{
                    // A server node named "Servers" acts as the root: each child is cast to
                    // ServerTreeNode and each grandchild to ChannelTreeNode. Any other server node
                    // contributes its own children.
                    if (srvOrChn is ServerTreeNode && ((ServerTreeNode)srvOrChn).Name == "Servers")
                    {
                        foreach (ServerTreeNode server in srvOrChn.Nodes)
                        {
                            foreach (ChannelTreeNode channel in server.Nodes)
                            {
                                ChannelNodeEventArgs tmp = new ChannelNodeEventArgs(channel.Id, channel.Name,
                                    channel.Description, channel.Server, channel.Resolution, channel.NameOfServer);

                                // Duplicates are matched on server and name, so a channel selected
                                // both directly and through its server is added once.
                                if (IsChannelAlreadyPresent(tmp.Server, tmp.Name) == false)
                                {
                                    dndNodes.Add(tmp);
                                    channelsCounter++;
                                }
                                // The same limit check repeats at each nesting level so that one
                                // exceeded limit breaks out of all the loops.
                                if (channelsCounter > maxNumberOfChannels)
                                    break;
                            }
                            if (channelsCounter > maxNumberOfChannels)
                                break;
                        }                                            
                    }
					else if (srvOrChn is ServerTreeNode)
					{
						foreach (ChannelTreeNode channel in srvOrChn.Nodes)
						{
							ChannelNodeEventArgs tmp = new ChannelNodeEventArgs(channel.Id, channel.Name,
                                channel.Description, channel.Server, channel.Resolution, channel.NameOfServer);
                            if (IsChannelAlreadyPresent(tmp.Server, tmp.Name) == false)
                            {
                                dndNodes.Add(tmp);
                                channelsCounter++;
                            }
                            if (channelsCounter > maxNumberOfChannels)
                                break;
						}
					}
					else if (srvOrChn is ChannelTreeNode)
					{
						ChannelTreeNode channel = (ChannelTreeNode)srvOrChn;
                        ChannelNodeEventArgs tmp = new ChannelNodeEventArgs(channel.Id, channel.Name,
                            channel.Description, channel.Server, channel.Resolution, channel.NameOfServer);
                        if (IsChannelAlreadyPresent(tmp.Server, tmp.Name) == false)
                        {
                            dndNodes.Add(tmp);
                            channelsCounter++;
                        }
                        if (channelsCounter > maxNumberOfChannels)
                            break;
					}
                    if (channelsCounter > maxNumberOfChannels)
                        break;
				}
				// With nothing new to drag, draggingChannels stays false and no form appears.
				if (channelsCounter == 0)
				{
					return;
				}
				// Setting Center resizes and positions the form around the click, so
				// RefreshClientRect then builds a background that matches the new size.
				dndNodes.Center = PointToScreen(new Point(e.X, e.Y));
				dndNodes.RefreshClientRect();
				draggingChannels = true;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (draggingWindow == true)
			{
				draggingWindow = false;
			}
		}

		/// <summary>
		/// The form is shown only on the first move after a left click, so a plain click without
		/// movement never opens it.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (draggingWindow == true)
			{
				this.Left = Control.MousePosition.X - dragPoint.X;
				this.Top = Control.MousePosition.Y - dragPoint.Y;
			}
			else if (draggingChannels == true && dndNodes.Visible == false)
			{
				dndNodes.Visible = true;
				dndNodes.Activate();
			}
		}

		/// <summary>
		/// Clears both flags, so a button released before any move cancels the pending drag.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			draggingWindow = false;
			draggingChannels = false;
		}

		#endregion
        /// <summary>
        /// Linear scan of the items already in the drag list.
        /// </summary>
        private bool IsChannelAlreadyPresent(string _server, string _channel)
        {
            foreach (ChannelNodeEventArgs ch in dndNodes.list)
            {
                if (ch.Server == _server && ch.Name == _channel)
                    return true;
            }
            return false;
        } 

		/// <summary>
		/// True when the point lies in the bounds of any selected node; an empty selection gives
		/// false.
		/// </summary>
		private bool SelectedNodesBoundsContains(Point _pnt)
		{
			foreach (TreeNode node in SelectedNodes)
			{
				if (node.Bounds.Contains(_pnt) == true)
				{
					return true;
				}
			}
			return false;
		}
	}
}
