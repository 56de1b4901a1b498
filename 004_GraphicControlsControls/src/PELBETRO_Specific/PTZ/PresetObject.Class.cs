/*
 * Pairs a preset name with its integer index. Both are set through the constructor or the setters
 * with no range or null check.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class PresetObject
	{
		private string strPresetName;
		private int nIndex;

		public PresetObject(string _strPresetName, int _nIndex)
		{
			strPresetName = _strPresetName;
			nIndex = _nIndex;
		}

		#region Properies
		public string PresetName
		{
			get
			{
				return strPresetName;
			}
			set
			{
				strPresetName = value;
			}
		}

		public int Index
		{
			get
			{
				return nIndex;
			}
			set
			{
				nIndex = value;
			}
		}
		#endregion
	}
}
