/*
 * Describes one disk for storage setup: its path, drive type, recording flags, space figures,
 * status mask, time range and volume name. The constructor fills every field, and most properties
 * can then be changed freely. The begin and end times are guarded by ValidTime: the constructor
 * only copies them, and their setters only accept them, while ValidTime is true. The two
 * seconds-based properties convert those times to and from a count of seconds measured from
 * ENV_CONSTS.UTC_START_DATE.
 */
using System;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Storage;
using GraphicControls.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
	public class StorageHardDisk
	{	
		private string		path				= string.Empty;
		private DRIVE_TYPE	type				= DRIVE_TYPE.DRIVE_UNKNOWN;
		private	bool		recordable			= false;
		private bool		overwrite			= false;
		private long		totalSpace			= 0;
		private	long		freeSpace			= 0;
		private long		reservedSpace		= 0;
		private	long		minimumReservedSpace = 0;
		private ushort		driveStatusMask		= 0;
		private bool		validTime			= false;
		private DateTime	beginTime			= ENV_CONSTS.UTC_START_DATE;
		private DateTime	endTime				= ENV_CONSTS.UTC_START_DATE;
		private	bool		reformat			= false;
		private string		volumeName			= string.Empty;

		public StorageHardDisk(string _path, bool _recordable, bool _overwrite, 
								ushort _driveStatusMask, long _totalSpace, long _freeSpace, 
								long _reservedSpace, long _minimumReservedSpace, 
								bool _validTime, DateTime _beginTime, DateTime _endTime, 
								bool _reformat, int _driveType, string _volumeName)
		{
			this.path = _path;
			this.recordable = _recordable;
			this.overwrite = _overwrite;
			this.driveStatusMask = _driveStatusMask;
			this.totalSpace = _totalSpace;
			this.freeSpace = _freeSpace;
			this.reservedSpace = _reservedSpace;
			this.minimumReservedSpace = _minimumReservedSpace;
			this.validTime = _validTime;
			// The int is cast directly to DRIVE_TYPE, so a number with no matching member is kept
			// as it is.
			this.type = (DRIVE_TYPE)_driveType;

			// When _validTime is false the passed times are dropped and both times stay at
			// ENV_CONSTS.UTC_START_DATE.
			if( _validTime)
			{
				this.beginTime = _beginTime;
				this.endTime = _endTime;
			}
			this.reformat = _reformat;
		
			this.volumeName = _volumeName;
		}

		public string Path
		{
			get{ return this.path;}
			set{ this.path = value;}
		}

		public DRIVE_TYPE Type
		{
			get{ return this.type;}
		}

		public bool Recordable
		{
			get{ return this.recordable;}
			set{this.recordable = value;}
		}

		public bool Overwrite
		{
			get{ return this.overwrite;}
			set{this.overwrite = value;}
		}

		public ushort DriveStatusMask
		{
			get{ return this.driveStatusMask;}
		}

		public long TotalSpace
		{
			get{ return this.totalSpace;}
			set{this.totalSpace = value;}
		}

		public long FreeSpace
		{
			get{ return this.freeSpace;}
			set{this.freeSpace = value;}
		}

		public long ReservedSpace
		{
			get{ return this.reservedSpace;}
			set{this.reservedSpace = value;}
		}

		public long MinimumReservedSpace
		{
			get{ return this.minimumReservedSpace;}
			set{this.minimumReservedSpace = value;}
		}

		public bool ValidTime
		{
			get{ return this.validTime;}
			// Changing this flag leaves the stored times as they are; it only decides whether
			// later time setters take effect.
			set{this.validTime = value;}
		}
	
		public DateTime BeginTime
		{
			get{ return this.beginTime;}
			set
			{
				if( ! this.validTime) return;
				this.beginTime = value;
			}
		}
		
		public DateTime EndTime
		{
			get{ return this.endTime;}
			set
			{
				if( ! this.validTime) return;
				this.endTime = value;
			}
		}

		public double BeginTimeInUtcSeconds
		{
			get
			{
				// The stored time is converted to UTC before the start date is subtracted, so the
				// result counts seconds from ENV_CONSTS.UTC_START_DATE.
				TimeSpan timeSpan = this.beginTime.ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE);
				return timeSpan .TotalSeconds;
			}
			set
			{
				if( ! this.validTime) return;
				// For example, 3600 gives one hour after ENV_CONSTS.UTC_START_DATE, which is then
				// converted to local time for storage.
				this.beginTime = ENV_CONSTS.UTC_START_DATE.AddSeconds(value).ToLocalTime();
			}
		}
		
		public double EndTimeInUtcSeconds
		{
			get
			{
				TimeSpan timeSpan = this.endTime.ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE);
				return timeSpan .TotalSeconds;
			}
			set
			{
				if( ! this.validTime) return;
				// Zero is a special value here: it sets the end time to midnight today instead of
				// to the start date.
				if( value == 0)
				{
					this.endTime = DateTime.Today;
					return;
				}
				this.endTime = ENV_CONSTS.UTC_START_DATE.AddSeconds(value).ToLocalTime();
			}
		}

		public bool Reformat
		{
			get{ return this.reformat;}
			set{this.reformat = value;}
		}

		/// <summary>
		/// Shares the type field with the read-only Type property, so setting this also changes
		/// what Type returns.
		/// </summary>
		public DRIVE_TYPE DiskDriveType
		{
			get{ return this.type;}
			set{this.type = value;}
		}

		public string VolumeName
		{
			get{ return this.volumeName;}
			set{this.volumeName = value;}
		}
	}
}
