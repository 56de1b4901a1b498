/*
 * Holds one auxiliary command's code, name and description, plus up to two named parameters, each
 * with an integer minimum and maximum. The three constructors cover commands with two, one or no
 * parameters. Unused parameter slots get a null name and -1 for both bounds. Every field can be
 * read and written through a matching property, and none of them checks its value.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
	public class AuxCommand
	{
		private string strCmdCode;
		private string strCmdName;

		private string strParam1;
		private Int32 nParam1Min;
		private Int32 nParam1Max;

		private string strParam2;
		private Int32 nParam2Min;
		private Int32 nParam2Max;

		private string strDesc;

		/// <summary>
		/// Stores all nine values as given, with no check that a minimum is at most its maximum.
		/// </summary>
		public AuxCommand(string _strCmdCode, string _strCmdName, string _strParam1, Int32 _nParam1Min, Int32 _nParam1Max, string _strParam2, Int32 _nParam2Min, Int32 _nParam2Max, string _strDesc)
		{
			strCmdCode = _strCmdCode;
			strCmdName = _strCmdName;

			strParam1 = _strParam1;
			nParam1Min = _nParam1Min;
			nParam1Max = _nParam1Max;

			strParam2 = _strParam2;
			nParam2Min = _nParam2Min;
			nParam2Max = _nParam2Max;

			strDesc = _strDesc;
		}

		/// <summary>
		/// One-parameter form: the second slot is cleared to a null name with bounds -1 and -1, so
		/// a null Param2 marks a command that takes only one value.
		/// </summary>
		public AuxCommand(string _strCmdCode, string _strCmdName, string _strParam1, Int32 _nParam1Min, Int32 _nParam1Max, string _strDesc)
		{
			strCmdCode = _strCmdCode;
			strCmdName = _strCmdName;

			strParam1 = _strParam1;
			nParam1Min = _nParam1Min;
			nParam1Max = _nParam1Max;

			strParam2 = null;
			nParam2Min = -1;
			nParam2Max = -1;

			strDesc = _strDesc;
		}

		/// <summary>
		/// No-parameter form: both slots get a null name and -1 bounds.
		/// </summary>
		public AuxCommand(string _strCmdCode, string _strCmdName, string _strDesc)
		{
			strCmdCode = _strCmdCode;
			strCmdName = _strCmdName;

			strParam1 = null;
			nParam1Min = -1;
			nParam1Max = -1;

			strParam2 = null;
			nParam2Min = -1;
			nParam2Max = -1;

			strDesc = _strDesc;
		}

		#region Properies
		public string CmdCode
		{
			get
			{
				return strCmdCode;
			}

			set
			{
				strCmdCode = value;
			}
		}

		public string CmdName
		{
			get
			{
				return strCmdName;
			}

			set
			{
				strCmdName = value;
			}
		}

		public string Param1
		{
			get
			{
				return strParam1;
			}

			set
			{
				strParam1 = value;
			}
		}

		/// <summary>
		/// Since -1 is also the unused marker, the parameter name being null, not the bounds, is
		/// what shows whether a slot is in use.
		/// </summary>
		public Int32 Param1Min
		{
			get
			{
				return nParam1Min;
			}

			set
			{
				nParam1Min = value;
			}
		}

		public Int32 Param1Max
		{
			get
			{
				return nParam1Max;
			}

			set
			{
				nParam1Max = value;
			}
		}

		public string Param2
		{
			get
			{
				return strParam2;
			}

			set
			{
				strParam2 = value;
			}
		}

		public Int32 Param2Min
		{
			get
			{
				return nParam2Min;
			}

			set
			{
				nParam2Min = value;
			}
		}

		public Int32 Param2Max
		{
			get
			{
				return nParam2Max;
			}

			set
			{
				nParam2Max = value;
			}
		}

		public string Description
		{
			get
			{
				return strDesc;
			}

			set
			{
				strDesc = value;
			}
		}
		#endregion
	}
}
