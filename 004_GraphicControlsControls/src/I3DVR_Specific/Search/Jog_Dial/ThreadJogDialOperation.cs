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


	#region Event arguments
	/// <summary>
	/// What the jog dial asks for; SpeedRatio is the playback speed of PLAY_FW and PLAY_BW (the
	/// direction is in the action), 0 for the other actions.
	/// </summary>
	public class ThreadJogDialEventArgs : System.EventArgs
	{
		private JOG_DIAL_ACTION action;
		private float speedRatio;

		public ThreadJogDialEventArgs( JOG_DIAL_ACTION _action ) : this( _action, 0f )
		{
		}

		public ThreadJogDialEventArgs( JOG_DIAL_ACTION _action, float _speedRatio )
		{
			action = _action;
			speedRatio = _speedRatio;
		}

		public JOG_DIAL_ACTION Action
		{
			get { return action; }
		}

		public float SpeedRatio
		{
			get { return speedRatio; }
		}
	}
	#endregion
}
