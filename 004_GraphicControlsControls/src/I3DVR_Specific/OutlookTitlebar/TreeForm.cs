/*
 * Shows a tree of hardware items (a root node and, in local mode, groups of 64 channel nodes, 32
 * sensor nodes and 32 control nodes) and keeps each node's text, visibility, selectability and
 * image in step with hardware setup data. Setup objects arrive through the three buffer methods.
 * When called off the UI thread, these marshal through a private event whose handler dispatches by
 * hardware type back into the same method. Pressed-button state is stored in each node's TagEx,
 * changed by PropertyHasBeenChanged and read by the mask properties and the click handler. The
 * constructor must copy the parent's images before InitNodes runs, because InitNodes assigns
 * images by index.
 */
using System;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using System.Drawing;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using CPPWrapper;
namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar
{
	/// <summary>
	/// Summary description for TreeForm.
	/// </summary>
	public class TreeForm : ParentForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Created in InitializeComponent at location (0,0). The click handler relies on that
		/// position when it converts cursor coordinates.
		/// </summary>
		private TreeControl treeControl1;

		/// <summary>
		/// Indexed like the matching node arrays, with sizes 64/32/32. Filled only by the buffer
		/// methods; PropertyHasBeenChanged reads the channel entries.
		/// </summary>
		private ChannelHWSetup[] channelHWSetup;
		private SensorHWSetup[] sensorHWSetup;
		private ControlHWSetup[] controlHWSetup;

		/// <summary>
		/// These stay null unless InitNodes ran in GC_MODE_LOCAL, which is why the sensor and
		/// control paths test for null first.
		/// </summary>
		private Node[] nodeCameraArray;
		private Node[] nodeSensorArray;
		private Node[] nodeControlArray;

		private Node nodeRoot;
		private Node nodeChannel;
		private Node nodeSensors;
		private Node nodeControls;

		public EventHandler controlNodeClick;
		/// <summary>
		/// Raised when a control node is clicked and from treeControl1_SelectNode, carrying the
		/// node's index and its stored pressed flag.
		/// </summary>
		public event TreeControlIndicatorsChangedFRHandler OnTreeControlIndicatorsChangedFREventHandler;
		private OutlookTitlebarTree		parentControl;
		/// <summary>
		/// Used only as the delegate passed to Invoke. The constructor subscribes it, so the
		/// InvokeRequired branches find it non-null.
		/// </summary>
		private event HardwareChannelBufferHandler OnSetHardwareChannelBufferHandler;

		/// <summary>
		/// Channels whose VideoSourceIndex is at or below this value get the analog image set, the
		/// others the second set. It is 0 until SetNumberOfAnalogChannels runs.
		/// </summary>
		private int numOfAnalogChannels;

		/// <summary>
		/// Positions in this array act as fixed image slots, for example 20/17 for enabled
		/// channels, 5/18 for disabled ones and 7/8 for sensors idle/pressed.
		/// </summary>
		private Image[] nodeImageArray;

		#region For TreeControl
		/// <summary>
		/// Used with ScreenToClient in treeControl1_Click to find the node under the mouse.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32")] 
		public static extern int GetCursorPos(ref System.Drawing.Point lpPoint);
		[System.Runtime.InteropServices.DllImport("user32")] 
		public static extern int ScreenToClient(int hwnd, ref System.Drawing.Point lpPoint);
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public TreeForm(OutlookTitlebarTree _parentControl)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitNodes reads the parent's PGMODE and nodeImageArray[0..3], so both the parent
			// reference and the image copy must be in place before it runs.
			parentControl = _parentControl;
			nodeImageArray = new Image[parentControl.ParentControl.ImageListPanel.Images.Count];
			for ( int i = 0; i < parentControl.ParentControl.ImageListPanel.Images.Count; i++ ) {
				nodeImageArray[i] = parentControl.ParentControl.ImageListPanel.Images[i];
			}
			InitNodes();

			channelHWSetup = new ChannelHWSetup[64];
			sensorHWSetup = new SensorHWSetup[32];
			controlHWSetup = new ControlHWSetup[32];
			
			// Without this subscription, a buffer call from a worker thread would be silently
			// dropped.
			OnSetHardwareChannelBufferHandler += new HardwareChannelBufferHandler(TreeForm_OnSetHardwareChannelBufferHandler); 
		}
 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeControl1 = new TreeControl();
			this.SuspendLayout();
			// 
			// treeControl1
			// 
			this.treeControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.treeControl1.FocusNode = null;
			this.treeControl1.HotBackColor = System.Drawing.Color.Empty;
			this.treeControl1.HotForeColor = System.Drawing.Color.Empty;
			this.treeControl1.LabelEdit = false;
			this.treeControl1.Location = new System.Drawing.Point(0, 0);
			this.treeControl1.Name = "treeControl1";
			this.treeControl1.SelectedNode = null;
			this.treeControl1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			this.treeControl1.Size = new System.Drawing.Size(295, 270);
			this.treeControl1.TabIndex = 0;
			this.treeControl1.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.treeControl1_NodeDrag);
			this.treeControl1.Click += new System.EventHandler(this.treeControl1_Click);
			// 
			// TreeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.ControlBox = false;
			this.Controls.Add(this.treeControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TreeForm";
			this.Text = "TreeForm";
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Members
		public int SelectedControlNodeKey
		{
			get
			{
				// Requires a selected node whose Tag is a TagEx; with no selection this
				// dereferences null.
				return ((TagEx)treeControl1.SelectedNode.Tag).ChannelID;
			}
		}

		public bool ControlStatus
		{
			get
			{
				if ( ((TagEx)treeControl1.SelectedNode.Tag).ButtonPressed )
					return true;
				return false;
			}
		}

		public ImageList ImageList
		{
			get
			{
				return parentControl.ParentControl.ImageListPanel;
			}
		}

		public void SetNumberOfAnalogChannels( int _numOfAnalogChannels )
		{
			// A call from a non-UI thread is dropped rather than marshalled, so the threshold
			// keeps its previous value.
			if ( InvokeRequired )
			{
				return;
			}

			numOfAnalogChannels = _numOfAnalogChannels;
		}

		/// <summary>
		/// Example: with numOfAnalogChannels 16, VideoSourceIndex 16 gives image 20 if enabled or 5
		/// if disabled, while 17 gives 17 or 18.
		/// </summary>
		public void HardwareChannelBuffer( int _nIndex, ChannelHWSetup _channelHWSetup, bool isEnabled )
		{
			if ( InvokeRequired )
			{
				// The argument array matches the handler's (sender, args, isEnabled) signature.
				// The handler then calls this method again on the UI thread, where InvokeRequired
				// is false.
				if ( OnSetHardwareChannelBufferHandler != null )
					Invoke(OnSetHardwareChannelBufferHandler, new object[3]{this, new HardwareBufferEventArgs(HARDWARE_TYPE.CHANNEL, _nIndex, _channelHWSetup, isEnabled), isEnabled});
				return;
			}

			channelHWSetup[_nIndex] = _channelHWSetup;
			nodeCameraArray[_nIndex].Text = _channelHWSetup.Name;
			// Selectable follows the setup's Enabled flag, while visibility follows the isEnabled
			// parameter, so the two can differ.
			nodeCameraArray[_nIndex].Selectable = _channelHWSetup.Enabled;
			if ( isEnabled )
			{
				nodeCameraArray[_nIndex].Visible = true;
				if ( _channelHWSetup.VideoSourceIndex <= numOfAnalogChannels )
				{
					nodeCameraArray[_nIndex].Image = nodeImageArray[20];
				}
				else
				{
					nodeCameraArray[_nIndex].Image = nodeImageArray[17];
				}
			}
			else
			{
				// A node that is about to be hidden loses focus if it is the focused node. Nodes
				// are matched by description plus ChannelID, not by reference.
				if ( treeControl1.FocusNode != null &&
					((TagEx)treeControl1.FocusNode.Tag).NodeDescription == ((TagEx)nodeCameraArray[_nIndex].Tag).NodeDescription &&
					((TagEx)treeControl1.FocusNode.Tag).ChannelID == ((TagEx)nodeCameraArray[_nIndex].Tag).ChannelID)
				{
					treeControl1.FocusNode = null;
				}
				nodeCameraArray[_nIndex].Visible = false;
				if ( _channelHWSetup.VideoSourceIndex <= numOfAnalogChannels )
				{
					nodeCameraArray[_nIndex].Image = nodeImageArray[5];
				}
				else
				{
					nodeCameraArray[_nIndex].Image = nodeImageArray[18];
				}
			}
		}

		/// <summary>
		/// Hides channel nodes from _maxChannleNum through 63; for example, 16 hides indexes
		/// 16..63. A value of 64 or more changes nothing.
		/// </summary>
		public void UpdateTreeForm( int _maxChannleNum )
		{
			for ( int i = _maxChannleNum; i < 64; i++ )
			{
				nodeCameraArray[i].Visible = false;
				nodeCameraArray[i].Image = nodeImageArray[5];
			}
		}

		/// <summary>
		/// Switches a node between its pressed and unpressed images and stores the pressed flag in
		/// its TagEx. The masks and click events read that flag.
		/// </summary>
		public void PropertyHasBeenChanged( CSC_ACTION _action, int _nIndex, bool _bEnabled )
		{
			switch ( _action )
			{
				case CSC_ACTION.CAMERA_BTN:
					// Before HardwareChannelBuffer has stored a setup for this index there is no
					// source index to choose an image from, so nothing changes, not even the
					// pressed flag.
					if ( channelHWSetup[_nIndex] == null )
						return;
					if ( _bEnabled )
					{
						if ( channelHWSetup[_nIndex].VideoSourceIndex <= numOfAnalogChannels )
						{
							nodeCameraArray[_nIndex].Image = nodeImageArray[21];
						}
						else
						{
							nodeCameraArray[_nIndex].Image = nodeImageArray[19];
						}
					}
					else
					{
						// On release, the image falls back to the enabled or disabled image,
						// chosen by the stored setup.
						if ( channelHWSetup[_nIndex].Enabled )
						{
							if ( channelHWSetup[_nIndex].VideoSourceIndex <= numOfAnalogChannels )
							{
								nodeCameraArray[_nIndex].Image = nodeImageArray[20];
							}
							else
							{
								nodeCameraArray[_nIndex].Image = nodeImageArray[17];
							}
						}
						else
						{
							if ( channelHWSetup[_nIndex].VideoSourceIndex <= numOfAnalogChannels )
							{
								nodeCameraArray[_nIndex].Image = nodeImageArray[5];
							}
							else
							{
								nodeCameraArray[_nIndex].Image = nodeImageArray[18];
							}
						}
					}
					((TagEx)nodeCameraArray[_nIndex].Tag).ButtonPressed = _bEnabled;
					break;
				case CSC_ACTION.SENSOR_BTN:
					// Guards against non-local mode, where no sensor nodes exist, and against an
					// index beyond 31.
					if ( nodeSensorArray == null || nodeSensorArray.Length <= _nIndex )
						return;
					if ( _bEnabled )
					{
						nodeSensorArray[_nIndex].Image = nodeImageArray[8];
					}						
					else
					{
						nodeSensorArray[_nIndex].Image = nodeImageArray[7];
					}
					((TagEx)nodeSensorArray[_nIndex].Tag).ButtonPressed = _bEnabled;
					break;
				case CSC_ACTION.CONTROL_BTN:
					if ( nodeControlArray == null || nodeControlArray.Length <= _nIndex )
						return;
					if ( _bEnabled )
					{
						nodeControlArray[_nIndex].Image = nodeImageArray[10];
					}						
					else
					{
						nodeControlArray[_nIndex].Image = nodeImageArray[9];
					}
					((TagEx)nodeControlArray[_nIndex].Tag).ButtonPressed = _bEnabled;
					break;
				default:
					break;
			}
		}

		public void HardwareSensorBuffer( int _nIndex, SensorHWSetup _sensorHWSetup )
		{
			// Returns before marshalling when no sensor nodes exist, so in non-local mode nothing
			// is queued.
			if ( nodeSensorArray==null || nodeSensorArray.Length <= 0 )
				return;
			if ( InvokeRequired )
			{
				if ( OnSetHardwareChannelBufferHandler != null )
					Invoke(OnSetHardwareChannelBufferHandler, new object[3]{this, new HardwareBufferEventArgs(HARDWARE_TYPE.SENSOR, _nIndex, _sensorHWSetup, false), false});
				return;
			}

			sensorHWSetup[_nIndex] = _sensorHWSetup;
			nodeSensorArray[_nIndex].Text = _sensorHWSetup.Name;
			nodeSensorArray[_nIndex].Selectable = _sensorHWSetup.Enabled;
			if ( _sensorHWSetup.Enabled )
			{
				nodeSensorArray[_nIndex].Visible = true;
			}
			else
			{
				if ( treeControl1.FocusNode != null &&
					((TagEx)treeControl1.FocusNode.Tag).NodeDescription == ((TagEx)nodeSensorArray[_nIndex].Tag).NodeDescription &&
					((TagEx)treeControl1.FocusNode.Tag).ChannelID == ((TagEx)nodeSensorArray[_nIndex].Tag).ChannelID)
				{
					treeControl1.FocusNode = null;
				}
				nodeSensorArray[_nIndex].Visible = false;
			}

			// Keeps the pressed image (slot 8) so that a setup update does not clear a pressed
			// state; any other image resets to idle (slot 7).
			if ( nodeSensorArray[_nIndex].Image != nodeImageArray[8] )
			{
				nodeSensorArray[_nIndex].Image = nodeImageArray[7];
			}
		}

		public void HardwareControlBuffer( int _nIndex, ControlHWSetup _controlHWSetup )
		{
			if ( nodeControlArray==null || nodeControlArray.Length <= 0 )
				return;
			if ( InvokeRequired )
			{
				if ( OnSetHardwareChannelBufferHandler != null )
					Invoke(OnSetHardwareChannelBufferHandler, new object[3]{this, new HardwareBufferEventArgs(HARDWARE_TYPE.CONTROL, _nIndex, _controlHWSetup, false), false});
				return;
			}

			controlHWSetup[_nIndex] = _controlHWSetup;
			nodeControlArray[_nIndex].Text = _controlHWSetup.Name;
			nodeControlArray[_nIndex].Selectable = _controlHWSetup.Enabled;
			if ( _controlHWSetup.Enabled )
			{
				nodeControlArray[_nIndex].Visible = true;
			}
			else
			{
				if ( treeControl1.FocusNode != null &&
					((TagEx)treeControl1.FocusNode.Tag).NodeDescription == ((TagEx)nodeControlArray[_nIndex].Tag).NodeDescription &&
					((TagEx)treeControl1.FocusNode.Tag).ChannelID == ((TagEx)nodeControlArray[_nIndex].Tag).ChannelID)
				{
					treeControl1.FocusNode = null;
				}
				nodeControlArray[_nIndex].Visible = false;
			}

			// Same rule as for sensors: the pressed image (slot 10) survives, otherwise idle (slot
			// 9).
			if ( nodeControlArray[_nIndex].Image != nodeImageArray[10] )
			{
				nodeControlArray[_nIndex].Image = nodeImageArray[9];
			}
		}

		public void SetChannelRootText(string rootText)
		{
			nodeRoot.Text = rootText;
		}

		/// <summary>
		/// The three group nodes exist only in local mode, so in any other mode this dereferences
		/// null.
		/// </summary>
		public void SetChangeNodeText(NodeText _nodeText)
		{
			nodeRoot.Text			= _nodeText.nodeRoot;
			nodeChannel.Text		= _nodeText.nodeChannel;
			nodeSensors.Text		= _nodeText.nodeSensors;
			nodeControls.Text		= _nodeText.nodeControls;		
		}

		/// <summary>
		/// The root node is always built; the groups are built only in GC_MODE_LOCAL. Each child's
		/// TagEx ChannelID equals its array position, which GetTreeNode and the masks depend on.
		/// </summary>
		private void InitNodes()
		{
			nodeRoot = new Node("AD2016");
			treeControl1.Nodes.AddRange(new Node[1]{nodeRoot});
			nodeRoot.Image = nodeImageArray[0];
			nodeRoot.Tag = new TagEx( NODE_DESCRIPTION.ROOT, 0);

			if ( parentControl.ParentControl.PGMODE == PG_MODE.GC_MODE_LOCAL )
			{
				//Channel
				nodeChannel = new Node( "Channels" );
				nodeChannel.Image = nodeImageArray[1];
				nodeChannel.Tag = new TagEx( NODE_DESCRIPTION.CHANNEL_GROUP, 0 );
				nodeCameraArray = new Node[64];
				for ( int i = 0; i < 64; i++ )
				{
					nodeCameraArray[i] = new Node( "" );
					nodeCameraArray[i].Tag = new TagEx( NODE_DESCRIPTION.CHANNEL_NODE, i );
				}
				nodeChannel.Nodes.AddRange(nodeCameraArray);
				nodeRoot.Nodes.AddRange(new Node[1]{nodeChannel});

				//Sensor
				nodeSensors = new Node( "Sensors" );
				nodeSensors.Image = nodeImageArray[2];
				nodeSensors.Tag = new TagEx( NODE_DESCRIPTION.SENSOR_GROUP, 0 );
				nodeSensorArray = new Node[32];
				for ( int i = 0; i < 32; i++ )
				{
					nodeSensorArray[i] = new Node( "" );
					nodeSensorArray[i].Tag = new TagEx( NODE_DESCRIPTION.SENSOR_NODE, i );
				}
				nodeSensors.Nodes.AddRange(nodeSensorArray);
				nodeRoot.Nodes.AddRange(new Node[1]{nodeSensors});
			
				//Control
				nodeControls = new Node( "Controls" );
				nodeControls.Image = nodeImageArray[3];
				nodeControls.Tag = new TagEx( NODE_DESCRIPTION.CONTROL_GROUP, 0 );
				nodeControlArray = new Node[32];
				for ( int i = 0; i < 32; i++ )
				{
					nodeControlArray[i] = new Node( "" );
					nodeControlArray[i].Tag = new TagEx( NODE_DESCRIPTION.CONTROL_NODE, i );
				}
				nodeControls.Nodes.AddRange(nodeControlArray);
				nodeRoot.Nodes.AddRange(new Node[1]{nodeControls});
			}
		}
		#endregion

		#region Public Property
		public Node[] NodeCameraArray
		{
			get
			{
				return nodeCameraArray;
			}
		}
		public Node[] NodeSensorArray
		{
			get
			{
				return nodeSensorArray;
			}
		}

		public Node[] NodeControlArray
		{
			get
			{
				return nodeControlArray;
			}
		}

		/// <summary>
		/// Bit i is set when sensor i is pressed; for example, sensors 0 and 3 pressed give 1|8 =
		/// 9. The loop assumes exactly 32 nodes, and bit 31 makes the result negative.
		/// </summary>
		public int SensorMask
		{
			get
			{
				int mask=0;
				if ( nodeSensorArray == null || nodeSensorArray.Length < 0 ) return mask;
				for ( int i = 0; i < 32; i++ )
				{
					if ( ((TagEx)nodeSensorArray[i].Tag).ButtonPressed )
						mask = mask | ( 1 << i );
				}
				return mask;
			}
		}

		/// <summary>
		/// Built the same way as SensorMask, from the 32 control nodes.
		/// </summary>
		public int ControlMask
		{
			get
			{
				int mask=0;
				if ( nodeControlArray == null || nodeControlArray.Length < 0 ) return mask;
				for ( int i = 0; i < 32; i++ )
				{
					if ( ((TagEx)nodeControlArray[i].Tag).ButtonPressed )
						mask = mask | ( 1 << i );
				}
				return mask;
			}
		}
		#endregion

		#region Private Members
		private void treeControl1_Click(object sender, System.EventArgs e)
		{
			Point p = new Point();
			GetCursorPos(ref p); 
			// The form's client coordinates equal the tree's own coordinates only because the tree
			// sits at (0,0).
			ScreenToClient( Handle.ToInt32(), ref p); 
			Node selectedNode = treeControl1.GetNodeAt(p);
			if ( selectedNode != null )
			{
				if ( ((TagEx)selectedNode.Tag).NodeDescription == NODE_DESCRIPTION.CONTROL_NODE )
				{
					// Reports the stored pressed flag unchanged; it is not toggled here.
					if ( OnTreeControlIndicatorsChangedFREventHandler != null ) 
						OnTreeControlIndicatorsChangedFREventHandler( sender, new CSI3CSCButtonIndicatorsArgs(CS_CSC_ACTION.BTN, ((TagEx)selectedNode.Tag).ChannelID, ((TagEx)selectedNode.Tag).ButtonPressed ) );
		
				}
				else if ( ((TagEx)selectedNode.Tag).NodeDescription == NODE_DESCRIPTION.CHANNEL_NODE )
				{
				// Changes the selection only when at most one node is selected, so a
				// multi-selection is not collapsed by the click.
				if(treeControl1.SelectedNodes.Count <= 1)
					treeControl1.SelectedNode = selectedNode;
				}
			}
		}

		/// <summary>
		/// Looks up a control node by id and re-raises the indicator event with its pressed state.
		/// Needs nodeControls, which exists only in local mode.
		/// </summary>
		public void treeControl1_SelectNode(CSI3CSCButtonIndicatorsParams _Params)
		{
			if ( _Params.action == CS_CSC_ACTION.BTN )
			{
				Node node = GetTreeNode(nodeControls.Nodes, NODE_DESCRIPTION.CONTROL_NODE, _Params.id );
				if ( node != null && OnTreeControlIndicatorsChangedFREventHandler != null ) 
					OnTreeControlIndicatorsChangedFREventHandler(this, new CSI3CSCButtonIndicatorsArgs(_Params.action, _Params.id, ((TagEx)node.Tag).ButtonPressed ));
			}
		}

		/// <summary>
		/// Depth-first preorder search that returns the first node matching both description and
		/// ID, or null when none matches.
		/// </summary>
		public Node GetTreeNode( NodeCollection _col, NODE_DESCRIPTION _nodeDescription, int _id )
		{
			foreach ( Node node in _col )
			{
				if ( ((TagEx)node.Tag).NodeDescription == _nodeDescription && ((TagEx)node.Tag).ChannelID == _id )
					return node;
				Node retNode = GetTreeNode( node.Nodes, _nodeDescription, _id );
				if ( retNode != null )
					return retNode;
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Defaults to true, so channel drags work until disabled.
		/// </summary>
		bool enableDragDrop = true;

		public bool EnableDragDrop
		{
			get
			{
				return (enableDragDrop);
			}
			set
			{
				enableDragDrop = value;
			}
		}
		
		private void treeControl1_NodeDrag(TreeControl tc, StartDragEventArgs e)
		{
			if( enableDragDrop == false )
			{
				// Cancelling stops the tree control's drag entirely while dragging is disabled.
				e.Cancel = true;
				return;
			}
			
			// Only the channel group and channel nodes start a drag, with the Node itself as the
			// copy data; other nodes start no drag-drop.
			if( (e.Node.Tag as TagEx).NodeDescription == NODE_DESCRIPTION.CHANNEL_GROUP ||
				(e.Node.Tag as TagEx).NodeDescription == NODE_DESCRIPTION.CHANNEL_NODE )
			{
				DoDragDrop(e.Node, DragDropEffects.Copy);
			}
		}

		public string GetChannelName(int channelIndex)
		{
			// Throws for an index outside 0..63 and dereferences null in non-local mode.
			return this.NodeCameraArray[channelIndex].Text;
		}

		/// <summary>
		/// Runs on the UI thread through Invoke, so each buffer method it calls takes its direct
		/// path instead of marshalling again.
		/// </summary>
		private void TreeForm_OnSetHardwareChannelBufferHandler(Object Sender, HardwareBufferEventArgs e, bool isEnabled) {
			switch (e.hwType) {
				case (HARDWARE_TYPE.CHANNEL):
					this.HardwareChannelBuffer(e.hwIndex, (ChannelHWSetup)e.hwSettings, isEnabled);
					break;
				case (HARDWARE_TYPE.CONTROL):
					this.HardwareControlBuffer(e.hwIndex, (ControlHWSetup)e.hwSettings);
					break;
				case (HARDWARE_TYPE.SENSOR):
					this.HardwareSensorBuffer(e.hwIndex, (SensorHWSetup)e.hwSettings);
					break;
			}
		}
	}
}
