/*
 * Handles the video display control's resize, move, load and dispose steps, and lets channel tree
 * nodes be dragged onto its screens. When resized, it rebuilds the offscreen drawing surface and
 * the layout rectangles, and it marks the overlay as stale. A drag starts in
 * DoDragOverTreeControl, which lays a transparent form over the hovered screen and sends that
 * form's drag events back to this control; DoDragEnterTreeNode then sets the allowed effect. On
 * drop, DoDragDropTreeNode either swaps screens for Crownwood nodes, or checks the active server
 * and then raises MultiConnectionHandler in playback mode or calls ContinueDragDropTreeNode in
 * server mode. NewNode, switchSrcNum and transparentForm are fields shared across these calls. The
 * last methods clear per-screen flags and per-server table entries when a server is reset.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.Management;

using CSEnvironment;

using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, GlobalizationInterface
	{
		#region Overriden functions
		/// <summary>
		/// Rebuilds the offscreen bitmap and graphics at the new client size, then recomputes every
		/// rectangle from it. A zero width or height returns early, because a Bitmap of that size
		/// cannot be created and the old surfaces are kept.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
			{
				return;
			}

			offscreenBitmap.Dispose();
			offscreenGrfx.Dispose();
			System.GC.Collect();
			offscreenBitmap	= new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
			offscreenGrfx	= Graphics.FromImage(offscreenBitmap);
		
			// The rectangles must be recalculated before the searches are sized and before the
			// overlay is redrawn, since both read the new layout.
			CalcAllRects(this.ClientRectangle);
			overlayNeedsUpdate = true;

			// Update InstantSearch control

			SizeAllInstantSearches();

			ResizeSearchScreen();
			// End InstantSearch Control

			if (bltMethod == BLT_METHOD.OVERLAY)
			{
				// With overlay blitting in full-screen layout, the overlay is cleared and the
				// full-screen view is drawn again at once rather than waiting for the next paint.
				if (DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
				{
					OverlayClean(ref (ddVars.OverlayRect));
					_BltOverlayOffscreen(fullScreenView);
				}
			}
			// Passing false repaints this control only, without invalidating its child controls.
			this.Invalidate(false);
		}

		/// <summary>
		/// A move only marks the overlay as needing an update; the repositioning happens wherever
		/// overlayNeedsUpdate is read.
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			base.OnMove (e);
			overlayNeedsUpdate = true;
		}
		/// <summary>
		/// Same as OnMove: location changes only flag the overlay for a later update.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			overlayNeedsUpdate = true; 
		}
	
		/// <summary>
		/// Picks the background logo from SplashScreenFade.IsServer. It is set before base.OnLoad,
		/// so Load subscribers already see the chosen image.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (GraphicControls.Controls.Misc.SplashScreenFade.IsServer)
			{
				this.BackgroundImage = (Bitmap)ResourceHelper.LoadBitmap(
					Resources.ResourcesInterface.Assembly,
					"Resources.Graphic_Resources.Logo_Server.png");
			}
			else
			{
				this.BackgroundImage = (Bitmap)ResourceHelper.LoadBitmap(
					Resources.ResourcesInterface.Assembly,
					"Resources.Graphic_Resources.Logo_Remote.png");
			}

			base.OnLoad (e);
		}
		/// <summary>
		/// Only forwards to the base class.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
		}

		/// <summary>
		/// When disposing is true, releases the pens, brushes, path, background image and offscreen
		/// surfaces, skipping any that are null, and then tears down the overlay. When disposing is
		/// false, only the base class runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (drawBrush != null)
				{
					drawBrush.Dispose(); 
					drawBrush = null;
				}
				if (drawPen != null)
				{
					drawPen.Dispose(); 
					drawPen = null;
				}
				if (drawSwapPen != null)
				{
					drawSwapPen.Dispose();
					drawSwapPen = null;
				}
				if (drawRecievePen != null)
				{
					drawRecievePen.Dispose();
					drawRecievePen = null;
				}

				if (overlayBrush != null)
				{
					overlayBrush.Dispose();
				}

				if (pathText != null)
				{
					pathText.Dispose();
				}

				if (backgroundImage != null)
				{
					backgroundImage.Dispose();
					backgroundImage = null;
				}
				if (offscreenGrfx != null)
				{
					offscreenGrfx.Dispose(); offscreenGrfx = null;
				}
				if (offscreenBitmap != null)
				{
					offscreenBitmap.Dispose(); offscreenBitmap= null;
				}

				OverlayDestroy();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region DragDrop Functions
		/// <summary>
		/// In server mode, a channel node is accepted only if its grandparent is a ServerTreeNode,
		/// and a group node only if its parent is one; otherwise the effect is None. Any other
		/// data, and every drag in other modes, gets Copy. The dragged node is stored in NewNode as
		/// a side effect.
		/// </summary>
		public void DoDragEnterTreeNode(object sender, DragEventArgs e)
		{
			// A node of ChannelTree selected. 
			if (this.workMode == WORK_MODE.AS_SERVER_WORK_MODE)
			{
				if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode", false))
				{
					NewNode = (ChannelTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode");
					if (!(NewNode.Parent.Parent is ServerTreeNode))
					{
						e.Effect = DragDropEffects.None;
						return ;
					}
				}
				else if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode", false))
				{
					NewNode = (GroupTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode");
					if (!(NewNode.Parent is ServerTreeNode))
					{
						e.Effect = DragDropEffects.None;
						return ; 
					}
				}
			}		

			e.Effect = DragDropEffects.Copy;
		}

		// 根据Server及Id,获取该Node对应的ViewNumber
		public int GetViewNumber(string _server, int _id)
		{
			if(_server == string.Empty)
			{
				return _id;
			}
			else
			{
				int iRet = -1;

				if (!this.usedPanorama)
				{
					for(int i=0;i<this.views.Length;i++)
					{
						if(string.Compare(this.views[i].ChannelAttr.Server, _server) == 0 &&
							this.views[i].ChannelAttr.Index == _id &&
							this.views[i].ViewResolution != VIDEO_DATA_RESOLUTION.NONE_VIDEO_DATA_RESOLUTION)
						{
							iRet = i;
						}
					}
				}
				else
				{
					for(int i=0;i<this.viewsBeforePanarama.Length;i++)
					{
						if(string.Compare(this.viewsBeforePanarama[i].ChannelAttr.Server, _server) == 0 &&
							this.viewsBeforePanarama[i].ChannelAttr.Index == _id &&
							this.viewsBeforePanarama[i].ViewResolution != VIDEO_DATA_RESOLUTION.NONE_VIDEO_DATA_RESOLUTION)
						{
							iRet = i;
						}
					}
				}

				return iRet;
			}
		}

		// DragDrop（通道Swap/切换画面）
		// 主要处理多个Treenode或一个Treenode的Drag-Drop
		public void DoDragDropTreeNode(object sender, DragEventArgs e)
		{	
			// Set before anything else. ContinueDragDropTreeNode clears it after a full-screen
			// swap, and that stops the PTZ full-screen restart at the end of the drop.
			this.bRequestStartPTZFullscreen = true;

			// While a panorama is shown in server mode, drops are refused: the hover form is
			// removed and the add/remove-channels message is shown.
			if (this.workMode == WORK_MODE.AS_SERVER_WORK_MODE && this.usedPanorama)
			{
				if (this.transparentForm != null)
				{
					this.transparentForm.Dispose();
					this.transparentForm = null;
				}

				MessageBox.Show(this, this.strAddRemoveChannelsMsg, this.strAddRemoveChannelsMsgTitle, MessageBoxButtons.OK);

				return;
			}

			bool getFullScreenFlag = true;
			
			// Drop point is in screen coordinates and is converted through the sender, so the
			// sender must be a Display; the screen under it is where placement starts.
			if(e.Data.GetDataPresent("Crownwood.DotNetMagic.Controls.Node", false))
			{	
				// OutLookBar drag Node
				System.Drawing.Point newP = ((GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));
				int nScreenNumber = this.GetScreenNumber(newP.X, newP.Y);

				Crownwood.DotNetMagic.Controls.Node overNode = (Crownwood.DotNetMagic.Controls.Node)e.Data.GetData(
					"Crownwood.DotNetMagic.Controls.Node");

				// Each visible child of the group goes to consecutive screens starting at the drop
				// screen. For example, with 4 screens and a drop on screen 3, two children land on
				// screens 3 and then 0, because the index wraps.
				if ((overNode.Tag as TagEx).NodeDescription == NODE_DESCRIPTION.CHANNEL_GROUP)
				{
					// Walks the dragged group's own children; only visible children are
					// dropped.
					foreach(Crownwood.DotNetMagic.Controls.Node overChildNode in overNode.Nodes)
					{
						if(overChildNode.IsVisible)
						{
							int sourceViewIndex = this.views[(overChildNode.Tag as TagEx).ChannelID].ScreenNumber;

							// The post-increment uses the current target screen and moves to the
							// next one for the following node.
							int destViewIndex = this.views[this.screens[nScreenNumber++].ViewNumber].ScreenNumber;

							this.SwapScreens(sourceViewIndex, destViewIndex, true);

							if(nScreenNumber >= this.screens.Length)
							{
								nScreenNumber = 0;
							}

							// If Full screen, not need to invalidate rects.
							if(this.fullScreen && (getFullScreenFlag != false))
							{
								getFullScreenFlag = false;
								this.SwitchFullScreen(this.activeScreen);
								this.activeScreen = destViewIndex;
								this.SwitchFullScreen(this.activeScreen);
							}
							else
							{
								this.Invalidate(this.screens[sourceViewIndex].BackgroundRect);
								this.Invalidate(this.screens[destViewIndex].BackgroundRect);
							}
						}
					}
				}
				else if ((overNode.Tag as TagEx).NodeDescription == NODE_DESCRIPTION.CHANNEL_NODE)
				{	
					// The outer loop runs over view indices, so selected nodes are placed in
					// ascending ChannelID order, not in selection order.
					for(int i=0; i<this.views.Length; i++)
					{
						foreach(Crownwood.DotNetMagic.Controls.Node selectedNode in overNode.TreeControl.SelectedNodes)
						{
							if((selectedNode.Tag as TagEx).ChannelID == i)
							{
								int sourceViewIndex = this.views[(selectedNode.Tag as TagEx).ChannelID].ScreenNumber;

								int destViewIndex = this.views[this.screens[nScreenNumber++].ViewNumber].ScreenNumber;

								this.SwapScreens(sourceViewIndex, destViewIndex, true);

								if(nScreenNumber >= this.screens.Length)
								{
									nScreenNumber = 0;
								}

								// If Full screen, not need to invalidate rects.
								if(this.fullScreen && (getFullScreenFlag != false))
								{
									getFullScreenFlag = false;
									this.SwitchFullScreen(this.activeScreen);
									this.activeScreen = destViewIndex;
									this.SwitchFullScreen(this.activeScreen);
								}
								else
								{
									this.Invalidate(this.screens[sourceViewIndex].BackgroundRect);
									this.Invalidate(this.screens[destViewIndex].BackgroundRect);
								}
							}
						}
					}
				}
				
				// Only in server mode are subscribers told that screens were switched once all
				// swaps are done.
				if(this.workMode == WORK_MODE.AS_SERVER_WORK_MODE && this.OnDisplayChangedEventHandler != null)
				{
					/* Send "CHANGE_PLAYBACK_LAYOUT" */
					this.OnDisplayChangedEventHandler(
						this,
						new DisplayChangedEventArgs(DISPLAY_ACTION.SCREENS_SWITCHED, true));
				}
			}
			else if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode", false) ||
				(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode", false)))
			{
				#region A node of TreeView drag
				/* Get all Nodes selected by user and the server where these nodes belong to */
				System.Drawing.Point newP = ((GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));
				// Kept in a field so ContinueDragDropTreeNode starts placing channels at the drop
				// screen.
				switchSrcNum = this.GetScreenNumber(newP.X, newP.Y);

				#region Get the New Server IP, New Nodes which was Dragged.
				string newServerIp = string.Empty;
				ArrayList arrServers = new ArrayList();
				// For a channel drag, arrServers collects each distinct server of the selected
				// channel nodes, for the playback connection request.
				if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode", false))
				{
					NewNode = (ChannelTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode");

					newServerIp = ((ChannelTreeNode)(object)NewNode).Server;

					foreach(TreeNode selectedNode in (NewNode.TreeView as GraphicControls.Controls.Misc.TreeView).SelectedNodes)
					{
						if((selectedNode is ChannelTreeNode) &&
							((selectedNode as ChannelTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_NODE) &&
							(!arrServers.Contains((selectedNode as ChannelTreeNode).Server)))
						{
							arrServers.Add((selectedNode as ChannelTreeNode).Server);
						}
					}
				}
				else if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode", false))
				{
					NewNode = (GroupTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode");
					newServerIp = ((GroupTreeNode)(object)NewNode).ServerIP;

					// A group with an empty ServerIP gathers the servers of all channel nodes
					// beneath it, recursing through subgroups; for other groups arrServers stays
					// empty.
					if(newServerIp == "")
					{
						/* all nodes */
						GetAllServerIP(NewNode, ref arrServers);
					}
				}
				#endregion  Get the New Server IP, New Nodes which was Dragged.

				#region Only channels in the Active Server of this Client's Display can be Dragged and Dropped.
				// In server and playback modes, a node whose server string does not contain the
				// active server is rejected with a message, and the hover form is removed. This is
				// a substring test, not an equality test.
				if((this.workMode == WORK_MODE.AS_SERVER_WORK_MODE || this.workMode == WORK_MODE.AS_PLAYBACK_MODE) &&
					(newServerIp.IndexOf(this.strActiveServer) == -1))
				{
					string nameOfServer = string.Empty;
					
					if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode", false))
					{
						// The server's display name comes from the channel's grandparent or the
						// group's parent, and replaces "{0}" in the message.
						nameOfServer = NewNode.Parent.Parent.Text;
					}
					else if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode", false))
					{
						nameOfServer = NewNode.Parent.Text;
					}

					string msg = this.strActiveServerMsg.Replace("{0}", nameOfServer);

					MessageBox.Show(this, msg, this.strActiveServerTitle, MessageBoxButtons.OK);

					if (this.transparentForm != null)
					{
						this.transparentForm.Dispose();
						this.transparentForm = null;
					}
					return;
				}
				#endregion

				// Playback mode hands the server list to MultiConnectionHandler and places nothing
				// here; server mode places the selected channels right away.
				if (this.workMode == WORK_MODE.AS_PLAYBACK_MODE)
				{
					/* Send "CONNECTION_CHANGED" Event */
					this.MultiConnectionHandler(
						this, 
						new ConnectionChangedEventArgs(arrServers, true));
				}
				else if (this.workMode == WORK_MODE.AS_SERVER_WORK_MODE)
				{
					
					/* Initiate Views Here */
					this.ContinueDragDropTreeNode();
				}
				
				#endregion
			}
		}

		/// <summary>
		/// Gathers the distinct selected channel nodes, expanding each selected group. In playback
		/// mode, groups not directly under a server are searched recursively and yield only
		/// connected channels, and loose channels not under a server are taken only when connected.
		/// Each node is then either swapped in from the screen already showing it or loaded into
		/// the next target screen, starting at switchSrcNum.
		/// </summary>
		public void ContinueDragDropTreeNode()
		{
			// Get All Nodes of User Selected.
			int fileLength = 0, i = 0;
			int viewNum = 0, viewNum1 = 0;
			bool haveDrop = false;
			ArrayList selectedNodes = new ArrayList();
			foreach(TreeNode selNode in (NewNode.TreeView as GraphicControls.Controls.Misc.TreeView).SelectedNodes)
			{
				if((selNode is GroupTreeNode) &&
					((selNode as GroupTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_GROUP))
				{
					if((this.workMode == WORK_MODE.AS_PLAYBACK_MODE) &&
						(!(selNode.Parent is ServerTreeNode)))
					{	
						GetAllChannelNodes(selNode, ref selectedNodes);
					}
					else
					{
						foreach(ChannelTreeNode subNode in selNode.Nodes)
						{
							if(!selectedNodes.Contains(subNode))
							{
								selectedNodes.Add(subNode);
							}
						}
					}
				}
				else if ((selNode is ChannelTreeNode) &&
							((selNode as ChannelTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_NODE))
				{
					if((this.workMode == WORK_MODE.AS_PLAYBACK_MODE) &&
						(!(selNode.Parent.Parent is ServerTreeNode)))
					{
						if(!selectedNodes.Contains(selNode) && (selNode as ChannelTreeNode).bIsConnected)
						{
							selectedNodes.Add(selNode);
						}
					}
					else
					{
						if(!selectedNodes.Contains(selNode))
						{
							selectedNodes.Add(selNode);
						}
					}
				}
			}

			// fileLength counts the placements still allowed, capped at the number of views. Once
			// it reaches 0, the inner loop breaks at once on every remaining pass of the outer
			// loop.
			fileLength = selectedNodes.Count;

			if(fileLength > this.views.Length)
			{
				fileLength = this.views.Length;
			}

			for(i = 0; i < this.views.Length; i++)
			{
				foreach(TreeNode treeNode in selectedNodes)
				{
					if(i == (treeNode as ChannelTreeNode).Id &&
						(treeNode is ChannelTreeNode) &&
						((treeNode as ChannelTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_NODE))
					{	
						#region CHECK if the Dragged Channel can be Shown Directly.
						// A channel already shown in some view is swapped into the target screen
						// instead of being loaded a second time.
						int iViewIndex = this.GetViewNumber((treeNode as ChannelTreeNode).Server, (treeNode as ChannelTreeNode).Id);
						
						if(iViewIndex != -1)
						{	
							// Can Be Shown Directly.
							viewNum = this.views[iViewIndex].ScreenNumber;
							viewNum1 = this.views[this.screens[switchSrcNum].ViewNumber].ScreenNumber;

							this.SwapScreens(viewNum, viewNum1, true);
							
							// If Display Mode is Full Screen.
							if(this.fullScreen &&
								this.switchScreenOnceWhenFullScreen)
							{
								this.switchScreenOnceWhenFullScreen = false;
								this.SwitchFullScreen(this.activeScreen);
								this.activeScreen = viewNum1;
								this.SwitchFullScreen(this.activeScreen);

								// Clearing this flag stops the PTZ full-screen stop/restart after
								// the loop.
								this.bRequestStartPTZFullscreen = false;
							}
							else if(iViewIndex != -1)
							{
								this.Invalidate(this.screens[viewNum].BackgroundRect);
								this.Invalidate(this.screens[viewNum1].BackgroundRect);
							}

							haveDrop = true;
						}
						#endregion CHECK if the Dragged Channel can be Shown Directly.
						else
						{	
							// Change PlayBack images!!!!!!.
							haveDrop = true;

							ChannelNodeEventArgs viewControlEventArgs = new ChannelNodeEventArgs(
								(treeNode as ChannelTreeNode).Id,
								(treeNode as ChannelTreeNode).Name,
								(treeNode as ChannelTreeNode).Description,
								(treeNode as ChannelTreeNode).Server,
								(treeNode as ChannelTreeNode).Resolution,
								(treeNode as ChannelTreeNode).NameOfServer);
							
							// Un select current Node.
							#region Un select current Node.
							if(this.views[this.screens[this.switchSrcNum].ViewNumber].ViewResolution != VIDEO_DATA_RESOLUTION.NONE_VIDEO_DATA_RESOLUTION)
							{
								if (this.OnSelectedChannelNodeChangedHandler != null)
								{
									this.DisableChannelByTreeControl(this.screens[this.switchSrcNum].ViewNumber);

									this.OnSelectedChannelNodeChangedHandler(
										this, 
										new SelectedChannelNodeChangedArgs(
										this.views[this.screens[this.switchSrcNum].ViewNumber].ChannelAttr.Server,
										this.views[this.screens[this.switchSrcNum].ViewNumber].ChannelAttr.Index, false));
								}
							}
							#endregion Un select current Node.

							// For InstantSearch Control.
							if(workMode == WORK_MODE.AS_PLAYBACK_MODE)
							{
								// The screen's instant-search box is hidden and retargeted to the
								// new channel index. The view is then set up for playback, and PTZ
								// and IntelliZone support are read from views[i] (i being the
								// channel Id) only on the server side.
								screens[this.switchSrcNum].timeSearchInstant.Visible = false;
								screens[this.switchSrcNum].timeSearchInstant.ChannelNummber = viewControlEventArgs.Index;
								
								viewNum = this.screens[this.switchSrcNum].ViewNumber;
								//Display the selected channel later....				
								this.InitView(
									viewNum,
									DisplayAux.PixelsToVideoResolution((treeNode as ChannelTreeNode).Resolution, this.videoStandard),
									WORK_MODE.AS_PLAYBACK_MODE,
									viewControlEventArgs);
								
								// Display.SelectedChannelNodeChanged -
								this.SetChannelParams(viewNum, 
									(treeNode as ChannelTreeNode).Name, 
									(treeNode as ChannelTreeNode).Description,
									DisplayAux.PixelsToVideoResolution((treeNode as ChannelTreeNode).Resolution, this.videoStandard),
									onServerSide ? this.views[i].PTZSupport : false, true, true, true, false,
									onServerSide ? this.views[i].IntelliZoneSupport : false,
									this.views[viewNum].AudioRecording); 

								// Indexed by the channel Id i, not by the view number that was
								// just set up.
								this.ResetPTIZChannelParams( i );
							}
							else if(workMode == WORK_MODE.AS_SERVER_WORK_MODE)
							{
								// Server mode loads the channel into the target screen's view, and
								// every support flag except the third is passed as false.
								viewNum1 = this.screens[switchSrcNum].ViewNumber;
								
								this.InitView(viewNum1,
									DisplayAux.PixelsToVideoResolution((treeNode as ChannelTreeNode).Resolution, this.videoStandard),
									WORK_MODE.AS_SERVER_WORK_MODE,
									viewControlEventArgs);
								
								// Display.SelectedChannelNodeChanged -
								this.SetChannelParams(viewNum1, 
									(treeNode as ChannelTreeNode).Name, 
									(treeNode as ChannelTreeNode).Description,
									DisplayAux.PixelsToVideoResolution((treeNode as ChannelTreeNode).Resolution, this.videoStandard),
									false,false,true,false,false,false,false); 
							}

							// Clean Overlay for refreshing the rect of the current screen.
							OverlayClean(ref (ddVars.OverlayCopyDestRects[switchSrcNum]));
						}

						#region Adjust the index of next screen
						// Moves to the next target screen, wrapping to 0 after the last one.
						switchSrcNum++;
						if(switchSrcNum >= this.screens.Length)
						{
							switchSrcNum = 0;
						}
						#endregion Adjust the index of next screen
					
						fileLength--;
					}

					if(fileLength == 0)
					{
						break;
					}
				}
			}

			#region Adjust PTZ Fullscreen
			// Steps back from switchSrcNum to a screen filled by this drop. With 4 screens, a drop
			// on screen 1 and 2 nodes, switchSrcNum ends at 3 and 3-2 gives screen 1; with one
			// node, 2-1 gives 1. If the index wrapped below the node count it steps back by one
			// instead; a result of -1 leaves nextViewNumber at -1 and skips the PTZ calls.
			if(haveDrop == true)
			{
				int nextViewNumber = -1;
				int selNodesCount = selectedNodes.Count;
				int curScreenNum = switchSrcNum;
				if(selNodesCount > 1)
				{
					if(curScreenNum >= selNodesCount)
					{
						curScreenNum -= selNodesCount;
					}
					else
					{
						curScreenNum--;
					}
				}
				else
				{
					curScreenNum--;
				}

				if(curScreenNum >= 0)
				{
					nextViewNumber = this.screens[curScreenNum].ViewNumber;
				}

				if(nextViewNumber >= 0 &&
					(this.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) &&
					this.bRequestStartPTZFullscreen &&
					(this.OnStartPTZFullscreenHandler != null))
				{
					// PTZ full screen for that view is stopped with false before the dropped event
					// is raised, and started again with true afterwards.
					this.OnStartPTZFullscreenHandler(nextViewNumber, false);
				}

				this.GenerateOnChannelDroppedEvent();

				// 需要重新启动上一个通道的PTZ控制，是因为新Drop进来的通道会抢占PTZ，导致不能按PTZ
				if(nextViewNumber >= 0 &&
					(this.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) &&
					this.bRequestStartPTZFullscreen &&
					(this.OnStartPTZFullscreenHandler != null))
				{
					this.OnStartPTZFullscreenHandler(nextViewNumber, true);
				}

				this.Invalidate(false);
			}
			#endregion

			// The hover form is removed when the drop finishes, whether or not anything was
			// placed.
			if (this.transparentForm != null)
			{
				this.transparentForm.Dispose();
				this.transparentForm = null;
			}
		}

		/// <summary>
		/// Loads one channel node into a given screen in playback mode, without checking whether
		/// the channel is already shown elsewhere. The screen's current channel is deselected
		/// first, and the handler is raised with a null sender. channelIndex becomes the view's
		/// channel Id, while channelNode.Index is used for the PTZ lookup and reset. Unlike
		/// ContinueDragDropTreeNode, it neither advances switchSrcNum nor removes the hover form.
		/// </summary>
		public void DisplayChannelWithLastPosition(ChannelTreeNode channelNode, int screenNumber, int channelIndex)
		{
			if (this.views[this.screens[screenNumber].ViewNumber].ViewResolution != VIDEO_DATA_RESOLUTION.NONE_VIDEO_DATA_RESOLUTION)
			{
				if (this.OnSelectedChannelNodeChangedHandler != null)
				{
					this.DisableChannelByTreeControl(this.screens[screenNumber].ViewNumber);

					this.OnSelectedChannelNodeChangedHandler(
						null, 
						new SelectedChannelNodeChangedArgs(
						this.views[this.screens[screenNumber].ViewNumber].ChannelAttr.Server,
						this.views[this.screens[screenNumber].ViewNumber].ChannelAttr.Index, false));
				}
			}

			int Id = channelIndex;
			string Name = channelNode.Name;
			string Description = channelNode.Description;

			ChannelNodeEventArgs viewControlEventArgs = new ChannelNodeEventArgs(
				Id,
				Name,
				Description,
				channelNode.Server,
				channelNode.Resolution,
				channelNode.NameOfServer);

			// For InstantSearch Control.
			this.screens[screenNumber].timeSearchInstant.Visible = false;
			// The instant-search box is hidden and pointed at the new channel before the view is
			// set up.
			this.screens[screenNumber].timeSearchInstant.ChannelNummber = viewControlEventArgs.Index;

			//Display the selected channel later....				
			this.InitView(
				this.screens[screenNumber].ViewNumber,
				DisplayAux.PixelsToVideoResolution(channelNode.Resolution, this.VideoStandard),
				WORK_MODE.AS_PLAYBACK_MODE,
				viewControlEventArgs);
			
			// Display.SelectedChannelNodeChanged -
			this.SetChannelParams(this.screens[screenNumber].ViewNumber, Name, Description,
				DisplayAux.PixelsToVideoResolution(channelNode.Resolution, this.VideoStandard),
				onServerSide ? this.views[channelNode.Index].PTZSupport : false, true, true, true, false,
				false,false); 

			ResetPTIZChannelParams( channelNode.Index );

			// Clean Overlay for refreshing the rect of the current screen.
			OverlayClean(ref (ddVars.OverlayCopyDestRects[screenNumber]));

		}

		/// <summary>
		/// Applies the same server-mode parent checks as DoDragEnterTreeNode, but a rejected node
		/// just returns and leaves the effect unchanged. An accepted drag gets the hover form,
		/// which is created once and reused for the rest of the drag.
		/// </summary>
		public void DoDragOverTreeControl(object sender, DragEventArgs e)
		{
			// A node of ChannelTree selected. 
			if (this.workMode == WORK_MODE.AS_SERVER_WORK_MODE)
			{
				if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode", false))
				{
					NewNode = (ChannelTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode");
					if (!(NewNode.Parent.Parent is ServerTreeNode))
					{
						return ;
					}
				}
				else if(e.Data.GetDataPresent("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode", false))
				{
					NewNode = (GroupTreeNode)e.Data.GetData("GraphicControls.Controls.PELBETRO_Specific.Connection_Management.GroupTreeNode");
					if (!(NewNode.Parent is ServerTreeNode))
					{
						return ; 
					}
				}
			}		

			if (this.transparentForm == null)
			{
				this.transparentForm = new DragDropTransparentForm();
				// The form lies under the pointer, so a drag over it reaches the form: it takes the
				// drag and passes it on to this display.
				this.transparentForm.AllowDrop = true;
				this.transparentForm.DragEnter += delegate(object _sender, DragEventArgs _e) { this.OnDragEnter(_e); };
				this.transparentForm.DragOver += delegate(object _sender, DragEventArgs _e) { this.OnDragOver(_e); };
				this.transparentForm.DragLeave += delegate(object _sender, EventArgs _e) { this.OnDragLeave(_e); };
				this.transparentForm.DragDrop += delegate(object _sender, DragEventArgs _e) { this.OnDragDrop(_e); };
			}
				
			// Each drag-over moves the form's transparent rectangle to the hovered screen's
			// background, converted to screen coordinates.
			System.Drawing.Point newP = ((GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));
			int screenNumber = this.GetScreenNumber(newP.X, newP.Y);
			
			this.transparentForm.ShowWithoutActivate();
			
			Rectangle rectOfScreen = this.RectangleToScreen(this.screens[screenNumber].BackgroundRect);
			this.transparentForm.TransparentRect = rectOfScreen;
		}

		/// <summary>
		/// The hover form is kept while the pointer is inside its bounds, because leaving this
		/// control for the form is not a real leave; otherwise the form is disposed.
		/// </summary>
		public void DoDragLeaveTreeControl(object sender, EventArgs e)
		{
			// A drag that leaves the display for the form over it stays on the display.
			if (this.transparentForm != null && !this.transparentForm.Bounds.Contains(Control.MousePosition))
			{
				this.transparentForm.Dispose();
				this.transparentForm = null;
			}
		}

		// multi node
		/// <summary>
		/// 得到属于parent这个层次子树的所有Group或Channel节点的server属性
		/// </summary>
		/// <param name="parent">节点树的高层节点</param>
		/// <param name="arrTreeNodes">传出参数，存放属于parent高层节点子树的所有channel节点的server属性</param>
		private void GetAllServerIP(TreeNode _parent, ref ArrayList _arrChannelNodes)
		{
			// Recursively adds each distinct server string of channel nodes beneath _parent. Only
			// groups marked CHANNEL_GROUP are descended into, and nothing else is removed from the
			// list.
			foreach(TreeNode subNode in _parent.Nodes)
			{
				if((subNode is GroupTreeNode) &&
					((subNode as GroupTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_GROUP))
				{
					GetAllServerIP(subNode, ref _arrChannelNodes);
				}

				if((subNode is ChannelTreeNode) &&
					(!_arrChannelNodes.Contains((subNode as ChannelTreeNode).Server)))
				{
					_arrChannelNodes.Add((subNode as ChannelTreeNode).Server);
				}
			}
		}

		/// <summary>
		/// 得到属于parent这个层次子树的所有Channel节点
		/// </summary>
		/// <param name="parent">节点树的高层节点</param>
		/// <param name="arrTreeNodes">传出参数，存放属于parent高层节点子树的所有channel节点的集合</param>
		private void GetAllChannelNodes(TreeNode _parent, ref ArrayList _arrChannelNodes)
		{
			// Recursively adds connected channel nodes beneath _parent, each one once, descending
			// only into groups marked CHANNEL_GROUP.
			foreach(TreeNode subNode in _parent.Nodes)
			{
				if((subNode is GroupTreeNode) &&
					((subNode as GroupTreeNode).NodeDesctiption == NODE_DESCRIPTION.CHANNEL_GROUP))
				{
					GetAllChannelNodes(subNode, ref _arrChannelNodes);
				}

				if((subNode is ChannelTreeNode) &&
					 ((subNode as ChannelTreeNode).bIsConnected) &&
					!_arrChannelNodes.Contains(subNode))
				{
					_arrChannelNodes.Add(subNode);
				}
			}
		}

		/// <summary>
		/// For every screen that has a view, sets the new server name on the view whose channel
		/// server equals _serverip; screens with view number -1 are skipped.
		/// </summary>
		public void UpdateNameOfServerOnScreen(string _serverip, string _nameofserver)
		{
			for(int i=0;i<this.screens.Length;i++)
			{
				int iViewIndex = this.screens[i].ViewNumber;

				if (iViewIndex != -1)
				{	
					View_Descriptor desciption = this.views[iViewIndex];
					if (string.Compare(desciption.ChannelAttr.Server, _serverip) == 0 )
					{
						desciption.ChannelAttr.NameOfServer = _nameofserver;
					}
				}
			}
		}

		/// <summary>
		/// Runs only in server mode and passes the new client size to every selection area so each
		/// can adjust its location and size.
		/// </summary>
		private void Display_SizeChanged(object sender, EventArgs e)
		{
			if (this.WorkMode != WORK_MODE.AS_SERVER_WORK_MODE)
			{
				return;
			}

			foreach(SelectionArea selArea in this.selectionAreaCollection)
			{
				selArea.UpdateLocationAndSizeWhenParentSizeChanged(this.ClientRectangle.Size);
			}
		}
		

		/// <summary>
		/// On the server side, clears the support flag for every screen. Otherwise it clears the
		/// flag only for screens showing a channel from the given server; both flag arrays are
		/// indexed by screen.
		/// </summary>
		private void ResetMineNiaSupport(string serverip)
		{
			for (int i=0; i<this.screens.Length; i++)
			{
				if (this.onServerSide)
				{
					bSupportSOLBENEX[i] = false;
				}
				else
				{
					if(this.screens[i].ViewNumber != -1 &&
						string.Compare(this.views[this.screens[i].ViewNumber].ChannelAttr.Server, serverip) == 0)
					{
						bSupportSOLBENEX[i] = false;
					}
				}
			}
		}

		/// <summary>
		/// Same rule as ResetMineNiaSupport, applied to the per-screen detection flags.
		/// </summary>
		private void ResetMineNiaDetectionFlags(string serverip)
		{
			for (int i=0; i<this.screens.Length; i++)
			{
				if (this.onServerSide)
				{
					bVLDetection[i] = false;
				}
				else
				{
					if(this.screens[i].ViewNumber != -1 &&
						string.Compare(this.views[this.screens[i].ViewNumber].ChannelAttr.Server, serverip) == 0)
					{
						bVLDetection[i] = false;
					}
				}
			}
		}

		private void ResetMineNiaDetectionInfo(string serverip)
		{
			// Removes the detection-info entry for this server only when a lookup for it gives a
			// non-null value.
			if (this.hashSOLBENEXDetectionInfo[serverip] != null)
			{
				this.hashSOLBENEXDetectionInfo.Remove(serverip);
			}
		}

		private void ResetMineNiaConfigurationSetup(string serverip)
		{
			// Removes the configuration-setup entry for this server only when a lookup for it
			// gives a non-null value.
			if (this.hasSOLBENEXConfigurationSetup[serverip] != null)
			{
				this.hasSOLBENEXConfigurationSetup.Remove(serverip);
			}
		}

		/// <summary>
		/// ActiveX组件可能没有与Client软件同步升级，这时在Client端会出来错误。
		/// 为了防止这种情况的发生，只要有Server重连，就进行VL detection.
		/// </summary>
		/// <param name="serverip"></param>
		public void ResetMineNiaInfo(string serverip)
		{
			// reset minenia support
			this.ResetMineNiaSupport(serverip);

			// reset minenia detection
			this.ResetMineNiaDetectionFlags(serverip);
			// Clears the flags before the stored info is removed; each step touches separate
			// state, so after any call to this method the server's entries are gone from all four
			// stores.
			this.ResetMineNiaDetectionInfo(serverip);

			// reset minenia configuration
			this.ResetMineNiaConfigurationSetup(serverip);
		}


		#endregion
	}
}
