/*
 * Groups a channel number, an optional server address and a list of preset entries. The list is
 * kept by reference, so changes made through PresetObjectList are seen by whoever passed it in.
 * The two-argument constructor sets the address to the empty string. The parameterless one leaves
 * channel 0 and the list null.
 */
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class PresetHolder
	{
		private int nChannel;
		private string strServerIP = string.Empty;
		private ArrayList vctPresetObject;

		public PresetHolder()
		{
			
		}
		public PresetHolder(int _nChannel, ArrayList _vctPresetObject)
		{
			nChannel = _nChannel;
			strServerIP = string.Empty;
			vctPresetObject = _vctPresetObject;
		}

		public PresetHolder(int _nChannel, string _strServerIP, ArrayList _vctPresetObject)
		{
			nChannel = _nChannel;
			strServerIP = _strServerIP;
			vctPresetObject = _vctPresetObject;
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

		public ArrayList PresetObjectList
		{
			get
			{
				return vctPresetObject;
			}
			set
			{
				vctPresetObject = value;
			}
		}
		#endregion
	}
}
