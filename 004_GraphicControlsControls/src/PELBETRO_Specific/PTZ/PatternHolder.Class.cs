/*
 * Groups a list of pattern entries with the channel they belong to, the index of the active
 * pattern and an optional server address. The list is stored by reference, not copied, so the
 * holder and the code that passed it share one list. Being an ArrayList, it accepts elements of
 * any type. ServerIP is the empty string unless the four-argument constructor or the setter
 * supplies one.
 */
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class PatternHolder
	{
		private int nChannel;
		private int nActivePatternIndex;
		private string strServerIP = string.Empty;
		private ArrayList vctPatternObject;

		/// <summary>
		/// Leaves channel and active index at 0 and the list null until the setters fill them.
		/// </summary>
		public PatternHolder()
		{
			
		}

		public PatternHolder(int _nChannel, int _nActivePatternIndex, ArrayList _vctPatternObject)
		{
			nChannel = _nChannel;
			nActivePatternIndex = _nActivePatternIndex;
			strServerIP = string.Empty;
			vctPatternObject = _vctPatternObject;
		}

		public PatternHolder(int _nChannel, int _nActivePatternIndex,  string _strServerIP, ArrayList _vctPatternObject)
		{
			nChannel = _nChannel;
			nActivePatternIndex = _nActivePatternIndex;
			strServerIP = _strServerIP;
			vctPatternObject = _vctPatternObject;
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

		public int ActivePatternIndex
		{
			get
			{
				return nActivePatternIndex;
			}
			set
			{
				nActivePatternIndex = value;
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


		public ArrayList PatternObjectList
		{
			get
			{
				return vctPatternObject;
			}
			set
			{
				vctPatternObject = value;
			}
		}
		#endregion
	}
}
