/*
 * Pairs a pattern index with its name. The parameterless constructor marks an unset entry with
 * index -1 and an empty name, while the other stores both values unchecked.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class PatternObject
	{
		private int nPatternIndex;
		private string strPatternName;

		public PatternObject()
		{
			nPatternIndex = -1;
			strPatternName = "";
		}

		public PatternObject(int _nPatternIndex, string _strPatternName)
		{
			nPatternIndex = _nPatternIndex;
			strPatternName = _strPatternName;
		}

		#region Properies
		public int PatternIndex
		{
			get
			{
				return nPatternIndex;
			}
			set
			{
				nPatternIndex = value;
			}
		}

		public string PatterName
		{
			get
			{
				return strPatternName;
			}
			set
			{
				strPatternName = value;
			}
		}
		#endregion
	}
}
