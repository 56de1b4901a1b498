using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
	/// <summary>
	/// Only the fields matching the chosen constructor are set; nIndex stays 0 and mineNiaParams
	/// stays null otherwise.
	/// </summary>
	public class DisplayMineNiaArgs :EventArgs
	{
		public DVLG_ACTION action;
		public int nIndex;
		public MineNiaParams mineNiaParams;

		public DisplayMineNiaArgs(DVLG_ACTION _action)
		{
			this.action = _action;
		}

		public DisplayMineNiaArgs(DVLG_ACTION _action, int _nIndex)
		{
			this.action = _action;
			this.nIndex = _nIndex;
		}

		public DisplayMineNiaArgs(DVLG_ACTION _action, MineNiaParams _mineNiaParams)
		{
			this.action = _action;
			this.mineNiaParams = _mineNiaParams;
		}
	}
}
