#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class RecordingDisplaySetup : ParentUserControl, SetupPageInterface, GlobalizationInterface
	{
		#region Setup page interface

		/// <summary>
		/// The settings last loaded or saved; HasChanged is measured against them.
		/// </summary>
		private SetupPageLastSettings lastSettings;

		public object LastLoadedOrSavedSettings
		{
			get { return this.lastSettings.LastLoadedOrSavedSettings; }
			set { this.lastSettings.LastLoadedOrSavedSettings = value; }
		}

		public bool HasChanged
		{
			get { return this.lastSettings.HasChanged; }
			set { this.lastSettings.HasChanged = value; }
		}

		#endregion

		#region CommonGlobalization Variables

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				if (!Equals(this.cultureInfo, value))
				{
					this.cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public void ApplyCurrentUICulture()
		{
		}

		#endregion

		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Start/End

		public RecordingDisplaySetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "recordingDisplaySetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
