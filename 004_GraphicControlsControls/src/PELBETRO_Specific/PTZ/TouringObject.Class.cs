/*
 * Holds one tour: its index, name, an array of preset numbers and a dwell time. The parameterless
 * constructor builds a ten-slot array and marks every value unset with -1.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class TouringObject
	{
		private int nTourIndex;
		private string strTourName;
		private int[] nTourCheckedPreset;
		private int nTourDewellTime;

		public TouringObject()
		{
			strTourName = "";
			nTourIndex = -1;
			// The parameterless form always makes exactly ten slots. The other constructor stores
			// the caller's array as is, so its length may differ and the array is shared, not
			// copied.
			nTourCheckedPreset = new int[10];

			// Fills each slot with -1 instead of the array default of 0.
			for (int i=0; i<10;i++)
			{
				nTourCheckedPreset[i]=-1;
			}
		
			nTourDewellTime = -1;
		}

		public TouringObject(int _nTourIndex, string _strTourName, int[] _nTourCheckedPreset, int _nTourDewellTime)
		{
			nTourIndex = _nTourIndex;
			strTourName = _strTourName;
			nTourCheckedPreset = _nTourCheckedPreset;
			nTourDewellTime = _nTourDewellTime;
		}

		#region Properies
		public int TourIndex
		{
			get
			{
				return nTourIndex;
			}
			set
			{
				nTourIndex = value;
			}
		}

		public string TourName
		{
			get
			{
				return strTourName;
			}
			set
			{
				strTourName = value;
			}
		}
		public int[] TourCheckedPreset
		{
			get
			{
				return nTourCheckedPreset;
			}
			set
			{
				nTourCheckedPreset = value;
			}
		}

		public int TourDewellTime
		{
			get
			{
				return nTourDewellTime;
			}
			set
			{
				nTourDewellTime = value;
			}
		}
		#endregion
	}
}
