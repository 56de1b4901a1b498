namespace GraphicControls.Controls.PELBETRO_Specific.PTZ {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using CSEnvironment;
	using CPPWrapper;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;
	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

	/// <summary>
	/// The PTZ control panel of the side panel: direction, zoom, focus and iris buttons (held
	/// while pressed), the speed, the presets, tours and patterns of the camera in Channel (a
	/// preset saved or renamed, a pattern recorded, saved, renamed or deleted from here; tours in
	/// the manager). Every command goes to the host through OnPTZOperationChangedHandler. The
	/// panel keeps, per server and camera, the presets, tours and patterns the recorder reported
	/// (UpdateHolderVector).
	/// </summary>
	public class PTZ : ParentUserControl, GlobalizationInterface {
		#region Delegates and events

		public delegate void UpdateVctHolderAllCamDelegate( object sender, string strServerIP, ArrayList vctPresetHolderAllCam,
			ArrayList vctTouringHolderAllCam, ArrayList vctPatternHolderAllCam, bool bUpdatePreset, bool bUpdateTour, bool bUpdatePattern );
		public delegate void UpdatePTZPanelDelegate( object sender, CSPTZ_CommonMsg csPTZ_CommonMsg );
		public delegate void SetPTZLoadedReadyDelegate( object sender, bool bReady );

		public event PTZOperationChangedEventHandler OnPTZOperationChangedHandler;
		public event UpdateVctHolderAllCamDelegate OnUpdateVctHolderAllCamHandler;
		public event UpdatePTZPanelDelegate OnUpdatePTZPanelHandler;
		public event SetPTZLoadedReadyDelegate OnSetPTZLoadedReadyHandler;

		#endregion

		#region Variables

		private const int c_NumberOfPresets = 10;
		private const int c_MaxSpeed = 10;

		private CultureInfo currentUICulture = CultureInfo.CurrentUICulture;
		private int channel = -1;
		private string serverName = string.Empty;
		private bool onServerSide = true;
		private bool recordingPattern = false;
		private int recordingPatternIndex = -1;
		private bool tourRunning = false;
		private bool patternRunning = false;
		private int speed = 5;

		private ArrayList vctPresetHolderAllCam = new ArrayList();
		private ArrayList vctTouringHolderAllCam = new ArrayList();
		private ArrayList vctPatternHolderAllCam = new ArrayList();

		private ToolTip toolTip = new ToolTip();
		private TrackBar trackBarSpeed;
		private ComboBox comboBoxPreset;
		private ComboBox comboBoxTour;
		private ComboBox comboBoxPattern;
		private Button buttonPresetGo;
		private Button buttonTour;
		private Button buttonPatternRecord;
		private Button buttonPatternRun;
		private ContextMenu contextMenuPreset;
		private ContextMenu contextMenuPattern;
		private Button buttonManage;

		/// <summary>
		/// The preset / tour manager of the camera.
		/// </summary>
		public PresetTourManagerForm frmPTManager = new PresetTourManagerForm();

		/// <summary>
		/// The camera's auxiliary commands.
		/// </summary>
		public Form frmPtzAuxControl = new Form();

		#endregion

		#region Constructor

		public PTZ() {
			InitializeComponent();
			frmPtzAuxControl.Text = "PTZ Aux";
			frmPtzAuxControl.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			frmPtzAuxControl.ShowInTaskbar = false;
			frmPTManager.Send = delegate( object sender, PTZOperationChangedEventArgs e ) { e.channelID = channel; Raise( e ); };
		}

		private Button AddHeldButton( string _text, int _x, int _y, PTZ_OP_CODE _operation, bool _active ) {
			Button button = new Button();
			button.Text = _text;
			button.Bounds = new Rectangle( _x, _y, 30, 26 );
			button.FlatStyle = FlatStyle.Flat;
			button.MouseDown += delegate( object sender, MouseEventArgs e ) { SendOperation( _operation, true, _active ); };
			button.MouseUp += delegate( object sender, MouseEventArgs e ) { SendOperation( _operation, false, _active ); };
			this.Controls.Add( button );
			return button;
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// Directions: 3 x 3 around the centre (the centre is empty).
			AddHeldButton( "\u2196", 4, 4, PTZ_OP_CODE.TILT_LEFT, true );
			AddHeldButton( "\u2191", 36, 4, PTZ_OP_CODE.TILT, true );
			AddHeldButton( "\u2197", 68, 4, PTZ_OP_CODE.TILT_RIGHT, true );
			AddHeldButton( "\u2190", 4, 32, PTZ_OP_CODE.PAN, true );
			AddHeldButton( "\u2192", 68, 32, PTZ_OP_CODE.PAN, false );
			AddHeldButton( "\u2199", 4, 60, PTZ_OP_CODE.TILT_LEFT, false );
			AddHeldButton( "\u2193", 36, 60, PTZ_OP_CODE.TILT, false );
			AddHeldButton( "\u2198", 68, 60, PTZ_OP_CODE.TILT_RIGHT, false );
			// Zoom, focus, iris.
			AddHeldButton( "Z+", 110, 4, PTZ_OP_CODE.ZOOM, true );
			AddHeldButton( "Z-", 142, 4, PTZ_OP_CODE.ZOOM, false );
			AddHeldButton( "F+", 110, 32, PTZ_OP_CODE.FOCUS, true );
			AddHeldButton( "F-", 142, 32, PTZ_OP_CODE.FOCUS, false );
			AddHeldButton( "I+", 110, 60, PTZ_OP_CODE.IRIS_OPEN, true );
			AddHeldButton( "I-", 142, 60, PTZ_OP_CODE.IRIS_CLOSE, true );

			trackBarSpeed = new TrackBar();
			trackBarSpeed.Minimum = 1;
			trackBarSpeed.Maximum = c_MaxSpeed;
			trackBarSpeed.Value = speed;
			trackBarSpeed.Bounds = new Rectangle( 4, 90, 168, 30 );
			trackBarSpeed.ValueChanged += new EventHandler( trackBarSpeed_ValueChanged );
			this.Controls.Add( trackBarSpeed );

			comboBoxPreset = new ComboBox();
			comboBoxPreset.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPreset.Bounds = new Rectangle( 4, 126, 120, 21 );
			this.Controls.Add( comboBoxPreset );
			buttonPresetGo = new Button();
			buttonPresetGo.Text = "Go";
			buttonPresetGo.Bounds = new Rectangle( 128, 125, 44, 23 );
			buttonPresetGo.Click += new EventHandler( buttonPresetGo_Click );
			this.Controls.Add( buttonPresetGo );
			contextMenuPreset = new ContextMenu();
			contextMenuPreset.MenuItems.Add( "Delete", new EventHandler( menuItemDeletePreset_Click ) );
			contextMenuPreset.MenuItems.Add( "Save", new EventHandler( menuItemCreatePreset_Click ) );
			contextMenuPreset.MenuItems.Add( "Rename", new EventHandler( menuItemRenamePreset_Click ) );
			comboBoxPreset.ContextMenu = contextMenuPreset;

			comboBoxTour = new ComboBox();
			comboBoxTour.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxTour.Bounds = new Rectangle( 4, 154, 120, 21 );
			this.Controls.Add( comboBoxTour );
			buttonTour = new Button();
			buttonTour.Text = "Run";
			buttonTour.Bounds = new Rectangle( 128, 153, 44, 23 );
			buttonTour.Click += new EventHandler( buttonTour_Click );
			this.Controls.Add( buttonTour );

			comboBoxPattern = new ComboBox();
			comboBoxPattern.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPattern.Bounds = new Rectangle( 4, 182, 80, 21 );
			this.Controls.Add( comboBoxPattern );
			contextMenuPattern = new ContextMenu();
			contextMenuPattern.MenuItems.Add( "Rename", new EventHandler( menuItemRenamePattern_Click ) );
			contextMenuPattern.MenuItems.Add( "Delete", new EventHandler( menuItemDeletePattern_Click ) );
			comboBoxPattern.ContextMenu = contextMenuPattern;
			buttonPatternRecord = new Button();
			buttonPatternRecord.Text = "Rec";
			buttonPatternRecord.Bounds = new Rectangle( 88, 181, 40, 23 );
			buttonPatternRecord.Click += new EventHandler( buttonPatternRecord_Click );
			this.Controls.Add( buttonPatternRecord );
			buttonPatternRun = new Button();
			buttonPatternRun.Text = "Run";
			buttonPatternRun.Bounds = new Rectangle( 132, 181, 40, 23 );
			buttonPatternRun.Click += new EventHandler( buttonPatternRun_Click );
			this.Controls.Add( buttonPatternRun );
			buttonManage = new Button();
			buttonManage.Text = "Tours...";
			buttonManage.Bounds = new Rectangle( 4, 209, 168, 23 );
			buttonManage.Click += new EventHandler( buttonManage_Click );
			this.Controls.Add( buttonManage );

			this.Name = "PTZ";
			this.Size = new Size( 176, 236 );
			// The side panel's PTZ tab is less tall than the panel: the panel scrolls in it.
			this.AutoScroll = true;
			this.ResumeLayout( false );
			FillLists();
		}

		#endregion

		#region GlobalizationInterface

		public CultureInfo CurrentUICulture {
			get { return currentUICulture; }
			set { currentUICulture = value; ApplyCurrentUICulture(); }
		}

		public void ApplyCurrentUICulture() {
			Invalidate();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The camera under control; -1 for none (the panel is then disabled).
		/// </summary>
		public int Channel {
			get { return channel; }
			set {
				channel = value;
				this.Enabled = channel >= 0;
				FillLists();
			}
		}

		/// <summary>
		/// True on the recorder itself, false in the remote client.
		/// </summary>
		public bool OnServerSide {
			get { return onServerSide; }
			set { onServerSide = value; }
		}

		/// <summary>
		/// True while a pattern is being recorded.
		/// </summary>
		public bool RecordingPatern {
			get { return recordingPattern; }
		}

		#endregion

		#region Commands

		private void SendOperation( PTZ_OP_CODE _operation, bool _btnChecked, bool _active ) {
			PTZOperationChangedEventArgs e = new PTZOperationChangedEventArgs( _operation, _btnChecked, speed, speed, _active );
			e.channelID = channel;
			Raise( e );
		}

		private void Raise( PTZOperationChangedEventArgs e ) {
			if ( OnPTZOperationChangedHandler != null && channel >= 0 )
				OnPTZOperationChangedHandler( this, e );
		}

		private void trackBarSpeed_ValueChanged( object sender, EventArgs e ) {
			int old = speed;
			speed = trackBarSpeed.Value;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.SPEED, true, speed, old );
			args.channelID = channel;
			Raise( args );
		}

		private void buttonPresetGo_Click( object sender, EventArgs e ) {
			int index = comboBoxPreset.SelectedIndex;
			if ( index < 0 || index >= c_NumberOfPresets )
				return;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.PRESET_1 + index, true );
			args.channelID = channel;
			args.nPresetIndex = index;
			args.strPresetName = comboBoxPreset.Text;
			Raise( args );
		}

		/// <summary>
		/// Deletes the selected preset on the camera.
		/// </summary>
		private void menuItemDeletePreset_Click( object sender, EventArgs e ) {
			int index = comboBoxPreset.SelectedIndex;
			if ( index < 0 || index >= c_NumberOfPresets )
				return;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.DELETE_PRESET, true );
			args.channelID = channel;
			args.nPresetIndex = index;
			args.strPresetName = comboBoxPreset.Text;
			Raise( args );
		}

		/// <summary>
		/// Saves the camera's position as the selected preset, under the name the user gives.
		/// </summary>
		private void menuItemCreatePreset_Click( object sender, EventArgs e ) {
			SendPresetName( PTZ_OP_CODE.LOAD_SAVE_PRESET );
		}

		/// <summary>
		/// Renames the selected preset.
		/// </summary>
		private void menuItemRenamePreset_Click( object sender, EventArgs e ) {
			SendPresetName( PTZ_OP_CODE.RENAME_PRESET );
		}

		private void SendPresetName( PTZ_OP_CODE _operation ) {
			int index = comboBoxPreset.SelectedIndex;
			if ( index < 0 || index >= c_NumberOfPresets )
				return;
			string name = PTZNameForm.Ask( this, "Preset name", comboBoxPreset.Text );
			if ( name == null )
				return;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( _operation, true );
			args.channelID = channel;
			args.nPresetIndex = index;
			args.strPresetName = name;
			Raise( args );
		}

		/// <summary>
		/// Opens the preset / tour manager on the selected tour, or on a new one when none is.
		/// </summary>
		private void buttonManage_Click( object sender, EventArgs e ) {
			frmPTManager.Edit( comboBoxTour.SelectedItem as TouringObject );
			frmPTManager.Show();
		}

		private void buttonTour_Click( object sender, EventArgs e ) {
			TouringObject tour = comboBoxTour.SelectedItem as TouringObject;
			tourRunning = !tourRunning;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.TOUR_RUN, tourRunning, speed, speed, tourRunning );
			args.channelID = channel;
			if ( tour != null ) {
				args.nTourIndex = tour.TourIndex;
				args.strTourName = tour.TourName;
				args.nTourCheckedPreset = tour.TourCheckedPreset;
				args.nTourDewellTime = tour.TourDewellTime;
			}
			UpdateRunButtons();
			Raise( args );
		}

		private void buttonPatternRecord_Click( object sender, EventArgs e ) {
			if ( recordingPattern ) {
				StopRecordAndSavePattern();
				return;
			}
			// The selected pattern is recorded again; with none, a new one in the first free slot.
			PatternObject pattern = comboBoxPattern.SelectedItem as PatternObject;
			recordingPatternIndex = pattern != null ? pattern.PatternIndex : -1;
			for ( int i = 0; i < c_NumberOfPresets && recordingPatternIndex < 0; i++ )
				if ( PatternNamed( i ) == null )
					recordingPatternIndex = i;
			if ( recordingPatternIndex < 0 )
				return;
			recordingPattern = true;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.START_RECORD_PATTERN, true );
			args.channelID = channel;
			args.nPatternIndex = recordingPatternIndex;
			UpdateRunButtons();
			Raise( args );
		}

		/// <summary>
		/// The pattern in a slot of the camera, or null.
		/// </summary>
		private PatternObject PatternNamed( int _index ) {
			foreach ( PatternObject pattern in comboBoxPattern.Items )
				if ( pattern.PatternIndex == _index )
					return pattern;
			return null;
		}

		/// <summary>
		/// Ends the recording from the End button and, if the user wants it, saves the recorded
		/// pattern under its name (a new one as "Pattern n").
		/// </summary>
		private void StopRecordAndSavePattern() {
			int index = recordingPatternIndex;
			RequestStopRecordPattern();
			if ( MessageBox.Show( this, "Save the recorded pattern?", "Save pattern", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
				return;
			PatternObject pattern = PatternNamed( index );
			SendPattern( PTZ_OP_CODE.SAVE_PATTERN, index, pattern != null ? pattern.PatterName : "Pattern " + ( index + 1 ).ToString() );
		}

		private void SendPattern( PTZ_OP_CODE _operation, int _index, string _name ) {
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( _operation, true );
			args.channelID = channel;
			args.nPatternIndex = _index;
			args.strPatternName = _name;
			Raise( args );
		}

		/// <summary>
		/// Renames the selected pattern.
		/// </summary>
		private void menuItemRenamePattern_Click( object sender, EventArgs e ) {
			PatternObject pattern = comboBoxPattern.SelectedItem as PatternObject;
			string name = pattern == null ? null : PTZNameForm.Ask( this, "Pattern name", pattern.PatterName );
			if ( name != null )
				SendPattern( PTZ_OP_CODE.RENAME_PATTERN, pattern.PatternIndex, name );
		}

		/// <summary>
		/// Deletes the selected pattern, once the user confirms.
		/// </summary>
		private void menuItemDeletePattern_Click( object sender, EventArgs e ) {
			PatternObject pattern = comboBoxPattern.SelectedItem as PatternObject;
			if ( pattern != null && MessageBox.Show( this, "Delete the pattern " + pattern.PatterName + "?", "Delete pattern", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
				SendPattern( PTZ_OP_CODE.DELETE_PATTERN, pattern.PatternIndex, pattern.PatterName );
		}

		private void buttonPatternRun_Click( object sender, EventArgs e ) {
			PatternObject pattern = comboBoxPattern.SelectedItem as PatternObject;
			patternRunning = !patternRunning;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.PATTERN, patternRunning, speed, speed, patternRunning );
			args.channelID = channel;
			if ( pattern != null ) {
				args.nPatternIndex = pattern.PatternIndex;
				args.strPatternName = pattern.PatterName;
			}
			UpdateRunButtons();
			Raise( args );
		}

		/// <summary>
		/// Ends the pattern recording that is running.
		/// </summary>
		public void RequestStopRecordPattern() {
			if ( !recordingPattern )
				return;
			recordingPattern = false;
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( PTZ_OP_CODE.STOP_RECORD_PATTERN, false );
			args.channelID = channel;
			args.nPatternIndex = recordingPatternIndex;
			UpdateRunButtons();
			Raise( args );
		}

		/// <summary>
		/// A manual move, zoom or focus ends a running tour or pattern; the host sends the command
		/// itself.
		/// </summary>
		public void StopPTZAdvanceAction( PTZOperationChangedEventArgs e ) {
			if ( e == null || e.Operation == PTZ_OP_CODE.TOUR_RUN || e.Operation == PTZ_OP_CODE.PATTERN )
				return;
			tourRunning = false;
			patternRunning = false;
			UpdateRunButtons();
		}

		private void UpdateRunButtons() {
			buttonTour.Text = tourRunning ? "Stop" : "Run";
			buttonPatternRun.Text = patternRunning ? "Stop" : "Run";
			buttonPatternRecord.Text = recordingPattern ? "End" : "Rec";
		}

		public void showToolTipAlways( bool _always ) {
			toolTip.ShowAlways = _always;
		}

		#endregion

		#region Camera state from the recorder

		/// <summary>
		/// Takes the camera's capabilities from the recorder's answer to the PTZ start request.
		/// </summary>
		public void SetInitValue( CSPTZ_CommonMsg _msg ) {
			if ( _msg == null )
				return;
			serverName = _msg.server_name == null ? string.Empty : StringUtils.CopySbyteArrayToString( _msg.server_name );
			if ( _msg.PTZSpeed >= trackBarSpeed.Minimum && _msg.PTZSpeed <= trackBarSpeed.Maximum ) {
				speed = _msg.PTZSpeed;
				trackBarSpeed.Value = _msg.PTZSpeed;
			}
			trackBarSpeed.Enabled = _msg.EnablePTZSpeed;
			comboBoxPreset.Enabled = buttonPresetGo.Enabled = _msg.EnablePreset;
			buttonPatternRecord.Enabled = buttonPatternRun.Enabled = _msg.nPatternSupported > 0;
			ShowRunning( _msg );
			UpdateHolderVector( _msg );
			if ( OnSetPTZLoadedReadyHandler != null )
				OnSetPTZLoadedReadyHandler( this, true );
		}

		/// <summary>
		/// Stores the presets, tours and patterns the recorder reported for one camera, refreshes
		/// the lists and tells the host.
		/// </summary>
		public void UpdateHolderVector( CSPTZ_CommonMsg _msg ) {
			if ( _msg == null )
				return;
			string server = _msg.server_name == null ? serverName : StringUtils.CopySbyteArrayToString( _msg.server_name );
			// The recorder's camera, as Channel holds it.
			int cam = _msg.server_channel_id;

			ArrayList presets = new ArrayList();
			if ( _msg.presetElement != null )
				foreach ( CSPresetElement p in _msg.presetElement )
					if ( p != null && p.chName != null && StringUtils.CopySbyteArrayToString( p.chName ).Length > 0 )
						presets.Add( new PresetObject( StringUtils.CopySbyteArrayToString( p.chName ), p.nIndex ) );
			ArrayList tours = new ArrayList();
			if ( _msg.touringElement != null )
				foreach ( CSTouringElement t in _msg.touringElement )
					if ( t != null && t.chTourName != null && StringUtils.CopySbyteArrayToString( t.chTourName ).Length > 0 )
						tours.Add( new TouringObject( t.nTourIndex, StringUtils.CopySbyteArrayToString( t.chTourName ), t.nTourCheckedPreset, t.nTourDewellTime ) );
			ArrayList patterns = new ArrayList();
			if ( _msg.patternElement != null )
				foreach ( CSPatternElement p in _msg.patternElement )
					if ( p != null && p.chPatternName != null && StringUtils.CopySbyteArrayToString( p.chPatternName ).Length > 0 )
						patterns.Add( new PatternObject( p.nPatternIndex, StringUtils.CopySbyteArrayToString( p.chPatternName ) ) );

			RemoveHolder( vctPresetHolderAllCam, server, cam );
			RemoveHolder( vctTouringHolderAllCam, server, cam );
			RemoveHolder( vctPatternHolderAllCam, server, cam );
			vctPresetHolderAllCam.Add( new PresetHolder( cam, server, presets ) );
			vctTouringHolderAllCam.Add( new TouringHolder( cam, _msg.nActiveTourIndex, server, tours ) );
			vctPatternHolderAllCam.Add( new PatternHolder( cam, _msg.nActivePatternIndex, server, patterns ) );
			FillLists();
			if ( cam == channel && String.Compare( server, serverName, true ) == 0 )
				ShowRunning( _msg );

			if ( OnUpdateVctHolderAllCamHandler != null )
				OnUpdateVctHolderAllCamHandler( this, server, vctPresetHolderAllCam, vctTouringHolderAllCam, vctPatternHolderAllCam, true, true, true );
			if ( OnUpdatePTZPanelHandler != null )
				OnUpdatePTZPanelHandler( this, _msg );
		}

		/// <summary>
		/// The tour and pattern Run buttons show what the camera runs.
		/// </summary>
		private void ShowRunning( CSPTZ_CommonMsg _msg ) {
			tourRunning = _msg.nActiveTourIndex >= 0;
			patternRunning = _msg.nActivePatternIndex >= 0;
			UpdateRunButtons();
		}

		private static void RemoveHolder( ArrayList _holders, string _server, int _channel ) {
			for ( int i = _holders.Count - 1; i >= 0; i-- ) {
				object h = _holders[i];
				string server = h is PresetHolder ? ((PresetHolder)h).ServerIP : (h is TouringHolder ? ((TouringHolder)h).ServerIP : ((PatternHolder)h).ServerIP);
				int channel = h is PresetHolder ? ((PresetHolder)h).Channel : (h is TouringHolder ? ((TouringHolder)h).Channel : ((PatternHolder)h).Channel);
				if ( String.Compare( server, _server, true ) == 0 && ( _channel < 0 || channel == _channel ) )
					_holders.RemoveAt( i );
			}
		}

		/// <summary>
		/// Fills the preset, tour and pattern lists for the current camera; a list keeps its
		/// selected position while it still has one there.
		/// </summary>
		private void FillLists() {
			int[] selected = { comboBoxPreset.SelectedIndex, comboBoxTour.SelectedIndex, comboBoxPattern.SelectedIndex };
			comboBoxPreset.Items.Clear();
			for ( int i = 0; i < c_NumberOfPresets; i++ )
				comboBoxPreset.Items.Add( "Preset " + ( i + 1 ).ToString() );
			foreach ( PresetHolder holder in vctPresetHolderAllCam )
				if ( holder.Channel == channel && String.Compare( holder.ServerIP, serverName, true ) == 0 )
					foreach ( PresetObject preset in holder.PresetObjectList )
						if ( preset.Index >= 0 && preset.Index < c_NumberOfPresets )
							comboBoxPreset.Items[preset.Index] = preset.PresetName;
			comboBoxTour.Items.Clear();
			foreach ( TouringHolder holder in vctTouringHolderAllCam )
				if ( holder.Channel == channel && String.Compare( holder.ServerIP, serverName, true ) == 0 )
					foreach ( TouringObject tour in holder.TouringObjectList )
						comboBoxTour.Items.Add( tour );
			comboBoxPattern.Items.Clear();
			foreach ( PatternHolder holder in vctPatternHolderAllCam )
				if ( holder.Channel == channel && String.Compare( holder.ServerIP, serverName, true ) == 0 )
					foreach ( PatternObject pattern in holder.PatternObjectList )
						comboBoxPattern.Items.Add( pattern );
			comboBoxTour.DisplayMember = "TourName";
			comboBoxPattern.DisplayMember = "PatterName";
			ComboBox[] lists = { comboBoxPreset, comboBoxTour, comboBoxPattern };
			for ( int i = 0; i < lists.Length; i++ )
				if ( selected[i] < lists[i].Items.Count )
					lists[i].SelectedIndex = selected[i];
			frmPTManager.SetLists( comboBoxPreset.Items, comboBoxTour.Items, comboBoxPattern.Items );
		}

		public void RemovePresetFromVctPresetHolderAllCam( string _serverIP ) {
			RemoveHolder( vctPresetHolderAllCam, _serverIP, -1 );
			FillLists();
		}

		public void RemoveTourFromVctTouringHolderAllCam( string _serverIP ) {
			RemoveHolder( vctTouringHolderAllCam, _serverIP, -1 );
			FillLists();
		}

		public void RemovePatternFromVctPatternHolderAllCam( string _serverIP ) {
			RemoveHolder( vctPatternHolderAllCam, _serverIP, -1 );
			FillLists();
		}

		/// <summary>
		/// Leaves the camera: stops a pattern recording and empties the state.
		/// </summary>
		public void CleanUp() {
			RequestStopRecordPattern();
			tourRunning = false;
			patternRunning = false;
			UpdateRunButtons();
			if ( frmPTManager.Visible )
				frmPTManager.CloseDialog();
			if ( OnSetPTZLoadedReadyHandler != null )
				OnSetPTZLoadedReadyHandler( this, false );
		}

		#endregion
	}

	/// <summary>
	/// Lists the presets, tours and patterns of the camera under control, and edits one tour: its
	/// name, the presets it visits (in preset order) and the dwell time at each. Save sends a new
	/// or renamed tour whole (ADD_TO_TOUR), else the changed presets (TOUR_ADD_PRESET) and dwell
	/// time (TOUR_SET_DELAY), through Send; Delete (confirmed) deletes the tour (DELETE_TOUR).
	/// </summary>
	public class PresetTourManagerForm : Form {
		private const int c_NumberOfTours = 10;

		private ListBox listBox = new ListBox();
		private TextBox textBoxTourName = new TextBox();
		private CheckedListBox checkedListBoxPresets = new CheckedListBox();
		private NumericUpDown numericDwellTime = new NumericUpDown();
		private Button buttonNewTour = new Button();
		private Button buttonSave = new Button();
		private Button buttonDeleteTour = new Button();
		private IList tours = new ArrayList();
		/// <summary>
		/// The tour being edited, as the recorder last reported it; a new tour has no name yet.
		/// </summary>
		private TouringObject tour = new TouringObject();

		/// <summary>
		/// Sends a tour command to the camera (the panel's host).
		/// </summary>
		internal PTZOperationChangedEventHandler Send;

		public PresetTourManagerForm() {
			this.Text = "Presets / Tours";
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.Size = new Size( 220, 392 );
			listBox.Bounds = new Rectangle( 4, 4, 204, 108 );
			this.Controls.Add( listBox );
			textBoxTourName.Bounds = new Rectangle( 4, 118, 204, 20 );
			this.Controls.Add( textBoxTourName );
			checkedListBoxPresets.Bounds = new Rectangle( 4, 144, 204, 154 );
			checkedListBoxPresets.CheckOnClick = true;
			this.Controls.Add( checkedListBoxPresets );
			numericDwellTime.Bounds = new Rectangle( 4, 304, 60, 20 );
			numericDwellTime.Minimum = 1;
			numericDwellTime.Maximum = 60;
			numericDwellTime.Value = 5;
			this.Controls.Add( numericDwellTime );
			buttonNewTour.Text = "New";
			buttonNewTour.Bounds = new Rectangle( 70, 302, 66, 23 );
			buttonNewTour.Click += delegate( object sender, EventArgs e ) { Edit( null ); };
			this.Controls.Add( buttonNewTour );
			buttonSave.Text = "Save";
			buttonSave.Bounds = new Rectangle( 142, 302, 66, 23 );
			buttonSave.Click += new EventHandler( buttonSave_Click );
			this.Controls.Add( buttonSave );
			buttonDeleteTour.Text = "Delete";
			buttonDeleteTour.Bounds = new Rectangle( 142, 330, 66, 23 );
			buttonDeleteTour.Click += new EventHandler( buttonDeleteTour_Click );
			this.Controls.Add( buttonDeleteTour );
		}

		internal void SetLists( IList _presets, IList _tours, IList _patterns ) {
			listBox.Items.Clear();
			foreach ( object o in _presets )
				listBox.Items.Add( o.ToString() );
			foreach ( TouringObject t in _tours )
				listBox.Items.Add( "Tour: " + t.TourName );
			foreach ( PatternObject p in _patterns )
				listBox.Items.Add( "Pattern: " + p.PatterName );
			for ( int i = 0; i < _presets.Count; i++ )
				if ( i < checkedListBoxPresets.Items.Count )
					checkedListBoxPresets.Items[i] = _presets[i].ToString();
				else
					checkedListBoxPresets.Items.Add( _presets[i].ToString() );
			tours = _tours;
			// The tour being edited, as the recorder now holds it; a new one once it was deleted.
			bool listed = tour.TourName.Length == 0;
			foreach ( TouringObject t in _tours )
				if ( t.TourIndex == tour.TourIndex ) {
					tour = t;
					listed = true;
				}
			if ( !listed )
				Edit( null );
		}

		/// <summary>
		/// Shows a tour to edit; null starts a new tour in the first free tour slot.
		/// </summary>
		public void Edit( TouringObject _tour ) {
			tour = _tour;
			if ( tour == null ) {
				tour = new TouringObject();
				for ( int i = 0; i < c_NumberOfTours && tour.TourIndex < 0; i++ ) {
					tour.TourIndex = i;
					foreach ( TouringObject t in tours )
						if ( t.TourIndex == i )
							tour.TourIndex = -1;
				}
			}
			textBoxTourName.Text = tour.TourName.Length > 0 ? tour.TourName : "Tour " + ( tour.TourIndex + 1 ).ToString();
			for ( int i = 0; i < checkedListBoxPresets.Items.Count; i++ )
				checkedListBoxPresets.SetItemChecked( i, Array.IndexOf( tour.TourCheckedPreset, i ) >= 0 );
			if ( tour.TourDewellTime >= numericDwellTime.Minimum && tour.TourDewellTime <= numericDwellTime.Maximum )
				numericDwellTime.Value = tour.TourDewellTime;
		}

		private void buttonSave_Click( object sender, EventArgs e ) {
			if ( tour.TourIndex < 0 || Send == null )
				return;
			// The checked presets in preset order, then empty (-1) slots.
			int[] presets = new int[c_NumberOfTours];
			for ( int i = 0; i < presets.Length; i++ )
				presets[i] = -1;
			foreach ( int index in checkedListBoxPresets.CheckedIndices )
				presets[Array.IndexOf( presets, -1 )] = index;
			int dwellTime = (int)numericDwellTime.Value;
			bool presetsChanged = tour.TourCheckedPreset == null || String.Join( ",", presets ) != String.Join( ",", tour.TourCheckedPreset );
			if ( tour.TourName != textBoxTourName.Text )
				SendTour( PTZ_OP_CODE.ADD_TO_TOUR, presets, dwellTime );
			else {
				if ( presetsChanged )
					SendTour( PTZ_OP_CODE.TOUR_ADD_PRESET, presets, dwellTime );
				if ( tour.TourDewellTime != dwellTime )
					SendTour( PTZ_OP_CODE.TOUR_SET_DELAY, presets, dwellTime );
			}
		}

		/// <summary>
		/// Deletes the tour being edited, when the recorder has it and the user confirms.
		/// </summary>
		private void buttonDeleteTour_Click( object sender, EventArgs e ) {
			if ( tour.TourIndex < 0 || tour.TourName.Length == 0 || Send == null )
				return;
			if ( MessageBox.Show( this, "Delete the tour " + tour.TourName + "?", "Delete tour", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
				SendTour( PTZ_OP_CODE.DELETE_TOUR, tour.TourCheckedPreset, tour.TourDewellTime );
		}

		private void SendTour( PTZ_OP_CODE _operation, int[] _presets, int _dwellTime ) {
			PTZOperationChangedEventArgs args = new PTZOperationChangedEventArgs( _operation, true );
			args.nTourIndex = tour.TourIndex;
			args.strTourName = textBoxTourName.Text;
			args.nTourCheckedPreset = _presets;
			args.nTourDewellTime = _dwellTime;
			Send( this, args );
		}

		public void CloseDialog() {
			this.Hide();
		}
	}

	/// <summary>
	/// Asks the user for the name of a preset or pattern.
	/// </summary>
	internal class PTZNameForm : Form {
		private TextBox textBoxName = new TextBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		private PTZNameForm( string _title, string _name ) {
			this.Text = _title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ClientSize = new Size( 212, 58 );
			textBoxName.Bounds = new Rectangle( 4, 4, 204, 20 );
			textBoxName.MaxLength = 31;
			textBoxName.Text = _name;
			this.Controls.Add( textBoxName );
			buttonOK.Text = "OK";
			buttonOK.Bounds = new Rectangle( 70, 30, 66, 23 );
			buttonOK.DialogResult = DialogResult.OK;
			this.Controls.Add( buttonOK );
			buttonCancel.Text = "Cancel";
			buttonCancel.Bounds = new Rectangle( 142, 30, 66, 23 );
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add( buttonCancel );
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>
		/// The name the user gave, or null when cancelled or left empty.
		/// </summary>
		internal static string Ask( IWin32Window _owner, string _title, string _name ) {
			using ( PTZNameForm form = new PTZNameForm( _title, _name ) ) {
				if ( form.ShowDialog( _owner ) != DialogResult.OK || form.textBoxName.Text.Trim().Length == 0 )
					return null;
				return form.textBoxName.Text.Trim();
			}
		}
	}
}
