/*
 * Event data for one channel's motion areas, together with the tick count supplied by the sender.
 */
using System;
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SetMotionAreasEventArgs : EventArgs
	{
		private int channel;
		private int tickCount;
		/// <summary>
		/// Holds the caller's list itself, so later changes to that list show through here.
		/// </summary>
		private ArrayList motionAreas;

		public SetMotionAreasEventArgs(int _ch, int _tickCount, ArrayList _motionAreas)
		{
			channel = _ch;
			tickCount = _tickCount;
			motionAreas = _motionAreas;
		}

		public int Channel
		{
			get { return channel; }
		}
		public int TickCount
		{
			get { return tickCount; }
		}
		public ArrayList MotionAreas
		{
			get { return motionAreas; }
		}
	}
}
