namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar {
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Reflection;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Controls;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;
	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

	#region Enums

	/// <summary>
	/// Tabs of the archive bar.
	/// </summary>
	public enum ArchieveTabs : int {
		PipeDreamBackup = 0,
	}

	/// <summary>
	/// Icons of the side panel's image list used by the bars (same list as NODE_IMAGE_DESCRIPTION).
	/// </summary>
	public enum PanelImages : int {
		Camera1 = NODE_IMAGE_DESCRIPTION.ADM_ARCHIVE_GROUP,
	}

	#endregion

	#region Tree node data

	/// <summary>
	/// What a node of the hardware tree stands for: its role, the index of its channel, sensor or
	/// control, and whether that button is pressed (on).
	/// </summary>
	public class TagEx {
		private NODE_DESCRIPTION nodeDescription;
		private int channelID;
		private bool buttonPressed;

		public TagEx( NODE_DESCRIPTION _nodeDescription, int _channelID ) {
			nodeDescription = _nodeDescription;
			channelID = _channelID;
		}

		public NODE_DESCRIPTION NodeDescription	{ get { return nodeDescription; } }
		public int ChannelID					{ get { return channelID; } }
		public bool ButtonPressed				{ get { return buttonPressed; } set { buttonPressed = value; } }
	}

	/// <summary>
	/// Captions of the hardware tree's root and its three group nodes.
	/// </summary>
	public class NodeText {
		public string nodeRoot;
		public string nodeChannel;
		public string nodeSensors;
		public string nodeControls;

		public NodeText( string _nodeRoot, string _nodeChannel, string _nodeSensors, string _nodeControls ) {
			nodeRoot = _nodeRoot;
			nodeChannel = _nodeChannel;
			nodeSensors = _nodeSensors;
			nodeControls = _nodeControls;
		}
	}

	/// <summary>
	/// Setup of one channel, sensor or control handed to the tree: hwSettings is a ChannelHWSetup,
	/// SensorHWSetup or ControlHWSetup as hwType says.
	/// </summary>
	public class HardwareBufferEventArgs : EventArgs {
		public HARDWARE_TYPE hwType;
		public int hwIndex;
		public object hwSettings;
		public bool isEnabled;

		public HardwareBufferEventArgs( HARDWARE_TYPE _hwType, int _hwIndex, object _hwSettings, bool _isEnabled ) {
			hwType = _hwType;
			hwIndex = _hwIndex;
			hwSettings = _hwSettings;
			isEnabled = _isEnabled;
		}
	}

	#endregion

	/// <summary>
	/// Caption strip of a side-panel bar: "PreText Text PostText" and an arrow button; a click on
	/// the strip raises ArrowClick.
	/// </summary>
	public class TitleBar : Control {
		private string preText;
		private string postText;
		private ArrowButton arrow;

		public event EventHandler ArrowClick;

		public TitleBar( string _preText, string _text, string _postText, ArrowButton _arrow ) {
			SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true );
			preText = _preText;
			Text = _text;
			postText = _postText;
			arrow = _arrow;
			Height = 24;
			Dock = DockStyle.Top;
		}

		public string PreText	{ get { return preText; }	set { preText = value; Invalidate(); } }
		public string PostText	{ get { return postText; }	set { postText = value; Invalidate(); } }
		public ArrowButton Arrow	{ get { return arrow; }		set { arrow = value; Invalidate(); } }

		protected override void OnClick( EventArgs e ) {
			base.OnClick( e );
			if( ArrowClick != null )
				ArrowClick( this, e );
		}

		protected override void OnPaint( PaintEventArgs e ) {
			Rectangle rect = ClientRectangle;
			using( SolidBrush back = new SolidBrush( BackColor ) )
				e.Graphics.FillRectangle( back, rect );
			string caption = String.Join( " ", new string[] { preText, Text, postText } ).Trim();
			using( SolidBrush fore = new SolidBrush( ForeColor ) )
			using( StringFormat format = new StringFormat() ) {
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				e.Graphics.DrawString( caption, Font, fore, new Rectangle( rect.X + 4, rect.Y, rect.Width - 24, rect.Height ), format );
			}
			if( arrow != ArrowButton.None && rect.Width > 20 ) {
				int cx = rect.Right - 12, cy = rect.Top + rect.Height / 2;
				Point[] glyph = ( arrow == ArrowButton.UpArrow )
					? new Point[] { new Point( cx - 4, cy + 2 ), new Point( cx + 4, cy + 2 ), new Point( cx, cy - 2 ) }
					: new Point[] { new Point( cx - 4, cy - 2 ), new Point( cx + 4, cy - 2 ), new Point( cx, cy + 2 ) };
				using( SolidBrush fore = new SolidBrush( ForeColor ) )
					e.Graphics.FillPolygon( fore, glyph );
			}
		}
	}

	/// <summary>
	/// Base of the side panel's bars: a TitleBar over a tab control whose pages the derived bar
	/// builds in OnAddPage, counting them in countTabPage. Setting CurrentUICulture to a culture
	/// with another name relabels the bar through ApplyCurrentUICulture.
	/// </summary>
	public class OutlookTitlebarBase : ParentUserControl, GlobalizationInterface {
		#region Fields
		protected int countTabPage;
		protected CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
		protected readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		protected readonly string stringResourceFileName = Resources.RESOURCES.MAIN_PANEL.OUTLOOKTITLEBAR_PANEL.STRING_RESOURCE_FILE_NAME;

		private TitleBar titleBar;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl;
		#endregion

		public OutlookTitlebarBase( string preText, string text, string postText, ArrowButton arrow, EventHandler arrowClick ) {
			titleBar = new TitleBar( preText, text, postText, arrow );
			if( arrowClick != null )
				titleBar.ArrowClick += arrowClick;
			tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
			tabControl.Location = new Point( 0, titleBar.Height );
			tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		#region Properties
		public TitleBar TitleBar {
			get { return titleBar; }
		}

		public Crownwood.DotNetMagic.Controls.TabControl TabControl {
			get { return tabControl; }
		}

		public virtual CultureInfo CurrentUICulture {
			get { return cultureInfo; }
			set {
				if( string.Compare( cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture ) == 0 )
					return;
				cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}
		#endregion

		/// <summary>
		/// Reloads the bar's texts for CurrentUICulture.
		/// </summary>
		public virtual void ApplyCurrentUICulture() {
		}

		/// <summary>
		/// Builds the next tab page; the base adds nothing.
		/// </summary>
		protected virtual void OnAddPage( object sender, EventArgs e ) {
		}
	}
}
