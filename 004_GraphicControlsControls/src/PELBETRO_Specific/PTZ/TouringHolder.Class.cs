/*
 * Groups a list of tour entries with their channel, the index of the active tour and an optional
 * server address, holding the list by reference.
 */
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class TouringHolder
	{
		private int nChannel;
		private int nActiveTourIndex;
		private string strServerIP = string.Empty;
		private ArrayList vctTouringObject;

		/// <summary>
		/// Leaves channel and active tour index at 0 and the list null.
		/// </summary>
		public TouringHolder()
		{

		}

		/// <summary>
		/// This form does not assign ServerIP, but the field initializer has already set it to the
		/// empty string, so the result matches the other holders' address-less constructors.
		/// </summary>
		public TouringHolder(int _nChannel, int _nActiveTourIndex, ArrayList _vctTouringObject)
		{
			nChannel = _nChannel;
			nActiveTourIndex = _nActiveTourIndex;
			vctTouringObject = _vctTouringObject;
		}

		public TouringHolder(int _nChannel, int _nActiveTourIndex, string _strServerIP, ArrayList _vctTouringObject)
		{
			nChannel = _nChannel;
			nActiveTourIndex = _nActiveTourIndex;
			strServerIP = _strServerIP;
			vctTouringObject = _vctTouringObject;
		}

		#region Properies

		public int Channel
		{
			get
			{
				return nChannel;
			}
			set
			{
				nChannel = value;
			}
		}

		public int ActiveTourIndex
		{
			get
			{
				return nActiveTourIndex;
			}
			set
			{
				nActiveTourIndex = value;
			}
		}
		
		public string ServerIP
		{
			get
			{
				return strServerIP;
			}
			set
			{
				strServerIP = value;
			}
		}

		public ArrayList TouringObjectList
		{
			get
			{
				return vctTouringObject;
			}
			set
			{
				vctTouringObject = value;
			}
		}
		#endregion
	}
}
