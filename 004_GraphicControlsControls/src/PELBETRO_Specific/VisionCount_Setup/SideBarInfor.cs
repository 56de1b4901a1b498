using System;
using System.Collections;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// One queue-time channel's data in the side bar: its counts and the tracked people shown in
	/// the detail list.
	/// </summary>
	public class QtimeChanelInfor
	{
		public GeneralQTimeInfor GeneralInfor = new GeneralQTimeInfor();
		public ArrayList TrackingViewItems = new ArrayList();

		/// <summary>
		/// A person already listed (same ObjectID) is replaced by the newer item, so a person whose
		/// pickup arrives after the greet keeps one entry; a new person is added at the end.
		/// </summary>
		public void insertTrackingView(TrackingViewItem _item)
		{
			if(_item == null)
				return;

			for(int i = 0; i < TrackingViewItems.Count; i++)
			{
				if(((TrackingViewItem)TrackingViewItems[i]).ObjectID == _item.ObjectID)
				{
					TrackingViewItems[i] = _item;
					return;
				}
			}
			TrackingViewItems.Add(_item);
		}
	}

	/// <summary>
	/// One drive-thru channel's data in the side bar.
	/// </summary>
	public class DriverThruChanelInfor
	{
		public GeneralDriverThruInfor GeneralInfor = new GeneralDriverThruInfor();
	}

	public class GeneralDriverThruInfor
	{
		public int carCount;

		public GeneralDriverThruInfor(int _carCount)
		{
			carCount = _carCount;
		}

		public GeneralDriverThruInfor()
		{
			carCount = 0;
		}
	}

	/// <summary>
	/// The side bar's detail list. With LockColumnSize set, the user cannot drag the column widths.
	/// </summary>
	public class SideBarListView : System.Windows.Forms.ListView
	{
		private bool lockColumnSize = false;

		public bool LockColumnSize
		{
			get { return lockColumnSize; }
			set { lockColumnSize = value; }
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			if(lockColumnSize)
			{
				e.NewWidth = this.Columns[e.ColumnIndex].Width;
				e.Cancel = true;
			}
			base.OnColumnWidthChanging(e);
		}
	}

	#region Thread event args

	public class ThreadTrackingViewItemEventArgs : EventArgs
	{
		public TrackingViewItem m_TrackingViewItem;
		public int ChanId;

		public ThreadTrackingViewItemEventArgs(TrackingViewItem _item, int _chanId)
		{
			m_TrackingViewItem = _item;
			ChanId = _chanId;
		}
	}

	public class ThreadStatisticEventArgs : EventArgs
	{
		public GeneralQTimeInfor m_generalQTimeInfor;
		public int ChanId;

		public ThreadStatisticEventArgs(GeneralQTimeInfor _info, int _chanId)
		{
			m_generalQTimeInfor = _info;
			ChanId = _chanId;
		}
	}

	public class ThreadStatisticDriveThruEventArgs : EventArgs
	{
		public GeneralDriverThruInfor m_generalDriverThruInfor;
		public int ChanId;

		public ThreadStatisticDriveThruEventArgs(GeneralDriverThruInfor _info, int _chanId)
		{
			m_generalDriverThruInfor = _info;
			ChanId = _chanId;
		}
	}

	#endregion
}
