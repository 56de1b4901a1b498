namespace GraphicControls.Controls.PELBETRO_Specific.Main_Form {
	using System;
	using System.Globalization;
	using System.Threading;
	using CSEnvironment;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;
	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

	/// <summary>
	/// Base of the client's main window. Worker threads do not touch the form: they pass a request
	/// through one of the delegates below with Invoke/BeginInvoke, and the delegate calls the
	/// matching virtual method on the UI thread, which the derived form overrides. The delegates
	/// are created here, bound to the virtual methods, so they reach the derived form's overrides.
	/// </summary>
	public class MainForm : ParentForm {
		#region Fields
		/// <summary>
		/// Resource name of the application icon, shared by the main form and its dialogs.
		/// </summary>
		public static string strAppIconsInResource = "Resources.Graphic_Resources.Main_Panel.Shared.remote.ico";

		protected WORK_MODE workMode;
		protected WORK_MODE workModeOld;
		/// <summary>The mode the form is switching to, set once the switch is done.</summary>
		protected WORK_MODE workModeExpected;

		/// <summary>Analog video standard of the connected recorders (NTSC until one reports PAL).</summary>
		protected ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC;
		protected DVR_SYSTEM dvrSystem = DVR_SYSTEM.SINGLE_SYSTEM;
		/// <summary>True while the video display fills the screen.</summary>
		protected bool fullScreen;
		/// <summary>True from login until the recorder's settings are loaded and the user profile applied.</summary>
		protected bool waitForSettingsToLoad;

		private CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;

		protected ThreadMainFormEventDelegate			SetMainFormDelegate;
		protected ThreadUpdateFromSPKInfoDelegate		UpdateFromSPKInfoDelegate;
		protected ThreadUpdateServerTypeInfoDelegate	UpdateServerTypeInfoDelegate;
		protected ThreadUpdateSystemConfigDelegate		UpdateSystemConfigDelegate;
		protected ThreadUpdateVideoStandardDelegate		UpdateVideoStandardDelegate;
		#endregion

		#region Constructor
		public MainForm() {
			SetMainFormDelegate				= new ThreadMainFormEventDelegate( SetMainForm );
			UpdateFromSPKInfoDelegate		= new ThreadUpdateFromSPKInfoDelegate( UpdateFromSPKInfo );
			UpdateServerTypeInfoDelegate	= new ThreadUpdateServerTypeInfoDelegate( UpdateServerTypeInfo );
			UpdateSystemConfigDelegate		= new ThreadUpdateSystemConfigDelegate( UpdateSystem );
			UpdateVideoStandardDelegate		= new ThreadUpdateVideoStandardDelegate( UpdateAnalogVideoStandard );
		}
		#endregion

		#region Properties
		/// <summary>
		/// Culture of the form's texts. Setting a culture with another name relabels the form
		/// through its GlobalizationInterface.ApplyCurrentUICulture.
		/// </summary>
		public CultureInfo CurrentUICulture {
			get { return currentUICulture; }
			set {
				if( string.Compare( currentUICulture.Name, value.Name, false, CultureInfo.InvariantCulture ) != 0 ) {
					currentUICulture = value;
					GlobalizationInterface globalization = this as GlobalizationInterface;
					if( globalization != null ) {
						globalization.ApplyCurrentUICulture();
					}
				}
			}
		}

		/// <summary>
		/// Current work mode; the previous one is kept in workModeOld.
		/// </summary>
		public virtual WORK_MODE WorkMode {
			get { return workMode; }
			set {
				workModeOld = workMode;
				workMode = value;
			}
		}
		#endregion

		#region Overridable handlers
		/// <summary>
		/// Asks for a change of work mode; the base form switches at once.
		/// </summary>
		protected virtual void RequestWorkMode( WORK_MODE _workMode ) {
			WorkMode = _workMode;
		}

		/// <summary>
		/// Puts the form back to its state with no recorder connected.
		/// </summary>
		protected virtual void ResetDefaults() {
		}

		/// <summary>
		/// Handles one ThreadMainFormEventArgs request on the UI thread.
		/// </summary>
		protected virtual void SetMainForm( object sender, ThreadMainFormEventArgs e ) {
		}

		protected virtual void UpdateFromSPKInfo( object sender, ThreadSPKInfoEventArgs e ) {
		}

		protected virtual void UpdateServerTypeInfo( string _serverIP, SERVER_TYPE _serverType, bool _bDisplaySpotMonitor ) {
		}

		protected virtual void UpdateSystem( object sender, ThreadSystemConfigEventArgs e ) {
		}

		protected virtual void UpdateAnalogVideoStandard( bool palmode ) {
		}
		#endregion
	}
}
