using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Jog_Dial
{
	#region Delegates, Enumerations
	public delegate void ThreadJogDialEventDelegate( object sender, ThreadJogDialEventArgs e );
	#endregion


	#region Enumerations
	/// <summary>
	/// Values run in sequence from NONE = 0, and COUNT is the number of real actions (9). New
	/// actions go before COUNT so that it stays correct.
	/// </summary>
	public enum JOG_DIAL_ACTION { NONE = 0, STEP_FW, STEP_BW, PLAY_FW, PLAY_BW, JUMP_START, JUMP_END, STOP, PAUSE, COUNT };
	#endregion
}
