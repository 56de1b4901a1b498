/*
 * Carries a storage setup action together with its optional data: the stop-when-full flag, an
 * array of disks and a network storage entry. Every shorter constructor chains into the
 * four-argument one. It passes false for the flag and null for whichever of the disks or network
 * storage it does not take, so readers must check Disks and NetworkStorage for null.
 */
using System;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
	/// <summary>
	/// Summary description for ThreadStorageSetupEventArgs.
	/// </summary>
	/// 
	public class ThreadStorageSetupEventArgs :EventArgs
	{
		STORAGE_SETUP_ACTION action;
		bool stopRecordingWhenFull;
		StorageHardDisk[] disks;
		NetworkStorage networkStorage;

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action):this(_action, false, null)
		{
		}

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action, bool _stopRecordingWhenFull):this(_action, _stopRecordingWhenFull, null)
		{
		}

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action, StorageHardDisk[] _disks):this(_action, false, _disks)
		{
		}

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action, bool _stopRecordingWhenFull, StorageHardDisk[] _disks):this(_action, _stopRecordingWhenFull, _disks, null)
		{
		}

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action, NetworkStorage _networkStorage):this(_action, false, null, _networkStorage)
		{
		}

		public ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION _action, bool _stopRecordingWhenFull, StorageHardDisk[] _disks, NetworkStorage _networkStorage)
		{
			this.action = _action;
			this.stopRecordingWhenFull = _stopRecordingWhenFull;
			// The caller's array reference is kept, so later changes to that array are seen
			// through Disks.
			this.disks = _disks;
			this.networkStorage = _networkStorage;
		}
		public STORAGE_SETUP_ACTION Action
		{
			get{ return this.action;}
		}
		public NetworkStorage NetworkStorage
		{
			get{ return this.networkStorage;}
		}
		/// <summary>
		/// Visible only inside this assembly.
		/// </summary>
		internal bool StopRecordingWhenFull
		{
			get{ return this.stopRecordingWhenFull;}
		}
		public StorageHardDisk[] Disks
		{
			get{ return this.disks;}
		}
	}
}
