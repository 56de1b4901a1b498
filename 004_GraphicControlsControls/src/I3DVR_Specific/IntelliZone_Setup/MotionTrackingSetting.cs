namespace GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup {
	using System;
	using System.Collections;

	/// <summary>
	/// One channel's motion tracking settings as MotionTrackingDlg edits them: the active period,
	/// the pan/tilt range and start position, and the tracking values.
	/// </summary>
	public class MotionTrackingChannelSetting {
		public bool bMotionTrackingSupport;
		public bool bMotionTrackingEnabled;

		public int nStartHour;
		public int nStartMin;
		public int nEndHour;
		public int nEndMin;

		public int nRangePanLeftAngle;
		public int nRangePanRightAngle;
		public bool bPanEnabled;
		public int nMinimumTiltAngle;
		public bool bTiltEnabled;

		public int nStartPosPan;
		public int nStartPosTilt;
		public int nStartPosReturn;

		public int nPanAngle;
		public int nTiltAngle;
		public int nSensitivity;
		public bool bFlipCamera;
		public bool bPtzModeEnabled;

		public void CloneFrom( MotionTrackingChannelSetting _src ) {
			bMotionTrackingSupport = _src.bMotionTrackingSupport;
			bMotionTrackingEnabled = _src.bMotionTrackingEnabled;
			nStartHour = _src.nStartHour;
			nStartMin = _src.nStartMin;
			nEndHour = _src.nEndHour;
			nEndMin = _src.nEndMin;
			nRangePanLeftAngle = _src.nRangePanLeftAngle;
			nRangePanRightAngle = _src.nRangePanRightAngle;
			bPanEnabled = _src.bPanEnabled;
			nMinimumTiltAngle = _src.nMinimumTiltAngle;
			bTiltEnabled = _src.bTiltEnabled;
			nStartPosPan = _src.nStartPosPan;
			nStartPosTilt = _src.nStartPosTilt;
			nStartPosReturn = _src.nStartPosReturn;
			nPanAngle = _src.nPanAngle;
			nTiltAngle = _src.nTiltAngle;
			nSensitivity = _src.nSensitivity;
			bFlipCamera = _src.bFlipCamera;
			bPtzModeEnabled = _src.bPtzModeEnabled;
		}
	}

	/// <summary>
	/// Motion tracking settings of all 64 channels. Copies are made member by member, so a
	/// dialog's working copy never shares a channel with the settings it was given.
	/// </summary>
	public class MotionTrackingSetting {
		public const int MAX_CHANNEL = 64;

		public MotionTrackingChannelSetting[] motionTrackingChannelSetting;

		public void Init() {
			motionTrackingChannelSetting = new MotionTrackingChannelSetting[MAX_CHANNEL];
			for ( int i = 0; i < MAX_CHANNEL; i++ )
				motionTrackingChannelSetting[i] = new MotionTrackingChannelSetting();
		}

		public void CloneFrom( MotionTrackingSetting _src ) {
			for ( int i = 0; i < MAX_CHANNEL; i++ )
				motionTrackingChannelSetting[i].CloneFrom( _src.motionTrackingChannelSetting[i] );
		}

		public void CloneTo( MotionTrackingSetting _dst ) {
			_dst.CloneFrom( this );
		}
	}

	#region Thread event args

	/// <summary>
	/// Carries the zone block table to the thread that owns the controls.
	/// </summary>
	internal class ThreadIZBlockEventArgs : EventArgs {
		internal Hashtable blocks;

		public ThreadIZBlockEventArgs( Hashtable _blocks ) {
			blocks = _blocks;
		}
	}

	/// <summary>
	/// A GET leaves trackers null; a SET carries the table that replaces the trackers.
	/// </summary>
	public class ThreadIZEventArgs : EventArgs {
		internal IZ_OPERATION operation;
		internal Hashtable trackers;

		public ThreadIZEventArgs( IZ_OPERATION _operation ) {
			operation = _operation;
		}

		public ThreadIZEventArgs( IZ_OPERATION _operation, Hashtable _trackers ) {
			operation = _operation;
			trackers = _trackers;
		}
	}

	internal class ThreadIZReadyFlagEventArgs : EventArgs {
		internal bool readyFlag;

		public ThreadIZReadyFlagEventArgs( bool _readyFlag ) {
			readyFlag = _readyFlag;
		}
	}

	/// <summary>
	/// A GET leaves setting null; a SET carries the settings that replace the current ones.
	/// </summary>
	public class ThreadMotionTrackingEventArgs : EventArgs {
		internal MT_OPERATON operation;
		internal MotionTrackingSetting setting;

		public ThreadMotionTrackingEventArgs( MT_OPERATON _operation ) {
			operation = _operation;
		}

		public ThreadMotionTrackingEventArgs( MT_OPERATON _operation, MotionTrackingSetting _setting ) {
			operation = _operation;
			setting = _setting;
		}
	}

	#endregion
}
