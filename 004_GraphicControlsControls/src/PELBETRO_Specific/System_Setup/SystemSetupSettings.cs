using System;
using System.Collections;
using System.Windows.Forms;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	#region Delegates

	public delegate void FillVLAControlComboboxDelegate( ArrayList _vctEnabledControl );
	internal delegate void ThreadSetPortSetupSelegate( string[] _ports );
	public delegate void PTZPortChangedDelegate( object sender, string _portName );
	internal delegate void ApplyVersionControlDelegate( CSCOMPATIBLE_VERSION _version );

	#endregion

	/// <summary>
	/// The weekly restart: per day of the week whether the recorder restarts, at which time of
	/// day (seconds, UTC) and how; and the account it logs on with afterwards.
	/// </summary>
	public class RestartSetup
	{
		public bool[] DOWEnabled = new bool[7];
		public double[] DOWUtcRestartTime = new double[7];
		public int[] RestartMode = new int[7];
		public bool AutoLogon;
		public string UserName = string.Empty;
		public string Password = string.Empty;
		public string ConfirmPassword = string.Empty;
	}

	/// <summary>
	/// Daily clock synchronisation: whether it runs and at which time of day (seconds).
	/// </summary>
	public class TimeSyncSetup
	{
		public bool enable;
		public double time;
	}

	public class WatermarkSetup
	{
		public bool Enabled;
		public bool Display;
	}

	/// <summary>
	/// Serial port and speed of the PTZ watchdog.
	/// </summary>
	public class PTZ_WatchdogSetup
	{
		public string portName;
		public int portSpeed;

		public PTZ_WatchdogSetup(string _portName, int _portSpeed)
		{
			portName = _portName;
			portSpeed = _portSpeed;
		}
	}

	/// <summary>
	/// Serial port and speed of the JKC device.
	/// </summary>
	public class JKCSetup
	{
		public string portName;
		public int portSpeed;

		public JKCSetup(string _portName, int _portSpeed)
		{
			portName = _portName;
			portSpeed = _portSpeed;
		}
	}

	/// <summary>
	/// What happens on video loss: an alarm (driving control nControl, one-based, for the given
	/// time) and a sound.
	/// </summary>
	public class VideoLossAlarmSetup
	{
		public bool bIsEnableAlarm;
		public bool bIsEnableSound;
		public int nControl;
		public int nHours;
		public int nMinutes;
		public int nSeconds;
	}

	/// <summary>
	/// One system setup action and the setting it carries (RestartSetup, WatermarkSetup ...).
	/// </summary>
	public class ThreadSystemSetupEventArgs : EventArgs
	{
		public SYSTEM_SETUP_ACTION action;
		public object setup;

		public ThreadSystemSetupEventArgs(SYSTEM_SETUP_ACTION _action) : this(_action, null)
		{
		}

		public ThreadSystemSetupEventArgs(SYSTEM_SETUP_ACTION _action, object _setup)
		{
			action = _action;
			setup = _setup;
		}
	}

	/// <summary>
	/// The page a settings import or export runs for.
	/// </summary>
	internal class ImportExportDialogThreadState
	{
		internal SystemSetup page;

		internal ImportExportDialogThreadState(SystemSetup _page)
		{
			page = _page;
		}
	}

	/// <summary>
	/// Shown while settings are imported.
	/// </summary>
	internal class WaitingForImportForm : Form
	{
		internal WaitingForImportForm()
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
