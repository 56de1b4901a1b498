using System;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Event data of an outlook bar whose selected band changed: CurBarIndex is the index of the
	/// band now open.
	/// </summary>
	public class OutlookBarChangedEventArgs : EventArgs
	{
		private int curBarIndex;

		public OutlookBarChangedEventArgs(int _curBarIndex)
		{
			curBarIndex = _curBarIndex;
		}

		public int CurBarIndex
		{
			get { return curBarIndex; }
		}
	}
}
